/*
 * Holds four raw byte arrays describing a control card through plain properties with no
 * validation. Each getter returns the same array that was assigned, so a change to its contents is
 * seen by every holder.
 */
namespace LEDTypes
{
    /// <summary>
    /// 板卡硬件信息：代理、卡号、版本、芯片序列号
    /// </summary>
    public class CardHardwareInfo
    {
        private byte[] agentNo;
        public byte[] AgentNo
        {
            get { return agentNo; }
            set { agentNo = value; }
        }
        private byte[] cardNo;
        public byte[] CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        private byte[] version;
        public byte[] Version
        {
            get { return version; }
            set { version = value; }
        }
        private byte[] serialNo;
        public byte[] SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }
    }
}

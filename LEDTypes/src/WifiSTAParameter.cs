/*
 * Holds wireless station settings as plain public fields with starting values: a sign, a
 * station-or-AP mode flag, an SSID and password with separate length fields, and a reserved length
 * of 16. Nothing is checked on assignment.
 */
namespace LEDTypes
{
    /// <summary>
    /// 无线STA参数
    /// 对于SSID，有32字节的空间，而对于直接WIFI模式，32字节SSID长度为9字节，因此还有23字节没有使用，为了适应两种操作使用同一个界面，在“无线STA参数配置”准备时，因此在无线STA配置表的第4字节提供SSID长度的设置功能
    /// 进入“无线STA参数配置”界面， 前面1次返回的数据保存到此界面的空间中，注意最前面的0x00是接收到的数据，不需要发送给终端机
    /// </summary>
    public class WifiSTAParameter
    {
        public const int ReservedLength = 16;
        public int Sign = 0x55;            //配置表识值 0x55
        public int STA_en = 0;             //1使用STA模式，0用AP模式
        public int SSID_Length = 10;       //普通默认长度
        public int PWD_Length = 8;         //普通默认长度
        public string SSID = "HiWiFi_ALRETRA"; //读取的PC界面的中最大不能超过23个字节
        public string PWD = "12345678";    //读取的PC界面的中最大不能超过63个字节
    }
}

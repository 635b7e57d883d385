/*
 * Common base for the serial, TCP client and TCP server transports: subclasses implement the four
 * operations and pass each received byte block to OnDataReceived, which writes it to the optional
 * CommLog and then raises DataReceived.
 */
using LEDCommon;
using System;

namespace LEDCommunication
{
    public abstract class CommunicationBase
    {
        public event Action<byte[]> DataReceived = null;
        protected void OnDataReceived(byte[] data)
        {
            // The delegate is copied first, so an unsubscribe on another thread between the null
            // check and the call cannot leave it null.
            Action<byte[]> temp = this.DataReceived;
            if (CommLog != null) CommLog.WriteLine(data);
            if (temp != null)
            {
                temp(data);
            }
        }
        private CommunicationLog commlog;
        /// <summary>
        /// 通讯日志
        /// </summary>
        public CommunicationLog CommLog { get { return commlog; } set { commlog = value; } }
        public abstract bool Listen(out bool isconnect);
        public abstract bool Connect(out string error);
        public abstract bool Close(out string error);
        public abstract void Send(byte[] data);
    }
}

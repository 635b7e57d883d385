/*
 * Pairs the client socket with the 2048-byte buffer that every receive on it fills. Each receive
 * overwrites the buffer, so callers copy out what they need first.
 */
using System.Net.Sockets;

namespace LEDCommunication
{
    public class TcpClientState
    {
        private Socket tcpClient;
        /// <summary>
        /// with remote end point
        /// </summary>
        public Socket TcpClient { get { return tcpClient; } }
        private byte[] tcpReceiveBuf;
        public byte[] TcpReceiveBuf { get { return tcpReceiveBuf; } }
        public readonly int tcpReceiveLength = 2048;
        public TcpClientState(Socket client)
        {
            tcpClient = client;
            tcpReceiveBuf = new byte[tcpReceiveLength];
        }
    }
}

/*
 * Holds one accepted client's socket and its own 2048-byte receive buffer, so clients receiving at
 * the same time never share a buffer; EndReceive reuses this buffer for each receive.
 */
using System.Net.Sockets;
using LEDCommon;

namespace LEDCommunication
{
    public class TcpServerState
    {
        public const int TcpBufferSize = 2048;
        private Socket tcpServer;
        private byte[] tcpBuffer;
        public Socket TcpServer { get { return tcpServer; } set { tcpServer = value; } }
        public byte[] TcpBuffer { get { return tcpBuffer; } set { tcpBuffer = value; } }
        public TcpServerState(Socket tcpserver)
        {
            TcpServer = tcpserver;
            TcpBuffer = new byte[TcpBufferSize];
        }
    }
}

/*
 * Connects as a TCP client to an endpoint read from configuration, with TCP keep-alive enabled,
 * and runs an asynchronous receive loop whose bytes go up through OnDataReceived. BeginConnect
 * creates the socket and starts the connection. ConnectCallback records the outcome, starts
 * receiving on success and raises ConnectCompleted. Send writes synchronously on the same socket,
 * and Close shuts it down and drops it. Connect and Listen only report the flag the callback set,
 * so BeginConnect has to run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using LEDCommon;
using System.Runtime.InteropServices;
using System.Configuration;

namespace LEDCommunication
{
    public class TcpClientCommunication : CommunicationBase
    {
        /// <summary>
        /// Replaced by each BeginConnect and set to null by Close; Send and the callbacks use
        /// whichever socket is current.
        /// </summary>
        private Socket tcpClient;
        /// <summary>
        /// Holds the receive buffer reused by every receive on the current socket.
        /// </summary>
        private TcpClientState tcpClientState;
        private ManualResetEvent connectDone;
        private IPEndPoint localEp;
        private IPEndPoint remoteEp;
        public IPEndPoint LocalEp
        {
            // Unset or null falls back to any local address with port 0, leaving the choice to the
            // system.
            get { return localEp == null ? new IPEndPoint(IPAddress.Any, 0) : localEp; }
            set { localEp = value == null ? new IPEndPoint(IPAddress.Any, 0) : value; }
        }

        /// <summary>
        /// A new endpoint is built on every access and ignores any value passed to BeginConnect.
        /// The Wi-Fi card's address comes from the app settings WifiCardIP and WifiCardPort,
        /// default 192.168.4.1:4612.
        /// </summary>
        public IPEndPoint RemoteEp { get { return new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["WifiCardIP"] ?? "192.168.4.1"), int.Parse(ConfigurationManager.AppSettings["WifiCardPort"] ?? "4612")); } }
        private bool isTcpClientConnect = false;
        public bool IsTcpClientConnect { get { return isTcpClientConnect; } set { isTcpClientConnect = value; } }
        private Func<object, object, object, object> outFunc;
        /// <summary>
        /// Raised on an I/O thread from ConnectCallback with "ConnectSuccess" or "ConnectFail".
        /// </summary>
        public event Action<string> ConnectCompleted = null;
        public TcpClientCommunication(Func<object, object, object, object> func)
        {
            outFunc = func;
        }
        /// <summary>
        /// Returns true once the connection attempt has started, not when it completes; the outcome
        /// arrives through ConnectCompleted. Errors raised here, such as an unparsable WifiCardIP
        /// setting, are caught and give false.
        /// </summary>
        public bool BeginConnect(IPEndPoint local, IPEndPoint remote)
        {
            try
            {
                IsTcpClientConnect = false;
                tcpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                tcpClientState = new TcpClientState(tcpClient);
                KeepAlive();
                
                tcpClient.BeginConnect(RemoteEp, new AsyncCallback(ConnectCallback), tcpClientState);
                return true;

            }
            catch (Exception e)
            {
                ShowMessage(null, null, string.Format("Connecting Exception->{0}", e.Message));
                Logger.Log(string.Format("LocalEp:{0} Start Connecting RemoteEp:{1} Exception->{2}", tcpClient.LocalEndPoint, tcpClient.RemoteEndPoint, e.Message));
            }
            return false;
        }
        /// <summary>
        /// Client mode has no listening: this reports the connection flag and always returns false.
        /// </summary>
        public override bool Listen(out bool isconnect)
        {
            isconnect = IsTcpClientConnect;
            return false;
        }
        /// <summary>
        /// Does not connect: error is set to "ConnectSuccess" or "ConnectFail" from the flag, and
        /// true is always returned.
        /// </summary>
        public override bool Connect(out string error)
        {
            error = IsTcpClientConnect ? "ConnectSuccess" : "ConnectFail";
            return true;
        }
        /// <summary>
        /// Builds the 12-byte argument for the KeepAliveValues control: three UInt32 values of 4
        /// bytes each, at offsets 0, 4 and 8, in the machine byte order that BitConverter produces.
        /// </summary>
        private void KeepAlive()
        {
            UInt32 dummy = 0;
            byte[] inOptionValues = new byte[Marshal.SizeOf(dummy) * 3];
            BitConverter.GetBytes((UInt32)1).CopyTo(inOptionValues, 0);//是否启用Keep-Alive
            BitConverter.GetBytes((UInt32)3000).CopyTo(inOptionValues, Marshal.SizeOf(dummy));//多长时间开始第一次探测（单位：ms）
            BitConverter.GetBytes((UInt32)3000).CopyTo(inOptionValues, Marshal.SizeOf(dummy) * 2);//探测时间间隔（单位：ms）
            tcpClient.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
        }
        private void ConnectCallback(IAsyncResult obj)
        {
            try
            {
                IsTcpClientConnect = tcpClient.Connected;
                tcpClient.EndConnect(obj);
                if (this.IsTcpClientConnect)
                {
                    BeignBeceive();
                }

            }
            catch (Exception e)
            {
                ShowMessage(null, null, "ConnectCallback Exception:" + e.Message);
                Logger.Log(string.Format("ConnectCallback Exception->{0}", e.Message));
            }
            // Outside the try, so ConnectCompleted is raised in every case, and a failed
            // EndConnect still reports "ConnectFail" when the flag is false.
            OnConnectCompleted(IsTcpClientConnect ? "ConnectSuccess" : "ConnectFail");
        }
        private void OnConnectCompleted(string error)
        {
            if (this.ConnectCompleted != null)
            {
                ConnectCompleted(error);
            }
        }
        /// <summary>
        /// Sends synchronously, and the log names the configured remote endpoint. Before any
        /// BeginConnect or after Close the socket is null; the resulting exception is caught and
        /// reported, not thrown.
        /// </summary>
        public override void Send(byte[] data)
        {
            if (data == null)
            {
                return;
            }
            try
            {
                if (CommLog != null) CommLog.WriteLine(RemoteEp, data);
                tcpClient.Send(data);
            }
            catch (Exception e)
            {
                ShowMessage(null, null, "Send Error->" + e.Message);
                Logger.Log(string.Format("Send Error->{0}", e.Message));
            }


        }
        /// <summary>
        /// Posts one receive of up to 2048 bytes into the shared buffer. ReceiveCallback posts the
        /// next one, so at most one receive is pending.
        /// </summary>
        private void BeignBeceive()
        {
            try
            {
                tcpClient.BeginReceive(tcpClientState.TcpReceiveBuf, 0, tcpClientState.tcpReceiveLength, SocketFlags.None, new AsyncCallback(ReceiveCallback), tcpClientState);
            }
            catch (Exception e)
            {
                ShowMessage(null, null, string.Format("SendCallback Exception->{0}", e.Message));
                Logger.Log(string.Format("SendCallback Exception->{0}", e.Message));
            }

        }
        /// <summary>
        /// A zero-byte read means the peer closed; no further receive is posted after it.
        /// </summary>
        private void ReceiveCallback(IAsyncResult obj)
        {
            try
            {
                int received = tcpClient.EndReceive(obj);
                if (received > 0)
                {
                    byte[] data = new byte[received];
                    // The shared buffer is overwritten by the next receive, so exactly the
                    // received bytes are copied out first; for example, 5 bytes received give a
                    // 5-byte array.
                    Buffer.BlockCopy(tcpClientState.TcpReceiveBuf, 0, data, 0, received);
                    OnDataReceived(data);
                }
                else
                {
                    ShowMessage(null, null, string.Format("RemoteEp:{0}->Disconnect", RemoteEp));
                    Logger.Log(string.Format("RemoteEp:{0}->Disconnect", RemoteEp));
                    return;
                }

                // Re-posted only after the DataReceived handlers return, so subscribers finish
                // before the buffer is reused.
                BeignBeceive();
            }
            catch (Exception e)
            {
                // Any failure ends the receive loop, including the socket being closed by Close;
                // only a message and a log entry remain.
                ShowMessage(null, null, string.Format("Connection Terminate->{0}", RemoteEp));
                Logger.Log(string.Format("TcpClient Receive Exception->{0}", e.Message));
            }
        }

        /// <summary>
        /// Shuts down both directions, then closes and disposes the socket. With no socket, the
        /// call throws inside the try and is only reported.
        /// </summary>
        public override bool Close(out string error)
        {
            bool resault = false;
            error = null;
            try
            {
                tcpClient.Shutdown(SocketShutdown.Both);
                tcpClient.Close();
                tcpClient.Dispose();
                tcpClient = null;
            }
            catch (Exception e)
            {
                ShowMessage(null, null, string.Format("Close Exception->{0}", e.Message));
                Logger.Log(string.Format("Close Exception->{0}", e.Message));
            }
            return resault;
        }
        private void ShowMessage(object objMaster, object objSlave, object objStatus)
        {
            if (outFunc != null)
            {
                outFunc(objMaster, objSlave, objStatus);
            }
        }
    }
}

/*
 * Runs a TCP server that accepts any number of clients. It keeps one socket and receive buffer per
 * client, keyed by the client's remote endpoint, and passes each received block up through
 * OnDataReceived. Listen toggles: one call binds and starts accepting, and the next closes the
 * listener and every client. AcceptTcpClient and EndReceive run on I/O threads, re-post themselves
 * and set RemoteEp to the latest client, which Send then targets. When RemoteEp is null or no
 * longer connected, Send goes to every client. Connect and Close only report state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using LEDCommon;
using System.Net;
using System.Configuration;

namespace LEDCommunication
{
    public class TcpServerCommunication : CommunicationBase
    {
        /// <summary>
        /// Created when Listen starts the server; when it stops, the socket is closed but the field
        /// still refers to it, so the null checks in Connect and Send only catch a listener that
        /// was never started.
        /// </summary>
        private Socket tcpListener;

        private IPEndPoint localEp;
        /// <summary>
        /// Set true once listening starts and by each accepted client, and false when Listen stops;
        /// Listen reads it to choose between starting and stopping.
        /// </summary>
        public bool IsClientConnect { get { return isClientConnect; } set { isClientConnect = value; } }
        /// <summary>
        /// The listen endpoint when none was set: app settings ServerListenIP and ServerListenPort,
        /// default port 6666 on all interfaces (0.0.0.0).
        /// </summary>
        private static IPEndPoint DefaultLocalEp { get { return new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["ServerListenIP"] ?? "0.0.0.0"), int.Parse(ConfigurationManager.AppSettings["ServerListenPort"] ?? "6666")); } }
        /// <summary>
        /// Null or unset falls back to DefaultLocalEp, which is read from configuration on each
        /// access.
        /// </summary>
        public IPEndPoint LocalEp
        {
            get
            {
                return localEp == null ? DefaultLocalEp : localEp;
            }
            set
            {
                localEp = value == null ? DefaultLocalEp : value;
            }
        }
        private IPEndPoint remoteEp;
        /// <summary>
        /// Target of Send. AcceptTcpClient and EndReceive overwrite it with the client that last
        /// connected or sent data, and null means send to every client.
        /// </summary>
        public IPEndPoint RemoteEp { get { return remoteEp; } set { remoteEp = value; } }
        /// <summary>
        /// Reads the field, not the property, but both fall back to DefaultLocalEp the same way.
        /// </summary>
        public int ListenPort { get { return localEp == null ? DefaultLocalEp.Port : localEp.Port; } }
        public IPAddress ListenIP { get { return localEp == null ? DefaultLocalEp.Address : localEp.Address; } }
        /// <summary>
        /// Returns null when no client is connected; otherwise returns a new list of client
        /// endpoints copied under the lock, which callers can keep while clients come and go.
        /// </summary>
        public List<IPEndPoint> AcceptEndPoint
        {
            get
            {
                if (tcpServerList.Keys.Count <= 0)
                {
                    return null;
                }
                List<IPEndPoint> ipendpointList = new List<IPEndPoint>();
                ipendpointList.Clear();
                lock (tcpServerList)
                foreach (IPEndPoint ip in tcpServerList.Keys)
                {
                    ipendpointList.Add(ip);
                }
                return ipendpointList;
            }
        }
        //Client Tcp End Point
        private Dictionary<IPEndPoint, TcpServerState> tcpServerList = new Dictionary<IPEndPoint, TcpServerState>();
        private bool isClientConnect = false;
        /// <summary>
        /// Callback taking three message parts; a null callback drops the messages.
        /// </summary>
        private Func<object, object, object, object> outFunc;
        public TcpServerCommunication(Func<object, object, object, object> func)
        {
            outFunc = func;
        }
        /// <summary>
        /// Sets the endpoints before Listen. A null obj keeps the current LocalEp, and an obj that
        /// is not an IPEndPoint falls back to the default. An arg that is null or not an IPEndPoint
        /// clears RemoteEp, so Send broadcasts.
        /// </summary>
        public void Init(object obj, object arg)
        {
            try
            {
                if (obj != null)
                {
                    LocalEp = obj as IPEndPoint;
                }
                RemoteEp = arg as IPEndPoint;

            }
            catch (Exception ex)
            {
                ShowMessage(null, null, string.Format("Illegal Args:{0}<->{1}<->{2}", obj.ToString(), arg.ToString(), ex.Message));
            }
        }
        /// <summary>
        /// The same call starts and stops the server. Starting clears the table, binds with a
        /// backlog of 100 and posts the first accept; a bind failure, such as a port in use,
        /// returns false. Stopping closes the listener, shuts down and closes every client, empties
        /// the table and returns true. isconnect receives the flag after the change.
        /// </summary>
        public override bool Listen(out bool isconnect)
        {
            bool resault = false;
            if (!IsClientConnect)
            {
                try
                {
                    lock (tcpServerList) tcpServerList.Clear();
                    tcpListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Stores the resolved endpoint in the field: when none was set, the configured
                    // default is pinned here, and later configuration changes have no effect until
                    // LocalEp is set again.
                    LocalEp = new IPEndPoint(ListenIP, ListenPort);
                    tcpListener.Bind(LocalEp);
                    tcpListener.Listen(100);
                    tcpListener.BeginAccept(new AsyncCallback(AcceptTcpClient), tcpListener);
                    IsClientConnect = true;
                    ShowMessage(string.Format("Start Listen:{0}", LocalEp), " ", " ");
                    Logger.Log(string.Format("Start Listen:{0}", LocalEp));
                    resault = true;
                }
                catch (Exception e)
                {
                    ShowMessage(string.Format("Exception Listen:{0}-->{1}", LocalEp, e.Message), " ", "Port Unavailable");
                    Logger.Log(string.Format("Exception Listen:{0}-->{1}", LocalEp, e.Message + "Port Unavailable"));
                    IsClientConnect = false;
                }
            }
            else
            {
                try
                {
                    if (tcpListener != null)
                    {
                        ShowMessage(string.Format("Listenner:{0} Stop", tcpListener.LocalEndPoint), null, " ");
                        Logger.Log(string.Format("Listenner:{0} Stop", tcpListener.LocalEndPoint));
                        // Closing the listener makes the pending accept finish with an exception,
                        // which AcceptTcpClient reports as the server stopping.
                        tcpListener.Close();
                        tcpListener.Dispose();
                    }
                    lock (tcpServerList)
                    if (tcpServerList.Count > 0)
                    {
                        foreach (TcpServerState tt in tcpServerList.Values)
                        {
                            Socket socket = tt.TcpServer;
                            Logger.Log(string.Format("Server:{0} Close,Client:{1} Offline", socket.LocalEndPoint, socket.RemoteEndPoint));
                            socket.Shutdown(SocketShutdown.Both);
                            socket.Close();
                        }
                        // The count is read before Clear, so three clients give "3 Client Closed".
                        ShowMessage(null, string.Format("{0} Client Closed", tcpServerList.Count), null);
                        tcpServerList.Clear();
                    }
                    IsClientConnect = false;
                    resault = true;
                }
                catch (Exception e)
                {
                    ShowMessage(string.Format("Close Error", LocalEp), " ", e.Message);
                    Logger.Log(string.Format("Close Error->{0}", e.Message));
                    IsClientConnect = false;
                }
            }
            isconnect = IsClientConnect;
            return resault;
        }


        /// <summary>
        /// Runs on an I/O thread; tcpServerList is a plain Dictionary also touched from the UI
        /// thread, so it is locked on itself.
        /// </summary>
        public void AcceptTcpClient(IAsyncResult obj)
        {
            try
            {
                Socket listener = obj.AsyncState as Socket;
                Socket remote = listener.EndAccept(obj);
                TcpServerState state = new TcpServerState(remote);
                remote.BeginReceive(state.TcpBuffer, 0, TcpServerState.TcpBufferSize, SocketFlags.None, new AsyncCallback(EndReceive), state);
                IsClientConnect = true;
                // Set before the greeting, so Send addresses only this new client and not the
                // others.
                RemoteEp = remote.RemoteEndPoint as IPEndPoint;
                // Add throws if the endpoint is already a key; that lands in the catch below and
                // ends accepting.
                lock (tcpServerList) tcpServerList.Add(RemoteEp, state);
                string data = "I GET YOU->" + RemoteEp.ToString();
                // Encoding.Default depends on the platform and system settings, so non-ASCII text
                // may be encoded differently on other machines.
                Send(Encoding.Default.GetBytes(data));
                tcpListener.BeginAccept(new AsyncCallback(AcceptTcpClient), tcpListener);
                ShowMessage(string.Format("Server On:{0}", LocalEp), string.Format("Remote Client:{0}->Connect", RemoteEp), " ");
                Logger.Log(string.Format("Remote Client:{0}->Connect", RemoteEp));
            }
            catch (Exception e)
            {
                ShowMessage(string.Format("Stop Listening,Server Terminate"), " ", " ");
                Logger.Log(string.Format("Accept Exception->{0}", e.Message));
            }
        }
        /// <summary>
        /// Handles one completed receive for one client. A positive count copies the bytes out,
        /// reports them, raises DataReceived, makes this client the Send target and posts the next
        /// receive into the same buffer. Zero bytes (the peer closed), a disconnected socket or any
        /// exception removes and closes the client.
        /// </summary>
        public void EndReceive(IAsyncResult obj)
        {
            try
            {
                TcpServerState state = obj.AsyncState as TcpServerState;
                Socket remote = state.TcpServer;
                if (remote.Connected)
                {
                    int received = remote.EndReceive(obj);
                    if (received > 0)
                    {
                        byte[] data = new byte[received];
                        Buffer.BlockCopy(state.TcpBuffer, 0, data, 0, received);
                        ShowMessage(null, null, string.Format("{0} Received->{1}", received, BITools.BytesToHex(data)));
                        OnDataReceived(data);
                        // Because this runs for every block, a reply sent after data arrives goes
                        // to the sender: after client A sends, Send targets A even if B connected
                        // later.
                        RemoteEp = remote.RemoteEndPoint as IPEndPoint;
                        remote.BeginReceive(state.TcpBuffer, 0, TcpServerState.TcpBufferSize, SocketFlags.None, new AsyncCallback(EndReceive), state);
                    }

                    else
                    {
                        ShowMessage(null, string.Format("{0}->Disconnect", remote.RemoteEndPoint), string.Format("{0} Received", received));
                        RemoveClient(state);
                    }
                }
                else
                {
                    RemoveClient(state);
                }
            }
            catch (Exception e)
            {
                RemoveClient(obj.AsyncState as TcpServerState);
                ShowMessage(null, "Client Disconnect", string.Format("Receive Error->{0}", e.Message));
                Logger.Log(string.Format("Receive Error->{0},Client Disconnect", e.Message));
            }

        }




        /// <summary>
        /// Does not connect. It reports through the callback when there are no clients or no
        /// listener, sets error only from the flag, and returns the flag, which is true as soon as
        /// listening starts, even with no clients.
        /// </summary>
        public override bool Connect(out string error)
        {
            error = IsClientConnect ? null : "Connection Not Available";
            if (tcpServerList.Count <= 0)
            {
                ShowMessage(null, string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"), null);
                Logger.Log(string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"));
            }

            if (tcpListener == null)
            {
                ShowMessage(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"), null, null);
                Logger.Log(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"));
            }

            return IsClientConnect;
        }
        /// <summary>
        /// Returns without sending when there is no listener or no client. With RemoteEp null every
        /// client gets the data; otherwise only the matching client does. Sends are asynchronous
        /// and finish in EndSend.
        /// </summary>
        public override void Send(byte[] data)
        {

            try
            {
                if (tcpListener == null)
                {
                    ShowMessage(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"), null, null);
                    Logger.Log(string.Format("Listener Not Start,Sending Canceled,Please Start Listener"));
                    return;
                }
                if (tcpServerList.Count <= 0)
                {
                    ShowMessage(null, string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"), null);
                    Logger.Log(string.Format("Server Not Start,Sending Canceled,Please Wait Client Connect"));
                    return;
                }
                // Logged once before any send, naming RemoteEp even when the data ends up
                // broadcast.
                if (CommLog != null) CommLog.WriteLine(RemoteEp, data);
                // The clients are copied under the lock, so it is not held while ShowMessage waits
                // for the UI thread.
                Dictionary<IPEndPoint, TcpServerState> clients;
                lock (tcpServerList) clients = new Dictionary<IPEndPoint, TcpServerState>(tcpServerList);
                if (RemoteEp == null)
                {
                    ShowMessage(null, null, string.Format("Send To {0} Client", clients.Count));
                    foreach (TcpServerState tcpserverstate in clients.Values)
                    {
                        Socket server = tcpserverstate.TcpServer;
                        server.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(EndSend), tcpserverstate);
                    }
                }
                else
                {
                    bool isfound = false;
                    foreach (IPEndPoint iep in clients.Keys)
                    {
                        // Compared by address and port, not by reference.
                        if (iep.Equals(RemoteEp))
                        {
                            TcpServerState tcpserverstate = clients[iep];
                            Socket server = tcpserverstate.TcpServer;
                            ShowMessage(null, null, string.Format("Send To Client->{0}", RemoteEp));
                            server.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(EndSend), tcpserverstate);
                            isfound = true;
                        }
                    }
                    // When the target is gone, every remaining client gets the data instead: if
                    // the target left and two others remain, both receive it.
                    if (!isfound)
                    {
                        ShowMessage(null, null, string.Format("Send To {0} Client", clients.Count));
                        foreach (TcpServerState tcpserverstate in clients.Values)
                        {
                            Socket server = tcpserverstate.TcpServer;
                            server.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(EndSend), tcpserverstate);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                ShowMessage(null, null, string.Format("Send Error,No Client Connect To Server->{0}", e.Message));
                Logger.Log(string.Format("Send Error,No Client Connect To Server->{0}", e.Message));
            }

        }
        /// <summary>
        /// No receive is posted here; the receive loop is kept running by EndReceive alone.
        /// </summary>
        public void EndSend(IAsyncResult obj)
        {
            try
            {
                TcpServerState state = obj.AsyncState as TcpServerState;
                Socket remote = state.TcpServer;
                int sended = remote.EndSend(obj);
                ShowMessage(null, null, string.Format("{0}bytes Send", sended));
            }
            catch (Exception e)
            {
                ShowMessage(null, null, string.Format("Send Error->{0}", e.Message));
                Logger.Log(string.Format("Send Error->{0}", e.Message));
            }
        }



        /// <summary>
        /// Closes neither the listener nor any client; it only reports how many clients are still
        /// connected and returns true. Stopping the server is done by calling Listen again.
        /// </summary>
        public override bool Close(out string error)
        {
            bool resault = false;
            error = null;
            try
            {
                if (tcpServerList.Count > 0)
                {

                    ShowMessage(null, string.Format("{0} Client Online", tcpServerList.Count), null);
                    Logger.Log(string.Format("{0} Client Online", tcpServerList.Count));
                }

                resault = true;
            }
            catch (Exception e)
            {
                ShowMessage(string.Format("Close Error->{0}", e.Message), " ", " ");
                Logger.Log(string.Format("Close Error->{0}", e.Message));
            }
            return resault;
        }
        /// <summary>
        /// Finds the entry by its state object rather than by endpoint. When no entry matches,
        /// FirstOrDefault yields a default pair whose Key is null, so nothing is removed. The
        /// socket is closed outside the lock either way.
        /// </summary>
        private void RemoveClient(TcpServerState state)
        {
            lock (tcpServerList)
            {
                IPEndPoint key = tcpServerList.FirstOrDefault(p => p.Value == state).Key;
                if (key != null) tcpServerList.Remove(key);
            }
            state.TcpServer.Close();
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

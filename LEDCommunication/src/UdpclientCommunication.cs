/*
 * Runs UDP traffic through one UdpClient per local IPv4 address, and sends every outgoing packet
 * from each of them to a single remote endpoint. Connect builds the local address list, from the
 * Init list, the UdpLocalIP app setting or the host's DNS entries, and calls Bind for each
 * address. Bind opens the socket, starts an asynchronous receive chain and stores the client under
 * its address string. Each received datagram goes through EndReceive to OnDataReceived, which then
 * starts the next receive, until Close disposes the clients. RemoteEp must be set before Connect
 * or Send.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Configuration;
using LEDCommon;

namespace LEDCommunication
{
    /// <summary>
    /// UdpClient类实现的Udp通讯
    /// </summary>
    public class UdpclientCommunication : CommunicationBase
    {
        /// <summary>
        /// Keyed by the exact string given to Bind, so binding the same string twice makes Add
        /// throw, and Bind reports that as a failure.
        /// </summary>
        private Dictionary<string, UdpClient> clientList = new Dictionary<string, UdpClient>();
        /// <summary>
        /// Sole destination for Send, and the endpoint named in the Connect and EndReceive logs.
        /// </summary>
        private IPEndPoint remoteEp;
        /// <param name="func">输出错误流的委托</param>
        public UdpclientCommunication(Func<object, object, object, object> func)
        {
            // Only ShowMessage uses the delegate, and a null one makes messages silent.
            this.outFunc = func;
        }
        /// <summary>
        /// 初始化Udpclient通讯
        /// </summary>
        /// <param name="ncIPs">本地的四个网口Ip集合.如果参数NCIPS==null,则自动获取本机Ip</param>
        public void Init(List<string> ncIPs)
        {
            // A list replaces the stored addresses, and null just empties them, so that Connect
            // falls back to the app setting and then to DNS.
            if (ncIPs != null)
            {
                NCIP.Clear();
                NCIP.AddRange(ncIPs);
            }
            else
            {
                NCIP.Clear();
            }
        }

        public IPEndPoint RemoteEp
        {
            get { return remoteEp; }
            set { remoteEp = value; }
        }
        private bool isConnect = false;
        /// <summary>
        /// 网口
        /// </summary>
        private List<string> ncIP = new List<string>();
        /// <summary>
        /// 输出信息的方法
        /// </summary>
        private Func<object, object, object, object> outFunc;
        /// <summary>
        /// Only reports that listening is unsupported, and always returns true along with the
        /// current IsConnect value.
        /// </summary>
        public override bool Listen(out bool isconnect)
        {
            ShowMessage("UdpClient Not Support Yet...", " ", " ");
            isconnect = IsConnect;
            return true;
        }


        public override bool Connect(out string error)
        {
            bool result = false;
            error = null;
            Logger.Log(string.Format("RemoteIPEndPoint->{0}\r\n", RemoteEp.ToString()));
            // Emptied first, so keys from an earlier Connect can't make Bind's Add fail. Close,
            // not this line, disposes the sockets.
            clientList.Clear();
            // With no addresses given, the app setting UdpLocalIP is used if present; otherwise
            // every IPv4 address of the host is added to NCIP, and they stay there, so later calls
            // to Connect reuse them instead of asking DNS again.
            if (NCIP.Count == 0 && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["UdpLocalIP"]))
            {
                NCIP.Add(ConfigurationManager.AppSettings["UdpLocalIP"]);
            }
            if (NCIP.Count == 0)
            {
                Logger.Log("NCIP:");
                IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
                for (int i = 0; i < ips.Length; i++)
                {
                    IPAddress ip = ips[i];
                    // Compares the enum name, which keeps IPv4 addresses only. For example, an
                    // IPv6 address such as ::1 is skipped.
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        NCIP.Add(ip.ToString());
                        Logger.Log(ip.ToString());
                    }
                }
            }
            // Returns true only when at least one Bind succeeded; error then holds only the
            // outcome of the last Bind.
            if (NCIP.Count != 0)
            {
                foreach (var connString in NCIP)
                {
                    Bind(connString, out error);
                }
                result = clientList.Count > 0;
            }
            return result;
        }

        public bool Bind(string networkInterfaceIP, out string error, int localPort = 0)
        {
            bool result = false;
            error = null;
            try
            {
                IPAddress address = null;
                // A string that doesn't parse, such as "abc", opens no socket and returns false
                // with the "ip illegal" error.
                if (IPAddress.TryParse(networkInterfaceIP, out address))
                {
                    IPEndPoint localEP = new IPEndPoint(address, localPort);
                    UdpClient udpClient = new UdpClient(localEP);
                    UdpState state = new UdpState(udpClient, localEP);
                    // The receive chain starts before the client is added to the map. The state
                    // passed here carries the client and its local endpoint into every later
                    // EndReceive.
                    udpClient.BeginReceive(new AsyncCallback(EndReceive), state);
                    clientList.Add(networkInterfaceIP, udpClient);
                    Logger.Log(string.Format("Bind->{0}\r\n", localEP.ToString()));
                    result = true;
                }
                else
                {
                    error = string.Format("network interface:{0} error-->{1}", networkInterfaceIP, "ip illegal");
                    Logger.Log(error);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the constructor or the Add, such as a SocketException for
                // an address the host doesn't own.
                error = string.Format("network interface:{0} error-->{1}", networkInterfaceIP, ex.Message);
                Logger.Log(error);
            }
            return result;
        }

        /// <summary>
        /// Returns true after disposing every client, including when there are none. An exception
        /// stops the loop, leaves the map uncleared and returns false with the message.
        /// </summary>
        public override bool Close(out string error)
        {
            bool result = false;
            error = null;
            try
            {
                if (clientList != null)
                {
                    foreach (var client in clientList.Values)
                    {
                        if (client != null)
                        {
                            // Disposing the client ends its pending receive, which EndReceive sees
                            // as an ObjectDisposedException.
                            client.Close();
                            ((IDisposable)client).Dispose();
                        }
                    }
                    Logger.Log(" Close All network interface successful");
                    clientList.Clear();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                error = string.Format("error occur when closing network interface:\r\n{0} ", ex.Message);
                Logger.Log(error);
            }
            return result;
        }

        /// <summary>
        /// The same datagram goes out through every bound client, so three bound addresses deliver
        /// three copies to RemoteEp. CommLog records it once. The catch sits outside the loop, so
        /// one failing client skips the rest.
        /// </summary>
        public override void Send(byte[] data)
        {
            try
            {
                if (CommLog != null)
                    CommLog.WriteLine(RemoteEp, data);
                if (clientList.Values.Count > 0)
                {
                    foreach (var client in clientList.Values)
                    {
                        client.Send(data, data.Length, RemoteEp);
                    }
                }
                else
                {
                    Logger.Log("No UdpClient,Sending Canceled");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Udp Send Exception:{0}", ex.Message));
                return;
            }

        }

        /// <summary>
        /// Callback for each completed receive. A disposed client ends its chain without starting a
        /// new receive. Any other error leaves bytes null, logs it as an empty package, and the
        /// chain goes on.
        /// </summary>
        private void EndReceive(IAsyncResult ar)
        {
            UdpState state = ar.AsyncState as UdpState;
            if (state != null)
            {
                UdpClient udpClient = state.UdpClient;
                IPEndPoint ip = state.IP;
                byte[] bytes = null;
                try
                {
                    // ip is a local copy, so the sender's endpoint written back here leaves
                    // state.IP as the bound local endpoint for the next receive.
                    bytes = udpClient.EndReceive(ar, ref ip);
                }
                catch (ObjectDisposedException)
                {
                    Logger.Log(string.Format("Exception->{0}", ip.ToString()));
                    return;
                }
                catch (Exception ex)
                {
                    string error = string.Format("network interface:{0} error-->{1}", ip.ToString(), ex.Message);
                    Logger.Log(error);
                }
                if (bytes != null)
                {
                    OnDataReceived(bytes);
                }
                else
                {
                    Logger.Log(string.Format("Receive Empty Package,Port Unreachable->{0}", RemoteEp.ToString()));
                }
                try
                {
                    // Starts the next receive on the same client with the same state, so the
                    // socket keeps receiving after each datagram or error.
                    udpClient.BeginReceive(new AsyncCallback(EndReceive), state);
                }
                catch (Exception ex)
                {
                    Logger.Log(string.Format("Exception:{0}->{1}", state.IP.ToString(), ex.Message));
                }
            }
        }
        /// <summary>
        /// 显示输出信息
        /// </summary>
        /// <param name="objMaster"></param>
        /// <param name="objSlave"></param>
        /// <param name="objStatus"></param>
        private void ShowMessage(object objMaster, object objSlave, object objStatus)
        {
            if (outFunc != null)
            {
                outFunc(objMaster, objSlave, objStatus);
            }
        }
        /// <summary>
        /// 获取一个值，这个值指定是否已与远端计算机建立连接。
        /// </summary>
        public bool IsConnect
        {
            get { return isConnect; }
            private set { isConnect = value; }
        }
        /// <summary>
        /// 获取本机NC组合的IP参数
        /// </summary>
        public List<string> NCIP
        {
            get { return ncIP; }
            private set { ncIP = value; }
        }
    }
    /// <summary>
    /// Pairs a client with the local endpoint it was bound to, and travels as AsyncState between
    /// BeginReceive and EndReceive.
    /// </summary>
    internal class UdpState
    {
        private UdpClient udpClient = null;
        public UdpState(UdpClient udpclient, IPEndPoint ip)
        {
            udpClient = udpclient;
            this.ip = ip;
        }
        public UdpClient UdpClient
        {
            get { return udpClient; }
        }
        private IPEndPoint ip;

        public IPEndPoint IP
        {
            get { return ip; }
            set { ip = value; }
        }
    }
}

/*
 * Stores a display controller's network settings: addressing and the DHCP choice, network mode,
 * MAC, its own port, the upstream server endpoint and heartbeat, plus a description. Every numeric
 * setter normalizes its input. Flags become 0 or 1, and out-of-range ports or heartbeats become
 * fixed defaults. Address setters drop text that BITools rejects. The constructor fills every
 * default through these setters, so a new instance already obeys the same rules as later
 * assignments.
 */
using System;
using LEDCommon;

namespace LEDTypes
{
    /// <summary>
    /// 以太网通信参数
    /// 在Z8业务PC和屏幕MCU之间，以太网通信所使用的IP端口（2000字节）为非标准IP通讯端口，即IP数据的头部不是标准的IP头部，而是提供特殊的双字头。在Z8所有命令前面增加30字节的双字头。最后并不是标准IP的数据内容，Z8的屏幕MCU并不知道所收到的数据来自哪一端口。
    ///格式是当命令字等于30字节双字头中的命令字时，屏幕返回IP端口数据；当不相同时，屏幕返回RS232串行口数据。
    /// </summary>
    [Serializable]
    public class EthernetParameter
    {
        private int _Sign;//配置表识
        private int _Dhcp;                 //动态IP选择
        private int _Protocol;             //选择网络模式
        private string _IP;                 //静态IP地址
        private string _NetMask;            //子网掩码
        private string _GateWay;            //默认网关
        private string _DNS;                //主DNS服务器
        private string _MAC;                //MAC地址 
        private bool _MACManual;           //手动MAC标示

        private int _Port;                  //控制器端口号
        private int _Client;                //下级控制器与上级控制器的工作状态
        private string _ServerIP;           //下级控制器的服务器IP地址
        private int _ServerPort;            //下级控制器的服务器端口
        private int _HeartBeat;             //下级控制器的心跳包时间

        private string _NetDescription;     //网络描述
        /// <summary>
        /// This is only a declared limit, because the NetDescription setter never checks against
        /// it. The constructor's default description has exactly 16 characters.
        /// </summary>
        public static readonly int NetDescriptionLength = 16;

        private int _ReservedLength;
        public int Sign
        {
            get { return _Sign; }
            set
            {
                _Sign = value;
            }
        }
        public int Dhcp
        {
            get { return _Dhcp; }
            // Any nonzero value is stored as 1, so assigning 5 gives 1; Protocol and Client follow
            // the same 0/1 rule.
            set { _Dhcp = (value == 0) ? 0 : 1; }
        }
        public int Protocol
        {
            get { return _Protocol; }
            set { _Protocol = (value == 0) ? 0 : 1; }
        }
        public string IP
        {
            get { return _IP; }
            // Text that BITools.CheckIPLegal rejects is ignored and the previous address stays, so
            // a failed assignment is silent. The mask, gateway, DNS and server IP setters work the
            // same way, and so does the MAC setter with CheckMACLegal.
            set { if (BITools.CheckIPLegal(value)) _IP = value; }
        }
        public string NetMask
        {
            get { return _NetMask; }
            set { if (BITools.CheckIPLegal(value)) _NetMask = value; }
        }
        public string GateWay
        {
            get { return _GateWay; }
            set { if (BITools.CheckIPLegal(value)) _GateWay = value; }
        }
        public string DNS
        {
            get { return _DNS; }
            set { if (BITools.CheckIPLegal(value)) _DNS = value; }
        }
        public string MAC
        {
            get { return _MAC; }
            set { if (BITools.CheckMACLegal(value)) _MAC = value; }
        }
        public bool MACManual
        {
            get { return _MACManual; }
            set { _MACManual = value; }
        }

        public int Port
        {
            get { return _Port; }
            // Ports outside 1000..65535 fall back to 0x001204, which is 4612, the constructor's
            // value; for example, 80 stores 4612. ServerPort uses the same range and fallback.
            set { _Port = (value >= 1000 && value <= 65535) ? value : 0x001204; }
        }
        public int Client
        {
            get { return _Client; }
            set { _Client = (value == 0) ? 0 : 1; }
        }
        public string ServerIP
        {
            get { return _ServerIP; }
            set { if (BITools.CheckIPLegal(value)) _ServerIP = value; }
        }
        public int ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = (value >= 1000 && value <= 65535) ? value : 0x001204; }
        }
        public int HeartBeat
        {
            get { return _HeartBeat; }
            // Heartbeats below 10 or above 255 become 30, so 5 stores 30 while the constructor's
            // 20 is kept.
            set { _HeartBeat = (value >= 10 && value <= 255) ? value : 30; }
        }

        public string NetDescription
        {
            get { return _NetDescription; }
            set { _NetDescription = value; }
        }
        public int ReservedLength
        {
            // Always reports 16 (0x10), whatever value is assigned.
            get { return 0x10; }
            set { _ReservedLength = value; }
        }
        public EthernetParameter()
        {

            this.Sign = 0x55;//不能赋予0x0000，因为赋予不同的值，表示不同的通讯方式
            this.Dhcp = 0x00;
            this.Protocol = 0x00;
            this.IP = "192.168.0.3";
            this.NetMask = "255.255.255.0";
            this.GateWay = "192.168.0.1";
            this.DNS = "192.168.0.1";
            this.MAC = "00:0E:1E:1E:00:01";
            this.MACManual = false;
            this.Port = 0x001204;
            this.Client = 0x00;
            this.ServerIP = "192.168.0.68";
            this.ServerPort = 10001;
            this.NetDescription = "WLPNET_0000_0001";
            this.HeartBeat = 20;
        }
    }
}

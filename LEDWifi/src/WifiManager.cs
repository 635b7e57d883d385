/*
 * Tracks Wi-Fi hotspots whose SSID begins with a configured prefix, connects to and disconnects
 * from them, and reports which of them are connected. The constructor records each adapter's IPv4
 * settings and then creates the WLAN client. Start checks the wireless service on pre-Vista
 * systems and then launches a background loop. Every 350 ms that loop rebuilds the filtered
 * network list, derives per-adapter descriptions and their connected subset, and raises
 * ConnectionChanged when that subset differs from the previous pass. Callers read copies of this
 * state through properties guarded by separate locks, while ConnectToSSID and Disconnect look
 * networks up in the list from the latest pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NativeWifi;
using System.Threading;
using System.Configuration;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using LEDCommon;
using LEDLib;
using System.Drawing;
using LEDTools;

namespace LEDWifi
{
    /// <summary>
    /// One row of the hotspot view built by GetWifiDescription: a network as seen by one adapter,
    /// with signal and status as localized text. The pair hotSpotName plus adapterName identifies a
    /// row in every comparison below.
    /// </summary>
    public struct WifiDescribe
    {
        public string hotSpotName;
        public string signal;
        public string status;
        public string adapterName;
    }

    /// <summary>
    /// IPv4 settings of one adapter as captured in the constructor; ip, subnetMask and gateway stay
    /// null when the adapter reports none.
    /// </summary>
    struct AdapterConfig
    {
        public string adapterName;
        public bool   dhcp;
        public string ip;
        public string subnetMask;
        public string gateway;
    }

    public class WifiManager
    {
        /// <summary>
        /// Set by ConnectToSSID once the profile is stored and the connect request is issued, not
        /// when association is confirmed; it is read without a lock.
        /// </summary>
        private string                  connectedWifiName;
        private string                  connectedAdapterName;
        /// <summary>
        /// Null when WlanClient creation failed in the constructor; Scan and RefreshWifiList check
        /// for that before using it.
        /// </summary>
        private WlanClient              client;

        /// <summary>
        /// Per-interface networks from the latest refresh, already filtered by SSID prefix; guarded
        /// by SyncRoot and cleared and refilled on every pass.
        /// </summary>
        private List<WifiInfo>          wifiList                      = new List<WifiInfo>();
        private List<AdapterConfig>     orginAdapterCfgList           = new List<AdapterConfig> ();
        private List<string>            modifiedApapterList           = new List<string>();
        /// <summary>
        /// Connected rows from the latest refresh, guarded by SyncConnectedWifiItems; readers get
        /// copies through ConnectedWifiItems.
        /// </summary>
        private List<WifiDescribe>      connectedWifiItems            = new List<WifiDescribe>();
        /// <summary>
        /// Connected rows as of the last raised ConnectionChanged; used only by the refresher
        /// thread to detect changes between passes.
        /// </summary>
        private List<WifiDescribe>      backUpConnectedWifiItems      = new List<WifiDescribe>();

        private string                  cacheWifiName;
        private string                  cacheAdpterName;

        private object                  SyncRoot                      = new object();
        private object                  SyncWifiName                  = new object();
        private object                  SyncAdapterName               = new object();
        private object                  SyncConnectedWifiItems        = new object();
        /// <summary>
        /// Number of signal labels GetSignal indexes into, positions 0 to 5.
        /// </summary>
        readonly int                    SignalLevel                   = 6;

        private string[] SignalDescription
        {
            get 
            {
                // The localized "Signal" message holds the labels separated by '|', strongest
                // first. A message with fewer than six parts is replaced by the English defaults
                // so indexes 0 to 5 stay valid.
                string[] strArray = Tools.GetMsgFunc.Invoke("Signal").Split(new char[] {'|'});
                if (strArray.Length < SignalLevel)
                {
                    strArray = new string[] {
                        "VeryStrong",
                        "Strong",
                        "Medium",
                        "Weak",
                        "VeryWeak",
                        "NoSignal",
                    };
                }
                return strArray;
            }
        }

        public IEnumerable<System.Net.NetworkInformation.NetworkInterface> WirelessNCList
        {
            get 
            {
                var ret = new List<System.Net.NetworkInformation.NetworkInterface>();
                // Built from the WLAN client's interfaces, so only wireless adapters appear in the
                // result.
                foreach (var i in client.Interfaces)
                {
                    ret.Add(i.NetworkInterface);
                }

                return ret;
            }
        }

        private WlanClient Client  { get { return client; } }

        public WifiManager()
        {
            // Runs before the WLAN client is created, so adapter settings are captured even when
            // Wi-Fi turns out to be unavailable.
            LoadOrginAdapterConfig();

            try
            {
                client = new WlanClient();
            }
            catch (Exception ex)
            {
                // Failure is logged rather than thrown; the manager then runs with a null client
                // and finds no networks.
                Logger.Log(string.Format(Tools.GetMsgFunc.Invoke("WifiNotAvailable"), ex.Message));
            }
        }

        public bool Start(out string error)
        {
            // Returns the service check's result and error message; the refresher starts only when
            // the check passes.
            var ret = IsXPWzcServiceValid(out error);

            // Each successful call queues another endless refresher loop on the thread pool, so
            // Start is meant to be called once.
            if (ret)
            {
                // connection refresher thread procedure
                ThreadPool.QueueUserWorkItem(new WaitCallback(RefreshWifiProc));
            }

            return ret;
        }

        private bool IsXPWzcServiceValid(out string error)
        {
            var ret = true;
            error = null;
            // On Vista and later no check is made and the result is true with a null error. On
            // older systems, the service named by the WZCServiceName app setting must exist, and
            // it is started if it is stopped.
            if (BITools.IsOSBelowVista())
            {
                var serviceName = ConfigurationManager.AppSettings["WZCServiceName"];
                if (ServiceTool.IsServiceIsExisted(serviceName))
                {
                    if (!ServiceTool.IsServiceStart(serviceName))
                    {
                        // A start that throws counts as a failure, so both failure paths set the
                        // FailStartWZC message.
                        try
                        {
                            ret = ServiceTool.StartService(serviceName);
                        }
                        catch
                        { ret = false; }

                        if (!ret)
                            error = Tools.GetMsgFunc.Invoke("FailStartWZC");
                    }
                }
                else
                {
                    ret = false;
                    error = Tools.GetMsgFunc.Invoke("WZCNotExist");
                }
            }

            return ret;
        }

        private void LoadOrginAdapterConfig()
        {
            // Clearing first makes a repeated load replace the saved entries instead of appending
            // to them.
            orginAdapterCfgList.Clear();

            var ncList = NetEnv.GetNCList();

            Logger.Log("loading nc cfg.");
            foreach (var nc in ncList)
            {
                var ipProp = nc.GetIPProperties();
                // Adapters without IP or IPv4 properties are skipped and get no entry.
                if (null == ipProp) continue;

                var ipv4Prop = ipProp.GetIPv4Properties();
                if (null == ipv4Prop) continue;

                AdapterConfig config;
                config.adapterName  = nc.Name;
                config.dhcp         = ipv4Prop.IsDhcpEnabled;

                config.ip = null;
                config.subnetMask = null;
                config.gateway = null;
                    
                // Keeps only the first IPv4 unicast address and its mask; IPv6 entries are passed
                // over.
                foreach (var i in ipProp.UnicastAddresses)
                {
                    if (i.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (i.Address != null)
                            config.ip         = i.Address.ToString();
                        
                        if (i.IPv4Mask != null)
                            config.subnetMask = i.IPv4Mask.ToString();
                        
                        break;
                    }
                }

                // Takes the first gateway listed, whatever its address family.
                foreach (var i in ipProp.GatewayAddresses)
                {
                    config.gateway = i.Address.ToString();
                    break;
                }

                orginAdapterCfgList.Add(config);

                Logger.Log(string.Format("name:{0}", config.adapterName));
                Logger.Log(string.Format("dhcp:{0}", config.dhcp.ToString()));
                Logger.Log(string.Format("ip:{0}", config.ip));
                Logger.Log(string.Format("subnet:{0}", config.subnetMask));
                Logger.Log(string.Format("gateway:{0}", config.gateway));
            }   
        }

        public event Action ConnectionChanged;

        /// <summary>
        /// fire connection changed event
        /// </summary>
        private void OnConnectionChanged()
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call can't leave a null to invoke. Handlers run on the refresher
            // thread.
            var action = ConnectionChanged;
            if (null != action)
                action();
        }

        /// <summary>
        /// connection refresher thread procedure
        /// </summary>
        private void RefreshWifiProc(object state)
        {
            // Never returns; RefreshWifiList swallows its own exceptions, so the loop survives
            // failed passes.
            while (true)
            {
                RefreshWifiList();
                Thread.Sleep(350);
            }
        }


        /// <summary>
        /// whether there is an available wifi connection
        /// </summary>
        public bool Connected
        {
            get
            {
                bool ret;

                // True when the latest refresh found at least one connected row on any adapter.
                lock (SyncConnectedWifiItems)
                {
                    ret = connectedWifiItems.Count > 0;
                }

                return ret;
            }
        }

        public IEnumerable<WifiDescribe> ConnectedWifiItems
        {
            get
            {
                // Returns a copy taken under the lock, so callers can enumerate it while the
                // refresher clears and refills the live list.
                var ret = new List<WifiDescribe>();

                lock (SyncConnectedWifiItems)
                {
                    ret.AddRange(connectedWifiItems);
                }

                return ret;
            }
        }

        /// <summary>
        /// current connected wifi profile name
        /// </summary>
        public string ConnectedWifiName
        {
            get { return connectedWifiName; }
        }

        /// <summary>
        /// current connected adapter name
        /// </summary>
        public string ConnectedAdapterName
        {
            get 
            {
                string ret;

                lock (SyncAdapterName)
                {
                    ret = connectedAdapterName;
                }
                return ret;
            }
            private set 
            {
                lock (SyncAdapterName)
                {
                    connectedAdapterName = value;
                }
            }
        }

        /// <summary>
        /// current status of wifi
        /// </summary>
        public string WifiState
        {
            get
            {
                if (!Connected)
                {

                    return Tools.GetMsgFunc.Invoke("WifiStatusDisconnect");
                }
                else
                {
                    // The localized format receives the comma-joined hotspot names from
                    // ConnectedWifiNameList.
                    return string.Format(Tools.GetMsgFunc.Invoke("WifiStatusConnect"), ConnectedWifiNameList);
                }
            }
        }

        public bool IsWifiItemConnected(string name, string adapter)
        {
            lock (SyncConnectedWifiItems)
            {
                foreach (var i in connectedWifiItems)
                {
                    // A row matches only when both the SSID and the adapter name agree; the same
                    // SSID on another adapter does not count.
                    if(name == i.hotSpotName && adapter == i.adapterName)
                        return true;
                }
                
                return false;
            }
        }

        public IEnumerable<string> ConnectedNCList
        {
            get 
            {
                var ret         = new List<string>();
                var wifiItems   = ConnectedWifiItems;

                // Keeps distinct adapter names in order of first appearance. For example, rows (A,
                // wlan0), (B, wlan0), (C, wlan1) give [wlan0, wlan1].
                foreach (var i in wifiItems)
                {
                    var isAlreadyAdded = false;
                    foreach (var j in ret)
                    {
                        isAlreadyAdded = j == i.adapterName;
                        if (isAlreadyAdded) break;
                    }

                    if (!isAlreadyAdded)
                        ret.Add(i.adapterName);
                }

                return ret;
            }
        }

        public int ConnectedNCCount
        {
            // Counts adapters, not hotspots: two connected hotspots on one adapter give 1.
            get { return ConnectedNCList.Count(); }
        }

        /// <summary>
        /// concart connected wifi names
        /// </summary>
        public string ConnectedWifiNameList
        {
            get
            {
                var ret     = new System.Text.StringBuilder();
                var split   = ", ";

                var items   = ConnectedWifiItems;

                foreach (var i in ConnectedWifiItems)
                {
                    ret.Append(i.hotSpotName);
                    ret.Append(split);
                }

                if (items.Count() > 0)
                {
                    // Every name is followed by the separator, so the last two characters are cut.
                    // For example, rows A and B build "A, B, ", which becomes "A, B".
                    ret.Remove(ret.ToString().Length - split.Length, split.Length);
                }
                return ret.ToString();
            }
        }

        /// <summary>
        /// wifi state color
        /// </summary>
        public Color WifiSateColor
        {
            get 
            {
                return Connected ? Color.LimeGreen : Color.Red;
            }
        }

        private ManagementObject GetWifiConfig()
        {
            var client = new WlanClient();
            PhysicalAddress physicalAddress = null;
            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                physicalAddress = wlanIface.NetworkInterface.GetPhysicalAddress();
                break;
            }

            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection instances = managementClass.GetInstances();

            foreach (ManagementObject mo in instances)
            {
                //is null, skip
                if (mo["MACAddress"] == null)
                    continue;

                var addr = mo["MACAddress"].ToString().ToUpper();
                //Convert ':' to '-'
                if (addr.Contains(":"))
                    addr = addr.Replace(':', '-');

                var phsicalAddr = PhysicalAddress.Parse(addr);
                if (physicalAddress.Equals(phsicalAddr))
                {
                    return mo;
                }
            }

            return null;
        }

        /// <summary>
        /// sets static ip for wifi
        /// </summary>
        public void SetWifiIPStatic(string adapterName)
        {
        }

        public void RecoverAdapterCfg()
        {
            foreach (var j in modifiedApapterList)
            {
                foreach (var i in orginAdapterCfgList)
                {
                    if (i.adapterName == j)
                    {
                        Logger.Log(string.Format("recover wifi cfg:{0}", i.adapterName));
                        Logger.Log(string.Format("dhcp:{0}", i.dhcp.ToString()));
                        Logger.Log(string.Format("ip:{0}", i.ip));
                        Logger.Log(string.Format("subnet:{0}", i.subnetMask));
                        Logger.Log(string.Format("gateway:{0}", i.gateway));
                        break;
                    }
                }
            }
        }

        private void SetWifiIPStaticByWMI()
        {
            var nic         = GetWifiConfig();
            
            if (nic != null)
            {
                var isEnabled = (bool)nic["IPEnabled"];
                if (isEnabled)
                {
                    ManagementBaseObject newIP  = null;
                    ManagementBaseObject gateways = null;

                    newIP                             = nic.GetMethodParameters("EnableStatic");
                    newIP["IPAddress"]                = new string[] { "192.168.4.102" };
                    newIP["SubnetMask"]               = new string[] { "255.255.255.0" };
                    var ip = nic.InvokeMethod("EnableStatic", newIP, null);

                    Console.WriteLine(string.Format("EnableStatic result:{0}", ((uint)(ip["returnValue"])).ToString()));
                    
                    newIP = nic.GetMethodParameters("SetGateways");
                    newIP["DefaultIPGateway"]         = new string[] {"192.168.4.1" };
                    gateways = nic.InvokeMethod("SetGateways", newIP, null);

                    newIP = nic.GetMethodParameters("SetDNSServerSearchOrder");
                    newIP["DNSServerSearchOrder"]     = new string[] {"8.8.8.8"};
                    nic.InvokeMethod("SetDNSServerSearchOrder", newIP, null);
                }
            }
        }

        private void SetWifiIPStaticByCmd()
        {
            var ncName = GetWifiName();
            SetNCIP(ncName);
        }

        private void SetNCIP(string ncName)
        {
        }

        private string GetWifiName()
        {
            var client = new WlanClient();
            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                return wlanIface.InterfaceName;
            }
            return null;
        }

        public void Disconnect(string ssid)
        {
            lock (SyncRoot)
            {
                // Searches only the prefix-filtered networks from the latest refresh. The first
                // interface that lists the SSID is disconnected as a whole, and nothing happens if
                // no interface lists it.
                foreach (var i in wifiList)
                {
                    foreach (var j in i.networks)
                    {
                        if (ssid == GetStringForSSID(j.dot11Ssid))
                        {
                            WlanInterfaceHelper.Disconnect(i.wifiInterface);
                            return;
                        }
                    }
                }
            }
        }

        private void FindBySSid(string ssid, string adapterName, out WlanClient.WlanInterface wifiInterface, out Wlan.WlanAvailableNetwork? nt)
        {
            lock (SyncRoot)
            {
                foreach (var i in wifiList)
                {
                    // Both the adapter name and the SSID must match; with no match, both outputs
                    // are set to null after the lock is released.
                    if (adapterName == i.wifiInterface.NetworkInterface.Name)
                    {
                        foreach (var j in i.networks)
                        {
                            if (ssid == GetStringForSSID(j.dot11Ssid))
                            {
                                wifiInterface   = i.wifiInterface;
                                nt              = (Wlan.WlanAvailableNetwork?)j;
                                return;
                            }
                        }
                    }
                }
            }

            wifiInterface   = null;
            nt              = null;
            return;
        }

        /// <summary>
        /// connects to a wifi using ssid
        /// </summary>
        public bool ConnectToSSID(string ssid, string adapterName, out string error, string password = "12345678")
        {
            error = null;
            Wlan.WlanAvailableNetwork? nt;
            WlanClient.WlanInterface wifiInterface;

            // The lookup uses the list from the latest refresh, so a network must have been seen
            // by the refresher before it can be joined.
            FindBySSid(ssid, adapterName, out wifiInterface, out nt);

            // Whenever FindBySSid sets wifiInterface, it also sets nt, so nt.Value holds a value
            // inside this branch.
            if (null != wifiInterface)
            {
                try
                {
                    Logger.Log(string.Format("Wifi: {0}", nt.Value.securityEnabled ? "security" : "open"));

                    // The SSID and password are escaped before going into the profile XML, so
                    // characters such as < or & keep the document well formed.
                    var xmlSsid = System.Security.SecurityElement.Escape(ssid);
                    string profileXml;
                    // Secured networks always get a WPA2-PSK/AES profile with the password as
                    // passphrase and automatic connection mode. Open networks get an unencrypted
                    // profile in manual mode that also carries the SSID in hex from StringToHex.
                    if (nt.Value.securityEnabled)
                    {
                        profileXml = string.Format(
                            "<?xml version=\"1.0\"?>"
                              + "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">"
                              + "<name>{0}</name><SSIDConfig><SSID><name>{0}</name></SSID></SSIDConfig>"

                              + "<connectionType>ESS</connectionType>"
                              + "<connectionMode>auto</connectionMode>"
                              + "<MSM>"
                                  + "<security>"
                                      + "<authEncryption>"
                                          + "<authentication>WPA2PSK</authentication>"
                                          + "<encryption>AES</encryption>"
                                          + "<useOneX>false</useOneX>"
                                      + "</authEncryption>"
                                      + "<sharedKey>"
                                          + "<keyType>passPhrase</keyType>"
                                          + "<protected>false</protected>"
                                          + "<keyMaterial>{1}</keyMaterial>"
                                      + "</sharedKey>"
                                  + "</security>"
                              + "</MSM>"
                          + "</WLANProfile>", xmlSsid, System.Security.SecurityElement.Escape(password));
                    }
                    else
                    {
                        profileXml = string.Format(
                            "<?xml version=\"1.0\"?>"
                            + "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">"
                            + "<name>{0}</name><SSIDConfig><SSID><hex>{1}</hex><name>{0}</name></SSID></SSIDConfig>"
                            + "<connectionType>ESS</connectionType>"
                            + "<connectionMode>manual</connectionMode>"
                            + "<MSM>"
                                + "<security>"
                                    + "<authEncryption>"
                                        + "<authentication>open</authentication>"
                                        + "<encryption>none</encryption>"
                                        + "<useOneX>false</useOneX>"
                                    + "</authEncryption>"
                                + "</security>"
                            + "</MSM>"
                            + "</WLANProfile>", xmlSsid, StringToHex(ssid));
                    }

                    // Stores the profile for all users, overwriting any profile of the same name.
                    // Connect then names the profile by ssid, which matches the <name> element
                    // written above.
                    wifiInterface.SetProfile(Wlan.WlanProfileFlags.AllUser, profileXml, true);
                    wifiInterface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, ssid);
                    // Success here only means no exception was thrown; actual association shows up
                    // later through RefreshWifiList and ConnectionChanged.
                    connectedWifiName = ssid;
                    ConnectedAdapterName = adapterName;
                }
                catch (Exception ex)
                {
                    // Any exception from storing the profile or requesting the connection becomes
                    // the error text and a false result, leaving connectedWifiName unchanged.
                    error = ex.Message;
                    return false;
                }
                return true;
            }
            else
            {
                error = Tools.GetMsgFunc.Invoke("HotSpotNotFound");
                return false;
            }
        }

        /// <summary>
        /// string to hex
        /// </summary>
        public string StringToHex(string str)
        {
            StringBuilder sb = new StringBuilder();
            // Encodes with the system default code page, appends each byte as lowercase hex
            // without padding, then upper-cases the result. For example, "AB" gives bytes 0x41
            // 0x42 and "4142"; a byte below 16 yields a single digit.
            byte[] by = System.Text.Encoding.Default.GetBytes(str);
            for (int i = 0; i < by.Length; i++)
            {
                sb.Append(Convert.ToString(by[i], 16));
            }

            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// scan wifi
        /// </summary>
        public void Scan()
        {
            // Only requests a scan on each interface; new results reach callers when the refresher
            // next reads the available-network lists.
            if (null != Client)
            {
                foreach (var i in Client.Interfaces)
                {
                    i.Scan();
                }
            }
        }

        private void RefreshWifiList()
        {
            try
            {
                if (null != Client)
                {
                    // wifiList is rebuilt entirely under SyncRoot, so Disconnect, FindBySSid and
                    // GetWifiDescription never see it half filled.
                    lock (SyncRoot)
                    {
                        wifiList.Clear();
                        foreach (var i in Client.Interfaces)
                        {
                            WifiInfo info;
                            info.wifiInterface = i;

                            List<Wlan.WlanAvailableNetwork> availableNetworkList = new List<Wlan.WlanAvailableNetwork>();
                            Wlan.WlanAvailableNetwork[] arrayAvailableNetworks = i.GetAvailableNetworkList(0);

                            foreach (Wlan.WlanAvailableNetwork availableNetwork in arrayAvailableNetworks)
                            {
                                var item = GetStringForSSID(availableNetwork.dot11Ssid);
                                // Keeps only networks with a non-empty SSID that starts with the
                                // WifiNamePrefix app setting; every other network is invisible to
                                // the rest of the class.
                                if (!string.IsNullOrEmpty(item) && item.StartsWith(ConfigurationManager.AppSettings["WifiNamePrefix"]))
                                {
                                    availableNetworkList.Add(availableNetwork);
                                }
                            }

                            info.networks = availableNetworkList.ToArray();
                            wifiList.Add(info);
                        }
                    }
                }

                //Refreshes the connected wifi info
                //Start to get one by one
                lock (SyncConnectedWifiItems)
                {
                    // SyncConnectedWifiItems is held while GetWifiDescription takes SyncRoot, so
                    // this pass takes the locks in that order. Code that took SyncRoot and then
                    // SyncConnectedWifiItems could deadlock against it.
                    connectedWifiItems.Clear();
                    foreach (var i in GetWifiDescription())
                    {
                        // A row counts as connected when its status contains the localized
                        // "Connected" text, which GetNetWorkStatus appends for networks flagged as
                        // connected.
                        if (i.status.Contains(Tools.GetMsgFunc.Invoke("Connected")))
                        {
                            connectedWifiItems.Add(i);
                        }
                    }
                }

                //Is connect status changed?, if changed, fire the ConnectChanged event
                var isConntedChanged = connectedWifiItems.Count != backUpConnectedWifiItems.Count;
                // Both lists are read outside the lock because only this thread writes them. With
                // equal counts, the lists differ when some current row has no backup row with the
                // same SSID and adapter. For example, backup [(A, wlan0)] and current [(B, wlan0)]
                // each have one row, but B is missing, so the event fires.
                if (!isConntedChanged)
                {
                    bool isItemFound = false;
                    foreach (var i in connectedWifiItems)
                    {
                        foreach (var j in backUpConnectedWifiItems)
                        {
                            isItemFound = i.hotSpotName == j.hotSpotName && i.adapterName == j.adapterName;
                            if (isItemFound)
                            {
                                break;
                            }
                        }

                        isConntedChanged = !isItemFound;
                        if (isConntedChanged)
                        {
                            break;
                        }
                    }
                }

                // The backup is replaced only after the handlers return. If a handler throws, the
                // catch below swallows the exception, and the same change is reported again on the
                // next pass.
                if (isConntedChanged)
                {
                    OnConnectionChanged();
                    backUpConnectedWifiItems.Clear();
                    backUpConnectedWifiItems.AddRange(connectedWifiItems);
                }
            }
            catch
            {

            }
        }      

        /// <summary>
        /// retrieve wifi description
        /// </summary>
        public IEnumerable<WifiDescribe> GetWifiDescription()
        {
            lock (SyncRoot)
            {
                var itemList    = new List<WifiDescribe>();
                // Sorts by signal quality, strongest first, so that when several entries share an
                // SSID, the first one, which is the one kept below, is the strongest.
                Comparison<Wlan.WlanAvailableNetwork> comparison = (nt1, nt2) => nt2.wlanSignalQuality.CompareTo(nt1.wlanSignalQuality);
                foreach (var i in wifiList)
                {
                    var sortedNetworks = new List<Wlan.WlanAvailableNetwork>();
                    if (i.networks != null)
                    {
                        foreach (Wlan.WlanAvailableNetwork item in i.networks)
                        {
                            sortedNetworks.Add(item);
                        }
                    }

                    sortedNetworks.Sort(comparison);

                    foreach (Wlan.WlanAvailableNetwork network in sortedNetworks)
                    {
                        WifiDescribe wifiItem;
                        wifiItem.hotSpotName = GetStringForSSID(network.dot11Ssid);
                        wifiItem.signal      = GetSignal(network.wlanSignalQuality);
                        // Status is taken across all entries with this SSID on the adapter, so the
                        // kept row shows the connected state even when a weaker entry carries the
                        // Connected flag.
                        wifiItem.status      = GetNetWorkStatus(network, sortedNetworks);
                        wifiItem.adapterName = i.wifiInterface.NetworkInterface.Name;

                        // Skips rows whose SSID and adapter already appear, leaving one row per
                        // SSID per adapter.
                        var isAlreadyAdded = false;
                        foreach(var j in itemList)
                        {
                            if (j.hotSpotName == wifiItem.hotSpotName && j.adapterName == wifiItem.adapterName)
                            {
                                isAlreadyAdded = true;
                                break;
                            }
                        }

                        if (!isAlreadyAdded)
                            itemList.Add(wifiItem);
                    }
                }
                
                // The list is newly built under the lock, so callers can keep using it after the
                // lock is released.
                return itemList;
            }
        }

        /// <summary>
        /// retrieve network ssid
        /// </summary>
        private string GetStringForSSID(Wlan.Dot11Ssid ssid)
        {
            // Decodes only the first SSIDLength bytes as ASCII; bytes outside ASCII come out as
            // '?'.
            return Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
        }

        private string GetSignal(uint pSignal)
        {
            // Quality 81 to 100 maps to label 0, 61 to 80 to label 1, 41 to 60 to label 2, 21 to
            // 40 to label 3, 1 to 20 to label 4, and 0 to label 5. For example, 75 gives label 1.
            if (pSignal > 80)
                return SignalDescription[0];
            else if (pSignal > 60)
                return SignalDescription[1];
            else if (pSignal > 40)
                return SignalDescription[2];
            else if (pSignal > 20)
                return SignalDescription[3];
            else if (pSignal > 0)
                return SignalDescription[4];
            else
                return SignalDescription[5];
        }

        private string GetNetWorkStatus(Wlan.WlanAvailableNetwork network, List<Wlan.WlanAvailableNetwork> ntList)
        {
            var thisSsid = GetStringForSSID(network.dot11Ssid);
            var ret = GetNetWorkStatus(network);
            foreach (Wlan.WlanAvailableNetwork nt in ntList)
            {
                var otherSsid = GetStringForSSID(nt.dot11Ssid);
                if (otherSsid == thisSsid)
                {
                    var r = GetNetWorkStatus(nt);
                    // The longest status wins. With texts "Saved" and "Connected", an empty status
                    // loses to "Saved", which loses to "Saved(Connected)".
                    if (r.Length > ret.Length)
                        ret = r;
                }
            }

            return ret;
        }

        private string GetNetWorkStatus(Wlan.WlanAvailableNetwork network)
        {
            var bReturn = network.profileName;
            // Networks with a saved profile start from the localized "Saved" text.
            var bConnect = Tools.GetMsgFunc.Invoke("Saved");

            //如果配置文件名称为空
            if (bReturn.Trim() == "")
            {
                //取网络名
                bReturn = GetStringForSSID(network.dot11Ssid);
                // Without a profile, the status starts empty.
                bConnect = "";
            }
            // The Connected flag appends the localized "Connected" text in parentheses;
            // RefreshWifiList relies on this text to pick connected rows.
            if ((network.flags & Wlan.WlanAvailableNetworkFlags.Connected) == Wlan.WlanAvailableNetworkFlags.Connected)
            {
                bConnect = bConnect + "(" + Tools.GetMsgFunc.Invoke("Connected") + ")";
            }
            return bConnect;
        }

        /// <summary>
        /// Pairs a WLAN interface with its prefix-filtered networks from one refresh pass.
        /// </summary>
        private struct WifiInfo// for type of Wlan.WlanAvailableNetwork
        {
            public WlanClient.WlanInterface wifiInterface;
            public Wlan.WlanAvailableNetwork[] networks;
        }
    }
}

/*
 * Stands in for the Managed Wifi API (namespace NativeWifi), the .NET wrapper over Windows'
 * Native Wifi API (wlanapi.dll), which does not exist here. Only the members LEDWifi uses are
 * written. Instead of the PC's Wi-Fi adapters it reads a small text file whose path is in the
 * environment variable NATIVEWIFI_DATA (a relative path is taken from the program's folder):
 *
 *     # comment
 *     adapter|<adapter name>|<MAC, e.g. 02-00-00-00-00-01>
 *     network|<SSID>|<signal quality 0..100>|<password; empty = open network>
 *
 * Each network line belongs to the adapter line above it. Without the variable or the file
 * WlanClient() throws, as the real one does when the wireless service is not running.
 * Scan re-reads the adapter's networks from the file; SetProfile keeps the profile XML; Connect
 * by profile marks the network connected when the profile's key matches the network's password
 * and throws otherwise. The WlanDisconnect LEDWifi calls in wlanapi.dll comes to
 * native/wlanapi.c (built here with gcc as libwlanapi.dll.so, the name Mono looks for beside the
 * program) and back to the client here, which clears the connection. The private fields
 * "clientHandle", "client" and "info" keep the names LEDWifi reads by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace NativeWifi
{
    public class WlanClient
    {
        public const string DataFileVariable = "NATIVEWIFI_DATA";

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DisconnectHandler(IntPtr clientHandle, IntPtr interfaceGuid);

        [DllImport("wlanapi.dll", EntryPoint = "NativeWifi_SetDisconnectHandler")]
        private static extern void SetDisconnectHandler(DisconnectHandler handler);

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);

        private static readonly Dictionary<IntPtr, WlanClient> clients = new Dictionary<IntPtr, WlanClient>();
        private static DisconnectHandler disconnectHandler;
        private static int lastHandle;

        private IntPtr clientHandle;
        private string dataFile;
        private WlanInterface[] interfaces;

        static WlanClient()
        {
            // A test runner may load a shadow copy of this assembly from another folder, where
            // "wlanapi.dll" is not found; loaded first from the program's folder, the native half
            // is then found by its soname.
            var lib = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libwlanapi.dll.so");
            if (File.Exists(lib))
                dlopen(lib, 0x102); // RTLD_NOW | RTLD_GLOBAL
        }

        public WlanClient()
        {
            dataFile = Environment.GetEnvironmentVariable(DataFileVariable);
            if (string.IsNullOrEmpty(dataFile))
                throw new Win32Exception(1062, "Wi-Fi adapter file not set (" + DataFileVariable + ")");
            dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile);

            var list = new List<WlanInterface>();
            foreach (var adapter in ReadData())
                list.Add(new WlanInterface(this, adapter));
            interfaces = list.ToArray();

            lock (clients)
            {
                if (disconnectHandler == null)
                {
                    // kept in a static field so the delegate outlives every native call
                    DisconnectHandler handler = OnWlanDisconnect;
                    SetDisconnectHandler(handler);
                    disconnectHandler = handler;
                }
                clientHandle = new IntPtr(++lastHandle);
                clients[clientHandle] = this;
            }
        }

        public WlanInterface[] Interfaces
        {
            get { return interfaces; }
        }

        private static void OnWlanDisconnect(IntPtr handle, IntPtr interfaceGuid)
        {
            WlanClient client;
            lock (clients)
            {
                if (!clients.TryGetValue(handle, out client)) return;
            }
            var guid = (Guid)Marshal.PtrToStructure(interfaceGuid, typeof(Guid));
            foreach (var i in client.interfaces)
            {
                if (i.Guid == guid)
                    i.Disconnect();
            }
        }

        /// <summary>
        /// Reads every adapter of the data file with the networks it sees.
        /// </summary>
        private List<AdapterData> ReadData()
        {
            var ret = new List<AdapterData>();
            foreach (var line in File.ReadAllLines(dataFile))
            {
                if (line.Trim() == "" || line.TrimStart().StartsWith("#")) continue;

                var parts = line.Split('|');
                if (parts[0] == "adapter")
                {
                    ret.Add(new AdapterData { name = parts[1], mac = parts[2] });
                }
                else if (parts[0] == "network" && ret.Count > 0)
                {
                    ret[ret.Count - 1].networks.Add(new NetworkData
                    {
                        ssid = parts[1],
                        quality = uint.Parse(parts[2]),
                        password = parts.Length > 3 ? parts[3] : ""
                    });
                }
            }
            return ret;
        }

        internal class AdapterData
        {
            public string name;
            public string mac;
            public List<NetworkData> networks = new List<NetworkData>();
        }

        internal class NetworkData
        {
            public string ssid;
            public uint quality;
            public string password;
        }

        public class WlanInterface
        {
            private const string ProfileNs = "http://www.microsoft.com/networking/WLAN/profile/v1";

            private WlanClient client;
            private Wlan.WlanInterfaceInfo info;
            private AdapterInterface networkInterface;
            private List<NetworkData> networks;
            /// <summary>
            /// profile name -> profile XML, in the order set
            /// </summary>
            private Dictionary<string, string> profiles = new Dictionary<string, string>();
            private string connectedSsid;
            private object syncRoot = new object();

            internal WlanInterface(WlanClient client, AdapterData adapter)
            {
                this.client = client;
                info.interfaceGuid = Guid.NewGuid();
                info.interfaceDescription = adapter.name;
                networkInterface = new AdapterInterface(this, adapter.name, adapter.mac);
                networks = adapter.networks;
            }

            internal Guid Guid
            {
                get { return info.interfaceGuid; }
            }

            internal bool IsConnected
            {
                get { lock (syncRoot) return connectedSsid != null; }
            }

            public string InterfaceName
            {
                get { return networkInterface.Name; }
            }

            public NetworkInterface NetworkInterface
            {
                get { return networkInterface; }
            }

            /// <summary>
            /// Re-reads the networks this adapter sees; a connected network no longer seen is
            /// dropped.
            /// </summary>
            public void Scan()
            {
                var found = new List<NetworkData>();
                foreach (var adapter in client.ReadData())
                {
                    if (adapter.name == networkInterface.Name)
                        found = adapter.networks;
                }

                lock (syncRoot)
                {
                    networks = found;
                    if (connectedSsid != null && FindNetwork(connectedSsid) == null)
                        connectedSsid = null;
                }
            }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(int flags)
            {
                lock (syncRoot)
                {
                    var ret = new List<Wlan.WlanAvailableNetwork>();
                    foreach (var n in networks)
                    {
                        var network = new Wlan.WlanAvailableNetwork();
                        var bytes = Encoding.UTF8.GetBytes(n.ssid);
                        network.dot11Ssid.SSID = new byte[32];
                        Array.Copy(bytes, network.dot11Ssid.SSID, Math.Min(bytes.Length, 32));
                        network.dot11Ssid.SSIDLength = (uint)Math.Min(bytes.Length, 32);
                        network.wlanSignalQuality = n.quality;
                        network.securityEnabled = n.password != "";
                        network.profileName = "";
                        foreach (var p in profiles)
                        {
                            if (ReadProfile(p.Value, "SSIDConfig/p:SSID/p:name") == n.ssid)
                            {
                                network.profileName = p.Key;
                                network.flags |= Wlan.WlanAvailableNetworkFlags.HasProfile;
                                break;
                            }
                        }
                        if (n.ssid == connectedSsid)
                            network.flags |= Wlan.WlanAvailableNetworkFlags.Connected;
                        ret.Add(network);
                    }
                    return ret.ToArray();
                }
            }

            public void SetProfile(Wlan.WlanProfileFlags flags, string profileXml, bool overwrite)
            {
                var name = ReadProfile(profileXml, "name");
                lock (syncRoot)
                {
                    if (!overwrite && profiles.ContainsKey(name))
                        throw new Win32Exception(183, "profile already exists: " + name);
                    profiles[name] = profileXml;
                }
            }

            public void Connect(Wlan.WlanConnectionMode connectionMode, Wlan.Dot11BssType bssType, string profile)
            {
                lock (syncRoot)
                {
                    string xml;
                    if (connectionMode != Wlan.WlanConnectionMode.Profile || !profiles.TryGetValue(profile, out xml))
                        throw new Win32Exception(1168, "profile not found: " + profile);

                    var ssid = ReadProfile(xml, "SSIDConfig/p:SSID/p:name");
                    var network = FindNetwork(ssid);
                    if (network == null)
                        throw new Win32Exception(1168, "network not in range: " + ssid);

                    if ((ReadProfile(xml, "MSM/p:security/p:sharedKey/p:keyMaterial") ?? "") != network.password)
                        throw new Win32Exception(86, "the network key does not match: " + ssid);

                    connectedSsid = ssid;
                }
            }

            internal void Disconnect()
            {
                lock (syncRoot)
                {
                    connectedSsid = null;
                }
            }

            private NetworkData FindNetwork(string ssid)
            {
                foreach (var n in networks)
                {
                    if (n.ssid == ssid) return n;
                }
                return null;
            }

            /// <summary>
            /// Text of the element at path below WLANProfile, or null.
            /// </summary>
            private static string ReadProfile(string profileXml, string path)
            {
                var doc = new XmlDocument();
                doc.LoadXml(profileXml);
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("p", ProfileNs);
                var node = doc.SelectSingleNode("/p:WLANProfile/p:" + path, ns);
                return node == null ? null : node.InnerText;
            }
        }

        /// <summary>
        /// The adapter as System.Net shows it: name, MAC, wireless, up while connected.
        /// </summary>
        private class AdapterInterface : NetworkInterface
        {
            private WlanInterface owner;
            private string name;
            private PhysicalAddress mac;

            public AdapterInterface(WlanInterface owner, string name, string mac)
            {
                this.owner = owner;
                this.name = name;
                this.mac = PhysicalAddress.Parse(mac.ToUpper().Replace(':', '-'));
            }

            public override string Name { get { return name; } }
            public override string Id { get { return owner.Guid.ToString("B"); } }
            public override string Description { get { return name; } }
            public override NetworkInterfaceType NetworkInterfaceType { get { return NetworkInterfaceType.Wireless80211; } }
            public override OperationalStatus OperationalStatus { get { return owner.IsConnected ? OperationalStatus.Up : OperationalStatus.Down; } }
            public override PhysicalAddress GetPhysicalAddress() { return mac; }
        }
    }
}

/*
 * Imitates the Managed Wifi API's Wlan types; its structs keep fewer fields than the library's and
 * carry no interop layout attributes.
 */
using System;

namespace NativeWifi
{
    /// <summary>
    /// The Wlan types of the Managed Wifi API that LEDWifi uses (see WlanClient.cs for what this
    /// assembly stands in for).
    /// </summary>
    public static class Wlan
    {
        public enum WlanProfileFlags
        {
            AllUser = 0,
            GroupPolicy = 1,
            User = 2
        }

        public enum WlanConnectionMode
        {
            Profile = 0,
            TemporaryProfile,
            DiscoverySecure,
            DiscoveryUnsecure,
            Auto,
            Invalid
        }

        public enum Dot11BssType
        {
            Infrastructure = 1,
            Independent = 2,
            Any = 3
        }

        [Flags]
        public enum WlanAvailableNetworkFlags
        {
            Connected = 0x00000001,
            HasProfile = 0x00000002
        }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanAvailableNetwork
        {
            public string profileName;
            public Dot11Ssid dot11Ssid;
            public uint wlanSignalQuality;
            public bool securityEnabled;
            public WlanAvailableNetworkFlags flags;
        }

        public struct WlanInterfaceInfo
        {
            public Guid interfaceGuid;
            public string interfaceDescription;
        }
    }
}

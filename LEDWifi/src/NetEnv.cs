using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace LEDWifi
{
    /// <summary>
    /// The PC's network environment.
    /// </summary>
    public static class NetEnv
    {
        /// <summary>
        /// The PC's network cards (wired and wireless); loopback and tunnel interfaces are left out.
        /// </summary>
        public static IEnumerable<NetworkInterface> GetNCList()
        {
            var ret = new List<NetworkInterface>();
            foreach (var nc in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nc.NetworkInterfaceType == NetworkInterfaceType.Loopback || nc.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                    continue;

                ret.Add(nc);
            }
            return ret;
        }
    }
}

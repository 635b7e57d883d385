/*
 * Disconnects a managed WLAN interface by calling the native WlanDisconnect directly. It pulls the
 * client handle and interface GUID out of the wrapper objects' non-public fields through
 * reflection.
 */
using System;
using NativeWifi;
using System.Runtime.InteropServices;
using System.Reflection;

namespace LEDWifi
{
    public static class WlanInterfaceHelper
    {
        /// <summary>
        /// LPStruct passes the Guid by reference, as the native call expects a pointer to the
        /// interface GUID.
        /// </summary>
        [DllImport("wlanapi.dll", EntryPoint = "WlanDisconnect")]
        private static extern int WlanDisconnect(
            [In] IntPtr clientHandle,
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid interfaceGuid,
            IntPtr pReserved);

        /// <summary>
        /// Reads the interface's client, that client's handle, and the interface info by field
        /// name, so it depends on those non-public names in the wrapper library.
        /// </summary>
        public static void Disconnect(WlanClient.WlanInterface wlanInterface)
        {
            // wlanInterface.client.clientHandle
            var client        = GetPrivateField<WlanClient>(wlanInterface, "client");
            var clientHandle  = GetPrivateField<IntPtr>(client, "clientHandle");
            var info          = GetPrivateField<Wlan.WlanInterfaceInfo>(wlanInterface, "info");
            WlanDisconnect(clientHandle, info.interfaceGuid, IntPtr.Zero);
        }

        /// <summary>
        /// Searches only non-public instance fields of the runtime type and throws
        /// InvalidOperationException when the name is absent.
        /// </summary>
        private static T GetPrivateField<T>(object instance, string fieldname)
        {
            Type type = instance.GetType();
            FieldInfo field = type.GetField(fieldname, BindingFlags.Instance | BindingFlags.NonPublic);
            if(field != null)
                return (T)field.GetValue(instance);
            else
                throw new InvalidOperationException("can not get field");
        }
    }
}

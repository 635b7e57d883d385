/* Stands in for the one export of Windows' wlanapi.dll that LEDWifi calls directly
 * (WlanInterfaceHelper: WlanDisconnect). It hands the call back to the NativeWifi stand-in,
 * which registers its handler when a WlanClient is made. Built by NativeWifi.csproj as
 * libwlanapi.dll.so, the name Mono probes for "wlanapi.dll". */
typedef void (*wlan_disconnect_handler)(void *clientHandle, const void *interfaceGuid);

static wlan_disconnect_handler handler;

void NativeWifi_SetDisconnectHandler(wlan_disconnect_handler h)
{
    handler = h;
}

unsigned int WlanDisconnect(void *clientHandle, const void *interfaceGuid, void *reserved)
{
    if (!handler)
        return 1062; /* ERROR_SERVICE_NOT_ACTIVE */
    handler(clientHandle, interfaceGuid);
    return 0;
}

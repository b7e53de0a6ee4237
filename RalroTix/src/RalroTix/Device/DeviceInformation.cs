using UnityEngine;

namespace RalroTix.Device
{
/**
 * What the game tells about the device it runs on, e.g. in debug reports.
 */
public static class DeviceInformation
{
    public static RuntimePlatform getPlatform()
    { return Application.platform; }
}
}

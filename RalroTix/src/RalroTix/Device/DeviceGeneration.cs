using UnityEngine;

namespace RalroTix.Device
{
/**
 * The device model, e.g. "samsung GT-I9300".
 */
public static class DeviceGeneration
{
    public static string getGeneration()
    { return SystemInfo.deviceModel; }
}
}

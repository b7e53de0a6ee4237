using flash;
using RalroTix.Logging;

namespace mx.controls
{
    /// <summary>
    /// A Flex message box. The game's own screens show its alerts; this one only writes the
    /// message to the log, so closeHandler is never called.
    /// </summary>
    public class Alert
    {
        public static Alert show(string text = "", string title = "", uint flags = 4, object parent = null, Function closeHandler = null, Class iconClass = null, uint defaultButtonFlag = 4, object moduleFactory = null)
        {
            Log.xerror("ALERT", "Alert.show({0}): {1}", title, text);
            return new Alert();
        }
    }
}

/*
 * Subclass of BaseServerSettingsVO with only an empty constructor.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.serversettings
{
    public class ServerSettingsVO : BaseServerSettingsVO
    {
        public ServerSettingsVO()
        {
        }
    }
}

/*
 * Subclass of BaseEventInfoVO with only an empty constructor.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.serversettings
{
    public class EventInfoVO : BaseEventInfoVO
    {
        public EventInfoVO()
        {
        }
    }
}

/*
 * Exposes a static click helper for a UI component; calling it changes nothing.
 */
using mx.core;
namespace com.alvoria.anno.gui.utils
{
    public partial class EventsUtil
    {
        public EventsUtil()
        {
        }
        
        public static void performClickOnUIComponent( UIComponent uiComponent )
        {
        }
    }
}

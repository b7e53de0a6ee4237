/*
 * Answers whether a UI component is visible on screen; as written, every call returns false
 * whatever the component.
 */
using mx.core;
namespace com.alvoria.anno.gui.utils
{
    public partial class PositionUtil
    {
        public PositionUtil()
        {
        }
        
        public static bool isUIComponentVisibleOnScreen(UIComponent uiComponent)
        {
            return false;
        }
    }
}

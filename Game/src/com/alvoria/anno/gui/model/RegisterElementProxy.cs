/*
 * Offers static GUI element registration and highlight lookups as no-op stubs: registration and
 * reference updates do nothing, lookups by key, element or parent return null, and every highlight
 * request gets one shared placeholder definition.
 */
namespace com.alvoria.anno.gui.model
{
	using mx.core;
	using com.alvoria.anno.highlightSystem;
	
	public class RegisterElementProxy : flash.Object
	{	
		/// <summary>
		/// Built once and shared, so a caller that changes its filters or component affects every
		/// later highlight lookup.
		/// </summary>
		private static readonly GuiHighlightDefinition STUBBED_GUI_HIGHLIGHT_DEFINITION = new GuiHighlightDefinition {
			mId = "STUBBED", mUiElementId = "STUBBED", mFilterId = "STUBBED", mFilters = new flash.Array(), mUIComponent = new UIComponent()
		};
				
		public static GuiHighlightDefinition retrieveHighlightGuiElement(string name)
		{
			return STUBBED_GUI_HIGHLIGHT_DEFINITION;
		}
				
		public static void registerElement(string key, UIComponent _uiComponent)
		{
			
		}
		
		public static void updateReference(string key, UIComponent element)
		{
			
		}
		
		public static UIComponent retrieveElement(string key)
		{

			return null;
		}
		
		public static string retrieveGuiHighlightKey(UIComponent element)
		{
			
			return null;
		}
		
		public static string getParentUIComponents(flash.Object _obj, string _text = "")
		{
			return null;
		}
		
	}
}

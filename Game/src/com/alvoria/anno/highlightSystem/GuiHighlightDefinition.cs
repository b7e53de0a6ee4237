namespace com.alvoria.anno.highlightSystem
{
	/// <summary>
	/// An interface element that can be highlighted: its id, the component and the filters
	/// (glow) drawn over it.
	/// </summary>
	public class GuiHighlightDefinition : flash.Object
	{
		public string mId;
		public string mUiElementId;
		public string mFilterId;
		public flash.Array mFilters;
		public mx.core.UIComponent mUIComponent;
	}
}

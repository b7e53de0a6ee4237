namespace com.alvoria.anno.highlightSystem
{
	/// <summary>
	/// A condition of a highlight step: an interface element or map object in a given state. The
	/// states are optional booleans: 1 true, 0 false, -1 not asked.
	/// </summary>
	public class HighlightDefinitionCondition : flash.Object
	{
		public int mSelected = -1;
		public int mVisible = -1;
		public int mIsOnCursor = -1;
		public string mTarget;
		public mx.core.UIComponent mUIComponent;
		public GuiHighlightDefinition mGuiHighlightElement;
		public string mMapObject;
		public string mMapObjectTyp;
	}
}

namespace com.alvoria.anno.highlightSystem
{
	/// <summary>
	/// One step of a highlight chain: the element highlighted, the text box shown beside it and
	/// the conditions under which the step applies.
	/// </summary>
	public class HighlightDefinitionElement : flash.Object
	{
		public string mTarget;
		public string mTextBox;
		public string mTextBoxAlignX;
		public string mTextBoxAlignY;
		public int mTextBoxOffsetX;
		public int mTextBoxOffsetY;
		public GuiHighlightDefinition mGuiHighlightElement;
		public flash.Vector<HighlightDefinitionCondition> mHighlightDefinitionConditions = new flash.Vector<HighlightDefinitionCondition>();
	}
}

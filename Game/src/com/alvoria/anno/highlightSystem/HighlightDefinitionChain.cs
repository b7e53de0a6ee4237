namespace com.alvoria.anno.highlightSystem
{
	/// <summary>
	/// A chain of interface elements highlighted one after the other (highlight_chains.xml).
	/// </summary>
	public class HighlightDefinitionChain : flash.Object
	{
		public string mId;
		public bool mShowAlsoOnModalDialog;
		public flash.Vector<HighlightDefinitionElement> mHighlightDefinitionElements = new flash.Vector<HighlightDefinitionElement>();
	}
}

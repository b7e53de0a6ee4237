namespace com.alvoria.anno.highlightSystem
{
	/// <summary>
	/// Which highlight chains are shown. An advisor may stop a chain until the next advisor starts.
	/// </summary>
	public static class HighlightManager
	{
		private static string sDisabledChainId;

		public static void disableQuestChainUntilNextAdvisorStarts(string _chainId)
		{
			sDisabledChainId = _chainId;
		}

		public static void enableQuestChainNextAdvisorHasStarted()
		{
			sDisabledChainId = null;
		}

		/// <summary>
		/// The elements of the chains that are shown, in chain order.
		/// </summary>
		public static flash.Vector<HighlightDefinitionElement> getHighlightingElements()
		{
			flash.Vector<HighlightDefinitionElement> elements = new flash.Vector<HighlightDefinitionElement>();
			foreach (HighlightDefinitionChain chain in HighlightDefinitionManager.mHighlightDefinitionChain)
			{
				if (chain.mId == sDisabledChainId)
				{
					continue;
				}
				foreach (HighlightDefinitionElement element in chain.mHighlightDefinitionElements)
				{
					elements.push(element);
				}
			}
			return elements;
		}
	}
}

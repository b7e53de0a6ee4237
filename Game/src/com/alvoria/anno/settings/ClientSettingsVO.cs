/*
 * Adds an advisor-blocking flag; a requester is visible unless it is listed in
 * suppressedRequester.
 */
using System;


namespace com.alvoria.anno.settings
{
	public sealed class ClientSettingsVO:BaseClientSettingsVO
	{
		public bool dynamicAdvisorBlocking;

		public bool isRequesterVisible(String _requester) {
			return suppressedRequester.indexOf(_requester) == -1;
		}
	}
}

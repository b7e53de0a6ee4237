/*
 * Initializes the Flurry marketing binding with the app id from Definitions as soon as it is
 * constructed, and it listens for no notifications.
 */
using PureMVC.Interfaces;
using RalroTix;
using RalroTix.Marketing;
using RalroTix.Resources;

namespace AOT.Mediators
{
	public class MarketingMediator : BaseMediator
	{
        #region [MEMBERS]
        public const string NAME = "MarketingMediator";
		#endregion

		public MarketingMediator()
			: base(new string[0])
		{
			name = NAME;

			initFlurry();
		}

		private static void initFlurry()
		{
			MarketingBinding.init(Definitions.instance.flurryAppId);
		}
	}
}

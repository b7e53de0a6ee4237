/*
 * Startup state that sets the language. It asks for the country, then loads the device language
 * with the country code as region, and signals SUCCESS when loading ends, whether or not it
 * worked.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

using RalroTix.FSM;
using com.alvoria.anno.gui.view;

using RalroTix.Alert;
using RalroTix.Network;

using RalroTix.Localization;
using RalroTix.Resources;

namespace AOT.Commands
{
	public class InitializeLocalization : GcState, IState
	{
		public IFSM mFsm;

		public void enter( IFSM fsm, object obj)
		{
			mFsm = fsm;
			// Subscribed before LocateNow, so a result raised during that call is still caught.
			CountryDetection.onCountryLoaded += onCountryLoaded;
			CountryDetection.instance.LocateNow();
		}
		

		void onCountryLoaded(CountryInfo obj)
		{
			// Unsubscribes first, so a later country event does not load the language again.
			CountryDetection.onCountryLoaded -= onCountryLoaded;

			string region = obj.countryCode;
			string language = string.Empty;
			language = getCurrentMobileLanguage();

			loadLanguage(language, region);
		}

		private string getCurrentMobileLanguage()
		{
			return LocalizationBinding.getCurrentLanguage();
		}

		private void loadLanguage(string language, string region)
		{
			LocaManager languageManager = LocaManager.getInstance();
			languageManager.loadLanguage(language, region, languageLoaded);
		}

		public string name()
		{
			return "localization initialization";
		}

		void languageLoaded(bool success)
		{
			// The success flag is ignored, so boot continues even if the language failed to load.
			mFsm.signal(TransitionSignal.SUCCESS);
		}
	}
}

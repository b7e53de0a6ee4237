/*
 * After startup, turns off dynamic advisor blocking once. A coroutine waits until the global ui
 * object and its client settings exist. Then, only if the dynamicAdvisorBlocking flag is set, it
 * clears the flag locally, sends DISABLE_DYNAMIC_ADVISOR_BLOCKING and, one yield later, pushes the
 * options through OptionsProxy.
 */
using AOT.Gui;
using com.alvoria.anno.communication;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.settings;
using RalroTix;
using RalroTix.Logging;
using PureMVC.Interfaces;
using System.Collections;
using System.Collections.Generic;
namespace AOT.Mediators
{
	public class DynamicAdvisorBlockingMediator : BaseMediator
	{
		public const string NAME = "DynamicAdvisorBlockingMediator";
		public DynamicAdvisorBlockingMediator() : base(new string[]
		{
			"STARTUP_FINISHED"
		})
		{
			base.name = "DynamicAdvisorBlockingMediator";
		}
		public override void handleNotification(INotification n)
		{
			if (n.name == "STARTUP_FINISHED")
			{
				E.startCoroutine(this.disableDynamicAdvisorBlocking());
			}
		}
		private IEnumerator disableDynamicAdvisorBlocking()
		{
			// Each pass yields null and polls again. There is no timeout, so the coroutine keeps
			// waiting while either value stays null.
			while (!DynamicAdvisorBlockingMediator.hasReceivedClientSettings())
			{
				yield return null;
			}
			if (DynamicAdvisorBlockingMediator.settings.dynamicAdvisorBlocking)
			{
				DynamicAdvisorBlockingMediator.log(LogLevel.INFO, "disableDynamicAdvisorBlocking");
				DynamicAdvisorBlockingMediator.settings.dynamicAdvisorBlocking = false;
				com.alvoria.anno.@global.ui.mClientMessages.sendMessage(COMMAND.DISABLE_DYNAMIC_ADVISOR_BLOCKING, null);
				yield return null;
				this.optionsProxy.updateOptionsToServer();
			}
		}
		private static bool hasReceivedClientSettings()
		{
			// ui is checked first so that the settings getter, which dereferences it, is never
			// reached while ui is null.
			return com.alvoria.anno.@global.ui != null && DynamicAdvisorBlockingMediator.settings != null;
		}
		private static void log(LogLevel level, string funcname)
		{
		}
		private static ClientSettingsVO settings
		{
			get
			{
				return com.alvoria.anno.@global.ui.mClientSettings;
			}
		}
		private OptionsProxy optionsProxy
		{
			get
			{
				return (OptionsProxy)base.retrieveProxy("OptionsProxy");
			}
		}
	}
}

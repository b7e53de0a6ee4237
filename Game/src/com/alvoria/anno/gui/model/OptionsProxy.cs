/*
 * Holds the client's options panel as numbered entries in an OptionsGVO and moves values between
 * those entries and the client settings object. updateOptionsFromServer copies server settings
 * into the entries with ids 10 to 110, sends the "OptionsLoaded" notification, then applies the
 * entries to the game. Applying them writes the info layer level and the sound settings into
 * ui.mClientSettings. updateOptionsToServer sends ui.mClientSettings as it stands, so a change
 * must be applied before that call for it to reach the server.
 */
namespace com.alvoria.anno.gui.model
{
	using static com.alvoria.anno.@global;
	using COMMAND = com.alvoria.anno.communication.COMMAND;
	using OptionsEntryGVO = com.alvoria.anno.gui.model.vo.OptionsEntryGVO;
	using OptionsGVO = com.alvoria.anno.gui.model.vo.OptionsGVO;
	using IntegerVO = com.alvoria.anno.integration.IntegerVO;
	using ClientSettingsVO = com.alvoria.anno.settings.ClientSettingsVO;
	using Proxy = PureMVC.Patterns.Proxy;

	public class OptionsProxy : Proxy
	{
		public const string NAME = "OptionsProxy";

		private static OptionsProxy mInstance;
		public OptionsGVO optionsGVO = new OptionsGVO();

		public OptionsProxy() : base(NAME)
		{
			// The constructor registers itself as the shared instance, so getInstance returns null
			// until one is created and the latest one afterwards.
			mInstance = this;
		}

		public static OptionsProxy getInstance()
		{
			return mInstance;
		}

		public virtual void updateOptionsValue(int _optionsId, double _value, bool _enabled)
		{
			OptionsEntryGVO _entry = null;
			// Unknown ids are ignored without error.
			_entry = optionsGVO.getOptionsEntryGVOById(_optionsId);
			if (flash.Object.AreEqual(_entry, null))
			{
				return;
			}
			_entry.value = _value;
			// An entry is disabled when asked to be or when its value is negative; for example,
			// value -1 with _enabled true gives enabled false.
			_entry.enabled = _enabled && _value >= 0;
		}

		private double getOptionsDefault(int _optionsId)
		{
			OptionsEntryGVO _entry = null;
			_entry = optionsGVO.getOptionsEntryGVOById(_optionsId);
			if (flash.Object.AreEqual(_entry, null))
			{
				return 0;
			}
			return _entry.defaultValue;
		}

		public virtual void updateOptionsFromServer(ClientSettingsVO settings)
		{
			updateOptionsValue(10, System.Convert.ToBoolean(settings.dynamicAdvisor) ? 1 : 0, true);
			// Entries with no matching server setting are reset to their defaults and disabled; a
			// missing entry's default reads as 0.
			updateOptionsValue(20, getOptionsDefault(20), false);
			updateOptionsValue(30, getOptionsDefault(30), false);
			updateOptionsValue(40, getOptionsDefault(40), false);
			updateOptionsValue(50, getOptionsDefault(50), false);
			// The info layer level is stored inverted as 2 minus the level, so level 0 becomes 2
			// and level 2 becomes 0; setInfoSymbols reverses this.
			updateOptionsValue(60, System.Convert.ToInt32(2 - settings.infolayerLevel), true);
			updateOptionsValue(70, getOptionsDefault(70), false);
			updateOptionsValue(80, settings.soundEffect || settings.soundMusic ? 1 : 0, true);
			// A volume is scaled to percent, halved, and raised by 0.5, so 0.8 becomes 40.5;
			// updateSoundFromOptionValues scales it back.
			updateOptionsValue(90, settings.soundMusicVolume * 100 * 0.5 + 0.5, true);
			updateOptionsValue(100, settings.soundEffectVolume * 100 * 0.5 + 0.5, true);
			updateOptionsValue(110, getOptionsDefault(110), false);
			ApplicationFacade.sendNotification("OptionsLoaded", null, null);
			applyOptionsToGame();
		}

		public virtual void updateOptionsToServer()
		{
			ui.mClientMessages.sendMessage(COMMAND.SAVE_CLIENT_SETTINGS, ui.mClientSettings);
		}

		private void applyOptionsToGame()
		{
			setDynamicAdvisor(getValueBool(10));
			setStaticAdvisor(getValueBool(20));
			setNavigatorMenu(getValueBool(30));
			setMouseButton(getValueBool(40));
			setRoadTransparency(getValueBool(50));
			setInfoSymbols(getValue(60));
			setExpandingInterface(getValueBool(70));
			updateSoundFromOptionValues(true);
			setHighGraphicsQuality(getValueBool(110));
		}

		private double getValue(int id)
		{
			OptionsEntryGVO _entry = null;
			_entry = optionsGVO.getOptionsEntryGVOById(id);
			if (flash.Object.AreEqual(_entry, null))
			{
				return 0;
			}
			return _entry.value;
		}

		private bool getValueBool(int id)
		{
			OptionsEntryGVO _entry = null;
			_entry = optionsGVO.getOptionsEntryGVOById(id);
			if (flash.Object.AreEqual(_entry, null))
			{
				return false;
			}
			// Any non-zero value counts as on, and a missing entry counts as off.
			return flash.Object.AreNotEqual(_entry.value, 0d);
		}

		private void setDynamicAdvisor(bool _set)
		{
			DynamicAdvisorProxy.getInstance().forceEnableDynamicAdvisor(_set);
		}

		private void setStaticAdvisor(bool _set)
		{
		}

		private void setNavigatorMenu(bool _set)
		{
		}

		private void setMouseButton(bool _set)
		{
		}

		private void setRoadTransparency(bool _set)
		{
		}

		private void setInfoSymbols(double _val)
		{
			ui.mClientSettings.infolayerLevel = (int)(2 - _val);
		}

		private void setExpandingInterface(bool _set)
		{
		}

		public virtual void updateSoundFromOptionValues(bool saveChange)
		{
			// Option 80 turns music and effects on or off together; for example, a stored 40 for
			// option 90 gives a music volume of 0.8.
			updateSound(getValueBool(80), (getValue(90) * 0.01) / 0.5, (getValue(100) * 0.01) / 0.5, saveChange);
		}

		public virtual void updateSound(bool _set, double _musicVolume, double _effectVolume, bool saveChange = true)
		{
			// With saveChange false, nothing is written.
			if (saveChange)
			{
				ui.mClientSettings.soundMusic = _set;
				ui.mClientSettings.soundEffect = _set;
				ui.mClientSettings.soundMusicVolume = _musicVolume;
				ui.mClientSettings.soundEffectVolume = _effectVolume;
			}
		}

		private void setHighGraphicsQuality(bool _set)
		{
		}
	}
}

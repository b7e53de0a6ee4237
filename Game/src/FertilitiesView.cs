/*
 * Hides every fertility icon, then shows one icon per fertility name, up to the number of slots.
 * Each name is converted with camelCaseToLowerCase; names beyond the slot count are dropped, and
 * unused slots stay hidden.
 */
using System.Collections.Generic;
using AOT;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.util;
using RalroTix;
using RalroTix.Util;
using UnityEngine;

public class FertilitiesView : ViewBehaviour
{
	public IconHolder[] fertilityIcons;

	protected override string prepareViewNotificationName
	{
		get { return "PREPARE_FERTILITIES_VIEW"; }
	}

	public void onFertilitiesChanged(List<object> fertilities)
	{
		disableAllIcons(fertilityIcons);
		int count = Mathf.Min(fertilityIcons.Length, fertilities.Count);
		for(int i = 0; i < count; ++i)
		{
			// Each entry is cast to string, so a non-string entry throws InvalidCastException.
			fertilityIcons[i].setIcon(StringUtil.camelCaseToLowerCase((string)fertilities[i]));
			fertilityIcons[i].icon.activate();
		}
	}

	private static void disableAllIcons(IconHolder[] icons)
	{
		foreach (IconHolder fertilityIcon in icons)
		{
			fertilityIcon.icon.deactivate();
		}
	}
}

/*
 * Shows an avatar unlock message in an expandable panel, which opens on show and closes on hide.
 */
using UnityEngine;
using AOT.Gui;
using AOT.Mediators;

using flash;

public class AvatarCreatorAlertView : UiViewBehaviour
{

	#region Inspector fields

	public ExpanderCollapser expander;
	public UILabel text;

    #endregion

	#region Public methods

	public override void show()
	{
		expander.expand();
	}

	public override void hide()
	{
		expander.collapse();
	}

	public void showAlert(UnlockEntry txt){
		if (txt == null)
			return;

		// A fallback level such as "PlayerLevel12" passes "12" into the category text; every other
		// entry uses the achievement text.
		if (txt.fallbackUnlockLevel != null && RalroTix.F.count(txt.fallbackUnlockLevel) > 11 && txt.fallbackUnlockLevel.Substring(0,11) == "PlayerLevel") {
			string lvlInt = txt.fallbackUnlockLevel.Substring(11);
			this.text.setLocalizedAvatarCategoryText(txt.locaKey, new Array(){ lvlInt });
		} else{
			this.text.setLocalizedAchievementText(txt.locaKey);
		}
		show();
	}

	public void onConfirm (){
		RalroTix.Gui.UiView.AvatarUnlockAlert.requestHide(null);
	}

  #endregion
	}

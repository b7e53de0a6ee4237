/*
 * Shows a yes/no alert that can also list costs. setupAlert attaches a one-time handler to each
 * button, fills the title, message and button labels, shows the costs or hides every cost item,
 * and then lays out the table again. OnDestroy removes the mediator only when its view component
 * is this instance.
 */
using System;
using UnityEngine;

using System.Collections;

public class AlertScreenQuestionView : UiViewBehaviour
{
	#region Nested types

	[Serializable]
	public class CostItemHolder : global::AOT.Views.Util.ItemHolder<CostItemView, com.alvoria.anno.gui.view.game.vo.CostGVO> { }

	#endregion

	#region Inspector fields

	public CostItemHolder alertCosts;

	public GameObject alertYesButton;
	public GameObject alertNoButton;
	public ButtonCallCallback alertYesButtonCallback;
	public ButtonCallCallback alertNoButtonCallback;

	public UILabel alertTitle;
	public UILabel alertText;
	public UILabel alertButtonYesText;
	public UILabel alertButtonNoText;
	public UITable alertTable;

	#endregion

	#region Public methods

	public void setupAlert(string title, string message, string buttonYesText, string buttonNoText, IList costs, Action<string, GameObject> clickHandlerYes, Action<string, GameObject> clickHandlerNo)
	{
		alertYesButtonCallback.attachOneTimeClickHandler(clickHandlerYes, buttonYesText, alertYesButton);
		alertNoButtonCallback.attachOneTimeClickHandler(clickHandlerNo, buttonNoText, alertNoButton);

		alertTitle.text = title;
		alertText.text = message;

		// A null list hides every cost item that may still be showing from an earlier alert.
		if (costs != null)
		{
			alertCosts.setItems(costs);
			alertCosts.show();
		}
		else
		{
			alertCosts.deactivateAllItems();
		}

		alertButtonYesText.text = buttonYesText;
		alertButtonNoText.text = buttonNoText;

		// Sets the flag before calling Reposition so the table is laid out with the new content.
		this.alertTable.repositionNow = true;
		this.alertTable.Reposition();
	}

	#endregion

	public override void show()
	{
		loadingRoot.SetActive(true);
	}

	public override void hide()
	{
		loadingRoot.SetActive(false);
	}

	public override void OnDestroy()
	{
		var alertScreenQuestionMediator = PureMVCBehaviour.facade.retrieveMediator("AlertScreenQuestionMediator") as global::AOT.Mediators.AlertScreenQuestionMediator;
		// Checking the view component keeps another instance's mediator registered.
		if (alertScreenQuestionMediator != null && alertScreenQuestionMediator.viewComponent == this)
		{
			PureMVCBehaviour.facade.removeMediator("AlertScreenQuestionMediator");
		}
	}
}

/*
 * Shows the player and city level-up panels and turns reward acceptance into a quest response.
 * Level-up notifications are wrapped as LevelUpParams and sent as a show request, skipping a
 * repeat of the same data object. The show request then plays a sound, disables zoom and calls the
 * view's matching level-up or cheat method. The mediator also supplies avatar assets to the player
 * level-up view from that view's unlock table, and redraws the avatar when it changes.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using AOT.Avatar;
using AOT.Gui;
using AOT.Mediators;
using RalroTix.Gui;

using com.alvoria.anno.avatar;
using com.alvoria.anno.gui.fullscreenPanel.levelUp.model.vo;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.quest;

public class LevelUpScreenMediator : UiMediator, IAvatarProvider
{
	#region [NOTIFICATIONS]
	public const string NAME = "LevelUpScreenMediator";
	#endregion

	/// <summary>
	/// Holds the last data object shown for each notification type, so repeats can be dropped.
	/// </summary>
	private Dictionary<string, object> mLastLevelUpData = new Dictionary<string, object>();

	private QuestSystemProxy mQuestSystemProxy;
	public class LevelUpParams
	{
		public string type;
		public object data;

		public LevelUpParams(string type, object data)
		{
			this.type = type;
			this.data = data;
		}

		public override string ToString()
		{
			return string.Format("<{0} {1}>", this.type, this.data);
		}
	}

	public LevelUpScreenMediator() : base(NAME, new List<string>{ "ShowPlayerLevelUpPanel",
                                                                        "ShowCityLevelUpPanel",
                                                                        "AVATAR_UPDATED_LOCAL",
                                                                        "AvatarCreationComplete"})
	{
	}
	public LevelUpScreenView view
	{
		get { return (LevelUpScreenView) viewComponent; }
	}

	public override void onRegister()
	{
		base.onRegister();

		view.playerLevelUpView.setAssetProvider(this);

		// Retrieved once at registration, and onAcceptReward relies on it being set.
		mQuestSystemProxy = (QuestSystemProxy) retrieveProxy("QuestSystemProxy");

		// Subscribed here and unsubscribed in onRemove before base cleanup, so the view keeps no
		// handler for a removed mediator.
		view.rewardAccepted += onAcceptReward;
    }

	public override void onRemove()
	{
		view.rewardAccepted -= onAcceptReward;

		base.onRemove();
	}

	public override void handleNotification(INotification n)
	{
		base.handleNotification(n);

		switch ( n.name )
		{
		case "ShowCityLevelUpPanel":
		case "ShowPlayerLevelUpPanel":
			RequestShow(new LevelUpParams(n.name, n.body));
			break;

		case "AVATAR_UPDATED_LOCAL":
			view.playerLevelUpView.drawAvatarDisplay((AvatarDescription) n.body);
			break;

		case "AvatarCreationComplete":
			view.playerLevelUpView.drawAvatarDisplay();
			break;
		}
	}

	public List<AvatarAssetCategoryDescription> getAssetsForCategory(AvatarGender gender, int category)
	{
		return avatarProxy.getAssetsForCategory(view.playerLevelUpView.avatarPartUnlockTable, gender, category);
	}

	public AvatarAssetDescription getPlayerAvatar() {
		return avatarProxy.getPlayerAvatar(view.playerLevelUpView.avatarPartUnlockTable);
    }

	public void saveAvatar(AvatarAssetDescription avatar)
	{
	}

	private AvatarProxy avatarProxy
	{
		get { return retrieveProxy("AvatarProxy") as AvatarProxy; }
	}

	private void RequestShow(LevelUpParams levelUpParams)
	{
		object lastData;
		// The check uses reference equality, so only the very same object skips the show; equal
		// but distinct objects, and null data, show again. Example: posting one PlayerLevelUpGVO
		// twice opens the panel once.
		if (mLastLevelUpData.TryGetValue(levelUpParams.type, out lastData) && lastData != null && lastData == levelUpParams.data)
		{
			return;
		}

		mLastLevelUpData[levelUpParams.type] = levelUpParams.data;

		UiViewExtensions.requestShow(UiView.LevelUpPanel, levelUpParams);
	}

	protected override void handleUiNotification(UiNotification n)
	{
		switch (n.type)
		{
			case UiNotification.Type.SHOW:
				InputGameInterface.enableZoom = false;
				showLevelUpScreen((LevelUpParams)n.data);
				break;

			case UiNotification.Type.HIDE:
				InputGameInterface.enableZoom = true;
				view.hide();
				break;

			default:
				break;
		}
	}

	private void showLevelUpScreen(LevelUpParams levelUp)
	{
		// The level-up type string is the body of PLAY_SFX.
		sendNotification("PLAY_SFX", levelUp.type);
		switch (levelUp.type)
		{
			case "ShowPlayerLevelUpPanel":
				// A body of boolean true selects the cheat variant. Any other body must be the
				// matching GVO, or the cast throws.
				if (levelUp.data is bool && (bool)levelUp.data)
				{
					view.onPlayerLevelUpCheat();
				}
				else
				{
					view.onPlayerLevelUp((PlayerLevelUpGVO)levelUp.data);
				}
				break;

			case "ShowCityLevelUpPanel":
				if (levelUp.data is bool && (bool)levelUp.data)
				{
					view.onCityLevelUpCheat();
				}
				else
				{
					view.onCityLevelUp((CityLevelUpGVO)levelUp.data);
				}
				break;
		}
	}

	private void onAcceptReward(int entityId)
	{
		mQuestSystemProxy.response(QuestResponseType.ACCEPT_REWARD, entityId);
	}
}

/*
 * Avatar panel showing name, title, level and level progress, plus the avatar sprites. An
 * IAvatarProvider supplies the saved avatar, which AvatarDisplayView turns into a description and
 * draws. show and hide switch input for the view's layer and expand or collapse the panel.
 */
using AOT;
using AOT.Account;
using AOT.Avatar;
using com.alvoria.anno;
using com.alvoria.anno.avatar;
using com.alvoria.anno.gui.model;

using RalroTix;
using RalroTix.Logging;
using RalroTix.Ui;
using RalroTix.Util;

using UnityEngine;
using Object = UnityEngine.Object;

public class AvatarView : UiAnchorViewBehaviour, IUiHighlight
{
	private const int NUM_CATEGORIES = 11;
	private const int NUM_OF_STATES = 13;
	private const int BACKGROUND_IMAGES = 2;

	#region Inspector properties
	public UILabel avatarNameLabel;
	public UILabel avatarLevelLabel;
	public UILabel avatarTitleLabel;

	public UISpriteBase avatarLevelProgressBar;

	public UITexture avatarImage;

	public Material defaultAvatarMaterial;

	#region Avatar creator properties

	public ExpanderCollapser minimizer;
	public RalroTix.Ui.UiHighlight highlight;

	public AvatarPartUnlockTable avatarPartUnlockTable;
	public AvatarDisplayView avatarDisplayView;

	#endregion

	#endregion

	#region Private properties

	AvatarDescription mAvatarDesc;
	IAvatarProvider mProvider;

	#endregion

	#region Inherited methods

	public override void Start()
	{
		base.Start();

		// Keeps a description drawn before Start; otherwise it starts with an empty one of 13
		// states and 15 sprite slots.
		if (mAvatarDesc == null)
			mAvatarDesc = new AvatarDescription(NUM_OF_STATES, NUM_OF_STATES + BACKGROUND_IMAGES);
	}

	#endregion

	#region IUiHighlight implementation

	public ExpanderCollapserInternal expander
	{
		get { return minimizer.expanderCollapser; }
	}

	public RalroTix.Ui.UiHighlight uiHighlight
	{
		get { return highlight; }
	}

	#endregion

	#region IUiView implementation

	public override void show()
	{
		GuiInputState.activate(layer);
		expander.expand();
	}

	public override void hide()
	{
		GuiInputState.ignore(layer);
		expander.collapse();
	}

	#endregion

	public override void OnDestroy()
	{
		try
		{
			// Restores the default texture before the base teardown. Any exception is logged
			// instead of escaping from destroy.
			avatarImage.material.mainTexture = defaultAvatarMaterial.mainTexture;
			base.OnDestroy();
		}
		catch (System.Exception ex)
		{
			Log.xerror("GUI", "AvatarView.OnDestroy(): {1}", ex);
		}
	}

	public void setAvatarName(string avatarName)
	{
		avatarNameLabel.text = avatarName;
	}

	public void setAvatarTitle(string avatarTitle)
	{
		// A title without characters blanks the label instead of being localized.
		if (avatarTitle.hasChars())
		{
			avatarTitleLabel.setLocalizedAvatarTitle(avatarTitle);
		}
		else
		{
			avatarTitleLabel.text = string.Empty;
		}
	}

	public void setAvatarLevel(int level)
	{
		avatarLevelLabel.setIntText(level);
	}

	public void setAvatarLevelProgress(float relativeProgress)
	{
		// Example: 1.3 fills the bar fully and -0.2 empties it.
		relativeProgress = Mathf.Clamp01(relativeProgress);

		avatarLevelProgressBar.fillAmount = relativeProgress;
	}

	/// <summary>
	/// A null provider makes the parameterless drawAvatarDisplay do nothing.
	/// </summary>
	public void setAssetProvider(IAvatarProvider provider)
	{
		mProvider = provider;
		if (mProvider == null)
		{
			return;
		}
	}

	public void drawAvatarDisplay()
	{
		if (mProvider == null)
		{
			return;
		}

		// A provider that returns no avatar yields a null description.
		var desc = avatarDisplayView.createAvatarDescription(mProvider.getPlayerAvatar());
		drawAvatarDisplay(desc);
	}

	public void drawAvatarDisplay(AvatarDescription desc)
	{
		// A null description is stored but not passed on, so the display keeps its previous
		// sprites.
		mAvatarDesc = desc;
		if (mAvatarDesc != null && avatarDisplayView != null)
		{
			avatarDisplayView.update(mAvatarDesc);
		}
	}

}

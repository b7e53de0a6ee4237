/*
 * Drives the HUD player level gauge: update sets the XP fill and the level text, and a click
 * requests the player level view. The avatar preview needs setAssetProvider first.
 * drawAvatarDisplay without arguments then builds a description from the provider's avatar and
 * passes it to the overload, which stores it and redraws the display view.
 */
using AOT.Avatar;
using AOT.Gui;
using RalroTix.Gui;

public class PlayerLevelGaugeView : UiAnchorViewBehaviour
{
    public UILabel label;
    public UISpriteBase gauge;
    public ExpanderCollapser expander;
    public AvatarDisplayView avatarDisplayView;
    public AvatarPartUnlockTable avatarPartUnlockTable;

    private AvatarDescription mAvatarDesc;
    private IAvatarProvider mProvider;
    //-------------------------------------------------------------------------
    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse(); 
    }
	
	//-------------------------------------------------------------------------
	public void update(int level, float xpPercentage)
    {
		// The fill takes the value as given, with no clamping.
		gauge.fillAmount = xpPercentage;
        label.text = RalroTix.E.toString(level);
    }

    public void showPlayerLevel()
    {
        Views.PLAYER_LEVEL.requestShow();
    }

    public void setAssetProvider(IAvatarProvider provider)
    {
        mProvider = provider;
    }

    public void drawAvatarDisplay()
    {
        // Without a provider, this returns and the avatar stays as it was last drawn.
        if (mProvider == null)
        {
            return;
        }
        AvatarDescription desc = avatarDisplayView.createAvatarDescription( mProvider.getPlayerAvatar() );
        drawAvatarDisplay (desc);
    }

    public void drawAvatarDisplay(AvatarDescription desc)
    {
        mAvatarDesc = desc;

        // A null description is still stored, but nothing is drawn.
        if (mAvatarDesc != null && avatarDisplayView != null)
        {
            avatarDisplayView.update(mAvatarDesc);
        }
    }
}

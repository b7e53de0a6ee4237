/*
 * Fills a player summary panel from the global player value object and the avatar, ship and zone
 * proxies, and draws the player's avatar. setup runs four independent steps: level and XP with a
 * fill bar, then name and localized title, then the vessel count, then the colonized island count.
 * Both count labels choose a singular or plural localization key. Avatar drawing is separate:
 * setAssetProvider stores a provider, and drawAvatarDisplay does nothing until one is set. show
 * and hide only drive the expander, so labels keep whatever the last setup call wrote.
 */
using com.alvoria.anno;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;

using RalroTix;
using RalroTix.Util;
using AOT;
using AOT.Avatar;
using UnityEngine;

/// <summary>
/// Logic for showing player information like XP and Level.
/// </summary>
public class PlayerLevelView : UiViewBehaviour {

	[SerializeField] public ExpanderCollapser expander;
	
	#region Labels
	[SerializeField] public UILabel avatarName;
	[SerializeField] public UILabel avatarTitle;
	[SerializeField] public UILabel playerLevel;
	[SerializeField] public UILabel playerXp;
	[SerializeField] public UILabel islandCount;
	[SerializeField] public UILabel islandLabel;

	[SerializeField] public UILabel vesselCount;
	[SerializeField] public UILabel vesselLabel;
	#endregion
	
	[SerializeField] public UISpriteBase xpBarFill;
	
	[SerializeField] public AvatarPartUnlockTable avatarPartUnlockTable;
	[SerializeField] public AvatarDisplayView avatarDisplayView;
	private AvatarDescription mAvatarDesc;
	private IAvatarProvider mProvider;
	
	public override void show() {
		loadingRoot.SetActive(true);
		expander.expand();
		
	}
	
	public override void hide() {
		expander.collapse();
	}

	
	
	public void setup() {
		setupPlayer();
		setupAvatar();

		setupVessels();
		setupColonies();
		
	}

	private void setupPlayer() {
		var playerVo = @global.ui.mPlayerVO;
		playerLevel.text = playerVo.level.toString();
		// The label reads current XP over the next level's threshold, e.g. xp 350 and
		// getNextLevelXP 500 give "350/500".
		playerXp.text = playerVo.xp + "/" + playerVo.getNextLevelXP();
		xpBarFill.fillAmount = playerVo.getXpPercentage();
	}
	
	private void setupAvatar() {
		var playerVo = @global.ui.mPlayerVO;
		var avatarProxy = (AvatarProxy)retrieveProxy("AvatarProxy");
		
		avatarName.text = playerVo.name;
		var title = avatarProxy.getAvatarTitle();
		// An empty or missing title clears the label, so a title from an earlier setup is not left
		// on screen.
		if (title.hasChars()) {
			avatarTitle.setLocalizedAvatarTitle(title);
		} else {
			avatarTitle.text = string.Empty;
		}
	}
	
	private void setupVessels() {
		var shipProxy = (ShipProxy)retrieveProxy("ShipProxy");
		// Counts every entry in the proxy's ship list, with no filter on ship type or state.
		var shipCount = shipProxy.ships.list.getInternalList().Count;
		vesselCount.text = shipCount.toString();
		vesselLabel.text = getSingularOrPluralLabelText(shipCount, "vessel", "vessels");
		
	}
	
	private void setupColonies() {
		// Only islands whose state is COLONIZED are counted; other states are skipped by the
		// predicate.
		var colonies = zoneProxy.getIslandList().getInternalList().count(isColonized);
		islandCount.text = colonies.toString();
		islandLabel.text = getSingularOrPluralLabelText(colonies, "colony", "colonies");
		
	}

	public void setAssetProvider(IAvatarProvider provider) {
		this.mProvider = provider;
		if (this.mProvider == null) {
			return;
		}
	}

	/// <summary>
	/// With no provider this returns early, and the avatar display keeps whatever it last showed.
	/// </summary>
	public void drawAvatarDisplay() {
		if (mProvider == null) {
			return;
		}

		var description = avatarDisplayView.createAvatarDescription(mProvider.getPlayerAvatar());
		drawAvatarDisplay(description);
	}

	/// <summary>
	/// The description is stored even when null, but the display is only updated when both it and
	/// the display view exist.
	/// </summary>
	public void drawAvatarDisplay(AvatarDescription desc) {
		mAvatarDesc = desc;
		if (mAvatarDesc != null && avatarDisplayView != null) {
			avatarDisplayView.update(mAvatarDesc);
		}
	}

	/// <summary>
	/// Takes object because the counting helper passes untyped list elements; a non-IslandGVO
	/// element makes the cast throw.
	/// </summary>
	private static bool isColonized(object obj) {
		var island = (IslandGVO)obj;
		return island.islandState == IslandScreenDefines.IslandState.COLONIZED;
	}

	/// <summary>
	/// Only a count of exactly 1 uses the singular key, so 0 and 2 both read e.g. "colonies".
	/// </summary>
	private static string getSingularOrPluralLabelText(int count, string singular, string plural) {
		return locaManager.getText("LAB", (count == 1 ? singular : plural));
	}
}

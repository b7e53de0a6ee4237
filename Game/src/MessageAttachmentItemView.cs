/*
 * Shows one item attached to a message: its quality tint, its amount text, its icon and its
 * localized title and description. update fills these fields and then activates or deactivates the
 * view, while updateWithoutDeactivating fills them and leaves the active state as it is.
 */
using AOT.Views;
using AOT.Views.Util;
using Assets.Code.Core;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.util;
using UnityEngine;

public class MessageAttachmentItemView : MonoBehaviour, IItemView<ItemGVO>
{
	public ExpanderCollapser	expander;
	public UILabel				popupName;
	public UILabel				popupDescription;
	public UILabel				amountLabel;
	public IconHolder 			iconHolder;
	public GameObject 			iconGameObject;
	public UISpriteBase			qualtiySprite;
	
	/// <summary>
	/// Filled by setup. It is indexed by item quality, so setup must run before any update.
	/// </summary>
	private Color[] mQualityTints;
	
    public ItemController itemController { get; set; }
	
	public static LocaManager	locaManager 	{ get { return LocaManager.getInstance(); } }
	private MessagingView parent	{ get { return itemController.getParent<MessagingView> (); } }

	public void setup(){

        mQualityTints = AotGlobals.tintColors.tintColors;
	}

	public void update(ItemGVO description)
	{
        updateWithoutDeactivating(description);
		// The view is hidden only when both the amount and the item number are zero or less.
		if (description.amount <= 0 && description.itemNumber <= 0)
			this.deactivate(true, false);
		else
			this.activate(true, false);
	}
	
	public void updateWithoutDeactivating(ItemGVO description)
	{
        // An item quality outside the range of the tint array throws here.
        qualtiySprite.color = mQualityTints[description.quality];
        setAmount(description);
        setIcon(description);
        setText(description);
	}

    public void onClick()
    {
    }

    public void showPopup()
    {
    }

    public void hidePopup()
    {
    }

    public void hidePopupNow()
    {
    }

    private void setIcon(ItemGVO description)
	{
		string iconName = ItemHelper.getIconName(description);
		iconHolder.setIcon (StringUtil.camelCaseToLowerCase (iconName), null, null);
		// The icon object stays hidden when isNullOrEmpty reports the icon name as empty.
		iconGameObject.SetActive (!RalroTix.E.isNullOrEmpty (iconName));
	}
	
	private void setText(ItemGVO description)
	{
		LocalizedItemTexts loca = ItemHelper.getItemLoca(description);
		popupName.text = loca.title;
		popupDescription.text = loca.description;
	}
	
	private void setAmount(ItemGVO description)
	{
		amountLabel.text = getAmount(description);
	}
	
	/// <summary>
	/// Builds "itemNumber x amount" and leaves the amount blank when it is 1 or less. For item
	/// number 3 and amount 5 this gives "3 x 5", and for amount 1 it gives "3 x ".
	/// </summary>
	private static string getAmount(ItemGVO description)
	{
		return string.Format("{0} x {1}", 
			description.itemNumber, 
			1 >= description.amount ? string.Empty : RalroTix.E.toString (description.amount));
	}
}

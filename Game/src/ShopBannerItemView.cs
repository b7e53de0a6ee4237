/*
 * Shows a shop banner and acts on its link when selected. Awake builds the atlas name from the
 * current localization. update stores the banner and requests that atlas, and the load callback
 * applies the banner's sprite. On selection the banner's link type leads to opening its target as
 * a URL, asking the parent ShopScreenView to show a category by target, or asking it to show an
 * item by the banner id.
 */
using AOT.Views;
using UnityEngine;
using AOT.Views.Util;
using com.alvoria.anno.shop;
using RalroTix;
using com.alvoria.anno.gui.view;

public class ShopBannerItemView : MonoBehaviour, IItemView<Banner>
{

    /// <summary>
    /// Values 0, 1 and 2, matched against the banner's linkType in onSelectBanner.
    /// </summary>
    public enum BannerLinkType
    {
        EXTERNAL = 0,
        CATEGORY,
        ITEM
    }


    public ItemController itemController { get; set; }
    public Banner banner;
    public UISpriteBase bannerGraphic;

    private string mAtlasName;


    /// <summary>
    /// Awake runs when the object is created, so the atlas name is ready before update is called.
    /// </summary>
    public void Awake()
    {
        this.mAtlasName = LocaManager.getInstance().currentLocalization + "/shop";
    }

    public void setup()
    {
    }

    /// <summary>
    /// The error callback is empty; the sprite is set only if the atlas loads.
    /// </summary>
    public void update(Banner aBanner)
    {
        this.banner = aBanner;

        ResourceBehaviour.resourceDatabase.getAsset<UIAtlas>(this.mAtlasName, this.loadedBanner, (string s) => { }, false);
    }

    /// <summary>
    /// Reads the banner stored when the callback runs, so an update that arrives before loading
    /// finishes shows the newer banner.
    /// </summary>
    private void loadedBanner(UIAtlas bannerAtlas)
    {
        this.bannerGraphic.spriteName = this.banner.source;
        this.bannerGraphic.atlas = bannerAtlas;
    }

    /// <summary>
    /// Link types outside these three cases do nothing.
    /// </summary>
    public void onSelectBanner()
    {
        switch (E.toEnum<BannerLinkType>(this.banner.linkType))
        {
            case BannerLinkType.EXTERNAL:
                this.handleExternalBanner();
                break;

            case BannerLinkType.CATEGORY:
                this.handleCategoryBanner();
                break;

            case BannerLinkType.ITEM:
                this.handleItemBanner();
                break;
        }
    }

    private void handleExternalBanner()
    {
        Application.OpenURL(this.banner.target);
    }

    private void handleCategoryBanner()
    {
        this.parent.selectedBannerCategory(this.banner.target);
    }

    private void handleItemBanner()
    {
        this.parent.selectedBannerItemId(this.banner.id);
    }

    private ShopScreenView parent
    {
        get { return this.itemController.getParent<ShopScreenView>(); }
    }
}

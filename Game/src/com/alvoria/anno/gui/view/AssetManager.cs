using System;

using AOT.Views.Util;

using com.alvoria.anno.shop;
using com.alvoria.util;

using flash.display;

using RalroTix.Logging;

using UnityEngine;

namespace com.alvoria.anno.gui.view
{
    /// <summary>
    /// Finds the pictures of goods, rewards and items. A picture is a prefab named after the
    /// thing in lower case with underscores ("HardCurrency" is "hard_currency"); prefabs come from
    /// the resource database, which loads them when first asked for.
    /// </summary>
    public static class AssetManager
    {
        private const string COINS = "Coins";
        private const string HARD_CURRENCY = "HardCurrency";
        private const string EXPERIENCE = "Experience";

        /// <summary>
        /// The icon prefab of a good. The prefabs have one size, so the size flags of the old
        /// bitmap icons choose nothing.
        /// </summary>
        public static string getGoodIconName(string goodName, bool small, bool disabled = false)
        {
            return StringUtil.camelCaseToLowerCase(goodName);
        }

        public static Prefab getGoodPrefab(string goodName)
        {
            return new Prefab(getGoodIconName(goodName, false));
        }

        /// <summary>
        /// The icon of a reward action: the good, ship or currency named first in its content
        /// ("Wood:500"), or the coins, rubies and experience icons.
        /// </summary>
        public static string getRewardIconName(string actionName, string content)
        {
            switch (actionName)
            {
                case "AddCoins":
                    return getGoodIconName(COINS, true);
                case "AddRubies":
                    return getGoodIconName(HARD_CURRENCY, true);
                case "AddXP":
                    return getGoodIconName(EXPERIENCE, true);
                default:
                    string named = string.IsNullOrEmpty(content) ? actionName : content.Split(':')[0];
                    return getGoodIconName(named, true);
            }
        }

        /// <summary>
        /// The picture a dragged item shows. It only keeps the position it is given; the item
        /// views show the icon prefab itself.
        /// </summary>
        public static Bitmap getItemBitmapFor(string iconName)
        {
            return new Bitmap();
        }

        public static Bitmap getGoodIcon(string goodName)
        {
            return getItemBitmapFor(getGoodIconName(goodName, true));
        }

        /// <summary>
        /// Puts the item's icon into the holder once it is loaded; other targets take no icon.
        /// </summary>
        public static void getStreamedItemIcon(string iconName, object target)
        {
            var holder = target as IconHolder;
            if (holder != null && !string.IsNullOrEmpty(iconName))
            {
                holder.setIcon(iconName);
            }
        }

        /// <summary>
        /// Loads the screen an event shows ahead of time, so it opens without waiting; loaded gets
        /// it when it is there.
        /// </summary>
        public static void getStreamedEventScreen(string screenName, Action<GameObject> loaded)
        {
            if (ResourceBehaviour.resourceDatabase == null || string.IsNullOrEmpty(screenName))
            {
                return;
            }
            ResourceBehaviour.resourceDatabase.getAsset<GameObject>(screenName, screen => {
                if (loaded != null)
                {
                    loaded(screen);
                }
            }, error => Log.xerror("GUI", "AssetManager.getStreamedEventScreen({0}): {1}", screenName, error));
        }

        /// <summary>
        /// Keeps the shop's banners of the current language loaded while the shop has content.
        /// </summary>
        public static void loadShopOverlays(ShopContentVO shopContent)
        {
            if (ResourceBehaviour.resourceDatabase == null || shopContent == null)
            {
                return;
            }
            string atlasName = LocaManager.getInstance().currentLocalization + "/shop";
            ResourceBehaviour.resourceDatabase.getAsset<UIAtlas>(atlasName, atlas => { },
                error => Log.xerror("GUI", "AssetManager.loadShopOverlays({0}): {1}", atlasName, error));
        }
    }
}

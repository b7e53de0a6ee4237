/*
 * Renders one shop category row, and inside it one row of the same type for each subcategory that
 * has items, so the rows form a tree. update binds a category in two steps. First
 * handleCategoryType picks which label variant to show and which button the clipper constrains.
 * Then categoryItemHolder rebuilds the child rows. Selection travels upward: a row hands the click
 * to its controller's parent row until no parent row is left, and then the ShopScreenView gets it.
 * getView searches the same tree by name.
 */
using System.Collections.Generic;
using UnityEngine;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.components;
using com.alvoria.anno.gameobjects;
using com.alvoria.util;
using RalroTix;
using RalroTix.InAppPurchase;
using Array=flash.Array;

/// <summary>
/// The ClippedMeshBase is where handleCategoryType finds the clipper that constrains the category
/// button.
/// </summary>
[RequireComponent(typeof(ClippedMeshBase))]
public class ShopCategoryItemView : MonoBehaviour, IItemView<ShopCategoryGVO> {
    public IconHolder categoryIcon;
    public CategoryType premium;
    public CategoryType regular;
    public CategoryType subCategory;
    public CategoryItemHolder categoryItemHolder;
    public GameObject selectionRoot;
    public GameObject subCategorySelectionRoot;
    public GameObject buttonPremium;
    public GameObject buttonRegular;
    public GameObject buttonSelected;
    /// <summary>
    /// Read from the ClippedMeshBase on the first top-level binding and cached after that; while it
    /// is null, no button is constrained.
    /// </summary>
    private BoundsChecker clipper;

    /// <summary>
    /// Makes this row the parent of the child rows the holder creates, which handleSelection relies
    /// on to forward a child's click.
    /// </summary>
    public void setup() {
        categoryItemHolder.setParent(this);
    }

    [System.Serializable]
    public class CategoryType {
        public UILabel categoryLabel;
        public GameObject root;

        public void show(string text) {
            root.SetActive(true);
            categoryLabel.setLocalizedCategoryText(text);
        }

        public void hide() {
            root.SetActive(false);
        }
    }

    [System.Serializable]
    public class CategoryItemHolder : ItemHolder<ShopCategoryItemView, ShopCategoryGVO> {}

    public void update(ShopCategoryGVO aDescription) {
        description = aDescription;
        handleCategoryType();
        // Highlights are cleared on every rebind, so a reused row never keeps an earlier
        // selection.
        selectionRoot.SetActive(false);

        if (subCategorySelectionRoot != null) {
            subCategorySelectionRoot.SetActive(false);
        }

        // Rows of an earlier binding go first, so a reused row holds only these subcategories.
        categoryItemHolder.deactivateAllItems();
        List<object> subCategories = description.subCategories.getInternalList();
        if (subCategories.Count > 0) {
            foreach (ShopCategoryGVO sub in subCategories) {
                // Subcategories with no items get no row; if every subcategory is empty,
                // expandCategories has nothing to toggle.
                if (sub.hasItems()) {
                    categoryItemHolder.addItem(sub);
                }
            }
        }
    }


    private void handleCategoryType() {
        // Subcategory rows show only their label: the other two styles and the category icon are
        // hidden.
        if (description.isSubCategory()) {
            subCategory.show(description.name);

            regular.hide();
            premium.hide();
            categoryIcon.icon.SetActive(false);
        }
        else {
            categoryIcon.icon.SetActive(true);
            categoryIcon.setIcon(new Prefab(string.Format("shop_category/{0}", description.name.camelCaseToLowerCase())), null);

            // The lookup is retried on each top-level binding until a clipper is found.
            if (clipper == null) {
                ClippedMeshBase clippedMesh = GetComponent<ClippedMeshBase>();
                if (clippedMesh != null) {
                    clipper = clippedMesh.clipper;
                }
            }

            // These two names get the premium style, and the clipper constrains the premium
            // button; any other top-level name gets the regular style and button.
            if (description.name == "SpecialOffers" || description.name == "IAP") {
                if (clipper != null) {
                    clipper.objectToConstrain = buttonPremium;
                }
                premium.show(description.name);
                regular.hide();
                subCategory.hide();
            }
            else {
                if (clipper != null) {
                    clipper.objectToConstrain = buttonRegular;
                }
                regular.show(description.name);
                premium.hide();
                subCategory.hide();
            }
        }
    }

    public ShopCategoryGVO description { get; private set; }

    public ItemController itemController { get; set; }

    public void onSelectCategory() {
        handleSelection(this);
    }

    /// <summary>
    /// The clicked view is passed along unchanged. A subcategory row's parent is its category row,
    /// so the call is forwarded once; that row's parent is not a category row, so the
    /// ShopScreenView receives the original subcategory view.
    /// </summary>
    private void handleSelection(ShopCategoryItemView view) {
        MonoBehaviour shopParent = itemController.getParent<MonoBehaviour>();

        ShopCategoryItemView shopView = shopParent as ShopCategoryItemView;
        if (shopView != null) {
            shopView.handleSelection(view);
        }
        else {
            ShopScreenView screen = itemController.getParent<ShopScreenView>();
            screen.selectedCategoryWithAlert(view);
        }
    }

    /// <summary>
    /// Depth-first: this row first, then each child subtree in holder order; returns null when no
    /// name matches.
    /// </summary>
    public ShopCategoryItemView getView(string categoryName) {
        if (description.name == categoryName) {
            return this;
        }

        foreach (ShopCategoryItemView view in categoryItemHolder.itemViews) {
            ShopCategoryItemView matchingView = view.getView(categoryName);
            if (matchingView != null) {
                return matchingView;
            }
        }

        return null;
    }

    public bool isSubCategory {
        get {
            // Comes from the length of the subcategory list, not from description.isSubCategory(),
            // so any row with no child categories reports true.
            return (description.subCategories.length == 0);
        }
    }

    public void setSelection(bool selected) {
        // Subcategory rows use their own highlight when one is assigned; all other rows use
        // selectionRoot.
        if (description.isSubCategory() && subCategorySelectionRoot != null) {
            subCategorySelectionRoot.SetActive(selected);
        }
        else {
            selectionRoot.SetActive(selected);
        }
    }

    public void expandCategories(bool show) {
        // Rows without child rows ignore the call; Reposition lays the table out again after its
        // visibility changes.
        if (categoryItemHolder.itemViews.Count > 0) {
            categoryItemHolder.itemTable.gameObject.SetActive(show);
            categoryItemHolder.itemTable.Reposition();
        }
    }
}

/*
 * Shows one island in a popup: its localized name, size label and icon, and lists of its resources
 * and fertilities, all filled by update. update stores the island, which the abandon and goto
 * actions hand to their events and slotIndex reads, so those need update to have run first.
 * Visibility goes through an optional expander. The abandon button's active state doubles as the
 * allowAbandon flag.
 */
using RalroTix;
using UnityEngine;

public class IslandPopupView : MonoBehaviour
{
    [System.Serializable]
    public class ResourceItemHolder : AOT.Views.Util.ItemHolder<CostItemView, com.alvoria.anno.gui.model.vo.IslandResourceGVO> { }
    [System.Serializable]
    public class FertilityItemHolder : AOT.Views.Util.ItemHolder<CostItemView, string> { }

    private com.alvoria.anno.gui.model.vo.IslandGVO mIsland;

    public ExpanderCollapser expander;

    public UILabel nameLabel;
    public UILabel sizeLabel;
    public AOT.Views.Util.IconHolder islandIcon;

    public IslandItemView.ResourceItemHolder resources;
    public IslandItemView.FertilityItemHolder fertilities;

    public UIPanel rootPanel;

    public GameObject abandonButton;

    public Event<com.alvoria.anno.gui.model.vo.IslandGVO> onAbandonIsland;
    public Event<com.alvoria.anno.gui.model.vo.IslandGVO> onGotoIsland;

    /// <summary>
    /// Throws until update has stored an island.
    /// </summary>
    public int slotIndex { get { return mIsland.position; } }
    public AOT.Views.Util.ItemController itemController { get; set; }
    public bool allowAbandon
    {
        // Reads false when no button is assigned, and the setter then does nothing.
        get
        {
            if (null == abandonButton) return false;
            return abandonButton.activeSelf;
        }
        set
        {
            if (null != abandonButton)
            {
                abandonButton.SetActive(value);
            }
        }
    }

    public void update(com.alvoria.anno.gui.model.vo.IslandGVO island, bool allowAbandonIsland)
    {
        mIsland = island;
        setName(com.alvoria.anno.gui.view.LocaManager.instance.getOptionalLocalizedIslandName(island.name));
        setSize((IslandScreenDefines.IslandSize)island.size);
        allowAbandon = allowAbandonIsland;
        resources.setItems(island.resourcesList.getInternalList());
        fertilities.setItems(island.fertilitiesList.getInternalList());
    }

    public void abandonIsland()
    {
        onAbandonIsland.fire(mIsland);
    }

    public void gotoIsland()
    {
        onGotoIsland.fire(mIsland);
    }

    public void show()
    {
        if (expander == null) return;
        expander.expand();
    }

    public void hide()
    {
        if (expander == null) return;
        expander.collapse();
    }

    public bool isShown()
    {
        return expander != null && expander.isExpanded();
    }

    private void setName(string name)
    {
        nameLabel.text = name;
    }

    private void setSize(IslandScreenDefines.IslandSize size)
    {
        if (sizeLabel != null)
        {
            // The size value indexes the shared arrays, so only 0 to 3 are valid; any other value
            // throws.
            string locaID = IslandScreenDefines.islandSizeLocaNames[(int)size];

            // Leaves the label empty when no text exists for this ID in the LAB group.
            if(com.alvoria.anno.gui.view.LocaManager.getInstance().isTextAvailable("LAB", locaID))
                sizeLabel.text = locaID.asLocalizedLabel();
            else
                sizeLabel.text = string.Empty;
        }

        // The icon is set even when there is no size label.
        islandIcon.setIcon(IslandScreenDefines.islandIconPrefabs[(int)size]);
    }
}

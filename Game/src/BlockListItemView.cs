/*
 * List row for one blocked name. update shows the name and names the GameObject after it. The
 * unblock click asks the owning BlockDialogView, reached through itemController, to remove that
 * name.
 */
using AOT.Views;
using AOT.Views.Util;

using UnityEngine;

using RalroTix;

public class BlockListItemView : PureMVCBehaviour, IItemView<string>
{
    #region Inspector properties
    public GameObject loadingRoot;
    public UILabel playerName;
    #endregion

    #region IItemView implementation
    public ItemController itemController { get; set; }
    #endregion

    #region Non-public properties
    private string mPlayerName;

    #endregion

    #region Non-public properties
    private BlockDialogView parent
    {
        get { return itemController.getParent<BlockDialogView>(); }
    }
    #endregion

    #region IItemView implementation
    /// <summary>
    /// Needs no setup; the row's state comes only from update.
    /// </summary>
    public void setup()
    {
    }

    public void update(string name)
    {
        mPlayerName = name;
        playerName.text = mPlayerName;
        gameObject.name = name;
    }

    public void onUnblockClicked()
    {
        parent.unBlockPlayer(mPlayerName);
    }

    public void show()
    {
    }

    public void hide()
    {
    }
    #endregion
}

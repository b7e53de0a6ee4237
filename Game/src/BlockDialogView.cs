/*
 * Dialog for managing a block list: it shows the blocked names and checks a typed name. The add
 * button is enabled only when both the server lookup and the local rules accept that name. Typing
 * starts an asynchronous existence check that stores its result in mValidPlayer and then refreshes
 * the buttons, and submitting re-checks locally before blocking. Every block or unblock sends the
 * whole list to BlockDialogMediator.
 */
using System.Collections.Generic;

using AOT;
using AOT.Account;
using AOT.Views.Util;

using static com.alvoria.anno.@global;

using flash.net;

using RalroTix;

using UnityEngine;

using Action = System.Action;

public class BlockDialogView : UiAnchorViewBehaviour
{
    #region Inspector properties
    public UIDraggablePanel draggableTablePanel;

    public BlockedPlayersHolder blockedPlayers;
    public ExpanderCollapser expander;
    public UIInput inputField;

    public GameObject addButton;
    public GameObject addButtonInactive;
    #endregion

    #region Non-public properties
    private const int MAX_ENTRIES = 100;

    /// <summary>
    /// Server-side existence result for the current input; it is reset to false whenever a new
    /// check starts.
    /// </summary>
    private bool mValidPlayer;
    private List<string> mBlockedPlayerNames = new List<string>();

    private BlockDialogMediator blockDialogMediator
    {
        get { return (BlockDialogMediator)facade.retrieveMediator("BlockDialogMediator"); }
    }
    #endregion

    #region Unity callback methods
    public override void Start()
    {
        base.Start();

        inputField.defaultText = locaManager.getText("USI", "youTypeHere");
    }
    #endregion

    #region IView implementation
    public override void show()
    {
        inputField.text = string.Empty;
        expander.expand();
        // Resets the stale lookup result so the add button starts disabled for the emptied input.
        mValidPlayer = false;
        checkAddButtonVisibillity();
    }

    public override void hide()
    {
        expander.collapse();
    }
    #endregion

    #region non-public methods
    public void updateBlockedPlayers(List<string> players)
    {
        blockedPlayers.setParent(this);
        blockedPlayers.setItems(players);

        // Keeps the caller's list object itself, so later adds and removes act on that same list.
        mBlockedPlayerNames = players;

        checkAddButtonVisibillity();
    }
    #endregion

    #region On-Events
    public void onInputChanged()
    {
        string playerName = inputField.text;
        validatePlayerAsync(playerName, new MobileAuthAccount());
    }

    public void onSubmitPressed()
    {
        if (mValidPlayer && validatePlayerLocal(inputField.text))
        {
            blockPlayer(inputField.text);
        }
    }
    #endregion

    #region Private methods
    private void validatePlayerAsync(string player, IAccount account)
    {
        mValidPlayer = false;

        // The lookup result lands in mValidPlayer, and checkAddButtonVisibillity is handed over to
        // refresh the buttons with it.
        URLEnvironment.execAsync(
            () => mValidPlayer = account.validateUserName(player).exists(),
            checkAddButtonVisibillity
        );
    }

    private bool validatePlayerLocal(string player)
    {
        //Check for character limit and uniqueness.
        bool isValid = validatePlayerPattern(player);

        if (!isValid)
        {
            return false;
        }

        // Refuses new entries once the list already holds MAX_ENTRIES, which is 100 names.
        bool isInBlockedPlayers = mBlockedPlayerNames.Count >= MAX_ENTRIES;
        // Duplicates and the player's own name are compared ignoring case.
        bool containsNameInBlockList = mBlockedPlayerNames.any(t => t.Equals(player, System.StringComparison.OrdinalIgnoreCase));

        bool isPlayerItself = ui.mPlayerVO.name.Equals(player, System.StringComparison.OrdinalIgnoreCase);

        if (isInBlockedPlayers || containsNameInBlockList || isPlayerItself)
        {
            return false;
        }

        return true;
    }

    private static bool validatePlayerPattern(string player)
    {
        if (string.IsNullOrEmpty(player))
        {
            return false;
        }

        // A name survives this round trip only if every character is ASCII. For example, "é"
        // becomes two UTF-8 bytes, which read back as two Latin-1 characters, so the strings
        // differ.
        System.Text.Encoding ascii = System.Text.Encoding.GetEncoding("ISO-8859-1");
        System.Text.Encoding unicode = System.Text.Encoding.UTF8;

        string result = ascii.GetString(unicode.GetBytes(player));

        if (result != player)
        {
            return false;
        }

        //Filters players or systems which starts with AlvoRia or BB or Mod or Valdemex
        var regexItem = new System.Text.RegularExpressions.Regex("^(?!(BB|MOD|Valdemex|AlvoRia))\\w+$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // \w+ also rejects spaces and punctuation, and the lookahead rejects the listed prefixes
        // regardless of case.
        if (!regexItem.IsMatch(player))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Clearing the input afterwards re-runs validation, which leaves the add button disabled for
    /// the empty text.
    /// </summary>
    private void blockPlayer(string player)
    {
        mBlockedPlayerNames.Add(player);
        blockDialogMediator.sendBlockListUpdate(mBlockedPlayerNames);
        setUserName(string.Empty);
    }

    public void unBlockPlayer(string player)
    {
        // Matching here is case-sensitive, unlike the duplicate check when adding.
        if (!mBlockedPlayerNames.Contains(player))
        {
            return;
        }
        mBlockedPlayerNames.Remove(player);
        blockDialogMediator.sendBlockListUpdate(mBlockedPlayerNames);
    }

    private void checkAddButtonVisibillity()
    {
        // The active button needs both the stored server result and the local rules to pass.
        bool validationResult = validatePlayerLocal(inputField.text);

        bool localValidation = mValidPlayer && validationResult;

        addButton.SetActive(localValidation);
        addButtonInactive.SetActive(!localValidation);
    }

    public void setUserName(string userName)
    {
        inputField.text = userName;
        onInputChanged();
    }
    #endregion

    #region Inner classes
    public class BlockListItem : Item<BlockListItemView, string>
    {
        /// <summary>
        /// Holds the description passed to updateDescription and returns it as the item's name.
        /// </summary>
        private string mName;

        public override string getName()
        {
            return mName;
        }

        protected override void updateDescription(string description)
        {
            base.updateDescription(description);
            mName = description;
        }
    }

    [System.Serializable]
    public class BlockedPlayersHolder : ItemHolderBuffered<BlockListItemView, BlockListItem, string>
    {
    }
    #endregion
}

/*
 * Shows one quest as a row in the quest list. update() sets the portrait and petition marker,
 * stores each condition's success flag, and drives the indicators for new, changed, solved and
 * failed quests. A click marks the quest read through the parent QuestListView, broadcasts the
 * selection and highlight notifications, and starts building guidance. A double click asks for
 * automatic reward acceptance. The row flagged as currently active sends its position to the quest
 * detail view every frame. The sprite alphas captured in Awake are the reference for relative
 * fading and for deciding whether clicks are accepted.
 */
using UnityEngine;
using System.Collections.Generic;
using flash.display;
using flash.events;
using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.clientlogic;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using RalroTix;

public class QuestListItemView : MonoBehaviour, IItemView<QuestGVO>
{
    /// <summary>
    /// Sprite name used when the portrait atlas has no sprite for the quest giver.
    /// </summary>
    public const string DEFAULT_QUESTGIVER_ID = "Northburgh";

    public ExpanderCollapser newQuestIndicator;

    public ExpanderCollapser questChangedIndicator;

    public ExpanderCollapser questSolvedIndicator;

    public ExpanderCollapser questFailedIndicator;

    public GameObject questPeditionIndicator;

    public UISpriteBase questPetitionSprite;

    public UISpriteBase portrait;

    public UISpriteBase portraitShadow;

    /// <summary>
    /// setCurrentlyActiveQuestItem clears this on every sibling before setting it here, so only one
    /// row drives the detail view.
    /// </summary>
    public bool currentlyActiveQuestItem = false;

    /// <summary>
    /// Alphas captured in Awake; setRelativePortraitAlpha scales these.
    /// </summary>
    private float mAlphaPortrait;

    private float mAlphaPortraitShadow;

    private float mAlphaPetition;

    /// <summary>
    /// Each condition's succeeded flag from the last update, in condition order; hasQuestChanged
    /// compares against it index by index.
    /// </summary>
    private List<bool> conditions = new List<bool>();

    private QuestDetailView mQuestDetailView;

    /// <summary>
    /// Keeps the new-quest UiHighlight from being started again until a click clears it.
    /// </summary>
    private bool highlightActive = false;

    public ItemController itemController { get; set; }

    private QuestListView questListView
    {
        get
        {
            // Resolved on every access, so the row must sit under a QuestListView item controller.
            return itemController.getParent<QuestListView>();
        }
    }

    public QuestGVO quest { get; private set; }

    public Bounds questListPanelBounds
    {
        get
        {
            return NGUIMath.CalculateAbsoluteWidgetBounds(questListView.panelBounds.transform);
        }
    }

    private static QuestDetailMediator questDetailMediator
    {
        get
        {
            // Looked up by name on each access; the cast yields null if the registered mediator
            // has another type.
            return ApplicationFacade.instance.retrieveMediator("QuestDetailMediator") as QuestDetailMediator;
        }
    }

    public void setup()
    {
    }

    public void Awake()
    {
        // Awake runs before any update call, so these keep the designed alphas, and
        // setRelativePortraitAlpha(1) restores them exactly.
        mAlphaPortrait = portrait.alpha;
        mAlphaPortraitShadow = portraitShadow.alpha;
        mAlphaPetition = questPetitionSprite.alpha;
    }

    public void Start()
    {
        mQuestDetailView = (QuestDetailView)questDetailMediator.viewComponent;
    }

    public void Update()
    {
        // Only the active row moves the detail view, so the detail view follows that row as the
        // list scrolls.
        if (currentlyActiveQuestItem)
        {
            Transform transformComponent = gameObject.transform;
            if (null != transformComponent)
            {
                Vector3 position = transformComponent.position;
                mQuestDetailView.setPosition(position.x, position.y);
            }
        }
    }

    public bool hasQuest(QuestGVO quest)
    {
        // Reference comparison, not an id comparison.
        return this.quest == quest;
    }

    public bool hasOriginalPortraitAlpha()
    {
        // Exact float equality: any factor other than 1 passed to setRelativePortraitAlpha makes
        // this false, so OnClick and OnDoubleClick ignore faded rows.
        return mAlphaPortrait == portrait.alpha;
    }

    public void update(QuestGVO quest)
    {
        // The portrait and petition marker are refreshed only for the first quest or when a quest
        // with another id arrives.
        if (this.quest == null || this.quest.id != quest.id)
        {
            fetchPortraitForQuestGiver(quest);
            setPetitionIconActive(quest);
        }

        // Must be evaluated before this.quest is replaced and the new flags are recorded, because
        // hasQuestChanged compares the incoming quest with the one held so far.
        bool questChanged = hasQuestChanged(quest);

        conditions.Clear();
        // A quest with null or empty conditions leaves the stored flag list empty.
        if ((quest.conditions != null) &&
            (quest.conditions.length > 0))
        {
            for (int index = 0; index < quest.conditions.length; ++index)
            {
                conditions.Add((quest.conditions.getItemAt(index) as QuestConditionVO).succeeded);
            }
        }

        this.quest = quest;

        // this.quest was just assigned, so the id check inside updateRunningQuest always passes on
        // this path.
        updateRunningQuest(quest, questChanged);
        IItemViewExtensions.activate(this);
        setRelativePortraitAlpha(1);
    }

    public bool hasQuestChanged(QuestGVO quest)
    {
        // Only an open quest with the same id and at least two conditions can count as changed; a
        // single-condition quest never does. Example: stored [true,false] and incoming [true,true]
        // differ at index 1, so the result is true.
        if (quest != null
            && this.quest != null
            && quest.id == this.quest.id
            && !quest.succeeded
            && !quest.failed
            && quest.conditions != null
            && quest.conditions.length > 1)
        {
            for (int index = 0; index < quest.conditions.length; ++index)
            {
                if ((quest.conditions.getItemAt(index) as QuestConditionVO).succeeded != conditions[index])
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void fetchPortraitForQuestGiver(QuestGVO quest)
    {
        // The default name is written back into quest.questGiver, so it stays on the quest object.
        if (portrait.atlas == null
            || portrait.atlas.GetSprite(quest.questGiver) == null)
        {
            quest.questGiver = QuestListItemView.DEFAULT_QUESTGIVER_ID;
        }

        portrait.spriteName = quest.questGiver;
    }

    /// <summary>
    /// Example: stored portrait alpha 0.8 with factor 0.5 gives 0.4.
    /// </summary>
    public void setRelativePortraitAlpha(float alphaFactor)
    {
        portrait.alpha = alphaFactor * mAlphaPortrait;
        portraitShadow.alpha = alphaFactor * mAlphaPortraitShadow;
        questPetitionSprite.alpha = alphaFactor * mAlphaPetition;
    }

    public void updateRunningQuest(QuestGVO quest, bool questChanged)
    {
        // QuestListView passes the same quest to every row, so this id check leaves other rows
        // unchanged. It expects update to have set this.quest already.
        if (quest.id == this.quest.id)
        {
            handleNewQuest(quest);
            // The changed marker only shows for quests that have been read and are not solved.
            questChangedIndicator.expandIf(questChanged && quest.read && !quest.succeeded);
            // Solved also requires at least one condition.
            questSolvedIndicator.expandIf(quest.succeeded && !quest.failed && quest.conditions.Length > 0);
            questFailedIndicator.expandIf(quest.failed);

            // Highlight finished quest
            if (quest.succeeded)
            {
                // Sent on every refresh of a succeeded quest, not only when it first succeeds.
                ApplicationFacade.sendNotification("HIGHLIGHT_FINISH", quest);
            }
        }
    }

    private void setPetitionIconActive(QuestGVO quest)
    {
        if (quest.isPetition() != this.questPeditionIndicator.activeSelf)
        {
            this.questPeditionIndicator.SetActive(quest.isPetition());
        }
    }

    public void setCurrentlyActiveQuestItem()
    {
        Transform parent = this.gameObject.transform.parent;
        // Assumes every sibling carries a QuestListItemView. This row is cleared along with the
        // others and then set again.
        foreach (Transform child in parent)
        {
            child.GetComponent<QuestListItemView>().currentlyActiveQuestItem = false;
        }
        this.currentlyActiveQuestItem = true;
    }

    private void handleNewQuest(QuestGVO quest)
    {
        bool newQuest = (!quest.read && !quest.succeeded);
        newQuestIndicator.expandIf(newQuest);

        // The highlight starts at most once per row until a click resets highlightActive.
        if (newQuest
            && !highlightActive)
        {
            highlightActive = true;
            UiHighlight.start(this.gameObject, this.gameObject, null);
        }
    }

    private void OnClick()
    {
        if (hasOriginalPortraitAlpha())
        {
            // Order matters: highlightActive is still true during selectQuest, so
            // initiateGuiHightlight can send HIGHLIGHT_STOP before the flag is cleared.
            UiHighlight.stop(this.gameObject);

            selectQuest();

            highlightActive = false;
        }
    }

    private void OnDoubleClick()
    {
        if (hasOriginalPortraitAlpha()
            && quest != null
            && quest.canAcceptRewards())
        {
            ApplicationFacade.sendNotification("QUEST_AUTO_ACCEPT_REWARDS", quest);

            ApplicationFacade.sendNotification("HIGHLIGHT_FINISH", quest);
        }
    }

    private void selectQuest()
    {
        if (quest == null)
        {
            return;
        }

        // Reaches QuestListView.onQuestRead, which fires onQuestReadEvent with the quest id.
        readQuest();
        tryCollapseChangeIndicator();
        ApplicationFacade.sendNotification("QUEST_LIST_ITEM_SELECTED", this);

        // Highlight
        initiateGuiHightlight();

        // Ensure guidance for target user
        var guidedBuildingNames = F.@where(TargetUserGuidance.GUIDED_BUILDINGS,
            (element) => quest.questName == element.Value);

        // Only entries in GUIDED_BUILDINGS whose value equals the quest name are kept. Each key is
        // then looked up in buildingsByName.
        foreach (var element in guidedBuildingNames)
        {
            TargetUserGuidance.ensureGuidance(@global.buildingsByName[element.Key] as BuildingGVO);
        }
    }

    private void readQuest()
    {
        questListView.onQuestRead(quest.id);
    }

    private void tryCollapseChangeIndicator()
    {
        // The changed marker is only collapsed for read quests that are still open.
        if (quest.read
            && !quest.failed
            && !quest.succeeded)
        {
            questChangedIndicator.collapse();
        }
    }

    private void initiateGuiHightlight()
    {
        // If the quest needs no highlight, a stop is sent only when this row had a highlight
        // running.
        if (quest.showHighlight())
        {
            ApplicationFacade.sendNotification("HIGHLIGHT_START", quest);
        }
        else if (highlightActive)
        {
            ApplicationFacade.sendNotification("HIGHLIGHT_STOP", quest);
        }
    }
}

/*
 * Mirrors a UiButton's interaction state by showing one of four child objects. Start reads the
 * current state from UiStateController and then subscribes to its static change event, which
 * onButtonVisibilityStateChanged filters down to aotButton; OnDestroy unsubscribes. A requested
 * state is taken only from certain current states. When taken, its object is activated at once and
 * the others are deactivated one frame later by a coroutine. A counter ensures only the newest
 * switch does that hiding.
 */
using AOT;
using AOT.Gui;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Ui;
using RalroTix.Util;
using System.Collections;
using UnityEngine;

public class AotStateButton : MonoBehaviour
{
    private const UiInteractionState HIDDEN = UiInteractionState.HIDDEN;
    private const UiInteractionState ACTIVE = UiInteractionState.ACTIVE;
    private const UiInteractionState VISIBLE = UiInteractionState.VISIBLE;
    private const UiInteractionState ENABLED = UiInteractionState.ENABLED;
    public UiButton aotButton;
    public GameObject buttonEnabled;
    public GameObject buttonVisible;
    public GameObject buttonHidden;
    public GameObject buttonActive;
    public KillSwitch killSwitch;

    private UiInteractionState mInteractionState;
    /// <summary>
    /// Bumped by each showOnly. Example: VISIBLE then ENABLED in one frame give counters 1 and 2;
    /// coroutine 1 sees a mismatch and does nothing, coroutine 2 hides everything but
    /// buttonEnabled.
    /// </summary>
    private uint mCoroutineCounter;

    public void Start()
    {
        // Syncs to the current state before listening for changes.
        setInteractionState(UiStateController.getInteractionState(aotButton));
        UiStateController.buttonInteractionStateChanged += onButtonVisibilityStateChanged;
    }

    public void OnDestroy()
    {
        // Removes the handler so the static event no longer references this destroyed component.
        UiStateController.buttonInteractionStateChanged -= onButtonVisibilityStateChanged;
    }

    private void onButtonVisibilityStateChanged(UiButton button, UiInteractionState state)
    {
        if (aotButton == button)
        {
            setInteractionState(state);
        }
    }

    /// <summary>
    /// Allowed moves: HIDDEN only while already HIDDEN; VISIBLE from HIDDEN or ACTIVE, or from any
    /// state when the kill switch is enabled; ENABLED from HIDDEN, VISIBLE or ACTIVE; ACTIVE only
    /// from ENABLED. Any other request is ignored.
    /// </summary>
    private void setInteractionState(UiInteractionState state)
    {
        switch (state)
        {
            case HIDDEN:
                tryChangeState(state, buttonHidden, isHidden());
                break;
            case VISIBLE:
                tryChangeState(state, buttonVisible, isHidden() || isActive() || KillSwitches.isEnabled(killSwitch));
                break;
            case ENABLED:
                tryChangeState(state, buttonEnabled, isHidden() || isVisible() || isActive());
                break;
            case ACTIVE:
                tryChangeState(state, buttonActive, isEnabled());
                break;
        }
    }

    private bool isHidden() { return mInteractionState == HIDDEN; }
    private bool isVisible() { return mInteractionState == VISIBLE; }
    private bool isEnabled() { return mInteractionState == ENABLED; }
    private bool isActive() { return mInteractionState == ACTIVE; }

    private void tryChangeState(UiInteractionState state, GameObject button, bool condition)
    {
        if (condition)
        {
            changeState(state);
            showOnly(button);
        }
    }

    private void changeState(UiInteractionState state)
    {
        mInteractionState = state;
    }

    private void showOnly(GameObject button)
    {
        // The new object shows this frame while the old ones stay active until the next frame, so
        // for one frame both are active.
        button.activate();
        E.startCoroutine(hideOthers(button, ++mCoroutineCounter));
    }

    private IEnumerator hideOthers(GameObject button, uint coroutineCounter)
    {
        // Waits one frame before checking whether this switch is still the latest.
        yield return null;
        if (coroutineCounter == mCoroutineCounter)
        {
            hideOther(button, buttonActive);
            hideOther(button, buttonHidden);
            hideOther(button, buttonVisible);
            hideOther(button, buttonEnabled);
        }
    }

    private static void hideOther(GameObject button, GameObject other)
    {
        // Reference comparison keeps the object just shown from being deactivated.
        if (!ReferenceEquals(button, other))
        {
            other.deactivate();
        }
    }
}

/*
 * Shows one harbour pier slot in the harbourmaster detail list. update stores the HarbourSlotGVO,
 * derives a PierState from its numeric type, shows the matching state object, and names the
 * GameObject after the slot id. Clicks are forwarded to the parent DetailHarbourmasterView, which
 * drives selection through select and unselect.
 */
using AOT.Views;
using AOT.Views.Util;
using UnityEngine;

using System.Globalization;
using com.alvoria.anno.gui.view.game.vo;

/// <summary>
/// NONE covers a missing slot or an unmapped type code.
/// </summary>
public enum PierState
{
	IDLE,
	BUYING,
	SELLING,
	BUSY,
	CARGO_FULL,
	NONE,
    BUSY_WAIT_FOR_SERVER
};

public class PierItemView : MonoBehaviour, IItemView<HarbourSlotGVO>
{
    private HarbourSlotGVO mHarbourslot;

    public GameObject buyingState;
	public GameObject idleState;
	public GameObject sellingState;
    public GameObject busyOrFullState;
    public UILabel positionLabel;
    public GameObject selected;

    //-------------------------------------------------------------------------
    private DetailHarbourmasterView parent
    {
        get { return itemController.getParent<DetailHarbourmasterView>(); }
    }

    //-------------------------------------------------------------------------
    //-- IItemView
    //-------------------------------------------------------------------------
    public ItemController itemController { get; set; }
	
	//-------------------------------------------------------------------------
    public PierState itemState
    {
        get
        { 
            // Maps slot types as 1 idle, 2 buying, 3 selling, 4 busy, 5 cargo full and -1 busy
            // waiting for the server. Type 6, or no slot at all, stays NONE.
            var state = PierState.NONE;
            if (mHarbourslot != null)
            {
                if(mHarbourslot.type == 1)
                {
                    state = PierState.IDLE;
                }
                else if(mHarbourslot.type == 2)
                {
                    state = PierState.BUYING;
                }
                else if(mHarbourslot.type == 3)
                {
                    state = PierState.SELLING;
                }
                else if(mHarbourslot.type == 5)
                {
                    state = PierState.CARGO_FULL;
                }
                else if(mHarbourslot.type == 4)
                {
                    state = PierState.BUSY;
                }
                else if(mHarbourslot.type == -1)
                {
                    state = PierState.BUSY_WAIT_FOR_SERVER;
                }
            }
            return state;
        }
    }

    public HarbourSlotGVO harbourSlot
    {
        get { return mHarbourslot; }
    }

    //-------------------------------------------------------------------------
	public void setup()
	{}

    public void update(HarbourSlotGVO slot)
    {
        mHarbourslot = slot;
        PierState state = itemState;

        // At most one state object is active. BUSY, BUSY_WAIT_FOR_SERVER and CARGO_FULL share one
        // object, and NONE hides them all.
        buyingState.SetActive(PierState.BUYING == state);
        sellingState.SetActive(PierState.SELLING == state);
        idleState.SetActive(PierState.IDLE == state);
        busyOrFullState.SetActive(state == PierState.BUSY || state == PierState.BUSY_WAIT_FOR_SERVER || PierState.CARGO_FULL == state);

        CultureInfo invariant = CultureInfo.InvariantCulture;
        // Invariant culture keeps the name and label text independent of the device locale, and
        // the GameObject name becomes the slot id.
        name = slot.id.ToString(invariant);
        positionLabel.text = slot.position.ToString(invariant);
    }

    public void onClicked()
    {
        // The parent decides which pier is selected and calls select or unselect.
        parent.onPierItemClicked(this);
    }

    public void unselect()
    {
        selected.SetActive(false);
    }

    public void select()
    {
        selected.SetActive(true);
    }
}

/*
 * Drives the dynamic advisor popup: text and headline from the mediator's advisor info, a sub
 * expander that shows or hides it, and an OK button with two roles. If the label overflows and is
 * not yet expanded, OK starts a coroutine that grows the panel, shadow, background and clip area.
 * Otherwise OK confirms the advisor if needed and collapses. Awake records the initial scales,
 * clip width and line limit that resetToCollapsed restores. Go-to and OK actions reach the proxy
 * only for the advisor whose ID matches the mediator's actual advisor ID.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using AOT.Mediators;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.userTrigger;

public class DynamicAdvisorView : UiAnchorViewBehaviour
{
    #region Public members

    public UILabel adviseLabel;
	public UILabel adviseLabelHeadline;
    public int maxLineCountTablet = 5;
    public int maxLineCountPhone = 4;
    public GameObject adviseImage;

	public Transform adviseBG;
	public Transform shadow;
	public UIPanel advisorPanel;

    public float expanderSpeed;
	public ExpanderCollapser subExpander;

    public GameObject ui = null;
    public ExpanderCollapser expander;

    #endregion

    #region Private members

    /// <summary>
    /// Scales expanderSpeed times frame time into panel units per frame.
    /// </summary>
    private const int ANIMATION_CONSTANT = 100;

    private Transform mAdvisorPanelTransform;
    /// <summary>
    /// Taken from the advisor info's OK button flag and cleared after one confirmation, so the
    /// proxy is told once per display.
    /// </summary>
    private bool mRequireConfirmation;
	private bool mExpanded;
	/// <summary>
	/// True while expandRoutine runs; OK presses are ignored during that time.
	/// </summary>
	private bool mIsAnimating;
	private float mInitialShadowScaleY;
	private float mInitialBgScaleY;
	private float mInitialClipRangeW;
    /// <summary>
    /// Platform line limit saved in Awake and restored on collapse, after expansion has lifted the
    /// limit.
    /// </summary>
    private int mMaxLineCountBuffer;
    private Transform mRootTransform;

    /// <summary>
    /// Static handlers passed to confirmButtonPressed; each one looks up the proxy when it is
    /// invoked.
    /// </summary>
    private readonly static Action<DynamicAdvisorGVO> GOTO_BUTTON_PRESSED = advisor => proxy.gotoButtonPressed(advisor);
    private readonly static Action<DynamicAdvisorGVO> OK_BUTTON_PRESSED = advisor => proxy.okButtonPressed(advisor);

    #endregion

	#region Properties

	public bool visible {
		get{ return ui.activeSelf; }
		set { ui.SetActive (value); }
	}

    public bool hasHighlightChain { get; set; }

    private static DynamicAdvisorProxy proxy
    {
    	get { return PureMVCBehaviour.retrieveProxy("DynamicAdvisorProxy") as DynamicAdvisorProxy; }
    }

    private static DynamicAdvisorMediator mediator
    {
        get { return PureMVCBehaviour.retrieveMediator("DynamicAdvisorMediator") as DynamicAdvisorMediator; }
    }

    #endregion
    
	#region Unity Methods

	public override void Awake()
    {
        base.Awake();
        // Phones get maxLineCountPhone lines and other devices maxLineCountTablet; the result is
        // also kept in mMaxLineCountBuffer.
        this.adviseLabel.maxLineCount = RalroTix.Resources.PlatformIndicator.isPhone() ? maxLineCountPhone : maxLineCountTablet;

        this.mAdvisorPanelTransform = this.advisorPanel.transform;
		this.mInitialShadowScaleY = shadow.localScale.y;
		this.mInitialBgScaleY = adviseBG.localScale.y;
		this.mInitialClipRangeW = advisorPanel.clipRange.w;
        this.mMaxLineCountBuffer = adviseLabel.maxLineCount;
        this.mRootTransform = this.loadingRoot.transform;
	}

    #endregion

    #region Public methods

    /// <summary>
    /// We only allow x and y
    /// </summary>
    public Vector2 rootLocalPosition
    {
        get { return (Vector2)this.mRootTransform.localPosition; }
        // Keeps the current z so that only x and y move.
        set { var z = this.mRootTransform.localPosition.z; this.mRootTransform.localPosition = new Vector3(value.x, value.y, z); }
    }

    public void updateDynamicAdvisorTextFromHighlightChain(String keyName)
    {
        this.adviseLabel.setDynamicAdvisorText(keyName);
    }

    public void buildAdvisorDisplay(DynamicAdvisorMediator.AdvisorInfo info)
    {
        // While a highlight chain is active, the body text comes from
        // updateDynamicAdvisorTextFromHighlightChain instead, so only the headline is set here.
        if (!hasHighlightChain)
        {
            this.adviseLabel.setDynamicAdvisorText(info.name);
        }
        this.adviseLabelHeadline.setDynamicAdvisorHeadline(info.name);

        if(this.shallExpandSubExpander())
        {
            this.subExpander.expand();
        }

        this.adviseImage.SetActive(false);

        this.mRequireConfirmation = info.hasOkButton;
	}

	private bool shallExpandSubExpander()
	{
		return this.subExpander != null && !this.subExpander.isExpanded();
	}

    public void showHideAdvisorPressed()
    {
    	if (this.subExpander.isExpanded())
        {
			this.collapseSubExpander();
        }
        else
        {
			this.expandSubExpander();
        }
    }

	private void collapseSubExpander()
	{
		this.subExpander.collapse();
		// Collapsing also undoes any expansion, so the next show starts from the initial layout.
		this.resetToCollapsed();
	}

	private void expandSubExpander()
	{
		// Resetting before expanding makes the sub expander open in the collapsed layout.
		this.resetToCollapsed();
		this.subExpander.expand();
	}

    public void advisorOkButtonPressed()
	{
		if (this.mIsAnimating)
		{
			return;
		}
		// The first press on an overflowing label expands it; a later press confirms and closes.
		if (this.adviseLabel.isOverflowing() && !this.mExpanded)
		{
			this.expandAdvisor();
		}
		else
		{
			if (this.mRequireConfirmation)
			{
				UserTriggerController.buttonPressed("buttonAdvisorCloseOrOk");
				confirmButtonPressed(OK_BUTTON_PRESSED);
				this.mRequireConfirmation = false;
			} 
			// Closes whether or not confirmation was needed.
			this.collapseSubExpander();
		}
	}

	private void expandAdvisor()
	{
		this.mIsAnimating = true;
		RalroTix.E.startCoroutine(this.expandRoutine());
	}

	private IEnumerator expandRoutine()
	{
        // Measures the label's grandparent before and after removing the line limit, then waits
        // whole frames until the measured height exceeds the collapsed height.
        Transform adviceParent = adviseLabel.transform.parent.parent; // enfored by prefab
        Bounds collapsedBounds = NGUIMath.CalculateRelativeWidgetBounds(adviceParent);
        this.adviseLabel.maxLineCount = 0;
        Bounds expandedBounds = NGUIMath.CalculateRelativeWidgetBounds(adviceParent);
        while (collapsedBounds.size.y >= expandedBounds.size.y) 
        {
            yield return null;
            expandedBounds = NGUIMath.CalculateRelativeWidgetBounds(adviceParent);
        }

        float startY = this.panelY;
        // Height gained by expanding; the shadow and background end scales add it to their initial
        // scales, e.g. growing from 40 to 60 gives 20, so a background scale of 100 ends at 120.
        float deltaBoundsY = absSizeY(expandedBounds) - absSizeY(collapsedBounds);
        float shadowScaleEndY = deltaBoundsY + this.mInitialShadowScaleY;
        float bGScaleEndY = deltaBoundsY + this.mInitialBgScaleY;

		while (true)
		{
            // Each frame the panel rises by dy and the clip width grows by twice dy; e.g. speed
            // 0.5 at 0.02 seconds per frame gives a dy of 1.
            float dy = this.expanderSpeed * Time.deltaTime * ANIMATION_CONSTANT;
            setPosY(this.mAdvisorPanelTransform, this.panelY + dy);
			// Progress runs from 0 at the start position toward 1 at the target height; with the
			// panel starting at 0 it is panelY over deltaBoundsY.
			float progress = (this.panelY - startY) / (deltaBoundsY - startY);
			setScaleY (this.shadow, interpolate (progress, this.mInitialShadowScaleY, shadowScaleEndY));
			setScaleY (this.adviseBG, interpolate (progress, this.mInitialBgScaleY, bGScaleEndY));
            setClipRangeW(this.clipW + 2 * dy);
            // Once past the target, the position and scales are snapped to their end values before
            // the loop stops.
            if (this.panelY >= deltaBoundsY)
			{
				// Assign for a good balance between animation, final position
                setPosY(this.mAdvisorPanelTransform, deltaBoundsY);
				setScaleY (this.shadow, shadowScaleEndY);
				setScaleY (this.adviseBG, bGScaleEndY);
				break;
			}
			yield return null;
		}
		this.mIsAnimating = false;
        this.mExpanded = true;
	}

	private void resetToCollapsed()
	{
		this.setClipRangeW(this.mInitialClipRangeW);
		setPosY(this.mAdvisorPanelTransform, 0);
		setScaleY (this.shadow, this.mInitialShadowScaleY);
		setScaleY (this.adviseBG, this.mInitialBgScaleY);
        // Restores the line limit that expandRoutine removed.
        this.adviseLabel.maxLineCount = this.mMaxLineCountBuffer;
        this.mIsAnimating = false;
        this.mExpanded = false;
	}

    private static float absSizeY(Bounds bounds)
    {
        return Math.Abs(bounds.size.y);
    }

	private static float interpolate(float f, float start, float end)
	{
		return start + (f * (end - start));
	}

	private void setClipRangeW(float w)
	{
		var oldInfo = this.advisorPanel.clipRange;
		this.advisorPanel.clipRange = new Vector4 (oldInfo.x, oldInfo.y, oldInfo.z, w);
	}

	private static void setPosY(Transform t, float y)
	{
		t.localPosition = makeVector (t.localPosition, y);
	}

	private static void setScaleY(Transform t, float y)
	{
		t.localScale = makeVector (t.localScale, y);
	}

	private static Vector3 makeVector(Vector3 v, float y)
	{
		return new Vector3 (v.x, y, v.z);
	}

    private float panelY { get { return this.mAdvisorPanelTransform.localPosition.y; } }

	private float clipW { get { return this.advisorPanel.clipRange.w; } }

    public void advisorGotoButtonPressed()
    {
        confirmButtonPressed(GOTO_BUTTON_PRESSED);
    }

    private static void confirmButtonPressed(Action<DynamicAdvisorGVO> buttonPressed)
    {
        // Only the first advisor matching the mediator's actual ID receives the action; other
        // advisors and null entries are skipped.
        foreach (DynamicAdvisorGVO advisor in proxy.advisors.getInternalList())
        {
            if (isActualAdvisor(advisor))
            {
                buttonPressed(advisor);
                return;
            }
        }
    }

    private static Boolean isActualAdvisor(DynamicAdvisorGVO advisor)
    {
        return advisor != null && advisor.advisorID == mediator.actualAdvisorID;
    }

    public override void show()
    {
        // Showing the advisor also restores a minimized chat widget.
        chatWidgetMediator.expandToNormalIfMinimized();
		this.expander.expand();
    }
    
    public override void hide()
    {
		this.expander.collapse();
		// The expanded layout is reset on hide so that it does not carry over to the next show.
		if(this.mExpanded)
			this.resetToCollapsed();
    }

	private static AOT.Mediators.ChatWidgetMediator chatWidgetMediator {
		get { return (ChatWidgetMediator)PureMVCBehaviour.facade.retrieveMediator("ChatWidgetMediator"); }
	}

	#endregion

}

/*
 * Attaches a blinking highlight to a UI element and advances a tutorial highlight chain when the
 * player clicks or drags that element. The static start overloads resolve named objects through
 * getHighlightObjects, call setActive(true) on them, and reuse or add a UiHighlight component.
 * That component's start either moves to the next chain step at once, if the element already looks
 * selected, or starts blinking. While active, Update tints the lit object's mesh each frame;
 * OnClick and OnDrag stop the effects and send HIGHLIGHT_NEXT notifications, after which the chain
 * reference is dropped.
 */
using System;
using com.alvoria.anno.gui;
using RalroTix;
using RalroTix.Ui;
using RalroTix.Util;
using UnityEngine;

public class UiHighlight : MonoBehaviour, IClickAble, IDragAble
{
	/// <summary>
	/// Object whose first child mesh is tinted; set when the component is added.
	/// </summary>
	public GameObject lit;
	private MeshRenderer mMeshRenderer;
	private ClippedMeshBase mClippedMesh;
	private float mCurrentTime;

	/// <summary>
	/// True while blinking; it gates Update, click and drag handling, and repeated starts.
	/// </summary>
	private bool mIsActive;
	private HighlightChain mHighlightChain;
	private HighlightItem mHighlightItem;

	public static void start(HighlightChain highlightChain, IUiHighlight highlight, String highlightName)
	{
		UiHighlightAnimation.loadOnce();

		foreach (UiHighlightObject highlightObject in highlight.getHighlightObjects(highlightName))
		{
			start(highlightObject, highlightChain);
		}
	}

	public static void start(UiHighlightObject highlightObject, HighlightChain highlightChain = null)
	{
		highlightObject.setActive(true);
		start(highlightObject.collider, highlightObject.highlight, highlightChain);
	}

	public static void start(GameObject collider, GameObject litGameObject, HighlightChain highlightChain = null)
	{
		UiHighlightAnimation.loadOnce();
		if (collider != null && litGameObject != null)
		{
			UiHighlight highlight = getOrCreateUiHighlight(collider, litGameObject);
			highlight.mHighlightChain = highlightChain;
			highlight.start();
		}
	}

	/// <summary>
	/// Reuses an existing component on lit, then on collider, before adding a new one, so repeated
	/// starts share one instance.
	/// </summary>
	private static UiHighlight getOrCreateUiHighlight(GameObject collider, GameObject litGameObject)
	{
		return litGameObject.GetComponent<UiHighlight>()
		       ?? collider.GetComponent<UiHighlight>()
		       ?? addHighlightComponent(collider, litGameObject);
	}

	private static UiHighlight addHighlightComponent(GameObject collider, GameObject litGameObject)
	{
		// When lit has its own collider, the component is put on lit and the given collider is
		// ignored.
		if (litGameObject.collider != null)
		{
			collider = litGameObject;
		}
		UiHighlight highlight = collider.AddComponent<UiHighlight>();
		highlight.lit = litGameObject;
		return highlight;
	}

	public bool hasHighlightItem()
	{
		return mHighlightItem != null;
	}

	private void start()
	{
		// The item is read from the chain at start, so later changes to the chain's current item
		// are not seen until the next start.
		mHighlightItem = mHighlightChain != null ? mHighlightChain.currentItem : null;
		// An element that already shows as selected needs no prompt, so the chain moves on at
		// once; production chain items never start blinking here.
		if (isSelected()) {
			tryStopAllHighlightEffects();
			triggerNextHighlight();
		} else if (!mIsActive && !isHighlightForProduction()) {
			startAllHighlightEffects();
		}
	}

	private bool isSelected()
	{
		// Only direct, active children are checked; an _enabled child counts only if it has an
		// enabled UISpriteBase.
		foreach (Transform child  in transform) {
			if (!child.gameObject.activeSelf) {
				continue;
			}
			if (child.name.Contains("_selected")) {
				return true;
			}
			if (child.name.Contains("_enabled") && hasEnabledUiSprite(child)) {
				return true;
			}
		}
		return false;
	}

	private static bool hasEnabledUiSprite(Transform child)
	{
		UISpriteBase sprite = child.GetComponent(typeof(UISpriteBase)) as UISpriteBase;
		return sprite != null && sprite.enabled;
	}

	public void Update()
	{
		if (mIsActive)
		{
			// The clipped mesh's material is used when clipping is on. Both renderers stay null
			// until setupHighlightForMeshRenderer runs a frame after start, so the first active
			// frame paints nothing.
			Color color = getBlinkIconColor();
			if (mClippedMesh != null && mClippedMesh.isClippingActive())
			{
				mClippedMesh.getCustomMaterial().color = color;
			}
			else if (mMeshRenderer != null)
			{
				mMeshRenderer.material.color = color;
			}
		}
	}

	private Color getBlinkIconColor()
	{
		float timeClampValue = AotGlobals.tintColors.iconHighLightSettings.timeClampValue;
		float colorIntensityConst = AotGlobals.tintColors.iconHighLightSettings.constVal;
		float colorIntensityAmpl = AotGlobals.tintColors.iconHighLightSettings.amplVal;
		Color hilightColor = AotGlobals.tintColors.iconHighLightSettings.hilightColor;
		// When mCurrentTime passes the period it is reduced by one period, so the blink repeats.
		mCurrentTime += Time.smoothDeltaTime;
		if (mCurrentTime > timeClampValue)
		{
			mCurrentTime -= timeClampValue;
		}

		float t = mCurrentTime / timeClampValue;
		// Example: with constVal 0.5 and amplVal 0.5, t = 0 gives 0.5, t = 0.5 gives 1.0 and t = 1
		// gives 0.5 again; alpha stays at 1.
		float colorIntensity = colorIntensityConst + (float)Math.Sin(t * Math.PI) * colorIntensityAmpl;
		return new Color(hilightColor.r * colorIntensity, hilightColor.g * colorIntensity, hilightColor.b * colorIntensity, 1f);
	}

	public void forceStartAllHighlightEffects()
	{
		stopAnimation();
		startAllHighlightEffects();
	}

	private void startAllHighlightEffects()
	{
		startAnimation();
		mCurrentTime = 0f;
		// The time reset makes each start begin at constVal; renderers are looked up one frame
		// later through E.execNextFrame.
		E.execNextFrame(setupHighlightForMeshRenderer);
	}

	public void forceStopAllHighlightEffects()
	{
		stopAllHighlightEffects();
	}

	private void stopAllHighlightEffects()
	{
		stopHighlightForMeshRenderer();
		stopAnimation();
	}


	private void startAnimation()
	{
		mIsActive = true;
		UiHighlightAnimation.attachTo(lit);
	}

	public static void stop(IUiHighlight highlight, String highlightName)
	{
		UiHighlightAnimation.stop();

		foreach (UiHighlightObject highlightObject in highlight.getHighlightObjects(highlightName))
		{
			stop(highlightObject);
		}
	}

	public static void stop(UiHighlightObject highlightObject)
	{
		stop(highlightObject.collider);
		highlightObject.setActive(false);
	}

	public static void stop(GameObject collider)
	{
		UiHighlightAnimation.stop();

		if (collider != null)
		{
			// Includes inactive children. Clearing chain and item means a later click on a
			// component that is still present cannot advance the chain.
			foreach (UiHighlight highlight in collider.GetComponentsInChildren(typeof(UiHighlight), true))
			{
				highlight.tryStopAllHighlightEffects();
				highlight.mHighlightChain = null;
				highlight.mHighlightItem = null;
			}
		}
	}

	private void tryStopAllHighlightEffects()
	{
		if (mIsActive)
		{
			stopAllHighlightEffects();
		}
	}

	public void OnDrag(Vector2 v)
	{
		if (mIsActive && isHighlightForBuilding())
		{
			advanceHighlightChain(skipSteps: 1);
		}
	}

	private bool isHighlightForBuilding()
	{
		// Tabs are excluded by their Tab suffix, so only building entries in the list count.
		return mHighlightItem != null
		       && mHighlightItem.isForMediator("BuildingListMediator")
		       && !mHighlightItem.itemName.EndsWith("Tab", StringComparison.Ordinal);
	}

	public void OnClick()
	{
		if (mIsActive)
		{
			// Building entries pass 1, production items -1 and anything else 0;
			// triggerNextHighlight turns these into notification counts.
			advanceHighlightChain(skipSteps: isHighlightForBuilding() ? 1 : isHighlightForProduction() ? -1 : 0);
		}
	}

	private bool isHighlightForProduction()
	{
		return mHighlightItem != null && mHighlightItem.isForMediator("ProductionChainMediator");
	}

	private void advanceHighlightChain(int skipSteps)
	{
		stopAllHighlightEffects();
		triggerNextHighlight(skipSteps);
	}

	private void triggerNextHighlight(int skipSteps = 0)
	{
		if (mHighlightChain != null)
		{
		 	// Sends skipSteps + 1 notifications: 1 sends two, 0 sends one, -1 sends none. The
		 	// chain is cleared afterwards in every case, so further clicks send nothing.
		 	while ((skipSteps--) >= 0)
				ApplicationFacade.sendNotification("HIGHLIGHT_NEXT", mHighlightChain, null);

			mHighlightChain = null;
		}
	}

	private void stopAnimation()
	{
		mIsActive = false;
		UiHighlightAnimation.stop();
	}

	private void setupHighlightForMeshRenderer()
	{
		// Takes the first matching component anywhere under lit, inactive ones included; null when
		// lit is unset.
		mMeshRenderer = getFirstChildOfLit(typeof(UnityEngine.MeshRenderer)) as UnityEngine.MeshRenderer;
		mClippedMesh = getFirstChildOfLit(typeof(ClippedMeshBase)) as ClippedMeshBase;
	}

	private void stopHighlightForMeshRenderer()
	{
		if (mMeshRenderer != null)
		{
			// Restores white on whichever renderers were found, undoing the last blink tint.
			mMeshRenderer.material.color = Color.white;
		}

		if (mClippedMesh != null)
		{
			mClippedMesh.getCustomMaterial().color = Color.white;
		}
	}

	private Component getFirstChildOfLit(Type type)
	{
		return lit != null ? lit.GetComponentsInChildren(type, true).firstOrDefault() : null;
	}
}

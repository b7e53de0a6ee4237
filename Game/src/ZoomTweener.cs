/*
 * Drives a UITweener from the camera zoom. Start reads the zoom bounds, samples the tween at 0 and
 * subscribes to zoom changes, each of which maps the zoom to a 0..1 ratio that samples the tween;
 * OnDestroy unsubscribes.
 */
using UnityEngine;

public class ZoomTweener : MonoBehaviour
{
	public enum TweenOn
	{
		UNDERFLOW = -1,
		OVERFLOW = 1,
	}
	
	public TweenOn tweenOn = TweenOn.UNDERFLOW;
	
	public UITweener	tweener;	
	public float		fadeStart;
	public float		fadeEnd;

	float			mZoomTransition;
	float			mRubberbandingStart;
	float			mPreviousRatio;
	GameInputReader	mInput;
	
	public void Start()
	{
		GameInputReader input = AotGlobals.gameInputReader;
		if (input != null)
		{
			mZoomTransition = input.gameInputState.zoomDefines.zoomIslandScreenTransition;	
			mRubberbandingStart = input.rubberBandZoom.rubberBandMax;
			
			tweener.Sample(0, false);
			
			input.gameInputState.onZoomSet += onZoomSet;
			mInput = input;
			
		}
	}
	
	public void OnDestroy()
	{
		if (mInput != null)
		{
			mInput.gameInputState.onZoomSet -= onZoomSet;
			mInput = null;
		}
	}
	
	public void onZoomSet(float absoluteValue, float delta)
	{
		float ratio = 0;
		if (absoluteValue > mRubberbandingStart)
		{
			ratio = 0;
		}	
		else if (absoluteValue < mZoomTransition)
		{
			ratio = 1;
		}
		else 
		{
			// Linear map between the bounds: for example, transition 2, rubber-band start 6 and
			// zoom 4 give 1 - 2/4 = 0.5.
			ratio = 1 - ((absoluteValue - mZoomTransition) / (mRubberbandingStart - mZoomTransition));	
		}
		
		// Resamples only when the ratio changes. mPreviousRatio starts at 0, matching the
		// Sample(0) in Start.
		if (!Mathf.Approximately(ratio, mPreviousRatio))
		{
			tweener.Sample(ratio, false);		
			mPreviousRatio = ratio;
		}
	}
	
}

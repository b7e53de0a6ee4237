/*
 * Computes a per-update correction that pulls a zoom position back inside the range given to
 * setRubberBandingRange, and records how far outside the range the position is.
 */
using UnityEngine;

[System.Serializable]
public class RubberBandingZoom {
	private float mRubberBandMin;
	private float mRubberBandMax;
	private float mOverflow;
	
	public float initialRelativeRubberBandingRange = 0.20f;
	public float relativeRubberBandingPerUpdate = 0.5f; 
	private float mRubberBandingOnOffFactor = -1f;
	
	
	public void enableRubberBanding() {
		mRubberBandingOnOffFactor = -1;
	}
		
	public void disableRubberBanding() {
		mRubberBandingOnOffFactor = 0;
	}
	
	public float overflow {
		get {
			return mOverflow;
		}
	}
	
	public float rubberBandMax {
		get {
			return mRubberBandMax;
		}
	} 
			
	/// <summary>
	/// Overflow is positive above max, negative below min and zero inside. Example: range [1, 3],
	/// position 3.4 and rate 0.5 give overflow 0.4 and a result of -0.2 when enabled, or 0 when
	/// disabled.
	/// </summary>
	public float calculateRubberBanding(float position) {
		relativeRubberBandingPerUpdate = Mathf.Clamp01(relativeRubberBandingPerUpdate);
		float tmpRelativeRubberBandingOverflowMax = Mathf.Max((position - mRubberBandMax), 0);
		float tmpRelativeRubberBandingOverflowMin = Mathf.Min(position - mRubberBandMin, 0);
		mOverflow = tmpRelativeRubberBandingOverflowMax + tmpRelativeRubberBandingOverflowMin;
		return mOverflow * relativeRubberBandingPerUpdate * mRubberBandingOnOffFactor;
	}
	
	public void setRubberBandingRange(float min, float max) {
		mRubberBandMin = min;
		mRubberBandMax = max;
	}
	
	
	
}

/*
 * Tracks a current state index and a highest available state, both limited by a clamp function
 * passed to start, and mirrors them onto indicator sprites and expand/collapse dialogs indexed by
 * state. Setting either value re-runs setVisualState, and each event fires only when its value
 * actually changes. start must be called before any state change, because clamping calls
 * mClampStateFunction.
 */
using System;
using UnityEngine;
using RalroTix;


namespace RalroTix.Util
{
	[Serializable]
	public class StateMachine
	{
		public UISpriteBase[] stateIndicators;
		public UISpriteBase[] stateAvailableIndicators;

		public ExpanderCollapserInternal[] stateDialogs;

		public bool doNotIndicateHigherAvailableStates;

		public ExpanderCollapser.ExpanderCollapserAction actionToPerformOnPreviousStates = ExpanderCollapser.ExpanderCollapserAction.COLLAPSE;
		public ExpanderCollapser.ExpanderCollapserAction actionToPerformOnNextStates = ExpanderCollapser.ExpanderCollapserAction.COLLAPSE;
		public ExpanderCollapser.ExpanderCollapserAction actionToPerformOnCurrentState = ExpanderCollapser.ExpanderCollapserAction.EXPAND;

		/// <summary>
		/// Argument order differs: onStateChanged fires (new, old) while
		/// onHighestAvailableStateChanged fires (old, new).
		/// </summary>
		public Event<int,int> onStateChanged;
		public Event<int,int> onHighestAvailableStateChanged;

		int mCurrentState;
		int mHighestAvailableState;
		int mLowestActiveState;
		
		public bool hasBeenStarted {
			get; 
			private set;
		}

		public int currentState { 
			get {
				return mCurrentState;
			} 
			set {
				setState(value);
			}
		}


		public int highestAvailableState { 
			get {
				return mHighestAvailableState;
			} 
			set {
				var oldHighestAvailableState = highestAvailableState;
				mHighestAvailableState = mClampStateFunction(value);
				// Refreshing re-clamps the current state, so lowering the limit can move it: with
				// current 5, setting the limit to 3 makes current 3 and fires onStateChanged(3, 5)
				// before the limit event.
				refreshVisualStates();
				if(oldHighestAvailableState != highestAvailableState){
					onHighestAvailableStateChanged.fire(oldHighestAvailableState,highestAvailableState);
				}
			}
		}

		Func<int,int> mClampStateFunction;

		public void start(int lowestActiveState, Func<int,int> clampStateFunction) {
			// The limit defaults to the clamp of int.MaxValue, e.g. 4 for a clamp to 0..4.
			start(lowestActiveState, clampStateFunction(int.MaxValue), clampStateFunction);
		}

		public void start(int lowestActiveState, int highestAvailableState, Func<int,int> clampStateFunction) {
			// The clamp function must be assigned first because the highestAvailableState setter
			// below uses it. stateDialogs must also be non-null because setVisualState reads its
			// Length without a check.
			mClampStateFunction = clampStateFunction;
			mLowestActiveState = lowestActiveState;
			this.highestAvailableState = highestAvailableState;

			stateDialogs.applyToAll(ExpanderCollapserInternal.INIT_ONCE);

			hasBeenStarted = true;
		}

		public void hideAllDialogs()
		{
			stateDialogs.applyToAll(ExpanderCollapserInternal.COLLAPSE);
		}

		public void advanceState()
		{
			setState(mCurrentState + 1);
		}

		public void regressState()
		{
			setState(mCurrentState - 1);
		}

		public void reset() {
			reset(ResetMode.RESET_ONLY_CURRENT_STATE);
		}

		public void reset(ResetMode resetMode) {
			switch(resetMode) {
			case ResetMode.RESET_ONLY_CURRENT_STATE:
				setState(mLowestActiveState, true); 
				break;
			case ResetMode.RESET_ONLY_HIGHEST_AVAILABLE_STATE:
				highestAvailableState=mLowestActiveState;
				break;
			case ResetMode.RESET_CURRENT_AND_HIGHEST_AVAILABLE_STATE:
				setState(mLowestActiveState, true);
				highestAvailableState=mLowestActiveState;
				break;
			}
		}

		public void advanceHighestAvailableState()
		{
			highestAvailableState = highestAvailableState + 1;
		}

		void setState(int newState, bool isClampingOveridden = false)
		{
			var oldState = currentState;

			if (!isClampingOveridden) {
				// The state is limited by both the clamp function and the highest available state;
				// reset bypasses both through isClampingOveridden.
				mCurrentState = Mathf.Min(mClampStateFunction(newState), mHighestAvailableState);
			} else {
				mCurrentState = newState;
			}

			setVisualState();

			if(oldState != currentState) {
				onStateChanged.fire(currentState,oldState);
			}
		}
		
		void setVisualState()
		{
			// The loops start at mLowestActiveState, so entries below it are never touched here.
			if (stateIndicators != null)
				for (int i = mLowestActiveState; i < stateIndicators.Length; i++)
					if (stateIndicators[i] != null)
						stateIndicators[i].enabled = (i == mCurrentState);
			
			if (stateAvailableIndicators != null)
				for (int i = mLowestActiveState; i < stateAvailableIndicators.Length; i++)
					if (stateAvailableIndicators[i] != null)
						stateAvailableIndicators[i].enabled = (!doNotIndicateHigherAvailableStates || i < mCurrentState) 
							&& (i <= mHighestAvailableState) && (i != mCurrentState);

			for (int i = mLowestActiveState; i < stateDialogs.Length; i++) {
				if (i < mCurrentState) {
					ExpanderCollapserInternal.executeAction(stateDialogs[i], actionToPerformOnPreviousStates);
				} else if (i > mCurrentState) {
					ExpanderCollapserInternal.executeAction(stateDialogs[i], actionToPerformOnNextStates);
				} else {
					ExpanderCollapserInternal.executeAction(stateDialogs[i], actionToPerformOnCurrentState);
				}
			}
		}

		void refreshVisualStates()
		{
			// Assigning through the setter re-applies clamping and visuals for the unchanged
			// value.
			currentState = currentState;
		}
	}
}

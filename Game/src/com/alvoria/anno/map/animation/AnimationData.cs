using System;
using System.Collections.Generic;

namespace com.alvoria.anno.map.animation
{
	public class AnimationData : flash.Object
	{
		public bool animationChanged;
		private AnimationSetVO mCurrentAnimation;

		public AnimationTriggerVO trigger1;
		public AnimationTriggerVO trigger2;
		public AnimationTriggerVO trigger3;
		public AnimationTriggerVO trigger4;
		public AnimationTriggerVO trigger5;

		public flash.Vector<AnimationSetVO> animations;	// list of all available animations (last one is default)
		public List<int> startSubIds = new List<int>();
		public int currentEntityNr = -1; // index of current animation list

		public AnimationData()
		{
		}
		public void renderCopyPixel(int x, int y, int frame)
		{
		}

		public void getActiveRange(out int startId, out int endId)
		{
			startId = -1;
			endId = -1;
			// Sub-ids are looked up by position, so startSubIds must run parallel to animations;
			// any length mismatch gives -1/-1.
			if(mCurrentAnimation == null || startSubIds.Count != animations.length)
			{
				return;
			}
			List<AnimationSetVO> arr = animations.getInternalList();
			for (int i=0;i<arr.Count;i++)
			{
				// Example: startSubIds [0,4,9] with the current set at position 1 gives start 4,
				// end 8.
				if(arr[i] == mCurrentAnimation)
				{
					startId = startSubIds[i];
				}
				else if(startId >= 0)
				{
					endId = startSubIds[i] - 1;
					break;
				}
			}
		}

		/// <summary>
		/// Reports whether the chosen set differed from the previous one at any evaluation since
		/// the last call, then clears the flag.
		/// </summary>
		public bool checkAnimation() 
		{
			getAnimationBasedOnTriggers();
			bool changed = animationChanged;
			animationChanged = false;
			return changed;
		}

		public AnimationSetVO getAnimationBasedOnTriggers()
		{
			AnimationSetVO newAnimationSet = getAnimationSetToUse();
			// evaluate if it is atcive (enough triggers defined)
			if(isAnimationActive(newAnimationSet) == false)
			{
				newAnimationSet = null;
			}
			// The flag is only raised here, never cleared, so a change survives later evaluations
			// until checkAnimation reads it.
			if(animationChanged == false && newAnimationSet != mCurrentAnimation)
			{
				animationChanged = true;
			}
			mCurrentAnimation = newAnimationSet;

			return mCurrentAnimation;
		}

		private bool isAnimationActive(AnimationSetVO animationSet)
		{
			// these are triggers defined at the entity specification
			// in the future we might support more trigger types (mood, ...)
			if(hasTriggers() == false)
			{
				return true;
			}
			// must match ALL defined trigger values set at graphics spec
			bool isTriggered = true;
			// Non-short-circuit &= still evaluates all five checks, but any failure makes the
			// result false.
			isTriggered &= checkTrigger(animationSet.complexGO.mActiveTrigger1Values, trigger1);
			isTriggered &= checkTrigger(animationSet.complexGO.mActiveTrigger2Values, trigger2);
			isTriggered &= checkTrigger(animationSet.complexGO.mActiveTrigger3Values, trigger3);
			isTriggered &= checkTrigger(animationSet.complexGO.mActiveTrigger4Values, trigger4);
			isTriggered &= checkTrigger(animationSet.complexGO.mActiveTrigger5Values, trigger5);
			return isTriggered;
		}

		private bool checkTrigger(flash.Vector<string> activeTriggerValues, AnimationTriggerVO animationTriggerVo)
		{
			// A missing trigger, or no or empty value list, does not restrict the set; only the
			// first listed value is compared.
			if(animationTriggerVo == null || activeTriggerValues == null || activeTriggerValues.length <= 0
				|| RalroTix.E.isNullOrEmpty(activeTriggerValues[0]) == true)
			{
				return true;
			}

			return animationTriggerVo.checkTrigger(activeTriggerValues[0]);
		}

		public bool hasTriggers()
		{
			return trigger1 != null || trigger2 != null || trigger3 != null || trigger4 != null || trigger5 != null;
		}

		/**
		 * This methods determines which animation set to use. It picks the first animation
		 * definition that matches the provided triggers. If no animation is found the default one
		 * is jused (which is the last one in the vector).
		 * @returns The animation definition that has been picked.
		 */
		private AnimationSetVO getAnimationSetToUse()
		{
			int index = 0;
			for(index = 0; index < this.animations.Length; index++)
			{
				// A test is skipped when either the set's value or the trigger is null, so a set
				// with no values matches at once.
				if(flash.Object.AreNotEqual(animations[index].triggerValue1, null) && flash.Object.AreNotEqual(trigger1, null) && trigger1.checkTrigger(animations[index].triggerValue1) == false)
				{
					continue;
				}
				if(flash.Object.AreNotEqual(animations[index].triggerValue2, null) && flash.Object.AreNotEqual(trigger2, null) && trigger2.checkTrigger(animations[index].triggerValue2) == false)
				{
					continue;
				}
				if(flash.Object.AreNotEqual(animations[index].triggerValue3, null) && flash.Object.AreNotEqual(trigger3, null) && trigger3.checkTrigger(animations[index].triggerValue3) == false)
				{
					continue;
				}
				if(flash.Object.AreNotEqual(animations[index].triggerValue4, null) && flash.Object.AreNotEqual(trigger4, null) && trigger4.checkTrigger(animations[index].triggerValue4) == false)
				{
					continue;
				}
				if(flash.Object.AreNotEqual(animations[index].triggerValue5, null) && flash.Object.AreNotEqual(trigger5, null) && trigger5.checkTrigger(animations[index].triggerValue5) == false)
				{
					continue;
				}
				return animations[index];
			}
			// Reached when no set passes, falling back to the last entry as default.
			return animations[animations.Length-1];
		}

		public virtual void sortAnimationsSets()
		{
			animations.sort(setSorting);
		}
		private int setSorting(AnimationSetVO a, AnimationSetVO b)
		{
			// Higher priority sorts first, so the first matching set is the highest-priority one.
			return b.priority - a.priority;
		}
	}
}

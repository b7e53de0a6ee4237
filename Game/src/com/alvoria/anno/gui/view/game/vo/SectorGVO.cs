/*
 * Keeps a sector's status, prerequisites, costs and exploration progress for the UI.
 * updateWithSectorData copies status, prerequisite results and the instant-buy cost from a
 * SectorVO, and stops any running timer once the sector becomes DISCOVERED. startExplorationTimer
 * runs a one-second Timer whose ticks recompute explorationPercentage and
 * remainingTimeMilliSeconds before firing remainingTimeChanged; when the ticks run out the timer
 * is removed and explorationComplete fires. The affordability checks return false until playerVO,
 * and for goods also goodsContainerVO, have been set.
 */
namespace com.alvoria.anno.gui.view.game.vo
{
	using RalroTix;
	
	using com.alvoria.anno.gui.utils;
	using com.alvoria.anno.good;
	using com.alvoria.anno.map;
	using com.alvoria.anno.player;
	using com.alvoria.anno.trigger;
	using com.alvoria.anno.population;
	using com.alvoria.anno.gameobjects;
	
	using flash.events;
	using flash.utils;
	
	using mx.collections;
	
	public class SectorGVO : flash.Object
	{
		public RalroTix.Event remainingTimeChanged;
		
		public RalroTix.Event explorationComplete;

		public int id;
		
		
		public int instantBuyCost;
		
		public SectorStatus status;

		public IList prerequisites = new ArrayList(null);
		
		public ArrayCollection explorationCost;
		
		
		
		
		public int baseExplorationTime;
		
		public int explorationTime;
		
		
		/**
		 * The current percentage of the exploration state. A value between 0.0 and 100.0
		 */
		public double explorationPercentage;
		
		/**
		 * The remaining time for the exploration. The value is in milliseconds.
		 */
		public double remainingTimeMilliSeconds;
		
		private Timer _timer;
		private int _explorationStartTime;
		/// <summary>
		/// Holds the duration passed to startExplorationTimer, not an absolute end time; the tick
		/// handler divides elapsed time by it.
		/// </summary>
		private double _explorationEndTime;
		
		
		private PlayerVO _playerVO;
		private GoodsContainerVO _goodsContainerVO;
		private LocaManager lm = LocaManager.getInstance();
		
		public SectorGVO()
		{
		}

		private void onTimer(TimerEvent _event)
		{
			onTimerAlvoRia(_event);
			remainingTimeChanged.fire();
		}
		
		private void onTimerComplete(TimerEvent _event)
		{
			onTimerAlvoRiaComplete(_event);
			explorationComplete.fire();
		}

		public PlayerVO getPlayerVO()
		{
			return _playerVO;
		}
		
		/**
		 * This method checks whether all prerequisites were met.
		 * @return
		 */
		public virtual bool areAllPrerequisitesMet()
		{
			// An empty prerequisite list counts as all met.
			foreach (SectorPrerequisiteGVO prerequisite in prerequisites.toArray())
			{
				if (!prerequisite.solved)
				{
					return false;
				}
			}

			return true;
		}
		
		public virtual void updateWithSectorData(SectorVO sectorVO)
		{
			if (this.status != sectorVO.status)
			{
				this.status = sectorVO.status;
				if (this.status == SectorStatus.DISCOVERED)
				{
					this.removeExplorationTimer();
				}
			}
			
			int index = 0;
			foreach (TriggerDefinitionVO prerequisite in sectorVO.definition.prerequisites)
			{
				// Prerequisite i matches bit 1 << i in the sector's met mask, so the third one
				// tests 4; definitions beyond the existing GVO list are skipped, though index
				// still advances.
				if (prerequisites.Length > index)
				{
					SectorPrerequisiteGVO prerequisiteGVO = prerequisites.getItemAt(index) as SectorPrerequisiteGVO;
					// Cleared first so an entry keeps an intermediate definition only when this
					// update finds one for an achievement trigger.
					prerequisiteGVO.baseData = null; 
					prerequisiteGVO.solved = sectorVO.isPrerequisiteMet(1 << index);
					IntermediateDefinitionVO intermediateDefinitionVO = null;
					if (prerequisite.type == TriggerType.ACHIEVEMENT)
					{
						intermediateDefinitionVO = GameSettingsVO.getIntermediateDefinition(prerequisite.value);
						if (intermediateDefinitionVO != null)
						{
							prerequisiteGVO.baseData = intermediateDefinitionVO;
						}
					}
				}
				index++;
			}

			this.instantBuyCost = sectorVO.instantBuyCost;
		}
		
		public virtual void startExplorationTimer(double stateStartTime, double stateDuration)
		{
			// Dropping the previous timer first keeps a single timer and one set of listeners per
			// sector.
			this.removeExplorationTimer();

			int now = @global.ui.getCurrentlyVisibleZoneTime();

			this._explorationStartTime = flash.Object.@int(stateStartTime);
			
			if (this._explorationStartTime < 0) {
				this._explorationStartTime = 0;
			}
			
			this._explorationEndTime = stateDuration;

			int timerStep = 1;

			// Times are in seconds and each tick lasts timerStep seconds, so with start 100,
			// duration 60 and now 130 the timer gets 30 ticks of 1000 ms. The tick count is
			// truncated to an int when the Timer is built.
			double steps = (this._explorationEndTime - (now - this._explorationStartTime)) / timerStep;

			if (steps <= 0)
			{
				// In the unlikely event that the initial tick is executed in the same zone tick as the timer creation use 1 as the number of steps.
				steps = 1;
			}
			
			this._timer = new Timer(timerStep * 1000, flash.Object.@int(steps));
			EventDispatcherExtensions.addEventListener(this._timer, "timer", new System.Action<TimerEvent>(this.onTimer), false, 0, false);
			EventDispatcherExtensions.addEventListener(this._timer, "timerComplete", new System.Action<TimerEvent>(this.onTimerComplete), false, 0, false);
			this._timer.start();
		}
		
		public virtual void removeExplorationTimer()
		{
			if (this._timer != null)
			{
				this._timer.stop();
				EventDispatcherExtensions.removeEventListener(this._timer, "timer", new System.Action<TimerEvent>(this.onTimer), false);
				EventDispatcherExtensions.removeEventListener(this._timer, "timerComplete", new System.Action<TimerEvent>(this.onTimerComplete), false);
				this._timer = null;
			}
		}
		
		private void onTimerAlvoRia(TimerEvent @event)
		{
			int now = @global.ui.getCurrentlyVisibleZoneTime();
			
			int passed = now - this._explorationStartTime;
			
			// With 15 seconds passed of a 60 second duration this gives 25.0 here and 45000
			// remaining milliseconds below.
			this.explorationPercentage = passed / this._explorationEndTime * 100.0; // (numbers range from 0.0 - 100.0)
			
			this.remainingTimeMilliSeconds = 1000.0 * (this._explorationEndTime - passed);
		}
		
		private void onTimerAlvoRiaComplete(TimerEvent @event)
		{
			this.removeExplorationTimer();
		}

		public PlayerVO playerVO
		{
			set
			{
				_playerVO = value;
			}
		}
		
		public virtual bool hasEnoughResources()
		{
			if (this._goodsContainerVO == null || this._playerVO == null)
			{
				return false;
			}
			
			return CostUtil.updateAffordabillity(this.explorationCost, this._goodsContainerVO, this._playerVO);
		}
		
		public virtual bool hasEnoughHardCurrency()
		{
			// True when the player's hard currency is at least instantBuyCost; false while no
			// player is set.
			bool hasHardCurrency = this._playerVO != null && !(this._playerVO.hardCurrency < this.instantBuyCost);
			
			return hasHardCurrency;
		}
		public GoodsContainerVO goodsContainerVO
		{
			set
			{
				this._goodsContainerVO = value;
			}
		}
	}
}

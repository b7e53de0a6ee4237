/*
 * Exposes monument actions and queries to the GUI as a PureMVC proxy that is always registered
 * under the constant NAME. Every action method here does nothing, and every query returns a
 * default: false, 0 or null. Each construction stores the new instance in a static field, and
 * getInstance hands that instance to callers that have no proxy reference.
 */
using System;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.item;
using com.alvoria.anno.monument;
using com.alvoria.anno.building;

namespace com.alvoria.anno.gui.model
{
	public class MonumentProxy : PureMVC.Patterns.Proxy
	{
        /// <summary>
        /// Registration key for the PureMVC facade; the constructor always passes it to the base,
        /// so every instance shares this name.
        /// </summary>
        public const string NAME = "MonumentProxy";

        /// <summary>
        /// Holds the most recently constructed proxy and is overwritten by each new construction.
        /// </summary>
        private static MonumentProxy mInstance;

        /// <summary>
        /// The proxyName argument is not used: the base always receives NAME. Only data is
        /// forwarded.
        /// </summary>
        public MonumentProxy(string proxyName = null, object data = null) : base(NAME, data) { mInstance = this; }
        /// <summary>
        /// Returns null until a proxy has been constructed; after that it returns the latest one
        /// built.
        /// </summary>
        public static MonumentProxy getInstance() { return mInstance; }

        public virtual void fillMonumentCollectionSlot(MonumentCollectionSlotVO slot, ItemVO item, int quantity) {

		}
		
		public virtual void fillMonumentBuildupSlotUseRubies(MonumentBuildupSlotVO slot, double quantity) {

		}
		
		public virtual void fillMonumentBuildupSlotUseGoods(MonumentBuildupSlotVO slot, double quantity) {

		}
		
		public virtual void payToFillMonumentBuildupSlot(MonumentBuildupSlotVO slot, double quantity, int rubyCost) {

		}

		public virtual void unlockConstructorSlot(MonumentConstructorSlotVO slot) { }

		public virtual void buyUnlockConstructorSlot(MonumentConstructorSlotVO slot) { }
		
		public virtual void unlockModificationSlot(MonumentModificationSlotVO slot) { }
		
		public virtual void buyUnlockModificationSlot(MonumentModificationSlotVO slot) { }
		
		public virtual void addMonumentModification(MonumentModificationSlotVO slot, ItemVO item) { }
		/// <summary>
		/// The uint result is taken as given and passed on unchanged; nothing here reads it.
		/// </summary>
		public virtual void addMonumentModificationAfterAdvisor(uint result) { }
	
		public virtual void payToSkipMonumentBuildUpTime(BuildingVO buildingVO) { }
		
		public virtual void finalizeMonumentPhase(BuildingVO buildingVO) { }
	
		public virtual void askForConstructionHelp(MonumentConstructorSlotVO slot, int playerId) { }

		public virtual void cancelHelpRequest(MonumentConstructorSlotVO slot) { }

		public virtual void addMonumentConstructor(MonumentConstructorSlotVO slot, ItemVO item) { }		
		/// <summary>
		/// Both checks return false in this class, so callers branching on them take the "not
		/// finalizable" and "not in construction" path.
		/// </summary>
		public virtual bool isMonumentPhaseFinalizable(BuildingVO buildingVO) { return false; }
		
		public virtual bool isMonumentInConstruction(BuildingVO buildingVO) { return false; }
		
		/// <summary>
		/// The collection getters return null rather than an empty vector, so callers must test for
		/// null before iterating.
		/// </summary>
		public virtual flash.Vector<MonumentBuildupSlotVO> getMonumentBuildupSlots(BuildingVO buildingVO) { return null; }
		
		public virtual MonumentBuildupSlotVO getMonumentBuildupSlot(BuildingVO buildingVO, int goodId) { return null; }
		
		public virtual flash.Vector<MonumentCollectionSlotVO> getMonumentCollectionSlots(BuildingVO buildingVO) { return null; }
		
		public virtual MonumentCollectionSlotVO getMonumentCollectionSlot(BuildingVO buildingVO, int _itemDefinitionId) { return null; }

		public virtual flash.Vector<MonumentConstructorSlotVO> getMonumentConstructorSlots(BuildingVO buildingVO) { return null; }

		public virtual MonumentConstructorSlotVO getMonumentConstructorSlot(BuildingVO buildingVO, int id) { return null; }
		
		public virtual flash.Vector<MonumentModificationSlotVO> getMonumentModificationSlots(BuildingVO buildingVO) { return null; }
		
		public virtual MonumentModificationSlotVO getMonumentModificationSlot(BuildingVO buildingVO, String modifierType) { return null; }
		
		public virtual ItemVO getItemOnModificationSlot(MonumentModificationSlotVO slot)  { return null; }

		public virtual ConstructionPhaseDefinitionVO getCurrentConstructionPhase(BuildingVO buildingVO) { return null; }
		
		public virtual bool isCollectionPartDone(BuildingVO buildingVO) { return false; }
		
		public virtual bool isBuildupPartDone(BuildingVO buildingVO) { return false; }

        public virtual int getBuildupRemainingTime(BuildingVO buildingVO) { return 0; }

        /// <summary>
        /// Returns 0 here whatever the fullStorage flag is.
        /// </summary>
        public virtual int getRemainingTimeUntilFirstGoodRunsOut(BuildingVO buildingVO, bool fullStorage = false) { return 0; }

        /// <summary>
        /// The defaults additionalAmount = 0 and fullStorage = false let callers pass only the
        /// building and slot; the result here is still 0.
        /// </summary>
        public virtual int getRemainingTimeUntilGoodRunsOut(BuildingVO buildingVO, MonumentBuildupSlotVO slot, int additionalAmount = 0, bool fullStorage = false) { return 0; }
        
        /// <summary>
        /// Returns null, so no slot is reported as the first to run out.
        /// </summary>
        public virtual MonumentBuildupSlotVO getFirstSlotToRunOut(BuildingVO buildingVO, bool fullStorage = false) { return null; }
	}
}

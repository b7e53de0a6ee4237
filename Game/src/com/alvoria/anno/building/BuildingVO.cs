namespace com.alvoria.anno.building {
	using com.alvoria.anno.components;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.influencearea;
	using com.alvoria.anno.population;

	public class BuildingVO : BaseBuildingVO {

		/// <summary>
		/// The inhabitant component attached to this building on the client by an update; not
		/// serialised. Without one, the island's inhabitant component of the building (as loaded).
		/// </summary>
		private InhabitantVO mInhabitants;

		/// <summary>
		/// Resolves the definition from buildingDefinitionID. The definition is derived and never
		/// serialised, so resolving it leaves the dirty flag as it was.
		/// </summary>
		public override void updateBuildingDefinition() {
			int previousDirtyFlag = dirtyFlag;
			setBuildingDefinition(GameSettingsVO.getBuildingDefinitionVOUsingId(buildingDefinitionID));
			dirtyFlag = previousDirtyFlag;
		}

		public InhabitantVO getInhabitants() {
			return mInhabitants ?? @global.ui.mComponentController.getChild(ComponentTypes.INHABITANT, entityNr) as InhabitantVO;
		}

		public void setInhabitants(InhabitantVO inhabitants) {
			mInhabitants = inhabitants;
		}

		/// <summary>
		/// The name of the building's definition, or null while it has none.
		/// </summary>
		public string getBuildingName() {
			return buildingDefinition != null ? buildingDefinition.name : null;
		}

		/// <summary>
		/// The transporters of the building's definition, 0 while it has none.
		/// </summary>
		public int transportersAmount {
			get { return buildingDefinition != null ? buildingDefinition.transportersAmount : 0; }
		}

		/// <summary>
		/// True iff an influence area of the type reaches the building: bit n of its passive
		/// influence cache's areaTypeMask stands for the area type with ordinal n.
		/// </summary>
		public bool hasAreaType(AreaType type) {
			PassivInfluenceCacheVO cache = @global.ui.mComponentController.getChild(ComponentTypes.PASSIVE_INFLUENCE_CACHE, entityNr) as PassivInfluenceCacheVO;
			return cache != null && (cache.areaTypeMask & (1 << type.ordinal)) != 0;
		}
	}
}

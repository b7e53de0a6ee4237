/*
 * Holds a building definition's serialized data plus a static name-to-blocking-definition map
 * shared by every instance. Each readExternal call stores the blocking definitions it reads into
 * that map, and the static lookups read from it. A lookup for one specific key also gives that
 * definition four extra water blocks the first time it is served. Area queries resolve
 * baseAreaDefinitionId through GameSettingsVO.
 */
using System;
using System.Collections.Generic;
using FluorineFx.AMF3;
using com.alvoria.anno.consumption;
using com.alvoria.anno.influencearea;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.map;
using com.alvoria.anno.island;
using flash;

namespace com.alvoria.anno.building {
	public class BuildingDefinitionVO : BaseBuildingDefinitionVO, IExternalizable {
		public BuildingDefinitionVO() {}

		/// <summary>
		/// Shared by all instances. It stays null until a readExternal call with a positive
		/// blocking-definition count creates it, and every lookup returns null until then.
		/// </summary>
		public static flash.Object mNameToBlockingMap = null;

		public int influenceAreaDefinitionId {
		    get { return 0; }
		}
		
		public PopulationConsumptionDefinitionVO upkeepConsumptionDefinitionVO {
		    get { return null; }
		}
		
		/// <summary>
		/// _name must not be null once the map exists. Only "2x6_pierstorage" is special-cased;
		/// every other name goes to the plain lookup.
		/// </summary>
		public static BlockingDefinitionVO getBlockingDefinitionFromName(string _name) {
		    if (mNameToBlockingMap == null) {
		        return null;
		    }
		    if (_name.Equals("2x6_pierstorage")) {
		        BlockingDefinitionVO output = mNameToBlockingMap[_name] as BlockingDefinitionVO;
		        // The one-block check means the extension happens once. The stored object is
		        // changed in place, so later lookups see five blocks (1 + 4) and skip this step.
		        if (output != null && output.blocks.Length == 1) {
		            initExtraBlockingForPierElements(output);
		        }
		        return output;
		    }
		    return getBlockingDefinitionFromNameAlvoRia(_name);
		}
		
		/// <summary>
		/// Appends four water-only blocks along one diagonal, at offsets (100,-100), (50,-50),
		/// (-50,50) and (-100,100). A null definition, or one that already has more than one block,
		/// is left unchanged.
		/// </summary>
		private static void initExtraBlockingForPierElements(BlockingDefinitionVO pierBlockingDefinitionVO) {
		    if (pierBlockingDefinitionVO == null || pierBlockingDefinitionVO.blocks.Length > 1) {
		        return;
		    }
		    BlockVO block = new BlockVO();
		    block.xPixelOffset = 100;
		    block.yPixelOffset = -100;
		    block.allowedFieldTypes = FieldType.Water.ordinal;
		    pierBlockingDefinitionVO.blocks.push(block);
		    block = new BlockVO();
		    block.xPixelOffset = 50;
		    block.yPixelOffset = -50;
		    block.allowedFieldTypes = FieldType.Water.ordinal;
		    pierBlockingDefinitionVO.blocks.push(block);
		    block = new BlockVO();
		    block.xPixelOffset = -50;
		    block.yPixelOffset = 50;
		    block.allowedFieldTypes = FieldType.Water.ordinal;
		    pierBlockingDefinitionVO.blocks.push(block);
		    block = new BlockVO();
		    block.xPixelOffset = -100;
		    block.yPixelOffset = 100;
		    block.allowedFieldTypes = FieldType.Water.ordinal;
		    pierBlockingDefinitionVO.blocks.push(block);
		}

		/// <summary>
		/// The blocking definitions the stream carries before this building's own fields.
		/// </summary>
		public flash.Vector<BlockingDefinitionVO> blockingDefinitions = new flash.Vector<BlockingDefinitionVO>();

		/// <summary>
		/// Writes the blocking-definition count, then each definition, then the base fields.
		/// readExternal must read them back in this same order.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			output.writeInt(blockingDefinitions.Length);
			foreach (BlockingDefinitionVO blockingDefinition in blockingDefinitions) {
				writeDynamicObject(blockingDefinition, output);
			}
			base.writeExternal(output);
		}

		public override void readExternal(IDataInput input)
		{
			int numberOfBlockingDefinitions = 0;
			int i = 0;
			BlockingDefinitionVO bdVO = null;
			numberOfBlockingDefinitions = input.readInt();
			
			// A count of zero or less reads no definitions and leaves the map as it was, possibly
			// still null.
			if (numberOfBlockingDefinitions > 0) {
				if( flash.Object.AreEqual( BuildingDefinitionVO.mNameToBlockingMap, null )) {
					BuildingDefinitionVO.mNameToBlockingMap = new flash.Object();
				}
				i = 0;
				while (i < numberOfBlockingDefinitions) {
					bdVO = readDynamicObject(input) as BlockingDefinitionVO;
					// Definitions are keyed by name, so a later definition with the same name,
					// from this building or another one, replaces the earlier entry.
					BuildingDefinitionVO.mNameToBlockingMap[bdVO.name] = bdVO;
					++i;
				}
			}
			base.readExternal(input);
		}
		
		public static BlockingDefinitionVO getBlockingDefinitionFromNameAlvoRia(string _name)
		{
			if( flash.Object.AreEqual( mNameToBlockingMap, null ) ) {
				return null;
			}
			
			// The as cast gives null both for an unknown name and for an entry that is not a
			// BlockingDefinitionVO.
			return mNameToBlockingMap[ _name ] as BlockingDefinitionVO;
		}
		
		public virtual AreaType getBaseAreaType() {
		    AreaDefinitionVO areaDefinition = null;
		    areaDefinition = GameSettingsVO.getAreaDefinition(baseAreaDefinitionId);
		    return flash.Object.AreNotEqual(areaDefinition, null) ? areaDefinition.type : AreaType.NONE;
		}
		
		public virtual AreaDefinitionVO getAreaDefinition() {
		    return GameSettingsVO.getAreaDefinition(baseAreaDefinitionId);
		}
		
		public virtual bool areaHasBonusInhabitants() {
		    AreaDefinitionVO areaDefinition = null;
		    int delta = 0;
		    areaDefinition = GameSettingsVO.getAreaDefinition(baseAreaDefinitionId);
		    // A missing area definition or a null deltaInhabitants list counts as no bonus.
		    if (flash.Object.AreEqual(areaDefinition, null) || flash.Object.AreEqual(areaDefinition.deltaInhabitants, null)) {
		        return false;
		    }
		    for (List<int>.Enumerator enumerator = flash.Object.GetForEachEnumerator<int>(areaDefinition.deltaInhabitants); flash.Object.GetValueFromEnumerator(ref enumerator, ref delta); ) {
		        // Stops at the first positive delta. For deltas [0, -2, 3] it returns true on 3; a
		        // list that is empty or holds only zero or negative values gives false.
		        if (delta > 0) {
		            return true;
		        }
		    }
		    return false;
		}
	}
}

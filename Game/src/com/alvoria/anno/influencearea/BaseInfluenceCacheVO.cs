/*
 * A component holding a vector of InfluenceCacheEntryVO entries, each serialized polymorphically
 * as a null marker, a class id from serializationFactory, an optional component header and then
 * the entry's own data. The vector starts empty, and the setter replaces it and sets the dirty
 * flag only when ListElementEquals reports a difference. readExternal rebuilds each entry from its
 * class id, and duplicate deep-copies by duplicating each non-null entry. Equals needs base
 * equality and the same runtime type, then compares the entries in order.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using System;
using System.Collections.Generic;

namespace com.alvoria.anno.influencearea
{
	public abstract class BaseInfluenceCacheVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Null is rejected; when a vector is already stored, ListElementEquals decides whether the
		/// new one replaces it and the modified flag is set.
		/// </summary>
		public InfluenceCacheVO setBuildingList(flash.Vector<InfluenceCacheEntryVO> _buildingList) {
			if( _buildingList == null ) {
				throw new ArgumentException("buildingList cannot be null");
			}
			bool setterRequiredConditionsFulfilled = false;
			if(this._buildingList == null) {
				if(_buildingList != null) {
					this._buildingList = _buildingList;
					setDirtyFlagFor_MODIFIED();
				}
			} else if(setterRequiredConditionsFulfilled || !SerializationUtils.ListElementEquals(this._buildingList, _buildingList)) {
				this._buildingList = _buildingList;
				setDirtyFlagFor_MODIFIED();
			}
			return (InfluenceCacheVO)this;
		}
		
		public flash.Vector<InfluenceCacheEntryVO> buildingList {
			get { return _buildingList; }
			set { setBuildingList(value); }
		}
	
		/// <summary>
		/// Starts as an empty vector, so a fresh instance serializes with a count of zero instead
		/// of failing the null check.
		/// </summary>
		private flash.Vector<InfluenceCacheEntryVO> _buildingList = new flash.Vector<InfluenceCacheEntryVO>();
		protected bool duplicated;

		protected BaseInfluenceCacheVO() {
		}

		/// <summary>
		/// Layout after the base data: entry count, then for each entry the null marker and, for a
		/// non-null entry, its class id, an optional component header and its fields.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if( _buildingList == null ) {
				throw new ArgumentException("buildingList cannot be null");
			}
			base.writeExternal(output);
			output.writeInt(_buildingList == null ? 0 : _buildingList.length);
			if( _buildingList != null) {
				foreach(InfluenceCacheEntryVO _buildingListEntry in _buildingList) {
					// A null entry writes only the marker, which keeps the slot so readExternal
					// restores a null at the same index.
					if(writeNullableObject(_buildingListEntry, output)) {
						// The class id lets readExternal create the entry's concrete type, not
						// just InfluenceCacheEntryVO.
						short _buildingListEntryClassId = serializationFactory.getClassIdentifier(_buildingListEntry);
						output.writeShort(_buildingListEntryClassId);
						// Component entries get a header first; readExternal mirrors this by
						// building such entries through readComponent before it reads their data.
						if(serializationFactory.isComponent(_buildingListEntryClassId)) {
							((ComponentVO)(object) _buildingListEntry).writeComponentHeader(output);
						}
						_buildingListEntry.writeExternal(output);
					}
				}
			}
		}

		/// <summary>
		/// A negative count throws. Each slot is read as null or as an instance of its class id,
		/// then its data follows through readExternal.
		/// </summary>
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			int _buildingListLength = input.readInt();
			if( _buildingListLength < 0 ) {
				throw new ArgumentException("buildingList length cannot be negative");
			}
			List<InfluenceCacheEntryVO> _buildingListRead = new List<InfluenceCacheEntryVO>();
			for(int _buildingListIndex = 0; _buildingListIndex < _buildingListLength; _buildingListIndex++) {
				// The entry stays null when the marker says none follows, yet it is still added so
				// the positions match what was written.
				InfluenceCacheEntryVO _buildingListEntry = default(InfluenceCacheEntryVO);
				if(readNullableObject(input)) {
					short _buildingListEntryClassId = input.readShort();
					// Component ids go through readComponent to consume the header; other ids get
					// a plain instance from instantiate.
					if(serializationFactory.isComponent(_buildingListEntryClassId)) {
						_buildingListEntry = (InfluenceCacheEntryVO)(object)serializationFactory.readComponent(input, _buildingListEntryClassId);
					} else {
						_buildingListEntry = (InfluenceCacheEntryVO)(object)serializationFactory.instantiate(_buildingListEntryClassId);
					}
					_buildingListEntry.readExternal(input);
				}
				_buildingListRead.Add(_buildingListEntry);
			}
			_buildingList = new flash.Vector<InfluenceCacheEntryVO>(_buildingListRead.Count);
			for(int _buildingListIndex = 0; _buildingListIndex < _buildingListRead.Count; _buildingListIndex++) {
				_buildingList[_buildingListIndex] = _buildingListRead[_buildingListIndex];
			}
		}

		/// <summary>
		/// Prints the vector object itself rather than listing each entry.
		/// </summary>
		public override String toString() {
			return "InfluenceCacheVO "
				 + "[super=" + base.toString() + ", buildingList=" + _buildingList + "]";
		}
		
		public override bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// base.Equals runs first; after the type check, the entries are compared in order by
		/// ListElementEquals.
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseInfluenceCacheVO other = (BaseInfluenceCacheVO) obj;
			if(_buildingList == null) {
				if (other._buildingList != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals<InfluenceCacheEntryVO>(_buildingList, other._buildingList)){
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}

		public override VODynamicType duplicate() {
			InfluenceCacheVO duplicate = (InfluenceCacheVO)InstantiationUtil.Instantiate(typeof(InfluenceCacheVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);

			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Each non-null entry is replaced by its own duplicate, so the copy shares no entry
		/// objects with this instance; null entries stay null.
		/// </summary>
		protected void duplicateValues(InfluenceCacheVO duplicate) {
			base.duplicateValues(duplicate);
			if(_buildingList != null) {
				int _buildingListLength = _buildingList.length;
				flash.Vector<InfluenceCacheEntryVO> _buildingListDup = new flash.Vector<InfluenceCacheEntryVO>(_buildingListLength);
				for( int _buildingListIndex = 0; _buildingListIndex < _buildingListLength; _buildingListIndex++) {
					InfluenceCacheEntryVO _buildingListElement = _buildingList[_buildingListIndex];
					if (_buildingListElement != null) {
						_buildingListElement = (InfluenceCacheEntryVO) _buildingListElement.duplicate();
					}
					_buildingListDup[_buildingListIndex] = _buildingListElement;
				}
				duplicate._buildingList = _buildingListDup;
			}
		}

		protected void initializeDuplicate(InfluenceCacheVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(InfluenceCacheVO duplicate) {
		}

		public override Type serializationType() {
			return typeof(InfluenceCacheVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}

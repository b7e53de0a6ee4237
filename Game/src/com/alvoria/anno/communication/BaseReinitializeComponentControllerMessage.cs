/*
 * Carries a version number, island and zone IDs, two vectors of deleted state IDs, island and zone
 * component lists, an island object, an iso map object and a server time, and moves them through
 * an AMF3 data stream. Each property routes through a set* method that validates the value, skips
 * equal values and returns the concrete subclass so calls can be chained. writeExternal and
 * readExternal walk the fields in one fixed order, so the two must always change together. Each
 * nested object is sent as a presence check, a short class key, an optional component header and
 * then its own body. duplicate builds a deep copy and marks it as duplicated, and setters use that
 * flag to decide whether to replace a value.
 */
using System;
using System.Collections.Generic;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using flash;

namespace com.alvoria.anno.communication {
	/// <summary>
	/// Every set*, duplicate and serializationType refers to the concrete
	/// ReinitializeComponentControllerMessage, so the casts to that type throw InvalidCastException
	/// on any other subclass.
	/// </summary>
	public abstract class BaseReinitializeComponentControllerMessage : IExternalizable, Duplicable, VODynamicType {

		#region The following code is generated
		#region Declarations
		/// <summary>
		/// Set to true only on a copy made by duplicate(). isDuplicated exposes it, and setters
		/// holding such a value replace it even when it compares equal.
		/// </summary>
		protected bool duplicated;

		private int _ccVersion;
		/// <summary>
		/// Starts null, as does _deletedZoneComponentStates, so writeExternal throws until both are
		/// set or read. The two component vectors start empty instead.
		/// </summary>
		private Vector<int> _deletedIslandComponentStates;
		private Vector<int> _deletedZoneComponentStates;
		private bool _fullReinitialize;
		private com.alvoria.anno.island.IslandVO _island;
		private Vector<com.alvoria.anno.component.ComponentVO> _islandComponents = new Vector<com.alvoria.anno.component.ComponentVO>();
		private int _islandID;
		private com.alvoria.anno.island.IsoMapVO _isoMap;
		private double _serverTime;
		private Vector<com.alvoria.anno.component.ComponentVO> _zoneComponents = new Vector<com.alvoria.anno.component.ComponentVO>();
		private int _zoneID;
		#endregion

		#region Serializer
		/// <summary>
		/// A shared factory maps objects to short class keys and builds objects back from them, and
		/// both writeExternal and readExternal go through it, so a key must resolve to the same
		/// class on both ends.
		/// </summary>
		protected static SerializationFactory serializationFactory { get { return SerializationFactory.INSTANCE; } }
		#endregion

		#region Getters and Setters
		/// <summary>
		/// Every scalar setter follows this pattern: it assigns only when the value differs, then
		/// returns this as the concrete subclass for chaining, for example
		/// msg.setCcVersion(3).setIslandID(7).
		/// </summary>
		public ReinitializeComponentControllerMessage setCcVersion(int _ccVersion) {
			bool shouldSet = false;
			if (this._ccVersion != _ccVersion) {
				this._ccVersion = _ccVersion;
				
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		/// <summary>
		/// The property setter calls the set* method, so assigning through the property gets the
		/// same null checks and equality handling.
		/// </summary>
		public int ccVersion { 
			get { return _ccVersion; } 
			set {setCcVersion(value);}
     	}	

		/// <summary>
		/// Rejects null. When the held vector is element-equal to the argument under
		/// SerializationUtils.ListElementEquals, the old reference is kept, so later changes to the
		/// caller's vector are not seen. Otherwise the argument itself is stored as a reference,
		/// not a copy.
		/// </summary>
		public ReinitializeComponentControllerMessage setDeletedIslandComponentStates(Vector<int> _deletedIslandComponentStates) {
			if (_deletedIslandComponentStates == null) {
				throw new System.ArgumentException("deletedIslandComponentStates cannot be null");
			}
			bool shouldSet = false;
			// The held vector is null only before the first successful set or read, and in that
			// case the argument is stored directly.
			if (this._deletedIslandComponentStates == null) {
				if (_deletedIslandComponentStates != null) {
					this._deletedIslandComponentStates = _deletedIslandComponentStates;
					
				}
			} else {
				if (shouldSet || !SerializationUtils.ListElementEquals(this._deletedIslandComponentStates, _deletedIslandComponentStates)) {
					this._deletedIslandComponentStates = _deletedIslandComponentStates;
					
				}
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public Vector<int> deletedIslandComponentStates { 
			get { return _deletedIslandComponentStates; } 
			set {setDeletedIslandComponentStates(value);}
     	}	

		/// <summary>
		/// Same rules as setDeletedIslandComponentStates: null throws, and element-equal input
		/// leaves the held reference in place.
		/// </summary>
		public ReinitializeComponentControllerMessage setDeletedZoneComponentStates(Vector<int> _deletedZoneComponentStates) {
			if (_deletedZoneComponentStates == null) {
				throw new System.ArgumentException("deletedZoneComponentStates cannot be null");
			}
			bool shouldSet = false;
			if (this._deletedZoneComponentStates == null) {
				if (_deletedZoneComponentStates != null) {
					this._deletedZoneComponentStates = _deletedZoneComponentStates;
					
				}
			} else {
				if (shouldSet || !SerializationUtils.ListElementEquals(this._deletedZoneComponentStates, _deletedZoneComponentStates)) {
					this._deletedZoneComponentStates = _deletedZoneComponentStates;
					
				}
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public Vector<int> deletedZoneComponentStates { 
			get { return _deletedZoneComponentStates; } 
			set {setDeletedZoneComponentStates(value);}
     	}	

		public ReinitializeComponentControllerMessage setFullReinitialize(bool _fullReinitialize) {
			bool shouldSet = false;
			if (this._fullReinitialize != _fullReinitialize) {
				this._fullReinitialize = _fullReinitialize;
				
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public bool fullReinitialize { 
			get { return _fullReinitialize; } 
			set {setFullReinitialize(value);}
     	}	

		/// <summary>
		/// Unlike the list setters, this accepts null and clears the island. shouldSet is true for
		/// null, and also when the argument is a duplicate held under a different reference, which
		/// forces replacement even if Equals says the two match.
		/// </summary>
		public ReinitializeComponentControllerMessage setIsland(com.alvoria.anno.island.IslandVO _island) {
			bool shouldSet = false;
			// && binds tighter than ||, so this reads as: null, OR (duplicated AND not the same
			// reference).
			shouldSet = _island == null || _island.isDuplicated() && (_island != this._island);

			// With nothing held, a null argument leaves the field null and a non-null one is
			// stored.
			if (this._island == null) {
				if (_island != null) {
					this._island = _island;
					
				}
			} else {
				// Example: the held island is A and the argument is B, with A.Equals(B) true. If B
				// is not a duplicate, A is kept; if B came from duplicate(), B replaces A.
				if (shouldSet || !this._island.Equals(_island)) {
					this._island = _island;
					
				}
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public com.alvoria.anno.island.IslandVO island { 
			get { return _island; } 
			set {setIsland(value);}
     	}	

		/// <summary>
		/// Null throws. An element-equal vector keeps the existing reference; otherwise the
		/// argument is stored as given.
		/// </summary>
		public ReinitializeComponentControllerMessage setIslandComponents(Vector<com.alvoria.anno.component.ComponentVO> _islandComponents) {
			if (_islandComponents == null) {
				throw new System.ArgumentException("islandComponents cannot be null");
			}
			bool shouldSet = false;
			if (this._islandComponents == null) {
				if (_islandComponents != null) {
					this._islandComponents = _islandComponents;
					
				}
			} else {
				if (shouldSet || !SerializationUtils.ListElementEquals(this._islandComponents, _islandComponents)) {
					this._islandComponents = _islandComponents;
					
				}
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public Vector<com.alvoria.anno.component.ComponentVO> islandComponents { 
			get { return _islandComponents; } 
			set {setIslandComponents(value);}
     	}	

		public ReinitializeComponentControllerMessage setIslandID(int _islandID) {
			bool shouldSet = false;
			if (this._islandID != _islandID) {
				this._islandID = _islandID;
				
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public int islandID { 
			get { return _islandID; } 
			set {setIslandID(value);}
     	}	

		/// <summary>
		/// Same rules as setIsland: null clears the map, a duplicated different reference always
		/// replaces it, and an equal non-duplicate is ignored.
		/// </summary>
		public ReinitializeComponentControllerMessage setIsoMap(com.alvoria.anno.island.IsoMapVO _isoMap) {
			bool shouldSet = false;
			shouldSet = _isoMap == null || _isoMap.isDuplicated() && (_isoMap != this._isoMap);

			if (this._isoMap == null) {
				if (_isoMap != null) {
					this._isoMap = _isoMap;
					
				}
			} else {
				if (shouldSet || !this._isoMap.Equals(_isoMap)) {
					this._isoMap = _isoMap;
					
				}
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public com.alvoria.anno.island.IsoMapVO isoMap { 
			get { return _isoMap; } 
			set {setIsoMap(value);}
     	}	

		public ReinitializeComponentControllerMessage setServerTime(double _serverTime) {
			bool shouldSet = false;
			if (this._serverTime != _serverTime) {
				this._serverTime = _serverTime;
				
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public double serverTime { 
			get { return _serverTime; } 
			set {setServerTime(value);}
     	}	

		/// <summary>
		/// Same rules as setIslandComponents.
		/// </summary>
		public ReinitializeComponentControllerMessage setZoneComponents(Vector<com.alvoria.anno.component.ComponentVO> _zoneComponents) {
			if (_zoneComponents == null) {
				throw new System.ArgumentException("zoneComponents cannot be null");
			}
			bool shouldSet = false;
			if (this._zoneComponents == null) {
				if (_zoneComponents != null) {
					this._zoneComponents = _zoneComponents;
					
				}
			} else {
				if (shouldSet || !SerializationUtils.ListElementEquals(this._zoneComponents, _zoneComponents)) {
					this._zoneComponents = _zoneComponents;
					
				}
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public Vector<com.alvoria.anno.component.ComponentVO> zoneComponents { 
			get { return _zoneComponents; } 
			set {setZoneComponents(value);}
     	}	

		public ReinitializeComponentControllerMessage setZoneID(int _zoneID) {
			bool shouldSet = false;
			if (this._zoneID != _zoneID) {
				this._zoneID = _zoneID;
				
			}

			return ((ReinitializeComponentControllerMessage) this);
		}
		public int zoneID { 
			get { return _zoneID; } 
			set {setZoneID(value);}
     	}	

		#endregion

		/// <summary>
		/// Writes every field in a fixed order that readExternal mirrors step for step. Adding,
		/// removing or reordering a write breaks reading unless readExternal changes the same way.
		/// The null checks run before any write, so nothing reaches the stream when a required
		/// vector is missing.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if (_deletedIslandComponentStates == null) {
				throw new System.ArgumentException("deletedIslandComponentStates cannot be null");
			}
			if (_deletedZoneComponentStates == null) {
				throw new System.ArgumentException("deletedZoneComponentStates cannot be null");
			}
			if (_islandComponents == null) {
				throw new System.ArgumentException("islandComponents cannot be null");
			}
			if (_zoneComponents == null) {
				throw new System.ArgumentException("zoneComponents cannot be null");
			}
			output.writeInt(_ccVersion);
			// Each vector is written as an int count followed by its elements. For example,
			// deleted island states [4, 9] become the ints 2, 4, 9.
			output.writeInt(_deletedIslandComponentStates == null ? 0 : _deletedIslandComponentStates.length);
			if (_deletedIslandComponentStates != null) {
				foreach(int stateId in _deletedIslandComponentStates) {
					output.writeInt(stateId);
				}
			}
			output.writeInt(_deletedZoneComponentStates == null ? 0 : _deletedZoneComponentStates.length);
			if (_deletedZoneComponentStates != null) {
				foreach(int stateId in _deletedZoneComponentStates) {
					output.writeInt(stateId);
				}
			}
			output.writeBoolean(_fullReinitialize);
			// The island may be null. The result of writeNullableObject decides whether the class
			// key, optional header and body follow, and readNullableObject on the read side must
			// give the same answer.
			if (writeNullableObject(_island, output)) {
				// The class identifier is a short, written and read back with the same 16-bit
				// width.
				short island_key = serializationFactory.getClassIdentifier(_island);
				output.writeShort(island_key);
				// Only keys the factory marks as components get the extra header, and for those
				// same keys readExternal passes the stream to readComponent.
				if (serializationFactory.isComponent(island_key)) {
					((com.alvoria.anno.component.ComponentVO)(object) _island).writeComponentHeader(output);
				}

				_island.writeExternal(output);
			}
			output.writeInt(_islandComponents == null ? 0 : _islandComponents.length);
			if (_islandComponents != null) {
				foreach(com.alvoria.anno.component.ComponentVO component in _islandComponents) {
					// Null entries are allowed. The count includes them, and readExternal puts
					// null back at the same position.
					if (writeNullableObject(component, output)) {
						short componentKey = serializationFactory.getClassIdentifier(component);
						output.writeShort(componentKey);
						if (serializationFactory.isComponent(componentKey)) {
							component.writeComponentHeader(output);
						}

						component.writeExternal(output);
					}
				}
			}
			output.writeInt(_islandID);
			if (writeNullableObject(_isoMap, output)) {
				short isoMap_key = serializationFactory.getClassIdentifier(_isoMap);
				output.writeShort(isoMap_key);
				if (serializationFactory.isComponent(isoMap_key)) {
					((com.alvoria.anno.component.ComponentVO)(object) _isoMap).writeComponentHeader(output);
				}

				_isoMap.writeExternal(output);
			}
			// serverTime sits between the iso map and the zone components, and must be read back
			// with readDouble at the same point.
			output.writeDouble(_serverTime);
			output.writeInt(_zoneComponents == null ? 0 : _zoneComponents.length);
			if (_zoneComponents != null) {
				foreach(com.alvoria.anno.component.ComponentVO component in _zoneComponents) {
					if (writeNullableObject(component, output)) {
						short componentKey = serializationFactory.getClassIdentifier(component);
						output.writeShort(componentKey);
						if (serializationFactory.isComponent(componentKey)) {
							component.writeComponentHeader(output);
						}

						component.writeExternal(output);
					}
				}
			}
			output.writeInt(_zoneID);
		}

		/// <summary>
		/// Rebuilds the fields from the stream in the order writeExternal used. Each vector is
		/// gathered into a List and converted with toVector, replacing what the field held. Fields
		/// are assigned as they are read, so an exception partway leaves the earlier fields already
		/// replaced.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			_ccVersion = input.readInt();
			// readCollectionSize rejects a negative count before any list is built.
			int _deletedIslandComponentStates_size = readCollectionSize(input);
			List<int> _deletedIslandComponentStates_read = new List<int>();
			for (int _deletedIslandComponentStates_index = 0; _deletedIslandComponentStates_index < _deletedIslandComponentStates_size; ++_deletedIslandComponentStates_index) {
				int _deletedIslandComponentStates_value = default(int);
				_deletedIslandComponentStates_value = input.readInt();
				_deletedIslandComponentStates_read.Add(_deletedIslandComponentStates_value);
			}
			_deletedIslandComponentStates = toVector(_deletedIslandComponentStates_read);
			int _deletedZoneComponentStates_size = readCollectionSize(input);
			List<int> _deletedZoneComponentStates_read = new List<int>();
			for (int _deletedZoneComponentStates_index = 0; _deletedZoneComponentStates_index < _deletedZoneComponentStates_size; ++_deletedZoneComponentStates_index) {
				int _deletedZoneComponentStates_value = default(int);
				_deletedZoneComponentStates_value = input.readInt();
				_deletedZoneComponentStates_read.Add(_deletedZoneComponentStates_value);
			}
			_deletedZoneComponentStates = toVector(_deletedZoneComponentStates_read);
			_fullReinitialize = input.readBoolean();
			// When the check says the island is absent, _island is not assigned here and keeps its
			// current value.
			if (readNullableObject(input)) {
				short island_key = input.readShort();
				// For component keys the factory's readComponent builds the object and is given
				// the stream where writeExternal put the component header. Other keys get a plain
				// instance. In both cases readExternal then fills in the body.
				if (serializationFactory.isComponent(island_key)) {
					_island = (com.alvoria.anno.island.IslandVO) serializationFactory.readComponent(input, island_key);
				} else {
					_island = (com.alvoria.anno.island.IslandVO) serializationFactory.instantiate(island_key);
				}
				_island.readExternal(input);
			}
			int _islandComponents_size = readCollectionSize(input);
			List<com.alvoria.anno.component.ComponentVO> _islandComponents_read = new List<com.alvoria.anno.component.ComponentVO>();
			for (int _islandComponents_index = 0; _islandComponents_index < _islandComponents_size; ++_islandComponents_index) {
				// Starts null, so an entry written as absent is added as null and list positions
				// stay aligned with what was sent.
				com.alvoria.anno.component.ComponentVO _islandComponents_value = default(com.alvoria.anno.component.ComponentVO);
				if (readNullableObject(input)) {
					short _islandComponents_value_key = input.readShort();
					if (serializationFactory.isComponent(_islandComponents_value_key)) {
						_islandComponents_value = (com.alvoria.anno.component.ComponentVO) serializationFactory.readComponent(input, _islandComponents_value_key);
					} else {
						_islandComponents_value = (com.alvoria.anno.component.ComponentVO) serializationFactory.instantiate(_islandComponents_value_key);
					}
					_islandComponents_value.readExternal(input);
				}
				_islandComponents_read.Add(_islandComponents_value);
			}
			_islandComponents = toVector(_islandComponents_read);
			_islandID = input.readInt();
			// As with the island, an absent iso map leaves the field unchanged.
			if (readNullableObject(input)) {
				short isoMap_key = input.readShort();
				if (serializationFactory.isComponent(isoMap_key)) {
					_isoMap = (com.alvoria.anno.island.IsoMapVO) serializationFactory.readComponent(input, isoMap_key);
				} else {
					_isoMap = (com.alvoria.anno.island.IsoMapVO) serializationFactory.instantiate(isoMap_key);
				}
				_isoMap.readExternal(input);
			}
			_serverTime = input.readDouble();
			int _zoneComponents_size = readCollectionSize(input);
			List<com.alvoria.anno.component.ComponentVO> _zoneComponents_read = new List<com.alvoria.anno.component.ComponentVO>();
			for (int _zoneComponents_index = 0; _zoneComponents_index < _zoneComponents_size; ++_zoneComponents_index) {
				com.alvoria.anno.component.ComponentVO _zoneComponents_value = default(com.alvoria.anno.component.ComponentVO);
				if (readNullableObject(input)) {
					short _zoneComponents_value_key = input.readShort();
					if (serializationFactory.isComponent(_zoneComponents_value_key)) {
						_zoneComponents_value = (com.alvoria.anno.component.ComponentVO) serializationFactory.readComponent(input, _zoneComponents_value_key);
					} else {
						_zoneComponents_value = (com.alvoria.anno.component.ComponentVO) serializationFactory.instantiate(_zoneComponents_value_key);
					}
					_zoneComponents_value.readExternal(input);
				}
				_zoneComponents_read.Add(_zoneComponents_value);
			}
			_zoneComponents = toVector(_zoneComponents_read);
			_zoneID = input.readInt();
		}

		/// <summary>
		/// Reads the int count that comes before each vector. A negative value throws
		/// FormatException naming it, so -1 gives "collection size cannot be negative: -1". Zero is
		/// allowed and yields an empty vector.
		/// </summary>
		private static int readCollectionSize(IDataInput input) {
			int size = input.readInt();
			if (size < 0) {
				throw new System.FormatException("collection size cannot be negative: " + size);
			}
			return size;
		}

		/// <summary>
		/// Copies the list by index into a new Vector of the same length, keeping the order. An
		/// empty list gives a zero-length vector.
		/// </summary>
		private static Vector<T> toVector<T>(List<T> values) {
			Vector<T> result = new Vector<T>(values.Count);
			for (int index = 0; index < values.Count; ++index) {
				result[index] = values[index];
			}
			return result;
		}

		#region Java specifics
		/// <summary>
		/// Builds a Java-style string of all fields, in which vectors and nested objects appear as
		/// their own string forms.
		/// </summary>
		public virtual string toString() {
			return "ReinitializeComponentControllerMessage [ccVersion=" + _ccVersion + ", deletedIslandComponentStates=" + _deletedIslandComponentStates + ", deletedZoneComponentStates=" + _deletedZoneComponentStates + ", fullReinitialize=" + _fullReinitialize + ", island=" + _island + ", islandComponents=" + _islandComponents + ", islandID=" + _islandID + ", isoMap=" + _isoMap + ", serverTime=" + _serverTime + ", zoneComponents=" + _zoneComponents + ", zoneID=" + _zoneID + "]";
		}

		/// <summary>
		/// Lower-case alias, so Java-style callers reach the same comparison as Equals.
		/// </summary>
		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Value equality requires the same runtime type, equal scalars, element-wise equal vectors
		/// by ListElementEquals, and Equals on island and isoMap. A null field matches only null.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// The type check is exact, so instances of two different subclasses never compare
			// equal, even with identical fields.
			if (this.GetType() != obj.GetType()) {
				return false;
			}

			// The cast is to this base type, so the private fields of other can be read directly.
			BaseReinitializeComponentControllerMessage other = ((BaseReinitializeComponentControllerMessage) obj);
			if (_ccVersion != other._ccVersion) {
				return false;
			}
			if (_deletedIslandComponentStates == null) {
				if (other._deletedIslandComponentStates != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_deletedIslandComponentStates, other._deletedIslandComponentStates)) {
				return false;
			}
			if (_deletedZoneComponentStates == null) {
				if (other._deletedZoneComponentStates != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_deletedZoneComponentStates, other._deletedZoneComponentStates)) {
				return false;
			}
			if (_fullReinitialize != other._fullReinitialize) {
				return false;
			}
			if (_island == null) {
				if (other._island != null) {
					return false;
				}
			} else if (!_island.Equals(other._island)) {
				return false;
			}
			if (_islandComponents == null) {
				if (other._islandComponents != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_islandComponents, other._islandComponents)) {
				return false;
			}
			if (_islandID != other._islandID) {
				return false;
			}
			if (_isoMap == null) {
				if (other._isoMap != null) {
					return false;
				}
			} else if (!_isoMap.Equals(other._isoMap)) {
				return false;
			}
			if (_serverTime != other._serverTime) {
				return false;
			}
			if (_zoneComponents == null) {
				if (other._zoneComponents != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_zoneComponents, other._zoneComponents)) {
				return false;
			}
			if (_zoneID != other._zoneID) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects), so
		/// equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing. With every
			// scalar at zero or false, the value goes 17, 527, 17574, 544794, 16888614, 523547034.
			unchecked {
				int result = 17;
				result = 31 * result + _ccVersion;
				// A bool adds one of two fixed constants rather than 0 or 1.
				result = 31 * result + (_fullReinitialize ? 1231 : 1237);
				result = 31 * result + _islandID;
				result = 31 * result + _serverTime.GetHashCode();
				result = 31 * result + _zoneID;
				return result;
			}
		}
		#endregion

		#region Serialization methods
		/// <summary>
		/// Returns whether the value's body should be written, and every nullable write in
		/// writeExternal branches on this answer.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		/// <summary>
		/// The result tells readExternal whether a key and body follow, so it must consume exactly
		/// what writeNullableObject produced.
		/// </summary>
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		#endregion

		#region Duplicate methods
		/// <summary>
		/// Creates a fresh ReinitializeComponentControllerMessage through InstantiationUtil and
		/// flags it as duplicated. It then runs initializeDuplicate, then duplicateValues for these
		/// fields, then duplicateSubclassValues last, so a subclass sees the base fields already
		/// copied.
		/// </summary>
		public virtual VODynamicType duplicate() {
			ReinitializeComponentControllerMessage duplicate = ((ReinitializeComponentControllerMessage) InstantiationUtil.Instantiate(typeof(ReinitializeComponentControllerMessage)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Makes a deep copy. Int vectors are copied element by element; island, isoMap and each
		/// non-null list entry are duplicated; null entries stay null. A null source field is
		/// skipped, so the copy keeps its own starting value: null for the deleted-state vectors
		/// and an empty vector for the component lists.
		/// </summary>
		protected void duplicateValues(ReinitializeComponentControllerMessage duplicate) {
			duplicate._ccVersion = _ccVersion;
			if(_deletedIslandComponentStates != null) {
				int _deletedIslandComponentStates_size = _deletedIslandComponentStates.length;
				Vector<int> duplicated_deletedIslandComponentStates = new Vector<int>(_deletedIslandComponentStates_size);
				for (int _deletedIslandComponentStates_index = 0; _deletedIslandComponentStates_index < _deletedIslandComponentStates_size; ++_deletedIslandComponentStates_index) {
					int _deletedIslandComponentStates_value = _deletedIslandComponentStates[_deletedIslandComponentStates_index];
					duplicated_deletedIslandComponentStates[_deletedIslandComponentStates_index] = _deletedIslandComponentStates_value;
				}
				duplicate._deletedIslandComponentStates = duplicated_deletedIslandComponentStates;
			}
			if(_deletedZoneComponentStates != null) {
				int _deletedZoneComponentStates_size = _deletedZoneComponentStates.length;
				Vector<int> duplicated_deletedZoneComponentStates = new Vector<int>(_deletedZoneComponentStates_size);
				for (int _deletedZoneComponentStates_index = 0; _deletedZoneComponentStates_index < _deletedZoneComponentStates_size; ++_deletedZoneComponentStates_index) {
					int _deletedZoneComponentStates_value = _deletedZoneComponentStates[_deletedZoneComponentStates_index];
					duplicated_deletedZoneComponentStates[_deletedZoneComponentStates_index] = _deletedZoneComponentStates_value;
				}
				duplicate._deletedZoneComponentStates = duplicated_deletedZoneComponentStates;
			}
			duplicate._fullReinitialize = _fullReinitialize;
			if(_island != null) {
				duplicate._island = (com.alvoria.anno.island.IslandVO) _island.duplicate();
			}
			if(_islandComponents != null) {
				int _islandComponents_size = _islandComponents.length;
				Vector<com.alvoria.anno.component.ComponentVO> duplicated_islandComponents = new Vector<com.alvoria.anno.component.ComponentVO>(_islandComponents_size);
				for (int _islandComponents_index = 0; _islandComponents_index < _islandComponents_size; ++_islandComponents_index) {
					com.alvoria.anno.component.ComponentVO _islandComponents_value = _islandComponents[_islandComponents_index];
					if(_islandComponents_value != null) {
						_islandComponents_value = (com.alvoria.anno.component.ComponentVO) _islandComponents_value.duplicate();
					}
					duplicated_islandComponents[_islandComponents_index] = _islandComponents_value;
				}
				duplicate._islandComponents = duplicated_islandComponents;
			}
			duplicate._islandID = _islandID;
			if(_isoMap != null) {
				duplicate._isoMap = (com.alvoria.anno.island.IsoMapVO) _isoMap.duplicate();
			}
			duplicate._serverTime = _serverTime;
			if(_zoneComponents != null) {
				int _zoneComponents_size = _zoneComponents.length;
				Vector<com.alvoria.anno.component.ComponentVO> duplicated_zoneComponents = new Vector<com.alvoria.anno.component.ComponentVO>(_zoneComponents_size);
				for (int _zoneComponents_index = 0; _zoneComponents_index < _zoneComponents_size; ++_zoneComponents_index) {
					com.alvoria.anno.component.ComponentVO _zoneComponents_value = _zoneComponents[_zoneComponents_index];
					if(_zoneComponents_value != null) {
						_zoneComponents_value = (com.alvoria.anno.component.ComponentVO) _zoneComponents_value.duplicate();
					}
					duplicated_zoneComponents[_zoneComponents_index] = _zoneComponents_value;
				}
				duplicate._zoneComponents = duplicated_zoneComponents;
			}
			duplicate._zoneID = _zoneID;
		}

		/// <summary>
		/// Empty hook that runs before any values are copied.
		/// </summary>
		protected void initializeDuplicate(ReinitializeComponentControllerMessage duplicate) {
		}
		
		/// <summary>
		/// Virtual hook for subclasses to copy their own fields after duplicateValues.
		/// </summary>
		protected virtual void duplicateSubclassValues(ReinitializeComponentControllerMessage duplicate) {
		}

		/// <summary>
		/// Returns the concrete type, not this abstract base.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(ReinitializeComponentControllerMessage);
		}

		public virtual bool isDuplicated() {
			return duplicated;
		}
		#endregion
		#endregion
	}
}

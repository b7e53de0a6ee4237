/*
 * Holds one adventure slot's island definition id, start and end times, fertility bitmap and
 * island id, and raises the modified dirty flag only when a setter actually changes a value.
 * writeExternal and readExternal move these fields after the base component's own fields, in
 * matching order, with the bitmap narrowed to 16 bits on the wire. duplicate builds a fresh
 * AdventureSlotVO, flags it as a copy, and fills it through duplicateValues, which assigns fields
 * directly rather than through the setters. Subclasses can then add their own state through
 * duplicateSubclassValues.
 */
using com.alvoria.anno.serialization;
using System;
using com.alvoria.anno.component;
using FluorineFx.AMF3;


namespace com.alvoria.anno.adventure
{
#pragma warning disable 109
	#pragma warning disable 108
	
	// This is the Value Object (VO) that holds all data that is exposed by the component {@code AdventureSlotComponent}.
	// It is serialized in a fixed binary order for the exchange between client and server. Any changes
	// to the definition of this class must be checked for compatibility with the server.
	//
	public abstract class BaseAdventureSlotVO : ComponentVO {
		
		
		/// <summary>
		/// Set true only on instances created by duplicate; isDuplicated reports it.
		/// </summary>
		protected Boolean duplicated = false;
		
		
		private string _adventureIslandDefintionId;
		/// <summary>
		/// Rejects null, so once an id is set it stays non-null; the dirty flag is raised when no
		/// id was set yet, or when the new id differs from the current one by string Equals.
		/// </summary>
		public AdventureSlotVO setAdventureIslandDefintionId(string _adventureIslandDefintionId) {
			if (_adventureIslandDefintionId == null) {
				throw new System.ArgumentException("adventureIslandDefintionId cannot be null");
			}
			if (this._adventureIslandDefintionId == null) {
				if (_adventureIslandDefintionId != null) {
					this._adventureIslandDefintionId = _adventureIslandDefintionId;
					this.setDirtyFlagFor_MODIFIED();
				}
			} else {
				if (!(this._adventureIslandDefintionId.Equals(_adventureIslandDefintionId))) {
					this._adventureIslandDefintionId = _adventureIslandDefintionId;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			// Each setter returns the instance cast to AdventureSlotVO so calls can be chained,
			// e.g. vo.setIslandId(3).setStartTime(t).
			return (AdventureSlotVO) this;
		}
		public string adventureIslandDefintionId {
			get {return _adventureIslandDefintionId;}
			set {this.setAdventureIslandDefintionId(value);}
		}
		
		private double _endTime;
		/// <summary>
		/// Marks dirty only on a change, so setting 10.5 twice flags once; because NaN != NaN is
		/// always true, setting NaN raises the flag on every call.
		/// </summary>
		public AdventureSlotVO setEndTime(double _endTime) {
			if (this._endTime != _endTime) {
				this._endTime = _endTime;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (AdventureSlotVO) this;
		}
		public double endTime {
			get {return _endTime;}
			set {this.setEndTime(value);}
		}
		
		private int _fertilityBitmap;
		/// <summary>
		/// Kept as an int here, but only 16 bits of it are serialized.
		/// </summary>
		public AdventureSlotVO setFertilityBitmap(int _fertilityBitmap) {
			if (this._fertilityBitmap != _fertilityBitmap) {
				this._fertilityBitmap = _fertilityBitmap;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (AdventureSlotVO) this;
		}
		public int fertilityBitmap {
			get {return _fertilityBitmap;}
			set {this.setFertilityBitmap(value);}
		}
		
		private int _islandId;
		public AdventureSlotVO setIslandId(int _islandId) {
			if (this._islandId != _islandId) {
				this._islandId = _islandId;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (AdventureSlotVO) this;
		}
		public int islandId {
			get {return _islandId;}
			set {this.setIslandId(value);}
		}
		
		private double _startTime;
		public AdventureSlotVO setStartTime(double _startTime) {
			if (this._startTime != _startTime) {
				this._startTime = _startTime;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (AdventureSlotVO) this;
		}
		public double startTime {
			get {return _startTime;}
			set {this.setStartTime(value);}
		}
		
		
		/// <summary>
		/// The null check runs before base.writeExternal, so a slot without an id throws before
		/// anything is written to the output.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if (_adventureIslandDefintionId == null) {
				throw new System.ArgumentException("adventureIslandDefintionId cannot be null");
			}
			base.writeExternal(output);
			output.writeUTF(_adventureIslandDefintionId);
			output.writeDouble(_endTime);
			// Only the low 16 bits survive: 65537 (0x10001) goes out as 1, and 0x8000 is
			// sign-extended by readShort on the way back to -32768.
			output.writeShort((short) _fertilityBitmap);
			output.writeInt(_islandId);
			output.writeDouble(_startTime);
		}
		/// <summary>
		/// Reads the base fields first, then these five in exactly the order writeExternal wrote
		/// them; any change to one side's order shifts every later value.
		/// </summary>
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			_adventureIslandDefintionId = input.readUTF();
			_endTime = input.readDouble();
			_fertilityBitmap = input.readShort();
			_islandId = input.readInt();
			_startTime = input.readDouble();
		}
		public override String toString() {
			return "AdventureSlotVO [super=" + base.toString() + ", adventureIslandDefintionId=" + _adventureIslandDefintionId + ", endTime=" + _endTime + ", fertilityBitmap=" + _fertilityBitmap + ", islandId=" + _islandId + ", startTime=" + _startTime + "]";
		}
		
		/// <summary>
		/// Lowercase equals forwards to Equals so both comparisons give the same answer.
		/// </summary>
		public override bool equals(object obj) {
			return Equals(obj);
		}
		/// <summary>
		/// Equal only when the base part matches, the runtime types are identical (so a subclass
		/// instance never equals a plain AdventureSlotVO), and all five fields match; the doubles
		/// compare with !=, so a NaN time makes two separate objects unequal.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!(base.Equals(obj))) {
				return false;
			}
			if (!this.GetType().Equals(obj.GetType())) {
				return false;
			}
			BaseAdventureSlotVO other = (BaseAdventureSlotVO) obj;
			if (_adventureIslandDefintionId == null) {
				if (other._adventureIslandDefintionId != null) {
					return false;
				}
			} else {
				if (!(_adventureIslandDefintionId.Equals(other._adventureIslandDefintionId))) {
					return false;
				}
			}
			if (_endTime != other._endTime) {
				return false;
			}
			if (_fertilityBitmap != other._fertilityBitmap) {
				return false;
			}
			if (_islandId != other._islandId) {
				return false;
			}
			if (_startTime != other._startTime) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Hashing defers to the base hash, which follows the base's Equals, so equal objects hash
		/// alike.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Protected pass-throughs that let subclasses reach the SerializationUtils nullable and
		/// dynamic-object helpers.
		/// </summary>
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
		
		/// <summary>
		/// Steps run in order: create an AdventureSlotVO, mark it duplicated, run the empty
		/// initializeDuplicate hook, copy base and own fields, then subclass fields.
		/// </summary>
		public override VODynamicType duplicate() {
			global::com.alvoria.anno.adventure.AdventureSlotVO duplicate = (global::com.alvoria.anno.adventure.AdventureSlotVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.adventure.AdventureSlotVO));
			duplicate.duplicated = true;
			this.initializeDuplicate(duplicate);
			
			this.duplicateValues(duplicate);
			this.duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		/// <summary>
		/// Assigns backing fields directly instead of calling the setters, so no setter raises the
		/// copy's dirty flag while copying.
		/// </summary>
		protected void duplicateValues(global::com.alvoria.anno.adventure.AdventureSlotVO duplicate) {
			base.duplicateValues(duplicate);
			duplicate._adventureIslandDefintionId = this._adventureIslandDefintionId;
			duplicate._endTime = this._endTime;
			duplicate._fertilityBitmap = this._fertilityBitmap;
			duplicate._islandId = this._islandId;
			duplicate._startTime = this._startTime;
		}
		
		protected void initializeDuplicate(global::com.alvoria.anno.adventure.AdventureSlotVO duplicate) {
		}
		
		/// <summary>
		/// Empty virtual hook that runs after the fields here are copied, for subclasses to copy
		/// their extra state.
		/// </summary>
		protected virtual void duplicateSubclassValues(global::com.alvoria.anno.adventure.AdventureSlotVO duplicate) {
		}
		
		/// <summary>
		/// Reports the concrete AdventureSlotVO type, not this abstract base.
		/// </summary>
		public override Type serializationType() {
			return typeof(AdventureSlotVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}

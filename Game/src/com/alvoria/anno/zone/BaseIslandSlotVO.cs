/*
 * Holds the island ID, position and unlocked flag of one island slot, on top of the component data
 * that ComponentVO carries. Each setter records a change with setDirtyFlagFor_MODIFIED, but only
 * when the new value differs from the stored one. writeExternal and readExternal move the base
 * data first and then the three fields, always in the same order. duplicate builds a fresh
 * IslandSlotVO and fills it in three steps: initializeDuplicate, then duplicateValues (base data,
 * then these fields), then the duplicateSubclassValues hook.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno;
using com.alvoria;

	/// <summary>
	/// Generated vo to hold remote data.
	/// </summary>
	namespace com.alvoria.anno.zone
	{
		public abstract class BaseIslandSlotVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable, com.alvoria.anno.VODynamicType
		{
		/// <summary>
		/// Starts at -1 rather than 0, so calling setIslandId(-1) on a new instance does not mark
		/// it as modified.
		/// </summary>
		private int _islandId = -1;
		private int _position;
		private bool _unlocked;
		
		protected bool duplicated;
		
		protected BaseIslandSlotVO():base()
		{
		}
		
		/// <summary>
		/// Returns this cast to IslandSlotVO so calls can be chained. Setting 5 twice flags the
		/// object as modified once, because the second call finds the values equal.
		/// </summary>
		public IslandSlotVO setIslandId(int _islandId)
		{
			if (this._islandId != _islandId)
			{
				this._islandId = _islandId;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandSlotVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_islandId", typeInfo="int")]
		public int islandId
		{
			get { return _islandId; }
			// The property setter goes through setIslandId, so assignments made through the
			// property are tracked too.
			set { this.setIslandId(value); }
		}
		
		public IslandSlotVO setPosition(int _position)
		{
			if (this._position != _position)
			{
				this._position = _position;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandSlotVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_position", typeInfo="int")]
		public int position
		{
			get { return _position; }
			set { this.setPosition(value); }
		}
		
		public IslandSlotVO setUnlocked(bool _unlocked)
		{
			if (this._unlocked != _unlocked)
			{
				this._unlocked = _unlocked;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandSlotVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_unlocked", typeInfo="boolean")]
		public bool unlocked
		{
			get { return _unlocked; }
			set { this.setUnlocked(value); }
		}
		
		public override void writeExternal(IDataOutput output)
		{	
			base.writeExternal(output);
			// The byte layout is the base data, then int, int, boolean, and readExternal must read
			// them back in exactly this order.
			output.writeInt(this._islandId);
			output.writeInt(this._position);
			output.writeBoolean(this._unlocked);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			// Fields are assigned directly rather than through the setters, so reading from the
			// stream does not flag the object as modified.
			this._islandId = input.readInt();
			this._position = input.readInt();
			this._unlocked = input.readBoolean();
		}
		
		public override System.String toString()
		{
			return "IslandSlotVO [" +
				"super=" + base.toString() + ", " +
				"islandId=" + _islandId + ", " +
				"position=" + _position + ", " +
				"unlocked=" + _unlocked + "]";
		}
		
		public override System.Boolean equals(System.Object obj)
		{
			return this.Equals(obj);
		}
		
		public override System.Boolean Equals(System.Object obj)
		{
			if (this == obj)
				return (true);
			if (obj == null)
				return (false);
			if (!base.Equals(obj))
				return (false);
			// Requires the exact same runtime type, so an instance never equals one of a different
			// subclass even when all fields match.
			if (base.GetType() != obj.GetType())
				return (false);
			BaseIslandSlotVO other = (BaseIslandSlotVO) obj;
			if (_islandId != other._islandId)
				return (false);
			if (_position != other._position)
				return (false);
			if (_unlocked != other._unlocked)
				return (false);
			return (true);
		}
		
		public override System.Int32 GetHashCode()
		{
			// The hash comes only from the base, so objects that differ only in these three fields
			// hash alike. This stays consistent with Equals, which also requires base.Equals.
			return base.GetHashCode();
		}
		
		protected System.Boolean writeNullableObject(System.Object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected System.Boolean readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		public override VODynamicType duplicate()
		{
			IslandSlotVO copy = (IslandSlotVO) InstantiationUtil.Instantiate(typeof(IslandSlotVO));
			// The copy is marked before any values are copied, and isDuplicated reports this mark.
			copy.duplicated = true;
			
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			
			return(copy);
		}
		
		protected void duplicateValues(IslandSlotVO duplicate)
		{
			base.duplicateValues(duplicate);
			
			duplicate._islandId = this._islandId;
			duplicate._position = this._position;
			duplicate._unlocked = this._unlocked;
			
		}
		
		protected void initializeDuplicate(IslandSlotVO duplicate)
		{
		}
		
		/// <summary>
		/// Subclasses override this hook to copy their own fields. duplicate calls it after the
		/// base and own fields are in place.
		/// </summary>
		protected virtual void duplicateSubclassValues(IslandSlotVO duplicate)
		{
			// Implement If this Entity is expected to be extended.
			// This method will be called to copy subclass fields.
		}
		
		public override System.Type serializationType()
		{
			// Reports the concrete IslandSlotVO type rather than this abstract base.
			return typeof(IslandSlotVO);
		}
		
		public override System.Boolean isDuplicated()
		{
			return duplicated;
		}
	}
}

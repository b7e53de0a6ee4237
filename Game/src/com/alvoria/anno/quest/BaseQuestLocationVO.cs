using System;

using com.alvoria.anno.components;
using com.alvoria.anno.notification;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
	/// <summary>
	/// Keeps member names unchanged so that reflection-based serialization and instantiation can
	/// still find this type by name.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "renaming", Exclude = true)]
	public abstract class BaseQuestLocationVO : IExternalizable, Duplicable, VODynamicType
	{
	//------------------------ Inner Fields -------------------
		protected bool duplicated = false;

		private System.Int32 _locationEntityId;
		private System.Int32 _locationIslandId;
		private com.alvoria.anno.components.ComponentTypes _type;

		////------------------------ Getters and mutators -------------------
		

		public System.Int32 locationEntityId
		{
			get { return _locationEntityId; }
	        set { this.setLocationEntityId(value); }
		}
		
		/// <summary>
		/// Returns this instance cast to QuestLocationVO so that calls can be chained. The cast
		/// succeeds only when the instance is a QuestLocationVO or derives from it.
		/// </summary>
		public QuestLocationVO setLocationEntityId(System.Int32 _locationEntityId)
		{
					
					
			bool changed = false;
			if (this._locationEntityId != _locationEntityId)	this._locationEntityId = _locationEntityId;
			
			return (QuestLocationVO) this;
		}
		
		public System.Int32 locationIslandId
		{
			get { return _locationIslandId; }
	        set { this.setLocationIslandId(value); }
		}
		
		public QuestLocationVO setLocationIslandId(System.Int32 _locationIslandId)
		{
					
					
			bool changed = false;
			if (this._locationIslandId != _locationIslandId)	this._locationIslandId = _locationIslandId;
			
			return (QuestLocationVO) this;
		}
		
		public com.alvoria.anno.components.ComponentTypes type
		{
			get { return _type; }		
		    set { this.setType(value); }
		}
		
		public QuestLocationVO setType(com.alvoria.anno.components.ComponentTypes _type)
		{
			// Rejects null, so writeExternal can always write the ordinal of _type.
			if (_type == null) throw new System.ArgumentException("type cannot be null");
					
			bool changed = false;
			if (this._type == null)
			{
				if (_type != null)
				{
					this._type = _type;
				}
			}
			else if (changed || !this._type.Equals(_type)) this._type = _type;
			
			return (QuestLocationVO) this;
		}
		
		/// <summary> Writes out this object to the external buffer.</summary>
		/// <param name="output">The external buffer to write the object to.</param>
		public virtual void writeExternal(IDataOutput output)
		{
			// The check happens before anything is written, so a missing type throws without
			// leaving partial output.
			if (_type == null) throw new System.ArgumentException("type cannot be null");
					
				
			// The wire format is three 32-bit ints in this exact order: entity id, island id, type
			// ordinal. That makes 12 bytes in total, for example 3 ints of 4 bytes each.
			// readExternal must read them in the same order.
			output.writeInt(_locationEntityId);
			
			
			output.writeInt(_locationIslandId);
			
			
			// The type travels as its ordinal. Reordering the ComponentTypes values changes what
			// stored or sent data decodes to.
			output.writeInt(_type.ordinal);
		}
		
		
		/// <summary> Reads in the external buffer and sets up the current object.</summary>
		/// <param name="input">The external buffer to read the object state from.</param>
		public virtual void readExternal(IDataInput input)
		{
			_locationEntityId = input.readInt();
			_locationIslandId = input.readInt();
			// The ordinal is mapped back through ComponentTypes.byOrdinal, and this must stay
			// paired with the ordinal write.
			_type = ComponentTypes.byOrdinal(input.readInt());
		}

		/// <summary> Returns the string representation of this object.</summary>
		/// <returns>A string representation of this object.</returns>
		public virtual System.String toString()
		{
			return "QuestLocationVO [locationEntityId=" + _locationEntityId + ", " + "locationIslandId=" + _locationIslandId + ", " + "type=" + _type + "]";
		}

		/// <summary> Determines whether this object is equal to another.</summary>
		/// <param name="obj">The other object to compare this one to.</param>
		/// <returns>True if the objects are considered equal, false otherwise.</returns>
		virtual public bool equals(System.Object obj)
		{
			return Equals(obj);
		}

		/// <summary> Determines whether this object is equal to another.</summary>
		/// <param name="obj">The other object to compare this one to.</param>
		/// <returns>True if the objects are considered equal, false otherwise.</returns>
		public override bool Equals(System.Object obj)
		{
			if (this == obj) return true;
	        if (obj == null) return false;
	        // Requires the exact same runtime type, so a subclass instance never equals a
	        // QuestLocationVO with the same fields.
	        if (GetType() != obj.GetType()) return false;
	        
	        BaseQuestLocationVO other = (BaseQuestLocationVO) obj;
			if (_locationEntityId != other._locationEntityId) return false;
			if (_locationIslandId != other._locationIslandId) return false;
			if (_type == null)
			{
			    if (other._type != null) return false;
			}
			else if (!_type.Equals(other._type)) return false;
			return true;
		}

		/// <summary> Returns a hash code for this object.</summary>
		/// <returns>Returns a hash code for this object.</returns>
		public override System.Int32 GetHashCode()
		{
			// Hash built from the same fields Equals compares, so equal instances hash alike.
			unchecked
			{
				int result = 17;
				result = 31 * result + _locationEntityId;
				result = 31 * result + _locationIslandId;
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
		}

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		protected bool writeNullableObject(System.Object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}
	
		protected bool readNullableObject(IDataInput input)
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

		public virtual VODynamicType duplicate()
		{
			// Always creates a QuestLocationVO, whatever the runtime type of this instance. The
			// copy is flagged as duplicated before its fields are filled in.
			QuestLocationVO instance = (QuestLocationVO) InstantiationUtil.Instantiate(typeof(QuestLocationVO));
			instance.duplicated = true;
			initializeDuplicate(instance);
			duplicateValues(instance);
			duplicateSubclassValues(instance);
			return instance;
		}

		protected void duplicateValues(QuestLocationVO duplicate)
		{
			// This is a shallow copy: _type is shared by reference. Any field added to this class
			// must also be added here.
			duplicate._locationEntityId = _locationEntityId;
			duplicate._locationIslandId = _locationIslandId;
			duplicate._type = _type;
		}

		protected void initializeDuplicate(QuestLocationVO duplicate)
		{
			 
		}

		/// <summary>
		/// This is an extension point that runs after the base fields are copied. It does nothing
		/// in this base class.
		/// </summary>
		protected virtual void duplicateSubclassValues(QuestLocationVO duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(QuestLocationVO);
		}
	
		public virtual System.Boolean isDuplicated()
		{
			return duplicated;
		}


	}
}

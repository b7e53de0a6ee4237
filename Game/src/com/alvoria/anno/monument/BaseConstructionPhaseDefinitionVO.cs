/*
 * Describes one construction phase of a monument with optional buildup and collection parts,
 * required finalize costs, an index, a monument name and a name, and carries it through AMF3
 * externalization. Fluent setters return the object cast to ConstructionPhaseDefinitionVO so that
 * calls can be chained. writeExternal and readExternal must stay mirror images: each nested object
 * is written as a class id short, an optional component header and then its own body, followed by
 * an int and two UTF strings. duplicate builds a deep copy that is flagged as duplicated, and the
 * setters read that flag when deciding whether to replace a field.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.monument;


namespace com.alvoria.anno.monument
{
	public abstract class BaseConstructionPhaseDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{	
		/// <summary>
		/// Set to true only by duplicate() on the copy it builds. Setters on other objects check it
		/// through isDuplicated to treat a freshly copied, distinct instance as a change.
		/// </summary>
		protected bool duplicated = false;	
		private ConstructionBuildupDefinitionVO _buildupPart;	
		private ConstructionCollectionDefinitionVO _collectionPart;	
		private CostContainerVO _finalizeCosts;	
		private int _index;	
		private string _monumentName;	
		private string _name;
		
		protected BaseConstructionPhaseDefinitionVO(){}
		
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// When the field is null, only a non-null argument is stored, so passing null leaves it
		/// null. When the field is set, a null argument or a distinct duplicated instance replaces
		/// it, and otherwise only a non-Equal value does. An Equal but separate, non-duplicated
		/// instance is therefore not stored. The cast throws InvalidCastException unless the
		/// runtime type is ConstructionPhaseDefinitionVO or derives from it.
		/// </summary>
		public ConstructionPhaseDefinitionVO setBuildupPart(ConstructionBuildupDefinitionVO _buildupPart){bool hasChanged = false;
			hasChanged = _buildupPart == null || (_buildupPart.isDuplicated() && _buildupPart != this._buildupPart);
			if(this._buildupPart == null) { if(_buildupPart !=  null){ this._buildupPart = _buildupPart;; } }
			else if(hasChanged || ! this._buildupPart.Equals(_buildupPart) ){ this._buildupPart = _buildupPart;;}
			return (ConstructionPhaseDefinitionVO) this;
		}
		public ConstructionBuildupDefinitionVO buildupPart
		{
			get{ return _buildupPart;}
			set{ setBuildupPart(value);}
		}

		public ConstructionPhaseDefinitionVO setCollectionPart(ConstructionCollectionDefinitionVO _collectionPart){bool hasChanged = false;
			hasChanged = _collectionPart == null || (_collectionPart.isDuplicated() && _collectionPart != this._collectionPart);
			if(this._collectionPart == null) { if(_collectionPart !=  null){ this._collectionPart = _collectionPart;; } }
			else if(hasChanged || ! this._collectionPart.Equals(_collectionPart) ){ this._collectionPart = _collectionPart;;}
			return (ConstructionPhaseDefinitionVO) this;
		}
		public ConstructionCollectionDefinitionVO collectionPart
		{
			get{ return _collectionPart;}
			set{ setCollectionPart(value);}
		}

		/// <summary>
		/// Null is rejected before any comparison, so finalizeCosts can never be cleared through
		/// this setter. hasChanged can only come from a duplicated instance other than the current
		/// one.
		/// </summary>
		public ConstructionPhaseDefinitionVO setFinalizeCosts(CostContainerVO _finalizeCosts){if(_finalizeCosts == null) { throw new System.ArgumentException("finalizeCosts" + " cannot be null"); }bool hasChanged = false;
			hasChanged = (_finalizeCosts.isDuplicated() && _finalizeCosts != this._finalizeCosts);
			if(this._finalizeCosts == null) { if(_finalizeCosts !=  null){ this._finalizeCosts = _finalizeCosts;; } }
			else if(hasChanged || ! this._finalizeCosts.Equals(_finalizeCosts) ){ this._finalizeCosts = _finalizeCosts;;}
			return (ConstructionPhaseDefinitionVO) this;
		}
		public CostContainerVO finalizeCosts
		{
			get{ return _finalizeCosts;}
			set{ setFinalizeCosts(value);}
		}

		/// <summary>
		/// Has the same effect as an unconditional assignment, since an equal value leaves the
		/// field as it is.
		/// </summary>
		public ConstructionPhaseDefinitionVO setIndex(int _index){bool hasChanged = false;
			if(this._index != _index) { this._index = _index; }
			return (ConstructionPhaseDefinitionVO) this;
		}
		public int index
		{
			get{ return _index;}
			set{ setIndex(value);}
		}

		/// <summary>
		/// Null is rejected, so the name is replaced only by a string that differs by ordinal
		/// Equals. An equal string keeps the existing reference.
		/// </summary>
		public ConstructionPhaseDefinitionVO setMonumentName(string _monumentName){if(_monumentName == null) { throw new System.ArgumentException("monumentName" + " cannot be null"); }bool hasChanged = false;
			if(this._monumentName == null) { if(_monumentName !=  null){ this._monumentName = _monumentName;; } }
			else if(hasChanged || ! this._monumentName.Equals(_monumentName) ){ this._monumentName = _monumentName;;}
			return (ConstructionPhaseDefinitionVO) this;
		}
		public string monumentName
		{
			get{ return _monumentName;}
			set{ setMonumentName(value);}
		}

		public ConstructionPhaseDefinitionVO setName(string _name){if(_name == null) { throw new System.ArgumentException("name" + " cannot be null"); }bool hasChanged = false;
			if(this._name == null) { if(_name !=  null){ this._name = _name;; } }
			else if(hasChanged || ! this._name.Equals(_name) ){ this._name = _name;;}
			return (ConstructionPhaseDefinitionVO) this;
		}
		public string name
		{
			get{ return _name;}
			set{ setName(value);}
		}

		/// <summary>
		/// The three required fields are checked before anything is written, so a missing one
		/// throws before any bytes reach output.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
		
			if(_finalizeCosts == null) { throw new System.ArgumentException("finalizeCosts" + " cannot be null"); }
			if(_monumentName == null) { throw new System.ArgumentException("monumentName" + " cannot be null"); }
			// The body of the buildup part follows only when writeNullableObject returns true.
			// readExternal tests readNullableObject at the same point, so the two must stay in
			// step.
			if(_name == null) { throw new System.ArgumentException("name" + " cannot be null"); }if(writeNullableObject(_buildupPart, output)) {short buildup_partId = serializationFactory.getClassIdentifier(_buildupPart);
			output.writeShort(buildup_partId);
			if(serializationFactory.isComponent(buildup_partId))
			{	
				((ComponentVO)(object)_buildupPart).writeComponentHeader(output);
			}
			
			_buildupPart.writeExternal(output);
			}		if(writeNullableObject(_collectionPart, output)) {short collection_partId = serializationFactory.getClassIdentifier(_collectionPart);
			output.writeShort(collection_partId);
			if(serializationFactory.isComponent(collection_partId))
			{	
				((ComponentVO)(object)_collectionPart).writeComponentHeader(output);
			}
			
			_collectionPart.writeExternal(output);
			}		short finalizeCostsId = serializationFactory.getClassIdentifier(_finalizeCosts);
			output.writeShort(finalizeCostsId);
			if(serializationFactory.isComponent(finalizeCostsId))
			{	
				((ComponentVO)(object)_finalizeCosts).writeComponentHeader(output);
			}
			
			_finalizeCosts.writeExternal(output);
			
			// The order int, UTF, UTF must match the reads in readExternal exactly.
			output.writeInt(_index);
			output.writeUTF(_monumentName);
			output.writeUTF(_name);
		
			}
		
		/// <summary>
		/// Component ids go through readComponent, which reads the header that writeExternal
		/// emitted, while other ids are instantiated empty. Either way the object then reads its
		/// own body. If a presence marker comes back false, the field is not assigned and keeps
		/// whatever value it held before.
		/// </summary>
		public virtual void readExternal (IDataInput input)
		{
		
			if(readNullableObject(input))
			{
				short buildup_partId = input.readShort();
				if(serializationFactory.isComponent(buildup_partId))
				{
					_buildupPart =  (ConstructionBuildupDefinitionVO) serializationFactory.readComponent(input, buildup_partId);
				}
				else
				{
					_buildupPart =  (ConstructionBuildupDefinitionVO) serializationFactory.instantiate(buildup_partId);
				}
				((IExternalizable)_buildupPart).readExternal(input);
			}
			if(readNullableObject(input))
			{
				short collection_partId = input.readShort();
				if(serializationFactory.isComponent(collection_partId))
				{
					_collectionPart =  (ConstructionCollectionDefinitionVO) serializationFactory.readComponent(input, collection_partId);
				}
				else
				{
					_collectionPart =  (ConstructionCollectionDefinitionVO) serializationFactory.instantiate(collection_partId);
				}
				((IExternalizable)_collectionPart).readExternal(input);
			}
			short finalizeCostsId = input.readShort();
			if(serializationFactory.isComponent(finalizeCostsId))
			{
				_finalizeCosts =  (CostContainerVO) serializationFactory.readComponent(input, finalizeCostsId);
			}
			else
			{
				_finalizeCosts =  (CostContainerVO) serializationFactory.instantiate(finalizeCostsId);
			}
			((IExternalizable)_finalizeCosts).readExternal(input);
			
			_index = input.readInt();
			_monumentName = input.readUTF();
			_name = input.readUTF();
		
			}
		
		/// <summary>
		/// The label always says ConstructionPhaseDefinitionVO, whatever the runtime subclass is.
		/// </summary>
		public virtual string toString ()
		{
		
			return "ConstructionPhaseDefinitionVO [" + "buildupPart=" + _buildupPart +", " + "collectionPart=" + _collectionPart +", " + "finalizeCosts=" + _finalizeCosts +", " + "index=" + _index +", " + "monumentName=" + _monumentName +", " + "name=" + _name + "]";
		}
		
		/// <summary>
		/// A lower-case alias that delegates to Equals.
		/// </summary>
		public virtual bool equals (object obj)
		{
		
			return Equals(obj);
		}

		public override bool Equals (object obj)
		{
		
			if(this == obj)	return true;
			if(obj == null)	return false;
			// Requires the exact same runtime type, so instances of different subclasses are never
			// equal even when every field matches.
			if(this.GetType() != obj.GetType())	return false;
			
			BaseConstructionPhaseDefinitionVO other = (BaseConstructionPhaseDefinitionVO) obj;
			
			if(_buildupPart == null)
			{
				if(other._buildupPart != null)	return false;
			}
			else
			if(! _buildupPart.Equals(other._buildupPart))	return false;
			
			if(_collectionPart == null)
			{
				if(other._collectionPart != null)	return false;
			}
			else
			if(! _collectionPart.Equals(other._collectionPart))	return false;
			
			if(_finalizeCosts == null)
			{
				if(other._finalizeCosts != null)	return false;
			}
			else
			if(! _finalizeCosts.Equals(other._finalizeCosts))	return false;
			
			if(_index != other._index)	return false;
			
			if(_monumentName == null)
			{
				if(other._monumentName != null)	return false;
			}
			else
			if(! _monumentName.Equals(other._monumentName))	return false;
			
			if(_name == null)
			{
				if(other._name != null)	return false;
			}
			else
			if(! _name.Equals(other._name))	return false;
			
			return true;
			
		}
		
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
		
			// Overflow wraps instead of throwing. For example, index 2 with both strings null
			// gives 17*31+2=529, then 529*31=16399, then 16399*31=508369.
			unchecked
			{
				int result = 17;
				result = 31 * result + _index;
				result = 31 * result + (_monumentName == null ? 0 : _monumentName.GetHashCode());
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				return result;
			}
		}
		
		/// <summary>
		/// Thin wrappers over SerializationUtils so that subclasses can reach these helpers through
		/// the base class.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output)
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
		/// <summary>
		/// Always creates a ConstructionPhaseDefinitionVO through InstantiationUtil, whatever the
		/// runtime type is. The flag is set first, then initializeDuplicate runs, then the base
		/// fields are copied, and the subclass hook runs last.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			ConstructionPhaseDefinitionVO duplicate = (ConstructionPhaseDefinitionVO) InstantiationUtil.Instantiate(typeof(ConstructionPhaseDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);

			return duplicate;
		}
		
		/// <summary>
		/// Nested objects are copied through their own duplicate(), so the copy shares no mutable
		/// parts with the source. Strings are assigned by reference because they are immutable. A
		/// null part is skipped, leaving the new instance's default in place.
		/// </summary>
		protected void duplicateValues(ConstructionPhaseDefinitionVO duplicate)
		{
			if(_buildupPart != null)
			{
				duplicate._buildupPart = (ConstructionBuildupDefinitionVO) _buildupPart.duplicate();
			}
			if(_collectionPart != null)
			{
				duplicate._collectionPart = (ConstructionCollectionDefinitionVO) _collectionPart.duplicate();
			}
			if(_finalizeCosts != null)
			{
				duplicate._finalizeCosts = (CostContainerVO) _finalizeCosts.duplicate();
			}
			duplicate._index = _index;
			duplicate._monumentName = _monumentName;
			duplicate._name = _name;
			
		}
		
		protected void initializeDuplicate(ConstructionPhaseDefinitionVO duplicate)
		{
		}
		
		/// <summary>
		/// Runs after the base values are copied, so an override can copy its own fields or adjust
		/// inherited ones.
		/// </summary>
		protected virtual void duplicateSubclassValues(ConstructionPhaseDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Reports ConstructionPhaseDefinitionVO as the type to use for dynamic serialization, even
		/// when called on a subclass.
		/// </summary>
		public virtual Type serializationType()
		{
			return typeof(ConstructionPhaseDefinitionVO);
		}

		/// <summary>
		/// Returns true only for objects produced by duplicate().
		/// </summary>
		public virtual bool isDuplicated()
		{
		    return duplicated;
		}

	}
}

/*
 * Holds a street definition's costs, id, name, speed and unlock level, and moves them over AMF3
 * through IExternalizable. Each field has a fluent setter that returns the instance cast to
 * StreetDefinitionVO, so the concrete object must be that subclass; the property setters route
 * through the same methods. writeExternal and readExternal must agree on the field order: costs
 * (class id, optional component header, body), then id, name, speed and unlockLevel. duplicate
 * builds a fresh StreetDefinitionVO, flags it as duplicated and fills it in three ordered steps,
 * giving it its own costs from costs.duplicate() and copying the other fields.
 */
using System;

using com.alvoria.anno.cost;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.street
{
	public abstract class BaseStreetDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Shared factory that turns a cost object into a short class id on write, and turns that
		/// id back into an instance on read.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Set to true on objects made by duplicate; setCosts reads this flag on its argument
		/// through isDuplicated.
		/// </summary>
		protected bool duplicated = false;
		
		protected BaseStreetDefinitionVO () 
		{
		}
		
		private CostContainerVO _costs = default(CostContainerVO);
		/// <summary>
		/// Null is rejected. The field is replaced if it is unset, if the new value differs by
		/// Equals, or if the argument is a duplicate that is not already the stored object. So a
		/// duplicated CostContainerVO that equals the current one still takes its place.
		/// </summary>
		public StreetDefinitionVO setCosts(CostContainerVO _costs)
		{
			if(_costs == null) throw new ArgumentException("costs cannot be null");
			
			bool dirty = false;
			dirty = (_costs.isDuplicated() && !ReferenceEquals(_costs, this._costs));
			
			if(this._costs == null)
			{
				if(_costs != null)
				{
					this._costs = _costs;
				}
			}
			else if (dirty || !this._costs.Equals(_costs))
			{
				this._costs = _costs;
			}
			return (StreetDefinitionVO) this;
		}
		
		public CostContainerVO costs {
			get { return _costs; }
			set { setCosts(value); }
		}
		
		private int _id;
		/// <summary>
		/// Assigns only when the value differs and returns this for chaining, e.g.
		/// def.setId(3).setSpeed(2).
		/// </summary>
		public StreetDefinitionVO setId(int _id)
		{
			
			bool dirty = false;
			if(this._id != _id) {
				this._id = _id;
			}
			return (StreetDefinitionVO) this;
		}
		
		public int id {
			get { return _id; }
			set { setId(value); }
		}
		
		private string _name = default(string);
		/// <summary>
		/// Rejects null, then stores the name when none is set yet or when it differs by string
		/// Equals.
		/// </summary>
		public StreetDefinitionVO setName(string _name)
		{
			if(_name == null) throw new ArgumentException("name cannot be null");
			
			bool dirty = false;
			
			if(this._name == null)
			{
				if(_name != null)
				{
					this._name = _name;
				}
			}
			else if (dirty || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (StreetDefinitionVO) this;
		}
		
		public string name {
			get { return _name; }
			set { setName(value); }
		}
		
		private int _speed;
		public StreetDefinitionVO setSpeed(int _speed)
		{
			
			bool dirty = false;
			if(this._speed != _speed) {
				this._speed = _speed;
			}
			return (StreetDefinitionVO) this;
		}
		
		public int speed {
			get { return _speed; }
			set { setSpeed(value); }
		}
		
		private string _unlockLevel = default(string);
		/// <summary>
		/// Same rule as setName: null is rejected, and an equal string leaves the stored value in
		/// place.
		/// </summary>
		public StreetDefinitionVO setUnlockLevel(string _unlockLevel)
		{
			if(_unlockLevel == null) throw new ArgumentException("unlockLevel cannot be null");
			
			bool dirty = false;
			
			if(this._unlockLevel == null)
			{
				if(_unlockLevel != null)
				{
					this._unlockLevel = _unlockLevel;
				}
			}
			else if (dirty || !this._unlockLevel.Equals(_unlockLevel))
			{
				this._unlockLevel = _unlockLevel;
			}
			return (StreetDefinitionVO) this;
		}
		
		public string unlockLevel {
			get { return _unlockLevel; }
			set { setUnlockLevel(value); }
		}
		
		/// <summary>
		/// All three reference fields are checked before any byte is written, so a missing field
		/// fails without leaving a partial record in output.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if(_costs == null) throw new ArgumentException("costs cannot be null");
			if(_name == null) throw new ArgumentException("name cannot be null");
			if(_unlockLevel == null) throw new ArgumentException("unlockLevel cannot be null");
			// The class id goes first so that readExternal can choose which type to build before
			// it reads the body.
			short classId_of_costs = BaseStreetDefinitionVO.serializationFactory.getClassIdentifier(_costs);
			output.writeShort(classId_of_costs);
			// Component types carry an extra header between the id and the body; on the read side
			// such ids go to readComponent instead of instantiate.
			if(BaseStreetDefinitionVO.serializationFactory.isComponent(classId_of_costs))
			{
				((com.alvoria.anno.component.ComponentVO)(object)_costs).writeComponentHeader(output);
			}
			_costs.writeExternal (output);
			// The scalar fields follow in a fixed order, and readExternal reads them back in that
			// same order.
			output.writeInt(_id);
			output.writeUTF(_name);
			output.writeInt(_speed);
			output.writeUTF(_unlockLevel);
		}
		
		public virtual void readExternal(IDataInput input)
		{
			// No null marker is read here: the stream must hold a costs record, as writeExternal
			// does not write one without costs.
			short costs_classId = input.readShort();
			if(BaseStreetDefinitionVO.serializationFactory.isComponent(costs_classId))
			{
				_costs = (CostContainerVO) BaseStreetDefinitionVO.serializationFactory.readComponent(input, costs_classId);
			} else {
				_costs = (CostContainerVO) BaseStreetDefinitionVO.serializationFactory.instantiate (costs_classId);
			}
			((IExternalizable) _costs).readExternal(input);
			_id = input.readInt();
			_name = input.readUTF();
			_speed = input.readInt();
			_unlockLevel = input.readUTF();
		}
		
		public virtual string toString() {
		    return "StreetDefinitionVO ["
		    	+ "costs=" + _costs + ", "
		    	+ "id=" + _id + ", "
		    	+ "name=" + _name + ", "
		    	+ "speed=" + _speed + ", "
		    	+ "unlockLevel=" + _unlockLevel
		    	+ "]";
		}
		
		public virtual new bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Requires an exact runtime type match, then compares each field in turn, treating two
		/// nulls as equal; costs is compared by its own Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(ReferenceEquals(this, obj))
				return true;
			if(obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseStreetDefinitionVO target_ = (BaseStreetDefinitionVO) obj;
			if (_costs == null) {
				if (target_._costs != null)
					return false;
			} else if (!_costs.Equals(target_._costs))
				return false;
			if (_id != target_._id)
				return false;
			if (_name == null) {
				if (target_._name != null)
					return false;
			} else if (!_name.Equals(target_._name))
				return false;
			if (_speed != target_._speed)
				return false;
			if (_unlockLevel == null) {
				if (target_._unlockLevel != null)
					return false;
			} else if (!_unlockLevel.Equals(target_._unlockLevel))
				return false;
			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects), so
		/// equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply-by-31 steps wrap on overflow instead of throwing.
			unchecked
			{
				int result = 17;
				result = 31 * result + _id;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _speed;
				result = 31 * result + (_unlockLevel == null ? 0 : _unlockLevel.GetHashCode());
				return result;
			}
		}

		/// <summary>
		/// Thin passthroughs to SerializationUtils, kept for subclasses' serialization code.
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
		/// The copy is built through InstantiationUtil as StreetDefinitionVO. The three calls run
		/// in order, so an override of duplicateSubclassValues sees the base fields already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			StreetDefinitionVO duplicate = (StreetDefinitionVO) InstantiationUtil.Instantiate(typeof(StreetDefinitionVO));
			duplicate.duplicated = true;
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		protected void duplicateValues(StreetDefinitionVO duplicate)
		{
			if(_costs != null)
			{
				duplicate._costs = (CostContainerVO) _costs.duplicate();
			}
			
			duplicate._id = _id;
			
			duplicate._name = _name;
			
			duplicate._speed = _speed;
			
			duplicate._unlockLevel = _unlockLevel;
		}
		
		protected void initializeDuplicate(StreetDefinitionVO duplicate)
		{
			// Deep copies should be created in duplicateValues.
		}
		
		protected virtual void duplicateSubclassValues(StreetDefinitionVO duplicate)
		{
			// Override in subclass StreetDefinitionVO to provide custom duplication.
		}
		
		/// <summary>
		/// Reports the concrete subclass, not this abstract base, as the type used for
		/// serialization.
		/// </summary>
		public virtual Type serializationType() {
		    return typeof(StreetDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}

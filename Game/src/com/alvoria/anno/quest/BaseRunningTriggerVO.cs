/*
 * Tracks a trigger in progress on top of a component base: its current value, the definition it
 * checks, its index and whether it is solved. Each setter stores a value only when it differs and
 * then calls setDirtyFlagFor_MODIFIED, so the flag is raised only by real changes. writeExternal
 * and readExternal first hand off to the base class and then move the four fields in a fixed order
 * that both sides must share. duplicate creates a RunningTriggerVO, copies the base values first
 * and gives the copy its own duplicate of the definition.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
using com.alvoria.anno.quest;
namespace com.alvoria.anno.quest
{
	public abstract class BaseRunningTriggerVO : com.alvoria.anno.component.ComponentVO, IExternalizable, com.alvoria.anno.serialization.Duplicable, com.alvoria.anno.serialization.VODynamicType
	{
		protected bool duplicated = false;
		private double _currentValue;
		private QuestDefinitionTriggerVO _definition;
		private int _index;
		private bool _solved;
		protected BaseRunningTriggerVO()
		{
		}
		public RunningTriggerVO setCurrentValue(double _currentValue)
		{
			bool changed = false;
			// Plain inequality decides the change. NaN never equals itself, so storing NaN over
			// NaN still marks the object modified.
			if ((this._currentValue != _currentValue))
			{
				this._currentValue = _currentValue;
				setDirtyFlagFor_MODIFIED();
			}
			return (RunningTriggerVO)this;
		}
		public double currentValue
		{
			get {return _currentValue; }
			set {setCurrentValue(value); }
		}
		public RunningTriggerVO setDefinition(QuestDefinitionTriggerVO _definition)
		{
			if ((_definition == null))
			{
				throw new System.ArgumentException("definition cannot be null");
			}
			bool changed = false;
			// Null definitions are refused. A duplicated definition that is a different reference
			// replaces the stored one even when Equals says they match, and that also marks the
			// object modified.
			changed = _definition.isDuplicated() && _definition != this._definition;
			if ((this._definition == null))
			{
				if ((_definition != null))
				{
					this._definition = _definition;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else
			{
				if (changed || !this._definition.Equals(_definition))
				{
					this._definition = _definition;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (RunningTriggerVO)this;
		}
		public QuestDefinitionTriggerVO definition
		{
			get {return _definition; }
			set {setDefinition(value); }
		}
		public RunningTriggerVO setIndex(int _index)
		{
			bool changed = false;
			if ((this._index != _index))
			{
				this._index = _index;
				setDirtyFlagFor_MODIFIED();
			}
			return (RunningTriggerVO)this;
		}
		public int index
		{
			get {return _index; }
			set {setIndex(value); }
		}
		public RunningTriggerVO setSolved(bool _solved)
		{
			bool changed = false;
			if ((this._solved != _solved))
			{
				this._solved = _solved;
				setDirtyFlagFor_MODIFIED();
			}
			return (RunningTriggerVO)this;
		}
		public bool solved
		{
			get {return _solved; }
			set {setSolved(value); }
		}
		/// <summary>
		/// The definition has no null marker on the wire, so it must be set before writing. The
		/// base record comes first, then currentValue, the definition's class identifier, an
		/// optional component header, its body, index and solved.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			if ((_definition == null))
			{
				throw new System.ArgumentException("definition cannot be null");
			}
			base.writeExternal(output);
			output.writeDouble(_currentValue);
			short identifier = (short)serializationFactory.getClassIdentifier(_definition);
			output.writeShort(identifier);
			if (serializationFactory.isComponent(identifier))
			{
				_definition.writeComponentHeader(output);
			}
			_definition.writeExternal(output);
			output.writeInt(_index);
			output.writeBoolean(_solved);
		}
		/// <summary>
		/// Reads in the same order as writeExternal and assigns fields directly, so no dirty flag
		/// is raised while loading.
		/// </summary>
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			double currentValueValue = (double) input.readDouble();
			_currentValue = currentValueValue;
			short identifier = input.readShort();
			if (serializationFactory.isComponent(identifier))
			{
				_definition = (QuestDefinitionTriggerVO) serializationFactory.readComponent(input, identifier);
			}
			else
			{
				_definition = (QuestDefinitionTriggerVO) serializationFactory.instantiate(identifier);
			}
			_definition.readExternal(input);
			_index = input.readInt();
			_solved = input.readBoolean();
		}
		public override string toString()
		{
			return "RunningTriggerVO [super=" + base.toString() + ", currentValue=" + _currentValue + ", definition=" + _definition + ", index=" + _index + ", solved=" + _solved + "]";
		}
		public override bool equals(object obj)
		{
			return this.Equals(obj);
		}
		public override bool Equals(System.Object obj)
		{
			if ((this == obj))
			{
				return true;
			}
			if ((obj == null))
			{
				return false;
			}
			// The base class must agree first; only then are the exact runtime type and the four
			// fields compared, with currentValue, index and solved compared by value.
			if (!base.Equals(obj))
			{
				return false;
			}
			if ((this.GetType() != obj.GetType()))
			{
				return false;
			}
			BaseRunningTriggerVO other = (BaseRunningTriggerVO) obj;
			if ((_currentValue != other._currentValue))
			{
				return false;
			}
			if ((_definition == null))
			{
				if ((other._definition != null))
				{
					return false;
				}
			}
			else
			{
				if (!_definition.Equals(other._definition))
				{
					return false;
				}
			}
			if ((_index != other._index))
			{
				return false;
			}
			if ((_solved != other._solved))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// The hash comes from the base class alone, so the fields of this class never change it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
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
		public override VODynamicType duplicate()
		{
			RunningTriggerVO duplicate = (RunningTriggerVO) InstantiationUtil.Instantiate((typeof (RunningTriggerVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		/// <summary>
		/// Base values are copied before the fields here, and the definition gets its own duplicate
		/// rather than being shared.
		/// </summary>
		protected void duplicateValues(RunningTriggerVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._currentValue = _currentValue;
			if ((_definition != null))
			{
				duplicate._definition = (QuestDefinitionTriggerVO) _definition.duplicate();
			}
			duplicate._index = _index;
			duplicate._solved = _solved;
		}
		protected void initializeDuplicate(RunningTriggerVO duplicate)
		{
		}
		protected virtual void duplicateSubclassValues(RunningTriggerVO duplicate)
		{
		}
		public override System.Type serializationType()
		{
			return typeof(RunningTriggerVO);
		}
		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}

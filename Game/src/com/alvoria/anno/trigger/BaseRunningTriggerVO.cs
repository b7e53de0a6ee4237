/*
 * Extends ComponentVO with a running trigger's state: a double current value, an int index and a
 * solved flag. Each setter writes and calls setDirtyFlagFor_MODIFIED only when the value changes,
 * so repeating the same value leaves the dirty state alone. writeExternal and readExternal share
 * one layout, base fields then a double, an int and a boolean, and duplicate copies that state
 * into a fresh RunningTriggerVO.
 */
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno;
using FluorineFx.AMF3;
using com.alvoria.anno.map;
using UnityEngine;
namespace com.alvoria.anno.trigger
{
	/// <summary>
	/// Class representing Abstract/BaseRunningTriggerVO.
	/// You can derive from this class in order to add methods to the value object class.
	/// </summary>
	public abstract class BaseRunningTriggerVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		
		protected bool duplicated;
		private double _currentValue = 0d;
		private int _index = 0;
		private bool _solved = false;

		protected BaseRunningTriggerVO() : base()
		{}
		
		
		/// <summary>
		/// Compares with exact double inequality, so setting 1.0 over 1.0 does nothing while 1.0 to
		/// 1.0000001 marks the component modified.
		/// </summary>
		public RunningTriggerVO setCurrentValue(double _currentValue)
		{
			if (this._currentValue != _currentValue)
			{
				this._currentValue = _currentValue;
				setDirtyFlagFor_MODIFIED();
			}
			return (RunningTriggerVO)this;
		}
		
		public double currentValue
		{
			get
			{
				return _currentValue;
			}
			set
			{
				setCurrentValue(value);
			}
		}
		
		public RunningTriggerVO setIndex(int _index)
		{
			if (this._index != _index)
			{
				this._index = _index;
				setDirtyFlagFor_MODIFIED();
			}
			return (RunningTriggerVO)this;
		}
		
		public int index
		{
			get
			{
				return _index;
			}
			set
			{
				setIndex(value);
			}
		}
		
		/// <summary>
		/// Changing false to true or back marks the component modified; setting the same value does
		/// not.
		/// </summary>
		public RunningTriggerVO setSolved(bool _solved)
		{
			if (this._solved != _solved)
			{
				this._solved = _solved;
				setDirtyFlagFor_MODIFIED();
			}
			return (RunningTriggerVO)this;
		}
		
		public bool solved
		{
			get
			{
				return _solved;
			}
			set
			{
				setSolved(value);
			}
		}
		
		
		/// <summary>
		/// The field order here must match readExternal, or every later value in the stream is
		/// misread.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
			output.writeDouble(_currentValue);
			output.writeInt(_index);
			output.writeBoolean(_solved);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			double _currentValueValue;
			_currentValueValue = input.readDouble();
			_currentValue = _currentValueValue;
			_index = input.readInt();
			_solved = input.readBoolean();
		}
		
		public override string toString()
		{
			return "RunningTriggerVO [" 
						+ "super="
			+ base.toString()
 
				+ ", "
		+ "currentValue=" +  _currentValue 
				+ ", "
		+ "index=" +  _index 
				+ ", "
		+ "solved=" +  _solved 
				+ "]";
		}
		
		public override bool equals(object obj)
		{
			return Equals(obj);
		}
		
		/// <summary>
		/// Base fields, exact runtime type and all three values must match; the double is compared
		/// exactly, with no tolerance.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj) 
				return true;
			
			if (obj == null) 
				return false;
			
			if (!base.Equals(obj)) 
				return false;
			if (GetType() != obj.GetType()) 
				return false;
			var other = (BaseRunningTriggerVO) obj;
			if (_currentValue != other._currentValue)
				return false;
			if (_index != other._index)
				return false;
			if (_solved != other._solved)
				return false;
			return true;
		}
		
		/// <summary>
		/// Only base state feeds the hash; the three values here never change it.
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

		/// <summary>
		/// Builds a new RunningTriggerVO and marks it duplicated before the hooks run.
		/// </summary>
		public override VODynamicType duplicate()
		{
			RunningTriggerVO duplicate = (RunningTriggerVO)InstantiationUtil.Instantiate(typeof(RunningTriggerVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Assigns the fields directly, bypassing the setters, so this step does not mark the copy
		/// modified.
		/// </summary>
		protected void duplicateValues(RunningTriggerVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._currentValue = _currentValue;
			duplicate._index = _index;
			duplicate._solved = _solved;
		}
		
		protected void initializeDuplicate(RunningTriggerVO duplicate)
		{}
		
		protected virtual void duplicateSubclassValues(RunningTriggerVO duplicate)
		{}
		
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

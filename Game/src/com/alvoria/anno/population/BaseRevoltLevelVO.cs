using System;
using flash;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;

namespace com.alvoria.anno.population
{
	/// <summary>
	/// Class BaseRevoltLevelVO.
	/// </summary>
	public abstract class BaseRevoltLevelVO : ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable
	{
	
		protected bool duplicated;
	
	
		
		private double _level;
		
		
		
		/// <summary>Constructor for BaseRevoltLevelVO</summary>
		protected BaseRevoltLevelVO()
		{
		}
		
			
		/// <summary>Setter for the member level</summary>
		/// <param name="_level">(float) value for the member</param>
		/// <returns>revoltLevelVO instance</returns>
		public RevoltLevelVO setLevel(double _level)
		{
			bool hasChanged = false;
			// Levels are compared by their float bit pattern, so a change that survives narrowing
			// to float marks the component modified, and a change lost in narrowing does not.
			if (SerializationUtils.FloatToBinaryInt(this._level) != SerializationUtils.FloatToBinaryInt(_level))
			{
				this._level = _level;
				setDirtyFlagFor_MODIFIED();
			}
			
			// The cast holds only because the concrete subclass is RevoltLevelVO; any other
			// subclass would throw here.
			return (RevoltLevelVO)this;
		}
				
		/// <summary>Getter for the member level</summary>
		/// <returns>(float) value for the member</returns>
		public double level { 
			get { return _level; }
			set { setLevel(value); }
		}
				
		/// <summary>Called by serialization stub</summary>
		/// <param name="output">output to write to</param>
		/// <returns>void</returns>
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			base.writeExternal(output);
			
			// The level goes on the wire as a 32-bit float, so precision beyond float is dropped
			// and a read-back value can differ from the value set.
			output.writeFloat((float)_level);
		}
		
		/// <summary>Called by serialization stub</summary>
		/// <param name="input">input to read from</param>
		/// <returns>void</returns>
		public override void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			base.readExternal(input);
			
			// Assigns the field directly, so reading never raises the modified flag that setLevel
			// would.
			_level = input.readFloat();
		}
		
		/// <summary>toString implementation for BaseRevoltLevelVO</summary>
		/// <returns>string value for instance</returns>
		public override string toString()
		{
			return "RevoltLevelVO [" + "super=" + base.toString() + ", level=" + _level + "]";
		}
		
		/// <summary>equals implementation for BaseRevoltLevelVO</summary>
		public override bool equals(object obj) 
		{
			return Equals(obj);
		}

		/// <summary>equals implementation for BaseRevoltLevelVO</summary>
		public override bool Equals(object obj) 
		{	
			if (this == obj) { return true; }
			if (obj == null) { return false; }
			// The base comparison runs first, so two revolt levels with equal levels but differing
			// base state are unequal.
			if (!base.Equals(obj)) { return false; }
			if (this.GetType() != obj.GetType()) { return false; }
			BaseRevoltLevelVO other = (BaseRevoltLevelVO)obj;
			// Compared as float bit patterns to match what serialization keeps; two doubles that
			// narrow to the same float count as equal.
			if (SerializationUtils.FloatToBinaryInt(_level) != SerializationUtils.FloatToBinaryInt(other._level)) { return false; }
			return true;			
		}

		public override int GetHashCode()
		{
			// Only the base hash is used, so objects equal here still hash alike even when their
			// levels differ.
			return base.GetHashCode();
		}
		
		
		
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>Memberwise-duplicate the object</summary>
		public override VODynamicType duplicate()
		{
			// Always builds a RevoltLevelVO, whatever subclass this is; subclass state is carried
			// over only through duplicateSubclassValues.
			RevoltLevelVO duplicate = (RevoltLevelVO)InstantiationUtil.Instantiate(typeof(RevoltLevelVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			// Base values are copied before the subclass hook runs, which is the order
			// duplicateSubclassValues expects.
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(RevoltLevelVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._level = _level;
		}
		
		
		protected void initializeDuplicate(RevoltLevelVO duplicate)
		{
		}
		
		/// <summary>Memberwise-duplicate the subclass part of the object. Should only be called after the base class has duplicated its part.</summary>
		protected virtual void duplicateSubclassValues(RevoltLevelVO duplicate)
		{
		}

		/// <summary>Returns the type used for serialization</summary>
		public override Type serializationType() 
		{
			return typeof(RevoltLevelVO);
		}
		
		/// <summary>Returns wether the object has been duplicated before</summary>
		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}

/*
 * Defines a closed set of four importance levels as shared static instances, each with a fixed
 * name and ordinal, in the manner of an enum. Callers look a level up by ordinal or by name, or
 * get all four from values, which lists them in ordinal order. The levels write and read no data
 * of their own, and duplicate hands back the same object, so reference comparisons between levels
 * stay valid.
 */
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.influencearea {
	public class InfluenceImportance : flash.Object, IExternalizable, Duplicable, VODynamicType
	{

	    private readonly string _name;
	    private readonly int _ordinal;
	
	
		/// <summary>
		/// Private, so no level beyond the four static fields can be created from outside the
		/// class.
		/// </summary>
		private InfluenceImportance(string name, int ordinal) {
		    _name = name;
		    _ordinal = ordinal;
		}
		
		// values
		public static readonly InfluenceImportance UNINTERESTING = new InfluenceImportance ("UNINTERESTING", 0);
		
		public static readonly InfluenceImportance CONNECTED = new InfluenceImportance ("CONNECTED", 1);
		
		public static readonly InfluenceImportance PATH = new InfluenceImportance ("PATH", 2);
		
		public static readonly InfluenceImportance INSIDE_RADIUS = new InfluenceImportance ("INSIDE_RADIUS", 3);
		
		
		/// <summary>
		/// Must stay below the four levels because static initializers run in textual order;
		/// declared above them, makeEnumValues would store null fields.
		/// </summary>
		private static readonly flash.Vector<InfluenceImportance> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// Linear match on ordinal: 2 returns PATH, while 4 or -1 throws ArgumentException.
		/// </summary>
		public static InfluenceImportance byOrdinal(int ordinal) {
			if (ordinal == UNINTERESTING.ordinal)
				return UNINTERESTING;
			if (ordinal == CONNECTED.ordinal)
				return CONNECTED;
			if (ordinal == PATH.ordinal)
				return PATH;
			if (ordinal == INSIDE_RADIUS.ordinal)
				return INSIDE_RADIUS;
			throw new System.ArgumentException("No InfluenceImportance value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// Exact, case-sensitive match: "PATH" returns PATH, "path" throws ArgumentException, and a
		/// null name throws NullReferenceException from name.Equals.
		/// </summary>
		public static InfluenceImportance byName(string name) {
			if (name.Equals(UNINTERESTING.name))
				return UNINTERESTING;
			if (name.Equals(CONNECTED.name))
				return CONNECTED;
			if (name.Equals(PATH.name))
				return PATH;
			if (name.Equals(INSIDE_RADIUS.name))
				return INSIDE_RADIUS;
			throw new System.ArgumentException("No InfluenceImportance value found for name " + name);
		}
		
		private static flash.Vector<InfluenceImportance> makeEnumValues ()
		{
		    flash.Vector<InfluenceImportance> values = new flash.Vector<InfluenceImportance>(4);
		    values[0] = UNINTERESTING;
            values[1] = CONNECTED;
            values[2] = PATH;
            values[3] = INSIDE_RADIUS;
		    return values;
		}
		
		/// <summary>Returns a Vector containing all enum values of this enum class.
		/// </summary>
		/// <returns> a Vector containing all enum values of this enum class.
		/// </returns>
		public static flash.Vector<InfluenceImportance> values()
		{
			// Hands out the one shared vector, so a caller that writes into it changes what every
			// later caller sees.
			return sEnumValues;
		}
		
		
		public override string toString()
		{
			return name;
		}


        public string name
        {
            get { return _name; }
		}
		
		public int ordinal
        {
            get { return _ordinal; }
		}
		
		
		
        public Type serializationType()
        {
            return typeof(InfluenceImportance);
        }
        
        public VODynamicType duplicate()
        {
            // Levels are shared single instances, so the duplicate is the same object and
            // reference comparisons keep working.
            return this;
        }
        
        public bool isDuplicated()
        {
            return false;
        }
		
		/// <summary>
		/// Nothing is written or read, so a level in a stream carries no data of its own.
		/// </summary>
		public void writeExternal (IDataOutput output)
		{}
		
		public void readExternal (IDataInput input)
		{}
	}
}

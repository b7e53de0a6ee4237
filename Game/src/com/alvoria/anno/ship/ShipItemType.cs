using System;
using System.Linq;
	
namespace com.alvoria.anno.ship
{
	/// <summary>
	/// Enum-like type: the three static instances are the only values, compared by ordinal.
	/// </summary>
	public class ShipItemType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType, IEquatable<ShipItemType>
	{  
	
		public static readonly ShipItemType SKILL = new ShipItemType("SKILL", 0);
		public static readonly ShipItemType GENERAL = new ShipItemType("GENERAL", 1);
		public static readonly ShipItemType EPIC = new ShipItemType("EPIC", 2);
		
		private readonly String _name;
		private readonly Int32 _ordinal;
		
		/// <summary>
		/// Declared after the constants, so the static initialiser sees them already built when
		/// filling the vector.
		/// </summary>
		private static readonly flash.Vector<ShipItemType> sEnumValues = makeEnumValues();
		
		
		/// <summary>
		/// Compares ordinals only; a null argument throws on member access.
		/// </summary>
		public bool Equals(ShipItemType other)
		{
			return ordinal == other.ordinal;
		}
	
		/// <summary>
		/// Throws ArgumentException for any ordinal outside 0 to 2.
		/// </summary>
		public static ShipItemType byOrdinal(int ordinal)
		{
			if (ordinal == SKILL.ordinal) {
				return ShipItemType.SKILL;
			}

			if (ordinal == GENERAL.ordinal) {
				return ShipItemType.GENERAL;
			}

			if (ordinal == EPIC.ordinal) {
				return ShipItemType.EPIC;
			}

			throw new System.ArgumentException("No ShipItemType value found for ordinal " + ordinal);
		}
	
		/// <summary>
		/// Case-sensitive match on the declared name; a null name throws before any comparison.
		/// </summary>
		public static ShipItemType byName(string name)
		{
			if(name.Equals(SKILL.name))
			{
				return ShipItemType.SKILL;
			}

			if(name.Equals(GENERAL.name))
			{
				return ShipItemType.GENERAL;
			}

			if(name.Equals(EPIC.name))
			{
				return ShipItemType.EPIC;
			}

			throw new System.ArgumentException("No ShipItemType value found for name " + name);
		}
	
		private static flash.Vector<ShipItemType> makeEnumValues() {
			// Index equals ordinal, so values()[n].ordinal is n.
			flash.Vector<ShipItemType> enumValues = new flash.Vector<ShipItemType>(3);
			enumValues[0] = SKILL;
			enumValues[1] = GENERAL;
			enumValues[2] = EPIC;
			return enumValues;
		}

		/// <summary>
		/// Returns the shared vector; changes by a caller are seen everywhere.
		/// </summary>
		public static flash.Vector<ShipItemType> values() {
			return sEnumValues;
		}
	
		private ShipItemType(  string name, int ordinal)
		{
			this._name = name;
			this._ordinal = ordinal;
		}
	
		public override string toString() {
			return this.name;
		}
		
	
		/**
		 * Returns the name of this type declaration constant, exactly as declared in its enum declaration.<br/>
		 * <br/>
		 * <b>Most programmers should use the <tt>toString</tt> method rather than this method, as the <tt>toString</tt> method may return a more user-friendly name.</b><br/>
		 * This method is designed primarily for use in specialized situations where correctness depends on getting the exact name, which will not vary from release to release. 
		 *
		 * @return the name of this type declaration constant
		 * @tiptext
		 */
		public string name {
			get {return _name;}
		}
		
	
		/**
		 * Returns the ordinal of the type declaration constant.
		 *
		 * @return the ordinal of the type declaration constant
		 * @tiptext
		 */
		public int ordinal {
			get {return _ordinal;}
		}
		
		//--------------------
		// Externalizable interface implementation
		//--------------------
		 
		 public Type serializationType(){ return typeof(ShipItemType); }
        
        /// <summary>
        /// Instances are shared constants, so duplication hands back the same object.
        /// </summary>
        public VODynamicType duplicate(){
            return this;
        }
        
        public bool isDuplicated(){
            return false;
        }
        
		/// <summary>
		/// Nothing is written or read, so the wire form carries no ordinal or name.
		/// </summary>
		public void writeExternal( FluorineFx.AMF3.IDataOutput output ){}
		
		public void readExternal( FluorineFx.AMF3.IDataInput input ){}
	
	}
}

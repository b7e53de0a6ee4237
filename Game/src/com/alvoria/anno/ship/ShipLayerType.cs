using System;
using System.Linq;
	
namespace com.alvoria.anno.ship
{
	/// <summary>
	/// Enum-like type with seven fixed values, each with a name, an ordinal and a lower-case XML
	/// name.
	/// </summary>
	public class ShipLayerType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType, IEquatable<ShipLayerType>
	{  
	
		public static readonly ShipLayerType NONE = new ShipLayerType("NONE", 0, "none");
		public static readonly ShipLayerType SKILL = new ShipLayerType("SKILL", 1, "skill");
		public static readonly ShipLayerType CAPACITY = new ShipLayerType("CAPACITY", 2, "capacity");
		public static readonly ShipLayerType WAVE_ANIM = new ShipLayerType("WAVE_ANIM", 3, "waveanim");
		public static readonly ShipLayerType STAND_ANIM = new ShipLayerType("STAND_ANIM", 4, "standanim");
		public static readonly ShipLayerType BANNER = new ShipLayerType("BANNER", 5, "banner");
		public static readonly ShipLayerType SPEED = new ShipLayerType("SPEED", 6, "speed");
		
		private readonly String _name;
		private readonly Int32 _ordinal;
		
		private readonly String _XMLName;
		
		/// <summary>
		/// Must stay below the constants so they exist when the vector is filled.
		/// </summary>
		private static readonly flash.Vector<ShipLayerType> sEnumValues = makeEnumValues();
		
		
		/// <summary>
		/// Ordinal equality; null is not equal.
		/// </summary>
		public bool Equals(ShipLayerType other)
		{
			return other != null && ordinal == other.ordinal;
		}
	
		/// <summary>
		/// Throws ArgumentException for any ordinal outside 0 to 6.
		/// </summary>
		public static ShipLayerType byOrdinal(int ordinal)
		{
			if (ordinal == NONE.ordinal) {
				return ShipLayerType.NONE;
			}

			if (ordinal == SKILL.ordinal) {
				return ShipLayerType.SKILL;
			}

			if (ordinal == CAPACITY.ordinal) {
				return ShipLayerType.CAPACITY;
			}

			if (ordinal == WAVE_ANIM.ordinal) {
				return ShipLayerType.WAVE_ANIM;
			}

			if (ordinal == STAND_ANIM.ordinal) {
				return ShipLayerType.STAND_ANIM;
			}

			if (ordinal == BANNER.ordinal) {
				return ShipLayerType.BANNER;
			}

			if (ordinal == SPEED.ordinal) {
				return ShipLayerType.SPEED;
			}

			throw new System.ArgumentException("No ShipLayerType value found for ordinal " + ordinal);
		}
	
		/// <summary>
		/// Matches the upper-case declared name exactly, e.g. "WAVE_ANIM"; "waveanim" only works
		/// with byXMLName.
		/// </summary>
		public static ShipLayerType byName(string name)
		{
			if(name.Equals(NONE.name))
			{
				return ShipLayerType.NONE;
			}

			if(name.Equals(SKILL.name))
			{
				return ShipLayerType.SKILL;
			}

			if(name.Equals(CAPACITY.name))
			{
				return ShipLayerType.CAPACITY;
			}

			if(name.Equals(WAVE_ANIM.name))
			{
				return ShipLayerType.WAVE_ANIM;
			}

			if(name.Equals(STAND_ANIM.name))
			{
				return ShipLayerType.STAND_ANIM;
			}

			if(name.Equals(BANNER.name))
			{
				return ShipLayerType.BANNER;
			}

			if(name.Equals(SPEED.name))
			{
				return ShipLayerType.SPEED;
			}

			throw new System.ArgumentException("No ShipLayerType value found for name " + name);
		}
	
		/// <summary>
		/// Matches the lower-case XML form, e.g. "standanim" gives STAND_ANIM; case differences
		/// throw ArgumentException, as does a null name.
		/// </summary>
		public static ShipLayerType byXMLName(string XMLName)
		{
			if(XMLName.Equals(NONE.XMLName))
			{
				return ShipLayerType.NONE;
			}

			if(XMLName.Equals(SKILL.XMLName))
			{
				return ShipLayerType.SKILL;
			}

			if(XMLName.Equals(CAPACITY.XMLName))
			{
				return ShipLayerType.CAPACITY;
			}

			if(XMLName.Equals(WAVE_ANIM.XMLName))
			{
				return ShipLayerType.WAVE_ANIM;
			}

			if(XMLName.Equals(STAND_ANIM.XMLName))
			{
				return ShipLayerType.STAND_ANIM;
			}

			if(XMLName.Equals(BANNER.XMLName))
			{
				return ShipLayerType.BANNER;
			}

			if(XMLName.Equals(SPEED.XMLName))
			{
				return ShipLayerType.SPEED;
			}

			throw new System.ArgumentException("No ShipLayerType value found for XMLName " + XMLName);
		}
	
		private static flash.Vector<ShipLayerType> makeEnumValues() {
			// Slot n holds the value with ordinal n; keep both in step when adding a value.
			flash.Vector<ShipLayerType> enumValues = new flash.Vector<ShipLayerType>(7);
			enumValues[0] = NONE;
			enumValues[1] = SKILL;
			enumValues[2] = CAPACITY;
			enumValues[3] = WAVE_ANIM;
			enumValues[4] = STAND_ANIM;
			enumValues[5] = BANNER;
			enumValues[6] = SPEED;
			return enumValues;
		}

		public static flash.Vector<ShipLayerType> values() {
			return sEnumValues;
		}
	
		private ShipLayerType(  string name, int ordinal, string XMLName)
		{
			this._name = name;
			this._ordinal = ordinal;
			this._XMLName = XMLName;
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
		
	
		/**
		 * Returns the appropriate XMLString of this enum constant.
		 *
		 * @return the XMLName of this type declaration constant
		 * @tiptext
		 */
		public string XMLName {
			get {return _XMLName;}
		}
		
		//--------------------
		// Externalizable interface implementation
		//--------------------
		 
		 public Type serializationType(){ return typeof(ShipLayerType); }
        
        /// <summary>
        /// Values are shared singletons, so duplicate returns this.
        /// </summary>
        public VODynamicType duplicate(){
            return this;
        }
        
        public bool isDuplicated(){
            return false;
        }
        
		/// <summary>
		/// Empty serialisation: no ordinal or name goes over the wire.
		/// </summary>
		public void writeExternal( FluorineFx.AMF3.IDataOutput output ){}
		
		public void readExternal( FluorineFx.AMF3.IDataInput input ){}
	
	}
}

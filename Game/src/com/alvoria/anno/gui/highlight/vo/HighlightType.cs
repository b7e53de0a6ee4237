using System;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.gui.highlight.vo
{
	/// <summary>
	/// Enum-style highlight kind; ordinals 0 to 2 equal the positions in values().
	/// </summary>
	public class HighlightType : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// The UI item should be highlighted in a friendly way.
		/// </summary>
		public static readonly HighlightType HIGHLIGHT = new HighlightType("HIGHLIGHT", 0);
		
		/// <summary>
		/// The item is in state invalid or dangerous and should not be missed by the player. In case of a building,
		/// this is for example the case, if there is a bad meet need and the bar is to small. In case of a menu button,
		/// this could for example be the case of a new serenity achievment.
		/// </summary>
		public static readonly HighlightType ALERT = new HighlightType("ALERT", 1);
		
		/// <summary>
		/// We should push the player into a specific direction.
		/// </summary>
		public static readonly HighlightType ADVISE = new HighlightType("ADVISE", 2);

		private readonly string _name;
		private readonly int _ordinal;

		private HighlightType(string name, int ordinal) : base()
		{
			_name = name;
			_ordinal = ordinal;
		}
		
		
		/// <summary>
		/// Built from the constants above, so it has to stay declared after them.
		/// </summary>
		private static readonly flash.Vector<HighlightType> sEnumValues = makeEnumValues();

		/// <summary>
		/// Any ordinal outside 0 to 2 throws ArgumentException.
		/// </summary>
		public static HighlightType byOrdinal(int ordinal)
		{
			if (ordinal == HIGHLIGHT.ordinal) {
				return HIGHLIGHT;
			}
			if (ordinal == ALERT.ordinal) {
				return ALERT;
			}
			if (ordinal == ADVISE.ordinal) {
				return ADVISE;
			}
			throw new System.ArgumentException("No HighlightType value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The name must match exactly, in upper case; null input throws NullReferenceException.
		/// </summary>
		public static HighlightType byName(string name)
		{
			if (name.Equals(HIGHLIGHT.name)) {
				return HIGHLIGHT;
			}
			if (name.Equals(ALERT.name)) {
				return ALERT;
			}
			if (name.Equals(ADVISE.name)) {
				return ADVISE;
			}
			throw new System.ArgumentException("No HighlightType value found for name " + name);
		}

		private static flash.Vector<HighlightType> makeEnumValues()
		{
			flash.Vector<HighlightType> enumValues = new flash.Vector<HighlightType>(3);
			enumValues[0] = HIGHLIGHT;
			enumValues[1] = ALERT;
			enumValues[2] = ADVISE;
			return enumValues; 
		}
		
		public static flash.Vector<HighlightType> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		public string name {
			get {
				return _name; 
			}
		}

		public int ordinal {
			get {
				return _ordinal; 
			}
		}

		#region Duplicate Members
		
		public System.Type serializationType()
		{
			return typeof(HighlightType);
		}

		/// <summary>
		/// Constants are singletons, so duplicate hands back the same instance and equality by
		/// reference holds.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}
		
		public bool isDuplicated() 
		{
			return false;
		}
		#endregion
		
		
		#region IExternalizable Members
		
		/// <summary>
		/// No state is written; each constant is identified outside this class.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
		
		#endregion
	}
}

/*
 * Defines three lean states as fixed static instances, each with a name, an ordinal and a
 * persistence id. Lookups by ordinal, name or persistence id compare against each instance in turn
 * and throw ArgumentException when nothing matches. The instances have no serialized body, since
 * writeExternal and readExternal do nothing; the ship VO sends only the ordinal. duplicate returns
 * the same instance, so every copy shares it.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using FluorineFx;
using FluorineFx.AMF3;
using com.alvoria.anno.interserver.data.vo;
using com.alvoria.anno.component;

namespace com.alvoria.anno.interserver.data.vo
{
	/// <summary>
	/// This class is an implementation of the so-called
	/// type-safe enumeration design pattern, which
	/// utilises static read-only instances
	/// and a private constructor (not allowing the creation of instances from outside the class).
	/// </summary>
	public class LeanState : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		//-------------------------------------------------------------
		//
		// name and ordinal
		//
		//------------------------------------------------------------
		private readonly string _name;
		/// <summary>
		/// The ordinal is the wire value the ship VO uses; persistId is kept separately even though
		/// each current value equals its ordinal.
		/// </summary>
		private readonly int _ordinal;
		
		//-------------------------------------------------------------
		//
		// persistId
		//
		// Used for (1) database persistence and (2) as the index for deserialisation
		//
		//------------------------------------------------------------
		private readonly int __persistId;
		
		//-------------------------------------------------------------------
		//
		// Constructor.
		//
		//-------------------------------------------------------------------
		private LeanState(string name, int ordinal, int persistId) 
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__persistId = persistId;
		}
		
		
		/// <summary>
		/// Ordinals and persist ids are assigned by hand and must stay unique, because the lookups
		/// return the first instance that matches.
		/// </summary>
		public static readonly LeanState NONE = new LeanState("NONE", 0, 0);
		public static readonly LeanState SINGLE_TRADE = new LeanState("SINGLE_TRADE", 1, 1);
		public static readonly LeanState LEAN = new LeanState("LEAN", 2, 2);

		
		/// <summary>
		/// This must come after the three constants, because static fields initialize in textual
		/// order; placed above them, makeEnumValues would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<LeanState> sEnumValues = makeEnumValues();

		/// <summary>
		/// byOrdinal(2) fails the first two checks and returns LEAN; byOrdinal(3) falls through to
		/// the throw.
		/// </summary>
		public static LeanState byOrdinal(int ordinal) {
			if (ordinal == NONE.ordinal) {
				return NONE;
			}
			if (ordinal == SINGLE_TRADE.ordinal) {
				return SINGLE_TRADE;
			}
			if (ordinal == LEAN.ordinal) {
				return LEAN;
			}
			throw new System.ArgumentException("No LeanState value found for ordinal " + ordinal);
		}

		/// <summary>
		/// The match is exact and case-sensitive; a null name throws NullReferenceException before
		/// any comparison is made.
		/// </summary>
		public static LeanState byName(string name) {
			if (name.Equals(NONE.name)) {
				return NONE;
			}
			if (name.Equals(SINGLE_TRADE.name)) {
				return SINGLE_TRADE;
			}
			if (name.Equals(LEAN.name)) {
				return LEAN;
			}
			throw new System.ArgumentException("No LeanState value found for name " + name);
		}

		/// <summary>
		/// Checks in the same NONE, SINGLE_TRADE, LEAN order as the other lookups.
		/// </summary>
		public static LeanState byPersistId(int persistId) {
			if (persistId == NONE.persistId) {
				return NONE;
			}
			if (persistId == SINGLE_TRADE.persistId) {
				return SINGLE_TRADE;
			}
			if (persistId == LEAN.persistId) {
				return LEAN;
			}
			throw new System.ArgumentException("No LeanState value found for persistId " + persistId);
		}
		
		private static flash.Vector<LeanState> makeEnumValues() {
			flash.Vector<LeanState> enumValues = new flash.Vector<LeanState>(3);
			enumValues[0] = NONE;
			enumValues[1] = SINGLE_TRADE;
			enumValues[2] = LEAN;
			return enumValues;
		}
		
		/// <summary>
		/// Returns the shared vector itself, so a caller that writes into it changes what every
		/// later caller sees.
		/// </summary>
		public static flash.Vector<LeanState> values() {
			return sEnumValues;
		}
		
		//-----------------------------------------------------
		//
		// toString()
		//
		//-----------------------------------------------------
		public override string toString()
		{
			return name;
		}
		
		//-------------------------------------------------
		//
		// Name
		//
		//-------------------------------------------------
		public string name
		{
			get
			{
				return _name;
			}
		}
		
		//-------------------------------------------------
		//
		// Ordinal
		//
		//-------------------------------------------------
		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}
		
		//-------------------------------------------------
		//
		// PersistId
		//
		//-------------------------------------------------
		public int persistId
		{
			get
			{
				return __persistId;
			}
		}
		
		//-----------------------------------------------------
		//
		// serializationType
		//
		//-----------------------------------------------------
		public System.Type serializationType() 
		{
			return typeof(LeanState);
		}
		
		//------------------------------------------------------------------
		//
		// duplicate()
		//
		// Returns this object because these instances are static.
		//
		//----------------------------------------------------------------
		public VODynamicType duplicate()
		{
			// Returning this keeps each state a singleton, so reference comparisons between
			// original and copy stay true.
			return this;
		}
		
		//-----------------------------------------------------
		//
		// isDuplicated
		//
		//-----------------------------------------------------
		public bool isDuplicated()
		{
			// Reports false because duplicate never creates a new object.
			return false;
		}
		
		//-----------------------------------------------------
		//
		// writeExternal()
		//
		//-----------------------------------------------------
		public void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
		}
		
		//-------------------------------------------------------
		//
		// readExternal()
		//
		//-------------------------------------------------------
		public void readExternal(FluorineFx.AMF3.IDataInput input)
		{
		}
	}
}

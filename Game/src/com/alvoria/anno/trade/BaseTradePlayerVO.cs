/*
 * Extends PlayerInfoVO with an island id and a ship slot entity id, as TradePlayerVO.
 * Serialization, equality and duplication each run the base class step first and then handle the
 * two ints, so the stream layout is the base fields followed by islandId and shipSlotEntityId.
 */
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno;
using FluorineFx.AMF3;
using com.alvoria.anno.map;
using UnityEngine;
namespace com.alvoria.anno.trade
{
	/// <summary>
	/// Class representing Abstract/BaseTradePlayerVO.
	/// You can derive from this class in order to add methods to the value object class.
	/// </summary>
	public abstract class BaseTradePlayerVO : PlayerInfoVO, IExternalizable, Duplicable, VODynamicType
	{
		private int _islandId = 0;
		private int _shipSlotEntityId = 0;

		protected BaseTradePlayerVO() : base()
		{}
		
		
		/// <summary>
		/// Assigns only when the value differs and returns the instance cast to TradePlayerVO for
		/// chaining; no dirty flag is raised here.
		/// </summary>
		public TradePlayerVO setIslandId(int _islandId)
		{
			if (this._islandId != _islandId)
			{
				this._islandId = _islandId;
			}
			return (TradePlayerVO)this;
		}
		
		public int islandId
		{
			get
			{
				return _islandId;
			}
			set
			{
				setIslandId(value);
			}
		}
		
		/// <summary>
		/// Same pattern as setIslandId: assign on change, return the instance for chaining.
		/// </summary>
		public TradePlayerVO setShipSlotEntityId(int _shipSlotEntityId)
		{
			if (this._shipSlotEntityId != _shipSlotEntityId)
			{
				this._shipSlotEntityId = _shipSlotEntityId;
			}
			return (TradePlayerVO)this;
		}
		
		public int shipSlotEntityId
		{
			get
			{
				return _shipSlotEntityId;
			}
			set
			{
				setShipSlotEntityId(value);
			}
		}
		
		
		/// <summary>
		/// Order matters: base fields first, then islandId, then shipSlotEntityId, mirrored exactly
		/// by readExternal.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
			output.writeInt(_islandId);
			output.writeInt(_shipSlotEntityId);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_islandId = input.readInt();
			_shipSlotEntityId = input.readInt();
		}
		
		public override string toString()
		{
			return "TradePlayerVO [" 
						+ "super="
			+ base.toString()
 
				+ ", "
		+ "islandId=" +  _islandId 
				+ ", "
		+ "shipSlotEntityId=" +  _shipSlotEntityId 
				+ "]";
		}
		
		public override bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if (this == obj) 
				return true;
			
			if (obj == null) 
				return false;
			
			// Both the base fields and the two ids must match for equality.
			if (!base.Equals(obj)) 
				return false;
			if (GetType() != obj.GetType()) 
				return false;
			var other = (BaseTradePlayerVO) obj;
			if (_islandId != other._islandId)
				return false;
			if (_shipSlotEntityId != other._shipSlotEntityId)
				return false;
			return true;
		}
		
		/// <summary>
		/// The hash comes from base alone, so the two ids never change it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Creates a fresh TradePlayerVO and fills it through the hooks; duplicateSubclassValues
		/// runs last.
		/// </summary>
		public override VODynamicType duplicate()
		{
			TradePlayerVO duplicate = (TradePlayerVO)InstantiationUtil.Instantiate(typeof(TradePlayerVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Runs the base hooks itself, in the same initialize, copy, subclass order as duplicate,
		/// before copying the two ids.
		/// </summary>
		protected void duplicateValues(TradePlayerVO duplicate)
		{
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._islandId = _islandId;
			duplicate._shipSlotEntityId = _shipSlotEntityId;
		}
		
		protected void initializeDuplicate(TradePlayerVO duplicate)
		{}
		
		protected virtual void duplicateSubclassValues(TradePlayerVO duplicate)
		{}
		
		public override System.Type serializationType()
		{
			return typeof(TradePlayerVO);
		}
		
		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}

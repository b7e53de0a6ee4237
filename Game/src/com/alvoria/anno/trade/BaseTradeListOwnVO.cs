/*
 * Holds a list of TradeInfoVO entries and moves it through the AMF3 IDataOutput and IDataInput
 * streams, with element-wise equality and deep duplication. writeExternal and readExternal share
 * one layout: an int count, then for each entry a null marker and, for present entries, a short
 * class id, a component header when that id is a component, and the entry's own fields. The
 * concrete type is TradeListOwnVO, which setTrades casts to and duplicate creates.
 */
using System;
using ClassType = System.Int16;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno;
using FluorineFx.AMF3;
using com.alvoria.anno.map;
using UnityEngine;
using flash;
namespace com.alvoria.anno.trade
{
	/// <summary>
	/// Class representing Abstract/BaseTradeListOwnVO.
	/// You can derive from this class in order to add methods to the value object class.
	/// </summary>
	public abstract class BaseTradeListOwnVO : IExternalizable, Duplicable, VODynamicType
	{
		
		/// <summary>
		/// Set to true on copies made by duplicate, and read back through isDuplicated.
		/// </summary>
		protected bool duplicated;
		/// <summary>
		/// Starts as an empty vector, so a fresh instance serializes as a count of zero.
		/// </summary>
		private Vector<TradeInfoVO> _trades = new  Vector<TradeInfoVO>() ;

		protected BaseTradeListOwnVO()
		{}
		
		
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Rejects null, and swaps in the new vector only when ListElementEquals finds the contents
		/// differ, so an equal list keeps the old instance; the cast on return needs the runtime
		/// object to be a TradeListOwnVO.
		/// </summary>
		protected TradeListOwnVO setTrades(Vector<TradeInfoVO> _trades)
		{
			if (_trades == null)
			{
				throw new ArgumentException("trades cannot be null");
			}
			
			bool previousSetTrades = false;
			if (this._trades == null)
			{
				if (_trades != null)
				{
					this._trades = _trades;
				}
			}
			else if (previousSetTrades || !SerializationUtils.ListElementEquals(this._trades, _trades))
			{
				this._trades = _trades;
			}
			return (TradeListOwnVO)this;
		}
		
		public Vector<TradeInfoVO> trades
		{
			get
			{
				return _trades;
			}
			set
			{
				setTrades(value);
			}
		}
		
		
		
		public virtual void writeExternal(IDataOutput output)
		{
			if (_trades == null)
			{
				throw new System.ArgumentException("trades cannot be null");
			}
			// The count comes first so readExternal knows how many marker-and-entry groups follow.
			output.writeInt(_trades == null ? 0 : _trades.length);
			if (_trades != null)
			foreach (var _trades_element in _trades)
			{
				// The class id and fields are written only when writeNullableObject returns true;
				// otherwise the entry is the marker alone.
				if (writeNullableObject(_trades_element, output))
				{
					// readExternal passes this short id to isComponent and instantiate to rebuild
					// the right subtype.
					ClassType _trades_className = serializationFactory.getClassIdentifier(_trades_element);
					output.writeShort(_trades_className);
					if (serializationFactory.isComponent(_trades_className))
						((ComponentVO)(object)_trades_element).writeComponentHeader(output);
					_trades_element.writeExternal(output);
				}
			}
		}
		
		public virtual void readExternal(IDataInput input)
		{
			int _tradesNumberOfElements = input.readInt();
			// A negative count is rejected before any entry is read; a count of zero yields an
			// empty vector.
			if (_tradesNumberOfElements < 0)
			{
				throw new ArgumentException("trades count cannot be negative");
			}
			System.Collections.Generic.List<TradeInfoVO> _tradesRead = new System.Collections.Generic.List<TradeInfoVO>();
			for ( int _tradesIndex = 0; _tradesIndex < _tradesNumberOfElements; _tradesIndex++ )
			{
				TradeInfoVO _trades_element = null;
				// Entries whose marker reads false stay null, so a count of 3 with the middle
				// marker false gives [entry, null, entry].
				if (readNullableObject(input))
				{
					short _tradesClassName = input.readShort();
					// Component ids are built by readComponent and others by instantiate; either
					// way the entry then reads its own fields.
					if (serializationFactory.isComponent(_tradesClassName)) 
						_trades_element = (TradeInfoVO) serializationFactory.readComponent(input, _tradesClassName);
					else 
						_trades_element = (TradeInfoVO) serializationFactory.instantiate(_tradesClassName);
                    _trades_element.readExternal(input);
				}
				_tradesRead.Add(_trades_element);
			}
			// Entries are gathered in a List first, then copied by index into a new Vector created
			// with the final count.
			_trades = new  Vector<TradeInfoVO> (_tradesRead.Count);
			for ( int _tradesIndex = 0; _tradesIndex < _tradesRead.Count; _tradesIndex++ )
			{
				_trades[_tradesIndex] = _tradesRead[_tradesIndex];
			}
		}
		
		public virtual string toString()
		{
			return "TradeListOwnVO [" 
		+ "trades=" +  _trades 
				+ "]";
		}
		
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if (this == obj) 
				return true;
			
			if (obj == null) 
				return false;
			
			// Runtime types must match exactly, so an instance of another subclass is never equal,
			// even with the same trades.
			if (GetType() != obj.GetType()) 
				return false;
			var other = (BaseTradeListOwnVO) obj;
			if (_trades == null)
			{
				if (other._trades != null)
					return false;
			}
			else if (!SerializationUtils.ListElementEquals(_trades, other._trades))
				return false;
			return true;
		}
		
		public override int GetHashCode()
		{
			// Hash follows the runtime type, which Equals also compares; the lists and nested
			// objects it compares are left out, so equal instances hash alike.
			return GetType().GetHashCode();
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
		/// Creates a fresh TradeListOwnVO, marks it duplicated, then runs the hooks in order;
		/// duplicateSubclassValues runs last, so overrides see the copied trades.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			TradeListOwnVO duplicate = (TradeListOwnVO)InstantiationUtil.Instantiate(typeof(TradeListOwnVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(TradeListOwnVO duplicate)
		{
			// If _trades is null the copy keeps its own initial empty vector.
			if (_trades != null)
			{
				int _tradescount = _trades.length;
				Vector<TradeInfoVO> tradesDuplicate = new  Vector<TradeInfoVO> (_tradescount) ;
				for (int i = 0; i < _tradescount; i++)
				{
					TradeInfoVO trade = _trades[i];
					// Each non-null entry is duplicated and nulls keep their slot, so [a, null, b]
					// becomes [copy of a, null, copy of b].
					if (trade != null)
					{
						trade = (TradeInfoVO)trade.duplicate();
					}
					tradesDuplicate[i] = trade;
				}
				duplicate._trades = tradesDuplicate;
			}
		}
		
		protected void initializeDuplicate(TradeListOwnVO duplicate)
		{}
		
		protected virtual void duplicateSubclassValues(TradeListOwnVO duplicate)
		{}
		
		public virtual System.Type serializationType()
		{
			return typeof(TradeListOwnVO);
		}
		
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}

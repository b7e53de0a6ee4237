/*
 * Holds a shop overlay definition: a position and a source string, a showcase modifier, and a list
 * of integer shop item entries. Chained set methods return the instance as a
 * ShopOverlayDefinitionVO. writeExternal and readExternal encode these fields as strings and ints
 * in one fixed order with no nested objects, so each side must follow the other exactly. Equals
 * compares all four fields, the list element by element. duplicate builds a new
 * ShopOverlayDefinitionVO that carries a copied list and the duplicated flag.
 */
#pragma warning disable 109

using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.shop
{
	public abstract class BaseShopOverlayDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set only on copies made by duplicate and reported by isDuplicated; no other code in this
		/// class reads it.
		/// </summary>
		protected bool duplicated = false;

		private string _position;
		/// <summary>
		/// Starts empty, so an unset list writes a count of zero instead of failing the null check
		/// in writeExternal.
		/// </summary>
		private flash.Vector<int> _shopItemList = new flash.Vector<int>();
		private int _showcaseModifier;
		private string _source;

		protected BaseShopOverlayDefinitionVO()
		{}
	
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		#region _position
		/// <summary>
		/// Rejects null, and an equal string keeps the held reference. The cast in the return
		/// requires this instance to be a ShopOverlayDefinitionVO.
		/// </summary>
		public ShopOverlayDefinitionVO setPosition(string _position)
		{
			if(_position == null)
			{
				throw new System.ArgumentException("position cannot be null");
			}
			bool changed = false;
			
			if(this._position == null)
			{
				if(_position != null)
				{
					this._position = _position;
				}
			}
			else if(changed || !this._position.Equals(_position))
			{
				this._position = _position;
			}
			return (ShopOverlayDefinitionVO) this;
		}
	
		public string position 
		{
			get { return _position; }
			set { setPosition(value); }
		}
		#endregion

		#region _shopItemList
		/// <summary>
		/// Rejects null, and replaces the held list only when ListElementEquals finds a difference.
		/// When it does replace it, the caller's list itself is stored, so later edits by the
		/// caller show through this object.
		/// </summary>
		public ShopOverlayDefinitionVO setShopItemList(flash.Vector<int> _shopItemList)
		{
			if(_shopItemList == null)
			{
				throw new System.ArgumentException("shopItemList cannot be null");
			}
			bool changed = false;
			
			if(this._shopItemList == null)
			{
				if(_shopItemList != null)
				{
					this._shopItemList = _shopItemList;
				}
			}
			else if(changed || !SerializationUtils.ListElementEquals(this._shopItemList, _shopItemList))
			{
				this._shopItemList = _shopItemList;
			}
			return (ShopOverlayDefinitionVO) this;
		}
	
		public flash.Vector<int> shopItemList 
		{
			get { return _shopItemList; }
			set { setShopItemList(value); }
		}
		#endregion

		#region _showcaseModifier
		public ShopOverlayDefinitionVO setShowcaseModifier(int _showcaseModifier)
		{
			bool changed = false;
			
			if(this._showcaseModifier != _showcaseModifier)
			{
				this._showcaseModifier = _showcaseModifier;
			}
			return (ShopOverlayDefinitionVO) this;
		}
	
		public int showcaseModifier 
		{
			get { return _showcaseModifier; }
			set { setShowcaseModifier(value); }
		}
		#endregion

		#region _source
		public ShopOverlayDefinitionVO setSource(string _source)
		{
			if(_source == null)
			{
				throw new System.ArgumentException("source cannot be null");
			}
			bool changed = false;
			
			if(this._source == null)
			{
				if(_source != null)
				{
					this._source = _source;
				}
			}
			else if(changed || !this._source.Equals(_source))
			{
				this._source = _source;
			}
			return (ShopOverlayDefinitionVO) this;
		}
	
		public string source 
		{
			get { return _source; }
			set { setSource(value); }
		}
		#endregion

		/// <summary>
		/// Throws before writing anything if either string or the list is null. The layout is
		/// position, item count, each item as an int, modifier, then source. For example, the list
		/// [4, 9] writes the count 2 followed by 4 and 9.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if(_position == null)
			{
				throw new System.ArgumentException("position cannot be null");
			}
			if(_shopItemList == null)
			{
				throw new System.ArgumentException("shopItemList cannot be null");
			}
			if(_source == null)
			{
				throw new System.ArgumentException("source cannot be null");
			}
			output.writeUTF(_position);

			int length_shopItemList;
			if(_shopItemList != null)
			{
				length_shopItemList = _shopItemList.length;
			}
			else
			{
				length_shopItemList = 0;
			}
			output.writeInt(length_shopItemList);
	
			for(int i = 0; i < length_shopItemList; i++)
			{
				int value = _shopItemList[i];
				output.writeInt(value);
			}
			output.writeInt(_showcaseModifier);

			output.writeUTF(_source);
		}

		/// <summary>
		/// Reads in the same order writeExternal writes, building a new list sized by the read
		/// count and filling it index by index.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_position = input.readUTF();
	
			int length_shopItemList = input.readInt();
			_shopItemList = new flash.Vector<int>(length_shopItemList);
	
			for(int i = 0; i < length_shopItemList; i++)
			{
				int value = 0;
				value = input.readInt();
				_shopItemList[i] = value;
			}
			_showcaseModifier = input.readInt();

			_source = input.readUTF();
		}

		public virtual string toString()
		{
			return "ShopOverlayDefinitionVO [position=" + _position + ", shopItemList=" + _shopItemList + ", showcaseModifier=" + _showcaseModifier + ", source=" + _source + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
			
		/// <summary>
		/// Requires the exact same runtime type, then compares position, the list elements, the
		/// modifier and the source.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			BaseShopOverlayDefinitionVO other = (BaseShopOverlayDefinitionVO) obj;
			if (_position == null)
			{
				if(other._position != null)
				{
					return false;
				}
			}
			else if(!_position.Equals(other._position))
			{
				return false;
			}

			if (_shopItemList == null)
			{
				if(other._shopItemList != null)
				{
					return false;
				}
			}
			else if(!SerializationUtils.ListElementEquals(_shopItemList, other._shopItemList))
			{
				return false;
			}

			if (_showcaseModifier != other._showcaseModifier)
			{
				return false;
			}
			if (_source == null)
			{
				if(other._source != null)
				{
					return false;
				}
			}
			else if(!_source.Equals(other._source))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares
		/// element by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + (_position == null ? 0 : _position.GetHashCode());
				result = 31 * result + _showcaseModifier;
				result = 31 * result + (_source == null ? 0 : _source.GetHashCode());
				return result;
			}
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

		#region duplication methods
		/// <summary>
		/// Always creates a ShopOverlayDefinitionVO and marks it duplicated. It then runs
		/// initializeDuplicate, the field copy, and duplicateSubclassValues, in that order.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			ShopOverlayDefinitionVO duplicate = (ShopOverlayDefinitionVO) InstantiationUtil.Instantiate(typeof(ShopOverlayDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// The list is copied into a new one of the same length, so edits to either list do not
		/// affect the other. Strings are assigned as the same references.
		/// </summary>
		protected void duplicateValues(ShopOverlayDefinitionVO duplicate)
		{
			duplicate._position = _position;
			if(_shopItemList != null)
			{
				int length = _shopItemList.length;
				flash.Vector<int> __shopItemList = new flash.Vector<int>(length);
				for(int i = 0; i < length; i++)
				{
					int value = _shopItemList[i];
					__shopItemList[i] = value;
				}
				duplicate._shopItemList = __shopItemList;
			}

			duplicate._showcaseModifier = _showcaseModifier;
			duplicate._source = _source;
		}

		protected void initializeDuplicate(ShopOverlayDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Empty hook that subclasses override to copy their own fields; duplicate calls it last.
		/// </summary>
		protected virtual void duplicateSubclassValues(ShopOverlayDefinitionVO duplicate)
		{
		}
		#endregion
		#region cloneable methods
		public virtual System.Type serializationType()
		{
			return typeof(ShopOverlayDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
		#endregion
	}
}

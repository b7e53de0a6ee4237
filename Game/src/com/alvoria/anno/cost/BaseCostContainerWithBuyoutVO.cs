/*
 * Pairs an integer buyout with a required CostContainerVO of standard costs and handles their AMF3
 * externalization, equality and copying. The standard-costs container is serialized
 * polymorphically: a short type id from SerializationFactory, an optional component header, then
 * the container's own fields. readExternal rebuilds the container from that id. setStandardCosts
 * always takes in a duplicated container that is a different object. duplicate gives the copy its
 * own duplicated standard costs rather than a shared reference.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.cost
{
	public abstract class BaseCostContainerWithBuyoutVO : IExternalizable, Duplicable, VODynamicType
	{
		#region instance variables
		protected bool duplicated;

		private int _buyout;
		/// <summary>
		/// Null until set or read; setStandardCosts rejects null, and writeExternal throws while it
		/// is still null.
		/// </summary>
		private CostContainerVO _standardCosts;
		#endregion

		/// <inheritdoc />
		protected BaseCostContainerWithBuyoutVO() { }

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}

		public CostContainerWithBuyoutVO setBuyout(int _buyout)
		{
			bool forceRepeat=false;
			if (this._buyout != _buyout)
			{
				this._buyout = _buyout; 
			
				
			}
			return (CostContainerWithBuyoutVO) this;
		}

		/// <see cref="buyout"/>
		public int buyout
		{
			get { return _buyout; }
			set {setBuyout(value); }
		}

		public CostContainerWithBuyoutVO setStandardCosts(CostContainerVO _standardCosts)
		{
			if(_standardCosts == null)
				throw new System.ArgumentException("standardCosts cannot be null");
			
			bool forceRepeat=false;
			// A duplicated container that is a different object forces replacement even when
			// Equals reports the same contents, while a non-duplicated equal container leaves the
			// current one in place. Example: passing current.duplicate() swaps in the copy, but
			// passing a separately built equal container does not.
			forceRepeat = _standardCosts.isDuplicated() && !(_standardCosts == this._standardCosts);
			if (this._standardCosts == null)
			{
				if (_standardCosts != null)
				{
					this._standardCosts = _standardCosts; 
			
				
				}
			}
			else if (forceRepeat || !this._standardCosts.Equals( _standardCosts) )
			{
				this._standardCosts = _standardCosts; 
			
				
			}
			return (CostContainerWithBuyoutVO) this;
		}

		/// <see cref="standardCosts"/>
		public CostContainerVO standardCosts
		{
			get { return _standardCosts; }
			set {setStandardCosts(value); }
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.writeExternal(FluorineFx.AMF3.IDataOutput)" />
		public virtual void writeExternal(IDataOutput output)
		{
			// Checked before the buyout is written, so a failing call writes nothing.
			if(_standardCosts == null)
				throw new System.ArgumentException("standardCosts cannot be null");
			
			output.writeInt(_buyout); // Primitive
			// No null marker precedes the type id here, unlike list entries in CostContainerVO,
			// and readExternal likewise reads the type id directly.
			short _standardCosts_typeId = serializationFactory.getClassIdentifier(_standardCosts);
			output.writeShort(_standardCosts_typeId);
			if (serializationFactory.isComponent(_standardCosts_typeId))
			{
				((com.alvoria.anno.component.ComponentVO)(object)_standardCosts).writeComponentHeader(output);
			}
			_standardCosts.writeExternal(output); // Reference
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.readExternal(FluorineFx.AMF3.IDataInput)" />
		public virtual void readExternal(IDataInput input)
		{
			_buyout = (input.readInt()); // Primitive
			// Picks readComponent or instantiate by the same isComponent test the writer used,
			// then fills the container with readExternal.
			short _standardCosts_typeId = input.readShort();
			if (serializationFactory.isComponent(_standardCosts_typeId))
			{
				_standardCosts = (CostContainerVO)(object) serializationFactory.readComponent(input, _standardCosts_typeId);
			}
			else
			{
				_standardCosts = (CostContainerVO) serializationFactory.instantiate(_standardCosts_typeId);
			}
			((IExternalizable)_standardCosts).readExternal(input);
		}

		public virtual string toString()
		{
			return "CostContainerWithBuyoutVO [buyout=" + _buyout + ", standardCosts=" + _standardCosts + "]";
		}

		public virtual bool equals(Object obj)
		{
			return Equals(obj);
		}


		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (GetType() != obj.GetType())
				return false;

			BaseCostContainerWithBuyoutVO other = (BaseCostContainerWithBuyoutVO) obj;
			
			if (_buyout != other._buyout)
				return false;
			
			if (_standardCosts == null)
			{
				if (other._standardCosts != null)
					return false;
			}
			else if (!_standardCosts.Equals( other._standardCosts))
				return false;

			return true;
		}

		/// <summary>
		/// Hashes on buyout alone; objects Equal here share a buyout, so equal objects hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return _buyout;
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return serialization.SerializationUtils.readDynamicObject(input);
		}

		/// <returns> a copy of this instance </returns>
		/// <seealso cref="VODynamicType.duplicate()" />
		public virtual VODynamicType duplicate()
		{
			CostContainerWithBuyoutVO result = (CostContainerWithBuyoutVO) serialization.InstantiationUtil.Instantiate(typeof(CostContainerWithBuyoutVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);
			return result;
		}

		protected void duplicateValues(CostContainerWithBuyoutVO duplicate)
		{
			duplicate._buyout = this._buyout;
			// The copy receives its own CostContainerVO duplicate, which in turn duplicates each
			// cost entry.
			if (_standardCosts != null)
				duplicate._standardCosts = (CostContainerVO) _standardCosts.duplicate();
		}

		protected void initializeDuplicate(CostContainerWithBuyoutVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(CostContainerWithBuyoutVO duplicate)
		{
		}

		/// <returns> the runtime type of this instance </returns>
		/// <seealso cref="VODynamicType.serializationType()" />
		public virtual System.Type serializationType()
		{
			return typeof(CostContainerWithBuyoutVO);
		}

		/// <seealso cref="VODynamicType.isDuplicated()" />
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}

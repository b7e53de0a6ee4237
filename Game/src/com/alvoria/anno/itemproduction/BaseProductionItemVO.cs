/*
 * Describes one producible item: flags, levels, costs, icon, id, instant-finish price, item
 * description, name and production time, plus how it is streamed and copied. Setters store a value
 * only when it differs and return the object as ProductionItemVO for chaining. costs, displayIcon,
 * itemDescription and name reject null, while civLevel and visibleLevel accept it. writeExternal
 * checks the required fields and then writes all eleven fields in alphabetical order, with a
 * presence marker for the two nullable strings and a type id plus optional component header for
 * the two nested objects. readExternal reads the same sequence back, and duplicate deep-copies the
 * nested objects into a new ProductionItemVO.
 */
using System;

using com.alvoria.anno.itemproduction;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

#pragma warning disable 0164
#pragma warning disable 0219
#pragma warning disable 0414
#pragma warning disable 0162
#pragma warning disable 0169
#pragma warning disable 0067
#pragma warning disable 0168
#pragma warning disable 0612
#pragma warning disable 1591
#pragma warning disable 1574

namespace com.alvoria.anno.itemproduction
{
	public abstract class BaseProductionItemVO : IExternalizable, Duplicable, VODynamicType
	{		
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// Set only on copies built by duplicate; isDuplicated exposes it.
		/// </summary>
		protected bool duplicated = false;
		
		
		protected BaseProductionItemVO() {
		}

		private bool _abortable;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'abortable'
		/// </summary>
		public ProductionItemVO setAbortable(bool _abortable) {
			
			bool isChanged = false;		
						
			// No dirty flag is raised in this class; a differing value is simply stored.
			if (this._abortable != _abortable) {
				this._abortable = _abortable;
			}
							
			// The cast through object lets the base return its subclass type; it throws
			// InvalidCastException if the runtime type is not ProductionItemVO.
			return (ProductionItemVO)(object)this;
		}
		
		public bool abortable {
			get { return this._abortable; }
			set { setAbortable(value); }
		}

		private string _civLevel;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'civLevel'
		/// </summary>
		public ProductionItemVO setCivLevel(string _civLevel) {
			
			bool isChanged = false;		
			// civLevel may be null: a first value is stored directly, and string.Equals(null) is
			// false, so passing null later clears a held level.
			if (this._civLevel == null) {
				this._civLevel = _civLevel;
			} else
			if (isChanged || !this._civLevel.Equals(_civLevel)) {
				this._civLevel = _civLevel;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public string civLevel {
			get { return this._civLevel; }
			set { setCivLevel(value); }
		}

		private com.alvoria.anno.cost.CostContainerVO _costs;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'costs'
		/// </summary>
		///<exception cref="System.ArgumentException"> </exception>
		public ProductionItemVO setCosts(com.alvoria.anno.cost.CostContainerVO _costs) {
			 
			// Null costs are refused because writeExternal streams the costs without a presence
			// marker.
			if (_costs == null) {
				throw new System.ArgumentException("costs cannot be null");
			}
			
			bool isChanged = false;		
			
			// A duplicated cost container replaces the held one even when Equals says they match,
			// so a copy taken with duplicate is adopted instead of being dropped as unchanged.
			isChanged = _costs.isDuplicated() && _costs != this._costs;
			// With no costs held yet, Equals cannot be called on the field, so the first container
			// is stored directly.
			if (this._costs == null) {
	            if (_costs != null) {
					this._costs = _costs;
				}
			}
			else if (isChanged || !this._costs.Equals(_costs)) {
				this._costs = _costs;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public com.alvoria.anno.cost.CostContainerVO costs {
			get { return this._costs; }
			set { setCosts(value); }
		}

		private string _displayIcon;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'displayIcon'
		/// </summary>
		///<exception cref="System.ArgumentException"> </exception>
		public ProductionItemVO setDisplayIcon(string _displayIcon) {
			 
			// displayIcon and name are written with writeUTF and no marker, so both must be
			// non-null.
			if (_displayIcon == null) {
				throw new System.ArgumentException("displayIcon cannot be null");
			}
			
			bool isChanged = false;		
			if (this._displayIcon == null) {
				this._displayIcon = _displayIcon;
			} else
			if (isChanged || !this._displayIcon.Equals(_displayIcon)) {
				this._displayIcon = _displayIcon;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public string displayIcon {
			get { return this._displayIcon; }
			set { setDisplayIcon(value); }
		}

		private int _id;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'id'
		/// </summary>
		public ProductionItemVO setId(int _id) {
			
			bool isChanged = false;		
						
			// Plain ints and bools are compared with != and stored only when different; the stored
			// result is the same either way.
			if (this._id != _id) {
				this._id = _id;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public int id {
			get { return this._id; }
			set { setId(value); }
		}

		private int _instantFinishCost;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'instantFinishCost'
		/// </summary>
		public ProductionItemVO setInstantFinishCost(int _instantFinishCost) {
			
			bool isChanged = false;		
						
			if (this._instantFinishCost != _instantFinishCost) {
				this._instantFinishCost = _instantFinishCost;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public int instantFinishCost {
			get { return this._instantFinishCost; }
			set { setInstantFinishCost(value); }
		}

		private com.alvoria.anno.item.ItemDescriptionVO _itemDescription;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'itemDescription'
		/// </summary>
		///<exception cref="System.ArgumentException"> </exception>
		public ProductionItemVO setItemDescription(com.alvoria.anno.item.ItemDescriptionVO _itemDescription) {
			 
			if (_itemDescription == null) {
				throw new System.ArgumentException("itemDescription cannot be null");
			}
			
			bool isChanged = false;		
			
			// Same rule as setCosts: a duplicated description is adopted even when it is equal by
			// value.
			isChanged = _itemDescription.isDuplicated() && _itemDescription != this._itemDescription;
			if (this._itemDescription == null) {
	            if (_itemDescription != null) {
					this._itemDescription = _itemDescription;
				}
			}
			else if (isChanged || !this._itemDescription.Equals(_itemDescription)) {
				this._itemDescription = _itemDescription;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public com.alvoria.anno.item.ItemDescriptionVO itemDescription {
			get { return this._itemDescription; }
			set { setItemDescription(value); }
		}

		private string _name;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'name'
		/// </summary>
		///<exception cref="System.ArgumentException"> </exception>
		public ProductionItemVO setName(string _name) {
			 
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			
			bool isChanged = false;		
			if (this._name == null) {
				this._name = _name;
			} else
			if (isChanged || !this._name.Equals(_name)) {
				this._name = _name;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public string name {
			get { return this._name; }
			set { setName(value); }
		}

		private bool _producible;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'producible'
		/// </summary>
		public ProductionItemVO setProducible(bool _producible) {
			
			bool isChanged = false;		
						
			if (this._producible != _producible) {
				this._producible = _producible;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public bool producible {
			get { return this._producible; }
			set { setProducible(value); }
		}

		private int _productionTime;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'productionTime'
		/// </summary>
		public ProductionItemVO setProductionTime(int _productionTime) {
			
			bool isChanged = false;		
						
			if (this._productionTime != _productionTime) {
				this._productionTime = _productionTime;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public int productionTime {
			get { return this._productionTime; }
			set { setProductionTime(value); }
		}

		private string _visibleLevel;
		
		/// <summary>
		/// Return 'ProductionItemVO' with the 'visibleLevel'
		/// </summary>
		public ProductionItemVO setVisibleLevel(string _visibleLevel) {
			
			bool isChanged = false;		
			// visibleLevel follows civLevel: null is allowed and clears a held value.
			if (this._visibleLevel == null) {
				this._visibleLevel = _visibleLevel;
			} else
			if (isChanged || !this._visibleLevel.Equals(_visibleLevel)) {
				this._visibleLevel = _visibleLevel;
			}
							
			return (ProductionItemVO)(object)this;
		}
		
		public string visibleLevel {
			get { return this._visibleLevel; }
			set { setVisibleLevel(value); }
		}
		
		
		public virtual void writeExternal(IDataOutput output) {
			
			// All four required fields are checked before anything is written, so a failed call
			// leaves the stream untouched.
			if (_costs == null) {
				throw new System.ArgumentException("costs cannot be null");
			}
			if (_displayIcon == null) {
				throw new System.ArgumentException("displayIcon cannot be null");
			}
			if (_itemDescription == null) {
				throw new System.ArgumentException("itemDescription cannot be null");
			}
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
						
			// Fields go out in alphabetical order; readExternal reads them back in the same order,
			// so any change must be made on both sides.
			output.writeBoolean(this._abortable);
			
			// writeNullableObject writes a presence marker and returns true only for a non-null
			// level, and only then does the string follow.
			if(writeNullableObject(this._civLevel, output)) {
				output.writeUTF(this._civLevel);
			}
			
			// The short type id lets the reader pick the class; component types add a header
			// before the body.
			short costsTypeId = serializationFactory.getClassIdentifier(this._costs);
			output.writeShort(costsTypeId);
    		if (serializationFactory.isComponent(costsTypeId)) {
        		((ComponentVO)(object)this._costs).writeComponentHeader(output);
            }
            this._costs.writeExternal(output);
			
			output.writeUTF(this._displayIcon);
			
			output.writeInt(this._id);
			
			output.writeInt(this._instantFinishCost);
			
			short itemDescriptionTypeId = serializationFactory.getClassIdentifier(this._itemDescription);
			output.writeShort(itemDescriptionTypeId);
       		if (serializationFactory.isComponent(itemDescriptionTypeId)) {
            	((ComponentVO)(object)this._itemDescription).writeComponentHeader(output);
            }
            this._itemDescription.writeExternal(output);
			
			output.writeUTF(this._name);
			
			output.writeBoolean(this._producible);
			
			output.writeInt(this._productionTime);
			
			if(writeNullableObject(this._visibleLevel, output)) {
				output.writeUTF(this._visibleLevel);
			}
			
		}
		
		public virtual void readExternal(IDataInput input) {
			
			this._abortable = input.readBoolean();
			
			// When the marker says absent the field keeps its current value, which is null on a
			// fresh instance.
			if(readNullableObject(input)) {
				this._civLevel = input.readUTF();
			}
			
			short costsTypeId = input.readShort();
			// Component types come from readComponent, which handles the header, and other types
			// from instantiate; both then read their own body.
			if (serializationFactory.isComponent(costsTypeId)) {
				this._costs = (com.alvoria.anno.cost.CostContainerVO)(object)serializationFactory.readComponent(input, costsTypeId);
			} else {
				this._costs = (com.alvoria.anno.cost.CostContainerVO)(object)serializationFactory.instantiate(costsTypeId);
			}
			((IExternalizable)this._costs).readExternal(input);
			
			this._displayIcon = input.readUTF();
			
			this._id = input.readInt();
			
			this._instantFinishCost = input.readInt();
			
			short itemDescriptionTypeId = input.readShort();
			if (serializationFactory.isComponent(itemDescriptionTypeId)) {
				this._itemDescription = (com.alvoria.anno.item.ItemDescriptionVO)(object)serializationFactory.readComponent(input, itemDescriptionTypeId);
			} else {
				this._itemDescription = (com.alvoria.anno.item.ItemDescriptionVO)(object)serializationFactory.instantiate(itemDescriptionTypeId);
			}
			((IExternalizable)this._itemDescription).readExternal(input);
			
			this._name = input.readUTF();
			
			this._producible = input.readBoolean();
			
			this._productionTime = input.readInt();
			
			if(readNullableObject(input)) {
				this._visibleLevel = input.readUTF();
			}
			
		}
		
		public virtual string toString() {
			
			return "ProductionItemVO [" +  
				 "abortable=" + this._abortable + ", " +  
				 "civLevel=" + this._civLevel + ", " +  
				 "costs=" + this._costs + ", " +  
				 "displayIcon=" + this._displayIcon + ", " +  
				 "id=" + this._id + ", " +  
				 "instantFinishCost=" + this._instantFinishCost + ", " +  
				 "itemDescription=" + this._itemDescription + ", " +  
				 "name=" + this._name + ", " +  
				 "producible=" + this._producible + ", " +  
				 "productionTime=" + this._productionTime + ", " +  
				 "visibleLevel=" + this._visibleLevel + "]";
		}
		
		public virtual bool equals(object obj) {
			return Equals(obj);
        }
		
		/// <summary>
		/// The exact runtime type must match, then every field is compared, with a null string or
		/// object equal only to null.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			var other = (BaseProductionItemVO)obj;
			
			if (this._abortable != other._abortable)
				return false;
			if (this._civLevel == null) {
				if (other._civLevel != null)
					return false;
			} else if (!this._civLevel.Equals(other._civLevel))
				return false;
			if (this._costs == null) {
				if (other._costs != null)
					return false;
			} else if (!this._costs.Equals(other._costs))
				return false;
			if (this._displayIcon == null) {
				if (other._displayIcon != null)
					return false;
			} else if (!this._displayIcon.Equals(other._displayIcon))
				return false;
			if (this._id != other._id)
				return false;
			if (this._instantFinishCost != other._instantFinishCost)
				return false;
			if (this._itemDescription == null) {
				if (other._itemDescription != null)
					return false;
			} else if (!this._itemDescription.Equals(other._itemDescription))
				return false;
			if (this._name == null) {
				if (other._name != null)
					return false;
			} else if (!this._name.Equals(other._name))
				return false;
			if (this._producible != other._producible)
				return false;
			if (this._productionTime != other._productionTime)
				return false;
			if (this._visibleLevel == null) {
				if (other._visibleLevel != null)
					return false;
			} else if (!this._visibleLevel.Equals(other._visibleLevel))
				return false;
						
			return true;
		}
		
		/// <summary>
		/// The hash combines the fields compared in Equals.
		/// </summary>
		public override int GetHashCode() {
			// unchecked lets the 31-based sums wrap on overflow instead of throwing; with
			// abortable true and everything else null or zero, the first step gives 17*31+1 = 528
			// and a null civLevel then gives 528*31 = 16368.
			unchecked {
				int result = 17;
				result = 31 * result + (this._abortable ? 1 : 0);
				result = 31 * result + (this._civLevel == null ? 0 : this._civLevel.GetHashCode());
				result = 31 * result + (this._costs == null ? 0 : this._costs.GetHashCode());
				result = 31 * result + (this._displayIcon == null ? 0 : this._displayIcon.GetHashCode());
				// id, instantFinishCost and productionTime enter the hash as their raw int values.
				result = 31 * result + this._id;
				result = 31 * result + this._instantFinishCost;
				result = 31 * result + (this._itemDescription == null ? 0 : this._itemDescription.GetHashCode());
				result = 31 * result + (this._name == null ? 0 : this._name.GetHashCode());
				result = 31 * result + (this._producible ? 1 : 0);
				result = 31 * result + this._productionTime;
				result = 31 * result + (this._visibleLevel == null ? 0 : this._visibleLevel.GetHashCode());
				return result;
			}
		}
		
		protected bool writeNullableObject(object value, IDataOutput output) {
			return ((SerializationUtils.writeNullableObject(value, output))); 
		}
		
        protected bool readNullableObject(IDataInput input) {
			return ((SerializationUtils.readNullableObject(input)));   
		}
		
        protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}

        protected VODynamicType readDynamicObject(IDataInput input) {
			return ((SerializationUtils.readDynamicObject(input)));
		}
		
		public virtual VODynamicType duplicate() {
			// Always builds a ProductionItemVO; fields of a subclass are left to
			// duplicateSubclassValues.
			ProductionItemVO result = (ProductionItemVO)(object)InstantiationUtil.Instantiate(typeof(ProductionItemVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);
			return result;
		}

		/// <summary>
		///  Copies the values of this instance to.
		///  <param name="duplicate"> the duplicate instance </param> 
		/// </summary>
		protected void duplicateValues(ProductionItemVO duplicate) {
			// Plain values and strings are copied as they are, while costs and itemDescription are
			// duplicated so the copy owns separate nested objects; a null nested field stays at
			// the copy's default.
			duplicate._abortable = this._abortable;
			duplicate._civLevel = this._civLevel;
			if (this._costs != null) {
				duplicate._costs = (com.alvoria.anno.cost.CostContainerVO)(object)this._costs.duplicate();
			}
			duplicate._displayIcon = this._displayIcon;
			duplicate._id = this._id;
			duplicate._instantFinishCost = this._instantFinishCost;
			if (this._itemDescription != null) {
				duplicate._itemDescription = (com.alvoria.anno.item.ItemDescriptionVO)(object)this._itemDescription.duplicate();
			}
			duplicate._name = this._name;
			duplicate._producible = this._producible;
			duplicate._productionTime = this._productionTime;
			duplicate._visibleLevel = this._visibleLevel;
		}
		
		/// <summary>
		///  Initializes the values of the duplicate instance.
		///  <param name="duplicate"> the duplicate instance </param> 
		/// </summary>
		protected void initializeDuplicate(ProductionItemVO duplicate) {
		}
		
		/// <summary>
		/// Copies the values of the subclass of this instance to <param name="duplicate"></param>. This method must be implemented
		/// by each subclass. The default implementation does nothing.
		///  <param name="duplicate"> the duplicate instance </param> 
		/// </summary>
		protected virtual void duplicateSubclassValues(ProductionItemVO duplicate) {
		}

        /// <summary>
        /// Reports the concrete ProductionItemVO type.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(ProductionItemVO);
        }

        public virtual bool isDuplicated() {
            return duplicated;
        }

	}

}

/*
 * Describes a production facility by name together with its list of production items, and converts
 * it to and from an AMF3 data stream. Setters reject null and store the passed value only when it
 * differs, comparing the list element by element. writeExternal writes the name, the item count
 * and then each item as a null marker, type id, optional component header and body. readExternal
 * reads the same sequence back into a new vector. duplicate creates a ProductionConfigurationVO
 * and deep-copies every non-null item while keeping null slots.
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
	public abstract class BaseProductionConfigurationVO : IExternalizable, Duplicable, VODynamicType
	{		
		/// <summary>
		/// Shared factory that maps items to short type ids while writing and builds instances from
		/// those ids while reading.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
		
		protected bool duplicated = false;
		
		
		protected BaseProductionConfigurationVO() {
		}

		private string _productionFacilityName;
		
		/// <summary>
		/// Return 'ProductionConfigurationVO' with the 'productionFacilityName'
		/// </summary>
		///<exception cref="System.ArgumentException"> </exception>
		public ProductionConfigurationVO setProductionFacilityName(string _productionFacilityName) {
			 
			// Null names are refused here, so writeExternal's null check only trips for an object
			// that never received a name.
			if (_productionFacilityName == null) {
				throw new System.ArgumentException("productionFacilityName cannot be null");
			}
			
			bool isChanged = false;		
			// The first name is stored directly; later names replace it only when they differ by
			// string value.
			if (this._productionFacilityName == null) {
				this._productionFacilityName = _productionFacilityName;
			} else
			if (isChanged || !this._productionFacilityName.Equals(_productionFacilityName)) {
				this._productionFacilityName = _productionFacilityName;
			}
							
			return (ProductionConfigurationVO)(object)this;
		}
		
		public string productionFacilityName {
			get { return this._productionFacilityName; }
			set { setProductionFacilityName(value); }
		}

		/// <summary>
		/// Starts as an empty vector, so a fresh instance writes a count of zero instead of failing
		/// the null check.
		/// </summary>
		private flash.Vector<ProductionItemVO> _productionItems = new flash.Vector<ProductionItemVO>();
		
		/// <summary>
		/// Return 'ProductionConfigurationVO' with the 'productionItems'
		/// </summary>
		///<exception cref="System.ArgumentException"> </exception>
		public ProductionConfigurationVO setProductionItems(flash.Vector<ProductionItemVO> _productionItems) {
			 
			if (_productionItems == null) {
				throw new System.ArgumentException("productionItems cannot be null");
			}
			
			bool isChanged = false;		
			if (this._productionItems == null) {
				this._productionItems = _productionItems;
			} else
			if (isChanged || !SerializationUtils.ListElementEquals<ProductionItemVO>(this._productionItems, _productionItems)) {
				this._productionItems = _productionItems;
			}
							
			return (ProductionConfigurationVO)(object)this;
		}
		
		public flash.Vector<ProductionItemVO> productionItems {
			get { return this._productionItems; }
			set { setProductionItems(value); }
		}
		
		
		public virtual void writeExternal(IDataOutput output) {
			
			if (_productionFacilityName == null) {
				throw new System.ArgumentException("productionFacilityName cannot be null");
			}
			if (_productionItems == null) {
				throw new System.ArgumentException("productionItems cannot be null");
			}
						
			// Name first, then the count; readExternal depends on this order.
			output.writeUTF(this._productionFacilityName);
			
			output.writeInt(this._productionItems == null ? 0 : this._productionItems.length);
			if(this._productionItems != null) {
				foreach (var _productionItemsElement in this._productionItems) {
					// writeNullableObject writes a presence marker and returns whether the value
					// is non-null; for items [A, null] the stream holds count 2, A's marker, type
					// id and body, then only a marker for the null slot.
					if(writeNullableObject(_productionItemsElement, output)) {
						short _productionItemsElementTypeId = serializationFactory.getClassIdentifier(_productionItemsElement);
						output.writeShort(_productionItemsElementTypeId);
	           			if (serializationFactory.isComponent(_productionItemsElementTypeId)) {
	               			((ComponentVO)(object)_productionItemsElement).writeComponentHeader(output);
	               		}
	               		_productionItemsElement.writeExternal(output);
	       			}
				}
			}
			
			
		}
		
		public virtual void readExternal(IDataInput input) {
			
			// Replaces any previous name and list instead of merging with them.
			this._productionFacilityName = input.readUTF();
			
			int _productionItems_length = input.readInt();
			// The vector is sized to the read count and every index is assigned, with null for
			// slots whose marker said absent.
			this._productionItems = new flash.Vector<ProductionItemVO>(_productionItems_length);
            for (int _productionItemsIndex = 0; _productionItemsIndex < _productionItems_length; _productionItemsIndex++) {
            	ProductionItemVO _productionItemsElement = null;
            	if(readNullableObject(input)) {
					short _productionItemsElement_TypeId = input.readShort();
					// Component types go through readComponent for their header; other types come
					// from instantiate, and both then read their own body.
					if (serializationFactory.isComponent(_productionItemsElement_TypeId)) {
						_productionItemsElement = (ProductionItemVO)(object)serializationFactory.readComponent(input, _productionItemsElement_TypeId);
					} else {
						_productionItemsElement = (ProductionItemVO)(object)serializationFactory.instantiate(_productionItemsElement_TypeId);
					}
					((IExternalizable)_productionItemsElement).readExternal(input);
				}
                this._productionItems[_productionItemsIndex] = _productionItemsElement;
			}
			
			
		}
		
		public virtual string toString() {
			
			return "ProductionConfigurationVO [" +  
				 "productionFacilityName=" + this._productionFacilityName + ", " +  
				 "productionItems=" + this._productionItems + "]";
		}
		
		public virtual bool equals(object obj) {
			return Equals(obj);
        }
		
		/// <summary>
		/// Requires the exact same runtime type; the name is compared by value and the lists
		/// element by element.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			var other = (BaseProductionConfigurationVO)obj;
			
			if (this._productionFacilityName == null) {
				if (other._productionFacilityName != null)
					return false;
			} else if (!this._productionFacilityName.Equals(other._productionFacilityName))
				return false;
			if (this._productionItems == null) {
				if (other._productionItems != null)
					return false;
			} else if (!SerializationUtils.ListElementEquals<ProductionItemVO>(this._productionItems, other._productionItems))
				return false;
						
			return true;
		}
		
		/// <summary>
		/// The hash uses the facility name, which Equals also compares.
		/// </summary>
		public override int GetHashCode() {
			// Configurations with the same name but different items share a hash and are told
			// apart by Equals.
			return this._productionFacilityName == null ? 0 : this._productionFacilityName.GetHashCode();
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
			ProductionConfigurationVO result = (ProductionConfigurationVO)(object)InstantiationUtil.Instantiate(typeof(ProductionConfigurationVO));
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
		protected void duplicateValues(ProductionConfigurationVO duplicate) {
			// Strings are immutable, so the name is shared; the list is rebuilt with each non-null
			// item duplicated and nulls kept, so the copy owns its items.
			duplicate._productionFacilityName = this._productionFacilityName;
			if (this._productionItems != null) {
				var _productionItems_length = this._productionItems.length;
				var _productionItems_copy = new flash.Vector<ProductionItemVO>(_productionItems_length);
				for (var _productionItemsIndex = 0; _productionItemsIndex < _productionItems_length; _productionItemsIndex++) {
					var _productionItems_value = this._productionItems[_productionItemsIndex];
					if (_productionItems_value != null) {
						_productionItems_value = (ProductionItemVO)(object)_productionItems_value.duplicate();
					}
					_productionItems_copy[_productionItemsIndex] = _productionItems_value;
				}
				duplicate._productionItems = _productionItems_copy;
			}
		}
		
		/// <summary>
		///  Initializes the values of the duplicate instance.
		///  <param name="duplicate"> the duplicate instance </param> 
		/// </summary>
		protected void initializeDuplicate(ProductionConfigurationVO duplicate) {
		}
		
		/// <summary>
		/// Copies the values of the subclass of this instance to <param name="duplicate"></param>. This method must be implemented
		/// by each subclass. The default implementation does nothing.
		///  <param name="duplicate"> the duplicate instance </param> 
		/// </summary>
		protected virtual void duplicateSubclassValues(ProductionConfigurationVO duplicate) {
		}

        /// <summary>
        /// Reports the concrete ProductionConfigurationVO type.
        /// </summary>
        public virtual System.Type serializationType() {
            return typeof(ProductionConfigurationVO);
        }

        /// <summary>
        /// True only for instances produced by duplicate.
        /// </summary>
        public virtual bool isDuplicated() {
            return duplicated;
        }

	}

}

/*
 * Holds the start and finish times, pending count and nested order of one item production, on top
 * of a ComponentVO. Each setter stores a value only when it differs and then calls
 * setDirtyFlagFor_MODIFIED, so setting the same value again leaves the flag alone. writeExternal
 * and readExternal stream the inherited component data first and then four fields, in an order
 * both sides must share. duplicate builds a fresh ItemProductionVO, marks it duplicated and
 * deep-copies the nested order. setItemProductionOrderVO treats a duplicated order as changed even
 * when it compares equal.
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
	public abstract class BaseItemProductionVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{		
		/// <summary>
		/// Set only on instances built by duplicate; isDuplicated returns it so an owning object's
		/// setter can tell a fresh copy from the value it already holds.
		/// </summary>
		protected bool duplicated = false;
		
		
		protected BaseItemProductionVO()
			: base() {
		}

		private double _finishTime;
		
		/// <summary>
		/// Return 'ItemProductionVO' with the 'finishTime'
		/// </summary>
		public ItemProductionVO setFinishTime(double _finishTime) {
			
			bool isChanged = false;		
						
			// Only a differing value is stored and flagged, so writing 120.0 over 120.0 leaves the
			// component's modified state untouched.
			if (this._finishTime != _finishTime) {
				this._finishTime = _finishTime;
				setDirtyFlagFor_MODIFIED();
			}
							
			// The cast succeeds only when the runtime object is an ItemProductionVO, which lets
			// calls be chained on the concrete type; otherwise it throws InvalidCastException.
			return (ItemProductionVO)this;
		}
		
		public double finishTime {
			get { return this._finishTime; }
			set { setFinishTime(value); }
		}

        private ItemProductionOrderVO _itemProductionOrderVO;
		
		/// <summary>
		/// Return 'ItemProductionVO' with the 'itemProductionOrderVO'
		/// </summary>
		///<exception cref="System.ArgumentException"> </exception>
		public ItemProductionVO setItemProductionOrderVO(ItemProductionOrderVO _itemProductionOrderVO) {
			 
			// Null is rejected before any state changes, which keeps the non-null order that
			// writeExternal requires.
			if (_itemProductionOrderVO == null) {
				throw new System.ArgumentException("itemProductionOrderVO cannot be null");
			}
			
			bool isChanged = false;		
			
			// A duplicated order counts as a change even if Equals reports it equal, so a copy
			// made by duplicate replaces the held reference and marks the component modified
			// instead of being ignored.
			isChanged = _itemProductionOrderVO.isDuplicated() && _itemProductionOrderVO != this._itemProductionOrderVO;
			// On first assignment the held field is null, so Equals cannot be called on it and the
			// incoming order is stored directly.
			if (this._itemProductionOrderVO == null) {
	            if (_itemProductionOrderVO != null) {
					this._itemProductionOrderVO = _itemProductionOrderVO;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (isChanged || !this._itemProductionOrderVO.Equals(_itemProductionOrderVO)) {
				this._itemProductionOrderVO = _itemProductionOrderVO;
				setDirtyFlagFor_MODIFIED();
			}
							
			return (ItemProductionVO)this;
		}
		
		public ItemProductionOrderVO itemProductionOrderVO {
			get { return this._itemProductionOrderVO; }
			set { setItemProductionOrderVO(value); }
		}

		private int _pendingCollection;
		
		/// <summary>
		/// Return 'ItemProductionVO' with the 'pendingCollection'
		/// </summary>
		public ItemProductionVO setPendingCollection(int _pendingCollection) {
			
			bool isChanged = false;		
						
			if (this._pendingCollection != _pendingCollection) {
				this._pendingCollection = _pendingCollection;
				setDirtyFlagFor_MODIFIED();
			}
							
			return (ItemProductionVO)this;
		}
		
		public int pendingCollection {
			get { return this._pendingCollection; }
			set { setPendingCollection(value); }
		}

		private double _startTime;
		
		/// <summary>
		/// Return 'ItemProductionVO' with the 'startTime'
		/// </summary>
		public ItemProductionVO setStartTime(double _startTime) {
			
			bool isChanged = false;		
						
			if (this._startTime != _startTime) {
				this._startTime = _startTime;
				setDirtyFlagFor_MODIFIED();
			}
							
			return (ItemProductionVO)this;
		}
		
		public double startTime {
			get { return this._startTime; }
			set { setStartTime(value); }
		}
		
		
		public override void writeExternal(IDataOutput output) {
			
			// Fails before base.writeExternal, so nothing reaches the stream when the nested order
			// is missing.
			if (_itemProductionOrderVO == null) {
				throw new System.ArgumentException("itemProductionOrderVO cannot be null");
			}
			
			// Inherited component data comes first; readExternal reads in the same order, and
			// reordering either side shifts every later field.
			base.writeExternal(output);
									
			output.writeDouble(this._finishTime);
			
			// The short type id tells the reader which class to create; component types also write
			// a component header ahead of the body.
			short itemProductionOrderVOTypeId = serializationFactory.getClassIdentifier(this._itemProductionOrderVO);
			output.writeShort(itemProductionOrderVOTypeId);
       		if (serializationFactory.isComponent(itemProductionOrderVOTypeId)) {
            	((ComponentVO)(object)this._itemProductionOrderVO).writeComponentHeader(output);
            }
            this._itemProductionOrderVO.writeExternal(output);
			
			output.writeInt(this._pendingCollection);
			
			output.writeDouble(this._startTime);
			
		}
		
		public override void readExternal(IDataInput input) {
			
			// Mirrors writeExternal: base data, finishTime, order type id, order body,
			// pendingCollection, startTime.
			base.readExternal(input);
			
			this._finishTime = input.readDouble();
			
			short itemProductionOrderVOTypeId = input.readShort();
			// Component types are created through readComponent, which handles their header;
			// others come from instantiate, and both then read their own body.
			if (serializationFactory.isComponent(itemProductionOrderVOTypeId)) {
				this._itemProductionOrderVO = (ItemProductionOrderVO)(object)serializationFactory.readComponent(input, itemProductionOrderVOTypeId);
			} else {
				this._itemProductionOrderVO = (ItemProductionOrderVO)(object)serializationFactory.instantiate(itemProductionOrderVOTypeId);
			}
			((IExternalizable)this._itemProductionOrderVO).readExternal(input);
			
			this._pendingCollection = input.readInt();
			
			this._startTime = input.readDouble();
			
		}
		
		public override string toString() {
			
			return "ItemProductionVO [" + "super=" + base.toString() + ", " +  
				 "finishTime=" + this._finishTime + ", " +  
				 "itemProductionOrderVO=" + this._itemProductionOrderVO + ", " +  
				 "pendingCollection=" + this._pendingCollection + ", " +  
				 "startTime=" + this._startTime + "]";
		}
		
		public override bool equals(object obj) {
			return Equals(obj);
        }
		
		/// <summary>
		/// base.Equals runs before the exact type check, so inherited component state must match
		/// too; a null order equals only a null order.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (!base.Equals(obj))
			{
				return false;
			}
			if (GetType() != obj.GetType())
				return false;
			var other = (BaseItemProductionVO)obj;
			
			if (this._finishTime != other._finishTime)
				return false;
			if (this._itemProductionOrderVO == null) {
				if (other._itemProductionOrderVO != null)
					return false;
			} else if (!this._itemProductionOrderVO.Equals(other._itemProductionOrderVO))
				return false;
			if (this._pendingCollection != other._pendingCollection)
				return false;
			if (this._startTime != other._startTime)
				return false;
						
			return true;
		}
		
		public override int GetHashCode() {
			// Only the inherited hash is used, so the fields of this class do not change it.
			return base.GetHashCode();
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
		
		public override VODynamicType duplicate() {
			// Always creates an ItemProductionVO whatever the runtime subclass;
			// duplicateSubclassValues is where subclass fields get copied.
			ItemProductionVO result = (ItemProductionVO)(object)InstantiationUtil.Instantiate(typeof(ItemProductionVO));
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
		protected void duplicateValues(ItemProductionVO duplicate) {
			// The nested order is copied through its own duplicate, so the copy shares no order
			// object with this instance; a null order leaves the copy's field at its default.
			base.duplicateValues(duplicate);
			duplicate._finishTime = this._finishTime;
			if (this._itemProductionOrderVO != null) {
				duplicate._itemProductionOrderVO = (ItemProductionOrderVO)(object)this._itemProductionOrderVO.duplicate();
			}
			duplicate._pendingCollection = this._pendingCollection;
			duplicate._startTime = this._startTime;
		}
		
		/// <summary>
		///  Initializes the values of the duplicate instance.
		///  <param name="duplicate"> the duplicate instance </param> 
		/// </summary>
		protected void initializeDuplicate(ItemProductionVO duplicate) {
		}
		
		/// <summary>
		/// Copies the values of the subclass of this instance to <param name="duplicate"></param>. This method must be implemented
		/// by each subclass. The default implementation does nothing.
		///  <param name="duplicate"> the duplicate instance </param> 
		/// </summary>
		protected virtual void duplicateSubclassValues(ItemProductionVO duplicate) {
		}

        /// <summary>
        /// Reports the concrete ItemProductionVO type rather than this abstract base.
        /// </summary>
        public override System.Type serializationType() {
            return typeof(ItemProductionVO);
        }

        public override bool isDuplicated() {
            return duplicated;
        }

	}

}

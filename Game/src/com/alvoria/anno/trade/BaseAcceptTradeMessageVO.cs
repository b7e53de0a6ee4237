/*
 * Trade message that extends GeneralTradeMessageVO with one required InterServerDataID object.
 * Because that field's concrete class can vary, writeExternal first writes a short class
 * identifier from the serialization factory, plus a component header when the factory marks the
 * class as a component, and then the object's own data. readExternal uses that identifier to
 * create the right instance before letting it read its own fields. The setter and the writer
 * reject null, and duplication deep-copies the object instead of sharing it.
 */
using System;


using com.alvoria.anno.component;
using com.alvoria.anno.interserver.data.vo;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trade {

	public abstract class BaseAcceptTradeMessageVO : global::com.alvoria.anno.trade.GeneralTradeMessageVO, global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType  {


		private global::com.alvoria.anno.interserver.data.vo.InterServerDataID _interserverId = default(global::com.alvoria.anno.interserver.data.vo.InterServerDataID);

		protected BaseAcceptTradeMessageVO() {
		}

		public global::com.alvoria.anno.trade.AcceptTradeMessageVO setInterserverId(global::com.alvoria.anno.interserver.data.vo.InterServerDataID _interserverId) {
			if(_interserverId == null) {
				throw new System.ArgumentException("interserverId cannot be null");
			}
			bool setterThis = false;			
			// An incoming object that is itself a duplicate and differs by != from the stored one
			// forces replacement even if Equals says they match, so a fresh copy takes the stored
			// object's place.
			setterThis = _interserverId.isDuplicated() && _interserverId != this._interserverId;
			if(this._interserverId == null) {
				if (_interserverId != null) {
					this._interserverId = _interserverId;			
				}
			}
			else if (setterThis || !this._interserverId.Equals(_interserverId)) {
				this._interserverId = _interserverId;			
			}
			return (global::com.alvoria.anno.trade.AcceptTradeMessageVO) this;
		}
		public global::com.alvoria.anno.interserver.data.vo.InterServerDataID interserverId {
			get { return _interserverId;  }
			set { setInterserverId(value); }
		}





		
		public override void writeExternal(global::FluorineFx.AMF3.IDataOutput output)  {
			if(_interserverId == null) {
				throw new System.ArgumentException("interserverId cannot be null");
			}

			base.writeExternal(output);
			// readExternal uses this identifier to pick the concrete class, so the factory must
			// map it back to the same type when reading.
			short __interserverId = BaseGeneralTradeMessageVO.serializationFactory.getClassIdentifier(_interserverId);
			output.writeShort(__interserverId);
			// Component classes get a header before their fields; readExternal sends those
			// identifiers through readComponent instead of instantiate, keeping the two paths in
			// step.
			if (BaseGeneralTradeMessageVO.serializationFactory.isComponent(__interserverId)) {
				((global::com.alvoria.anno.component.ComponentVO)(object) _interserverId).writeComponentHeader(output);
			}
			_interserverId.writeExternal(output);
		}
		
		public override void readExternal(global::FluorineFx.AMF3.IDataInput input)  {
			base.readExternal(input);
			short __interserverId;
			__interserverId = input.readShort();
			if (BaseGeneralTradeMessageVO.serializationFactory.isComponent(__interserverId)) {
				// readComponent takes the component path for identifiers the factory marks as
				// components.
				_interserverId = (global::com.alvoria.anno.interserver.data.vo.InterServerDataID) BaseGeneralTradeMessageVO.serializationFactory.readComponent(input, __interserverId);
			}
			else {
				// Other identifiers are only instantiated; in both branches the new object then
				// reads its own fields from the stream.
				_interserverId = (global::com.alvoria.anno.interserver.data.vo.InterServerDataID) BaseGeneralTradeMessageVO.serializationFactory.instantiate(__interserverId);
			}
			_interserverId.readExternal(input);
		}
		
		public override string toString() {
			return "AcceptTradeMessageVO [super=" + base.toString() + ", interserverId=" + _interserverId + "]";
		}



		
		public override bool equals(System.Object obj) {
			return Equals(obj);
		}
		
		public override bool Equals(System.Object obj) {

			if(this == obj) return true;
			if(obj == null) return false;
			if(!base.Equals(obj)) return false;
			if(GetType() != obj.GetType()) return false;
			
			BaseAcceptTradeMessageVO other = (BaseAcceptTradeMessageVO) obj;

			if(_interserverId == null) {
				if(other._interserverId != null) return false;
			}
			else if(!_interserverId.Equals(other._interserverId)) return false;

			return true;
		}
		
		public override int GetHashCode() {
			// Hash is left to the base, so interserverId never affects it.
			return base.GetHashCode();
		}
		
		public override global::com.alvoria.anno.VODynamicType duplicate() {
			global::com.alvoria.anno.trade.AcceptTradeMessageVO duplicate = (global::com.alvoria.anno.trade.AcceptTradeMessageVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.trade.AcceptTradeMessageVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(AcceptTradeMessageVO duplicate) {
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			// Deep copy: the InterServerDataID is duplicated rather than shared, and a null source
			// leaves the copy's field null.
			if(_interserverId != null) {
				duplicate._interserverId = (global::com.alvoria.anno.interserver.data.vo.InterServerDataID) _interserverId.duplicate();
			}
		}

		protected void initializeDuplicate(AcceptTradeMessageVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(AcceptTradeMessageVO duplicate) {
		}

		public override global::System.Type serializationType() {
			return typeof(global::com.alvoria.anno.trade.AcceptTradeMessageVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}
	}	

}

/*
 * Trade message that adds one int, an AI trader entity id, on top of GeneralTradeMessageVO. The id
 * is written after the base message's data and read back from the same position. Equality needs
 * the base to agree and the id to match, while hashing is left entirely to the base.
 */
using System;


using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trade {

	public abstract class BaseAcceptNPCTradeMessageVO : global::com.alvoria.anno.trade.GeneralTradeMessageVO, global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType  {


		/// <summary>
		/// Starts at -1, so a message whose id was never set serializes -1 rather than 0.
		/// </summary>
		private int _aiTraderEntityId = -1;

		protected BaseAcceptNPCTradeMessageVO() {
		}

		public global::com.alvoria.anno.trade.AcceptNPCTradeMessageVO setAiTraderEntityId(int _aiTraderEntityId) {
			bool setterThis = false;			
			// Stores only on change and raises no dirty flag.
			if(this._aiTraderEntityId != _aiTraderEntityId) {
				this._aiTraderEntityId = _aiTraderEntityId;			
			}
			return (global::com.alvoria.anno.trade.AcceptNPCTradeMessageVO) this;
		}
		public int aiTraderEntityId {
			get { return _aiTraderEntityId;  }
			set { setAiTraderEntityId(value); }
		}





		
		public override void writeExternal(global::FluorineFx.AMF3.IDataOutput output)  {
			base.writeExternal(output);
			output.writeInt(_aiTraderEntityId);
		}
		
		public override void readExternal(global::FluorineFx.AMF3.IDataInput input)  {
			base.readExternal(input);
			_aiTraderEntityId = input.readInt();
		}
		
		public override string toString() {
			return "AcceptNPCTradeMessageVO [super=" + base.toString() + ", aiTraderEntityId=" + _aiTraderEntityId + "]";
		}



		
		public override bool equals(System.Object obj) {
			return Equals(obj);
		}
		
		public override bool Equals(System.Object obj) {

			if(this == obj) return true;
			if(obj == null) return false;
			if(!base.Equals(obj)) return false;
			if(GetType() != obj.GetType()) return false;
			
			BaseAcceptNPCTradeMessageVO other = (BaseAcceptNPCTradeMessageVO) obj;

			if(_aiTraderEntityId != other._aiTraderEntityId) return false;

			return true;
		}
		
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		public override global::com.alvoria.anno.VODynamicType duplicate() {
			global::com.alvoria.anno.trade.AcceptNPCTradeMessageVO duplicate = (global::com.alvoria.anno.trade.AcceptNPCTradeMessageVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.trade.AcceptNPCTradeMessageVO));
			// duplicated is inherited here, since this class declares no field of that name.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Runs the base's three duplication steps on the new copy and then copies the id.
		/// duplicate calls this between its own empty initializeDuplicate and the subclass hook.
		/// </summary>
		protected void duplicateValues(AcceptNPCTradeMessageVO duplicate) {
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._aiTraderEntityId = _aiTraderEntityId;
		}

		protected void initializeDuplicate(AcceptNPCTradeMessageVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(AcceptNPCTradeMessageVO duplicate) {
		}

		public override global::System.Type serializationType() {
			return typeof(global::com.alvoria.anno.trade.AcceptNPCTradeMessageVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}
	}	

}

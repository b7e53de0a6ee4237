/*
 * Component value object holding an AI trade record: an amount, a cost, a definition id and a
 * required trader id string. Each setter that actually changes a field calls
 * setDirtyFlagFor_MODIFIED from ComponentVO, so unchanged assignments never mark the component
 * modified. Serialization and duplication hand off to ComponentVO first and then write or copy
 * these four fields, so the base data always comes first on the wire.
 */
using System;


using com.alvoria.anno.component;
using com.alvoria.anno.interserver.data;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trade {

	public abstract class BaseAITradeVO : global::com.alvoria.anno.component.ComponentVO, global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType  {

		/// <summary>
		/// Set only on the copy made by duplicate; isDuplicated returns it.
		/// </summary>
		protected bool duplicated = false;

		private double _amount = default(double);
		private double _costs = default(double);
		private int _definitionId = default(int);
		private string _traderId = default(string);

		protected BaseAITradeVO() {
		}

		public global::com.alvoria.anno.trade.AITradeVO setAmount(double _amount) {
			bool setterThis = false;			
			if(this._amount != _amount) {
				this._amount = _amount;			
				// The flag is raised only after the inequality check passes, so repeating the same
				// value leaves the component clean.
				setDirtyFlagFor_MODIFIED();			
			}
			return (global::com.alvoria.anno.trade.AITradeVO) this;
		}
		public double amount {
			get { return _amount;  }
			set { setAmount(value); }
		}

		public global::com.alvoria.anno.trade.AITradeVO setCosts(double _costs) {
			bool setterThis = false;			
			// costs compares bit patterns, so assigning -0.0 over 0.0 counts as a change and flags
			// modified, while amount uses numeric !=, under which those two are equal and nothing
			// is flagged.
			if(System.BitConverter.DoubleToInt64Bits(this._costs) != System.BitConverter.DoubleToInt64Bits(_costs)) {
				this._costs = _costs;			
				setDirtyFlagFor_MODIFIED();			
			}
			return (global::com.alvoria.anno.trade.AITradeVO) this;
		}
		public double costs {
			get { return _costs;  }
			set { setCosts(value); }
		}

		public global::com.alvoria.anno.trade.AITradeVO setDefinitionId(int _definitionId) {
			bool setterThis = false;			
			if(this._definitionId != _definitionId) {
				this._definitionId = _definitionId;			
				setDirtyFlagFor_MODIFIED();			
			}
			return (global::com.alvoria.anno.trade.AITradeVO) this;
		}
		public int definitionId {
			get { return _definitionId;  }
			set { setDefinitionId(value); }
		}

		public global::com.alvoria.anno.trade.AITradeVO setTraderId(string _traderId) {
			if(_traderId == null) {
				throw new System.ArgumentException("traderId cannot be null");
			}
			bool setterThis = false;			
			// The first non-null trader id always flags modified; after that only a string that
			// Equals reports as different does.
			if(this._traderId == null) {
				if (_traderId != null) {
					this._traderId = _traderId;			
					setDirtyFlagFor_MODIFIED();			
				}
			}
			else if (setterThis || !this._traderId.Equals(_traderId)) {
				this._traderId = _traderId;			
				setDirtyFlagFor_MODIFIED();			
			}
			return (global::com.alvoria.anno.trade.AITradeVO) this;
		}
		public string traderId {
			get { return _traderId;  }
			set { setTraderId(value); }
		}





		
		/// <summary>
		/// A null traderId is rejected before base.writeExternal runs, so this call writes nothing
		/// for an incomplete object.
		/// </summary>
		public override void writeExternal(global::FluorineFx.AMF3.IDataOutput output)  {
			if(_traderId == null) {
				throw new System.ArgumentException("traderId cannot be null");
			}

			// ComponentVO's data goes first, and readExternal reads the base part first in the
			// same order.
			base.writeExternal(output);
			output.writeDouble(_amount);
			output.writeDouble(_costs);
			output.writeInt(_definitionId);
			output.writeUTF(_traderId);
		}
		
		/// <summary>
		/// Fields are assigned directly, so reading never calls the setters or raises the dirty
		/// flag in this class.
		/// </summary>
		public override void readExternal(global::FluorineFx.AMF3.IDataInput input)  {
			base.readExternal(input);

			_amount = input.readDouble();
			_costs = input.readDouble();
			_definitionId = input.readInt();
			_traderId = input.readUTF();
		}
		
		public override string toString() {
			return "AITradeVO [super=" + base.toString() + ", amount=" + _amount + ", costs=" + _costs + ", definitionId=" + _definitionId + ", traderId=" + _traderId + "]";
		}



		
		public override bool equals(System.Object obj) {
			return Equals(obj);
		}
		
		public override bool Equals(System.Object obj) {

			if(this == obj) return true;
			if(obj == null) return false;
			// ComponentVO's part must match before the runtime types and these four fields are
			// compared.
			if(!base.Equals(obj)) return false;
			if(GetType() != obj.GetType()) return false;
			
			BaseAITradeVO other = (BaseAITradeVO) obj;

			if(_amount != other._amount) return false;
			if(System.BitConverter.DoubleToInt64Bits(_costs) != System.BitConverter.DoubleToInt64Bits(other._costs)) return false;
			if(_definitionId != other._definitionId) return false;
			if(_traderId == null) {
				if(other._traderId != null) return false;
			}
			else if(!_traderId.Equals(other._traderId)) return false;

			return true;
		}
		
		/// <summary>
		/// Hash comes only from ComponentVO, so these four fields never change it. Equal objects
		/// still hash alike because equality also requires base.Equals.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		protected bool writeNullableObject(global::System.Object value, global::FluorineFx.AMF3.IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(global::FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(global::com.alvoria.anno.VODynamicType value, global::FluorineFx.AMF3.IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected global::com.alvoria.anno.VODynamicType readDynamicObject(global::FluorineFx.AMF3.IDataInput input) {
			VODynamicType type;
			type = SerializationUtils.readDynamicObject(input);
			return type;
		}
		
		/// <summary>
		/// Creates an AITradeVO, marks it duplicated, copies ComponentVO state and then these four
		/// fields, and finally runs the subclass hook.
		/// </summary>
		public override global::com.alvoria.anno.VODynamicType duplicate() {
			global::com.alvoria.anno.trade.AITradeVO duplicate = (global::com.alvoria.anno.trade.AITradeVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.trade.AITradeVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Base state is copied before this class's fields; the traderId string reference is
		/// shared, not cloned.
		/// </summary>
		protected void duplicateValues(AITradeVO duplicate) {
			base.duplicateValues(duplicate);
			duplicate._amount = _amount;
			duplicate._costs = _costs;
			duplicate._definitionId = _definitionId;
			duplicate._traderId = _traderId;
		}

		protected void initializeDuplicate(AITradeVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(AITradeVO duplicate) {
		}

		public override global::System.Type serializationType() {
			return typeof(global::com.alvoria.anno.trade.AITradeVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}
	}	

}

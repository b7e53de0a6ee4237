/*
 * Holds a produced amount and a server tick as two doubles, with fluent setters that the
 * properties route through. The values travel over AMF3 as two raw doubles in a fixed order.
 * Equality and hashing both use the same pair of values. duplicate() builds a new
 * ProductionStatistic, flags it as a copy, copies both doubles, and then runs a virtual hook so
 * subclasses can copy their own state.
 */
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.production {
	/// <summary>
	/// Base for ProductionStatistic; setters and duplicate() cast to that subclass.
	/// </summary>
	public abstract class BaseProductionStatistic : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {

		/// <summary>
		/// Only duplicate() sets this flag, and only on the copy. Serialization does not carry it,
		/// so an instance filled by readExternal keeps the value it was constructed with.
		/// </summary>
		protected bool duplicated;

		private double _producedAmount;

		private double _serverTick;

		protected BaseProductionStatistic () {
		}

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}


		/// <summary>
		/// Comparison uses double !=, so NaN is always seen as changed and gets reassigned on every
		/// call.
		/// </summary>
		public ProductionStatistic setProducedAmount (double _producedAmount) {
			bool ignoreEquals = false;
			if(this._producedAmount != _producedAmount) {
				this._producedAmount = _producedAmount;
			}
			return (ProductionStatistic)this;
		}

		public double producedAmount { 
			get { return _producedAmount; } 
			// Assigning through the property goes through setProducedAmount, so both paths return
			// the same result and use the same comparison.
			set { setProducedAmount(value); } 
		}


		public ProductionStatistic setServerTick (double _serverTick) {
			bool ignoreEquals = false;
			if(this._serverTick != _serverTick) {
				this._serverTick = _serverTick;
			}
			return (ProductionStatistic)this;
		}

		public double serverTick { 
			get { return _serverTick; } 
			set { setServerTick(value); } 
		}

		/// <summary>
		/// Two 8-byte doubles, amount then tick; readExternal reads them in this order.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			output.writeDouble(_producedAmount);
			output.writeDouble(_serverTick);
		}

		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			_producedAmount = input.readDouble();
			_serverTick = input.readDouble();
		}

		public virtual string toString() {
			return "ProductionStatistic [producedAmount=" + _producedAmount + ", serverTick=" + _serverTick + "]";
		}

		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// Exact-type match plus bitwise double comparison; two instances holding NaN are never
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Checking for the same reference first makes an instance equal to itself, even when a
			// field is NaN.
			if(this == obj) {
				return true;
			}
			if(obj == null) {
				return false;
			}
			// Comparing the exact runtime types means a subclass instance never equals an instance
			// of another type, even when both doubles match.
			if(GetType() != obj.GetType()) {
				return false;
			}
			BaseProductionStatistic that = (BaseProductionStatistic)obj;
			if(_producedAmount != that._producedAmount) {
				return false;
			}
			if(_serverTick != that._serverTick) {
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			unchecked {
				// The unchecked block lets the multiply and add wrap on overflow instead of
				// throwing, so large double hashes still produce a value.
				return _producedAmount.GetHashCode() * 31 + _serverTick.GetHashCode();
			}
		}
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>
		/// All fields are value types, so copying them gives a full independent copy.
		/// </summary>
		public virtual VODynamicType duplicate() {
			// The copy is always created as ProductionStatistic, whatever the runtime type of this
			// instance.
			var copy = (ProductionStatistic)InstantiationUtil.Instantiate(typeof(ProductionStatistic));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			// This runs last, after the base doubles are already copied, so an override can rely
			// on them being set.
			duplicateSubclassValues(copy);
			return copy;
		}

		protected void duplicateValues(ProductionStatistic duplicate) {
			duplicate._producedAmount = _producedAmount;
			duplicate._serverTick = _serverTick;
		}

		protected void initializeDuplicate(ProductionStatistic duplicate) {
		}

		protected virtual void duplicateSubclassValues(ProductionStatistic duplicate) {
		}

		/// <summary>
		/// This reports ProductionStatistic as the serialization type, the same type duplicate()
		/// instantiates.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(ProductionStatistic);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
		
	}
}

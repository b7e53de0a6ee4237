/*
 * Holds a click animation name and eight doubles, four factor and four offset values named for the
 * alpha, blue, green and red channels, and carries them through AMF3 externalization, value
 * equality and copying. Values come in through fluent setters or the matching properties.
 * writeExternal sends them out as one UTF string followed by eight floats, and readExternal reads
 * them back in the same order. Equals and GetHashCode use the same nine fields and compare doubles
 * through SerializationUtils.FloatToBinaryInt, so objects that are equal also hash the same.
 * duplicate builds a fresh WallyBaseDefinitionVO, marks it as duplicated, and then runs the
 * initialize, copy and subclass hooks in that order.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trigger;
using com.alvoria.anno.wally;
using FluorineFx.AMF3;
namespace com.alvoria.anno.wally {
	/// <summary>
	/// Every fluent setter, duplicate and serializationType name WallyBaseDefinitionVO explicitly.
	/// The setters cast this to that type, so they throw InvalidCastException on any instance whose
	/// runtime type is not WallyBaseDefinitionVO or derived from it.
	/// </summary>
	public abstract class BaseWallyBaseDefinitionVO : IExternalizable, Duplicable, VODynamicType  {
	/// <summary>
	/// Set to true only inside duplicate, on the new copy. Objects built any other way, including
	/// through readExternal, keep the default false.
	/// </summary>
	protected bool duplicated = false;
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}

		private String _clickAnimation;
		/// <summary>
		/// Rejects null with ArgumentException before touching the field, so once set, the field
		/// cannot return to null through this path. The value is stored when the field is still
		/// null or when Equals reports a different string.
		/// </summary>
		public WallyBaseDefinitionVO setClickAnimation(String _clickAnimation) {
			if (_clickAnimation==null) throw new System.ArgumentException("clickAnimation cannot be null");
			bool changed = false;
			if (this._clickAnimation==null) {
				if (_clickAnimation!=null)
					this._clickAnimation=_clickAnimation;
			} else {
				if (changed || !this._clickAnimation.Equals(_clickAnimation))
					this._clickAnimation=_clickAnimation;
			}
			// Returns the same instance so calls can be chained, for example
			// setClickAnimation(a).setFactorAlpha(1.0).
			return (WallyBaseDefinitionVO)this;
		}
		public String clickAnimation {
				get {return _clickAnimation;}
				set {setClickAnimation(value);}
		}

		private Double _factorAlpha;
		/// <summary>
		/// The factor and offset setters all follow this pattern. The change test goes through
		/// SerializationUtils.FloatToBinaryInt rather than ==, the same comparison Equals uses.
		/// </summary>
		public WallyBaseDefinitionVO setFactorAlpha(Double _factorAlpha) {
			if (SerializationUtils.FloatToBinaryInt(this._factorAlpha) != SerializationUtils.FloatToBinaryInt(_factorAlpha))
				this._factorAlpha=_factorAlpha;
			return (WallyBaseDefinitionVO)this;
		}
		public Double factorAlpha {
				get {return _factorAlpha;}
				set {setFactorAlpha(value);}
		}

		private Double _factorBlue;
		public WallyBaseDefinitionVO setFactorBlue(Double _factorBlue) {
			if (SerializationUtils.FloatToBinaryInt(this._factorBlue) != SerializationUtils.FloatToBinaryInt(_factorBlue))
				this._factorBlue=_factorBlue;
			return (WallyBaseDefinitionVO)this;
		}
		public Double factorBlue {
				get {return _factorBlue;}
				set {setFactorBlue(value);}
		}

		private Double _factorGreen;
		public WallyBaseDefinitionVO setFactorGreen(Double _factorGreen) {
			if (SerializationUtils.FloatToBinaryInt(this._factorGreen) != SerializationUtils.FloatToBinaryInt(_factorGreen))
				this._factorGreen=_factorGreen;
			return (WallyBaseDefinitionVO)this;
		}
		public Double factorGreen {
				get {return _factorGreen;}
				set {setFactorGreen(value);}
		}

		private Double _factorRed;
		public WallyBaseDefinitionVO setFactorRed(Double _factorRed) {
			if (SerializationUtils.FloatToBinaryInt(this._factorRed) != SerializationUtils.FloatToBinaryInt(_factorRed))
				this._factorRed=_factorRed;
			return (WallyBaseDefinitionVO)this;
		}
		public Double factorRed {
				get {return _factorRed;}
				set {setFactorRed(value);}
		}

		private Double _offsetAlpha;
		public WallyBaseDefinitionVO setOffsetAlpha(Double _offsetAlpha) {
			if (SerializationUtils.FloatToBinaryInt(this._offsetAlpha) != SerializationUtils.FloatToBinaryInt(_offsetAlpha))
				this._offsetAlpha=_offsetAlpha;
			return (WallyBaseDefinitionVO)this;
		}
		public Double offsetAlpha {
				get {return _offsetAlpha;}
				set {setOffsetAlpha(value);}
		}

		private Double _offsetBlue;
		public WallyBaseDefinitionVO setOffsetBlue(Double _offsetBlue) {
			if (SerializationUtils.FloatToBinaryInt(this._offsetBlue) != SerializationUtils.FloatToBinaryInt(_offsetBlue))
				this._offsetBlue=_offsetBlue;
			return (WallyBaseDefinitionVO)this;
		}
		public Double offsetBlue {
				get {return _offsetBlue;}
				set {setOffsetBlue(value);}
		}

		private Double _offsetGreen;
		public WallyBaseDefinitionVO setOffsetGreen(Double _offsetGreen) {
			if (SerializationUtils.FloatToBinaryInt(this._offsetGreen) != SerializationUtils.FloatToBinaryInt(_offsetGreen))
				this._offsetGreen=_offsetGreen;
			return (WallyBaseDefinitionVO)this;
		}
		public Double offsetGreen {
				get {return _offsetGreen;}
				set {setOffsetGreen(value);}
		}

		private Double _offsetRed;
		public WallyBaseDefinitionVO setOffsetRed(Double _offsetRed) {
			if (SerializationUtils.FloatToBinaryInt(this._offsetRed) != SerializationUtils.FloatToBinaryInt(_offsetRed))
				this._offsetRed=_offsetRed;
			return (WallyBaseDefinitionVO)this;
		}
		public Double offsetRed {
				get {return _offsetRed;}
				set {setOffsetRed(value);}
		}

		/// <summary>
		/// The null check runs before any write, so a missing clickAnimation throws without putting
		/// partial data on the stream. The field order here is the wire format and must match
		/// readExternal exactly.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			if (_clickAnimation==null) throw new System.ArgumentException("clickAnimation cannot be null");
			output.writeUTF(_clickAnimation);
			// Each double is narrowed to a float, so a round trip keeps only single precision. A
			// factor of 0.1 comes back from readExternal as 0.100000001490116..., the nearest
			// float widened to double.
			output.writeFloat((float)_factorAlpha);
			output.writeFloat((float)_factorBlue);
			output.writeFloat((float)_factorGreen);
			output.writeFloat((float)_factorRed);
			output.writeFloat((float)_offsetAlpha);
			output.writeFloat((float)_offsetBlue);
			output.writeFloat((float)_offsetGreen);
			output.writeFloat((float)_offsetRed);
		}

		/// <summary>
		/// Assigns fields directly rather than through the setters, so none of the setters' null
		/// check applies to incoming data.
		/// </summary>
		public virtual void readExternal(IDataInput input) {
			_clickAnimation = input.readUTF();
			_factorAlpha = input.readFloat();
			_factorBlue = input.readFloat();
			_factorGreen = input.readFloat();
			_factorRed = input.readFloat();
			_offsetAlpha = input.readFloat();
			_offsetBlue = input.readFloat();
			_offsetGreen = input.readFloat();
			_offsetRed = input.readFloat();
		}

		public virtual String toString() {
			return "WallyBaseDefinitionVO [clickAnimation="+_clickAnimation+", factorAlpha="+_factorAlpha+", factorBlue="+_factorBlue+", factorGreen="+_factorGreen+", factorRed="+_factorRed+", offsetAlpha="+_offsetAlpha+", offsetBlue="+_offsetBlue+", offsetGreen="+_offsetGreen+", offsetRed="+_offsetRed+"]";
		}
		public virtual bool equals(Object obj) {
			return Equals(obj);
		}
		/// <summary>
		/// A field-by-field value comparison. The nine fields checked are the same nine that
		/// GetHashCode mixes.
		/// </summary>
		public override bool Equals(Object obj) {
			if (this==obj) 
				return true;
			if (obj==null) 
				return false;
			// Requires exactly the same runtime type, so a subclass instance never equals one of
			// this exact type, even when all fields match.
			if (GetType() != obj.GetType()) 
				return false;
			BaseWallyBaseDefinitionVO instance = (BaseWallyBaseDefinitionVO)obj;
			if (_clickAnimation==null) {
				if (instance._clickAnimation!=null) 
					return false;
			} else {
				if (!_clickAnimation.Equals(instance._clickAnimation)) 
					return false;
			}
			// Doubles are compared through SerializationUtils.FloatToBinaryInt, the same function
			// GetHashCode uses. This keeps equal objects hashing the same.
			if (SerializationUtils.FloatToBinaryInt(_factorAlpha) != SerializationUtils.FloatToBinaryInt(instance._factorAlpha)) 
				return false;
			if (SerializationUtils.FloatToBinaryInt(_factorBlue) != SerializationUtils.FloatToBinaryInt(instance._factorBlue)) 
				return false;
			if (SerializationUtils.FloatToBinaryInt(_factorGreen) != SerializationUtils.FloatToBinaryInt(instance._factorGreen)) 
				return false;
			if (SerializationUtils.FloatToBinaryInt(_factorRed) != SerializationUtils.FloatToBinaryInt(instance._factorRed)) 
				return false;
			if (SerializationUtils.FloatToBinaryInt(_offsetAlpha) != SerializationUtils.FloatToBinaryInt(instance._offsetAlpha)) 
				return false;
			if (SerializationUtils.FloatToBinaryInt(_offsetBlue) != SerializationUtils.FloatToBinaryInt(instance._offsetBlue)) 
				return false;
			if (SerializationUtils.FloatToBinaryInt(_offsetGreen) != SerializationUtils.FloatToBinaryInt(instance._offsetGreen)) 
				return false;
			if (SerializationUtils.FloatToBinaryInt(_offsetRed) != SerializationUtils.FloatToBinaryInt(instance._offsetRed)) 
				return false;
			return true;
		}



		/// <summary>
		/// Starts at 17 and, for each field in turn, multiplies by 31 and adds that field's
		/// contribution. A null clickAnimation adds 0. The unchecked block lets overflow wrap
		/// around instead of throwing.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int hash = 17;
				hash = hash * 31 + (_clickAnimation==null ? 0 : _clickAnimation.GetHashCode());
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_factorAlpha);
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_factorBlue);
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_factorGreen);
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_factorRed);
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_offsetAlpha);
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_offsetBlue);
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_offsetGreen);
				hash = hash * 31 + SerializationUtils.FloatToBinaryInt(_offsetRed);
				return hash;
			}
		}


			protected bool writeNullableObject(Object value, IDataOutput output) {
			   return SerializationUtils.writeNullableObject(value, output);
			}

			protected bool readNullableObject(IDataInput input) {
			   return SerializationUtils.readNullableObject(input);
			}

			protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			   	SerializationUtils.writeDynamicObject(value, output);
			}

			protected VODynamicType readDynamicObject(IDataInput input) {
			   return SerializationUtils.readDynamicObject(input);
			}

			/// <summary>
			/// Always instantiates WallyBaseDefinitionVO itself, not GetType(). Steps run in a
			/// fixed order: flag, then initializeDuplicate, then the field copy, then the subclass
			/// hook, so the hook sees the base fields already copied.
			/// </summary>
			public virtual VODynamicType duplicate() {
				WallyBaseDefinitionVO copy = (WallyBaseDefinitionVO)InstantiationUtil.Instantiate(typeof(WallyBaseDefinitionVO));
				// Set on the copy only. The source object's own flag is left unchanged.
				copy.duplicated = true;
				initializeDuplicate(copy);
				duplicateValues(copy);
				duplicateSubclassValues(copy);
				return copy;
			}

			/// <summary>
			/// Copies the nine fields directly, bypassing the setters. The string reference is
			/// shared with the source, not duplicated.
			/// </summary>
			protected void duplicateValues(WallyBaseDefinitionVO duplicate) {
			   duplicate._clickAnimation = _clickAnimation;
			   duplicate._factorAlpha = _factorAlpha;
			   duplicate._factorBlue = _factorBlue;
			   duplicate._factorGreen = _factorGreen;
			   duplicate._factorRed = _factorRed;
			   duplicate._offsetAlpha = _offsetAlpha;
			   duplicate._offsetBlue = _offsetBlue;
			   duplicate._offsetGreen = _offsetGreen;
			   duplicate._offsetRed = _offsetRed;
			}

			protected void initializeDuplicate(WallyBaseDefinitionVO duplicate) {
			}


			/// <summary>
			/// Does nothing here. An override can copy extra state after duplicateValues has run.
			/// </summary>
			protected virtual void duplicateSubclassValues(WallyBaseDefinitionVO duplicate) {
			}


			/// <summary>
			/// Reports WallyBaseDefinitionVO whatever the runtime type, unless a subclass overrides
			/// it.
			/// </summary>
			public virtual System.Type serializationType() {
			   return typeof(WallyBaseDefinitionVO);
			}

			public virtual bool isDuplicated() {
			   return duplicated;
			}
	}
}

/*
 * Pairs a RetryReason with the ServerCallVO it applies to and moves both through an AMF3 data
 * stream. writeExternal sends the reason as its int ordinal and the call as a short class key, an
 * optional component header and the call's body. readExternal reads them in the same order and
 * maps the ordinal back with RetryReason.byOrdinal. Setters reject null and return the concrete
 * RetryRequestVO for chaining, and duplicate keeps the reason reference while deep-copying the
 * call.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.communication {
	public abstract class BaseRetryRequestVO : IExternalizable, Duplicable, VODynamicType {

		#region The following code is generated
		#region Declarations
		protected bool duplicated;

		/// <summary>
		/// Both fields start null, so writeExternal throws until each has been set or read.
		/// </summary>
		private RetryReason _errorCode;
		private ServerCallVO _request;
		#endregion

		#region Serializer
		protected static SerializationFactory serializationFactory { get { return SerializationFactory.INSTANCE; } }
		#endregion

		#region Getters and Setters
		public RetryRequestVO setErrorCode(RetryReason _errorCode) {
			if (_errorCode == null) {
				throw new System.ArgumentException("errorCode cannot be null");
			}
			bool shouldSet = false;
			if (this._errorCode == null) {
				if (_errorCode != null) {
					this._errorCode = _errorCode;
					
				}
			} else {
				// An argument that Equals the held reason is not stored, and the existing
				// reference is kept.
				if (shouldSet || !this._errorCode.Equals(_errorCode)) {
					this._errorCode = _errorCode;
					
				}
			}

			return ((RetryRequestVO) this);
		}
		public RetryReason errorCode { 
			get { return _errorCode; } 
			set {setErrorCode(value);}
     	}	

		public RetryRequestVO setRequest(ServerCallVO _request) {
			if (_request == null) {
				throw new System.ArgumentException("request cannot be null");
			}
			bool shouldSet = false;
			// A duplicated call held under a different reference replaces the current one even if
			// Equals matches. Otherwise an equal call is ignored.
			shouldSet = _request.isDuplicated() && (_request != this._request);

			if (this._request == null) {
				if (_request != null) {
					this._request = _request;
					
				}
			} else {
				if (shouldSet || !this._request.Equals(_request)) {
					this._request = _request;
					
				}
			}

			return ((RetryRequestVO) this);
		}
		public ServerCallVO request { 
			get { return _request; } 
			set {setRequest(value);}
     	}	

		#endregion

		public virtual void writeExternal(IDataOutput output) {
			if (_errorCode == null) {
				throw new System.ArgumentException("errorCode cannot be null");
			}
			if (_request == null) {
				throw new System.ArgumentException("request cannot be null");
			}
			// The reason travels as its ordinal, so both ends must agree on RetryReason's ordinal
			// numbering for byOrdinal to return the same value.
			output.writeInt(_errorCode.ordinal);
			short request_key = serializationFactory.getClassIdentifier(_request);
			output.writeShort(request_key);
			// No presence check comes before the key, so the request must be non-null when writing
			// and is always read back.
			if (serializationFactory.isComponent(request_key)) {
				((com.alvoria.anno.component.ComponentVO)(object) _request).writeComponentHeader(output);
			}

			_request.writeExternal(output);
		}

		public virtual void readExternal(IDataInput input) {
			_errorCode = RetryReason.byOrdinal(input.readInt());
			short request_key = input.readShort();
			// Component keys are built by readComponent from the stream and other keys by plain
			// instantiation. In both cases the body is then read into the new object.
			if (serializationFactory.isComponent(request_key)) {
				_request = (ServerCallVO) serializationFactory.readComponent(input, request_key);
			} else {
				_request = (ServerCallVO) serializationFactory.instantiate(request_key);
			}
			_request.readExternal(input);
		}

		#region Java specifics
		public virtual string toString() {
			return "RetryRequestVO [errorCode=" + _errorCode + ", request=" + _request + "]";
		}

		public virtual bool equals(object obj) {
			return Equals(obj);
		}

		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// Requires the same runtime type, then compares the reason and the call with Equals.
			if (this.GetType() != obj.GetType()) {
				return false;
			}

			BaseRetryRequestVO other = ((BaseRetryRequestVO) obj);
			if (_errorCode == null) {
				if (other._errorCode != null) {
					return false;
				}
			} else if (!_errorCode.Equals(other._errorCode)) {
				return false;
			}
			if (_request == null) {
				if (other._request != null) {
					return false;
				}
			} else if (!_request.Equals(other._request)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Only errorCode feeds the hash. Two retries with the same reason but different calls
			// share a hash and are told apart by Equals.
			return _errorCode == null ? 0 : _errorCode.GetHashCode();
		}
		#endregion

		#region Serialization methods
		protected bool writeNullableObject(object value, IDataOutput output) {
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
		#endregion

		#region Duplicate methods
		public virtual VODynamicType duplicate() {
			RetryRequestVO duplicate = ((RetryRequestVO) InstantiationUtil.Instantiate(typeof(RetryRequestVO)));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(RetryRequestVO duplicate) {
			// The reason is shared by reference, while the call is duplicated so the copy does not
			// alias it.
			duplicate._errorCode = _errorCode;
			if(_request != null) {
				duplicate._request = (ServerCallVO) _request.duplicate();
			}
		}

		protected void initializeDuplicate(RetryRequestVO duplicate) {
		}
		
		protected virtual void duplicateSubclassValues(RetryRequestVO duplicate) {
		}

		public virtual System.Type serializationType() {
			return typeof(RetryRequestVO);
		}

		public virtual bool isDuplicated() {
			return duplicated;
		}
		#endregion
		#endregion
	}
}

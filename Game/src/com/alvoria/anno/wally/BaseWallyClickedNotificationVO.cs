/*
 * Carries an entity id and an island id, each as a 32-bit int, with AMF3 externalization, value
 * equality, hashing and copying. writeExternal and readExternal exchange the two ints in a fixed
 * order. Equals and GetHashCode use exactly those two fields. duplicate creates a
 * WallyClickedNotificationVO, flags it as duplicated, and copies both ids.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trigger;
using com.alvoria.anno.wally;
using FluorineFx.AMF3;
namespace com.alvoria.anno.wally {
	public abstract class BaseWallyClickedNotificationVO : IExternalizable, Duplicable, VODynamicType  {
	protected bool duplicated = false;
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}

		private int _entityId;
		/// <summary>
		/// Casts this to WallyClickedNotificationVO for chaining, so the call throws
		/// InvalidCastException on any other runtime type.
		/// </summary>
		public WallyClickedNotificationVO setEntityId(int _entityId) {
			if (this._entityId != _entityId)
				this._entityId=_entityId;
			return (WallyClickedNotificationVO)this;
		}
		public int entityId {
				get {return _entityId;}
				set {setEntityId(value);}
		}

		private int _islandId;
		public WallyClickedNotificationVO setIslandId(int _islandId) {
			if (this._islandId != _islandId)
				this._islandId=_islandId;
			return (WallyClickedNotificationVO)this;
		}
		public int islandId {
				get {return _islandId;}
				set {setIslandId(value);}
		}

		/// <summary>
		/// Wire layout is entityId then islandId. readExternal must read them in the same order.
		/// </summary>
		public virtual void writeExternal(IDataOutput output) {
			output.writeInt(_entityId);
			output.writeInt(_islandId);
		}

		public virtual void readExternal(IDataInput input) {
			_entityId = input.readInt();
			_islandId = input.readInt();
		}

		public virtual String toString() {
			return "WallyClickedNotificationVO [entityId="+_entityId+", islandId="+_islandId+"]";
		}
		public virtual bool equals(Object obj) {
			return Equals(obj);
		}
		public override bool Equals(Object obj) {
			if (this==obj) 
				return true;
			if (obj==null) 
				return false;
			if (GetType() != obj.GetType()) 
				return false;
			BaseWallyClickedNotificationVO instance = (BaseWallyClickedNotificationVO)obj;
			if (_entityId != instance._entityId) 
				return false;
			if (_islandId != instance._islandId) 
				return false;
			return true;
		}



		/// <summary>
		/// For example, entityId 2 and islandId 5 give 31*2+5 = 67. Swapping the two values gives
		/// 31*5+2 = 157 instead. unchecked lets large ids wrap around rather than throw.
		/// </summary>
		public override int GetHashCode() {
			int hash = unchecked(31 * _entityId + _islandId);
			return hash;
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
			/// Always creates WallyClickedNotificationVO. Both ids are value types, so the copy
			/// shares nothing with the source.
			/// </summary>
			public virtual VODynamicType duplicate() {
				WallyClickedNotificationVO copy = (WallyClickedNotificationVO)InstantiationUtil.Instantiate(typeof(WallyClickedNotificationVO));
				copy.duplicated = true;
				initializeDuplicate(copy);
				duplicateValues(copy);
				duplicateSubclassValues(copy);
				return copy;
			}

			protected void duplicateValues(WallyClickedNotificationVO duplicate) {
			   duplicate._entityId = _entityId;
			   duplicate._islandId = _islandId;
			}

			protected void initializeDuplicate(WallyClickedNotificationVO duplicate) {
			}


			protected virtual void duplicateSubclassValues(WallyClickedNotificationVO duplicate) {
			}


			public virtual System.Type serializationType() {
			   return typeof(WallyClickedNotificationVO);
			}

			public virtual bool isDuplicated() {
			   return duplicated;
			}
	}
}

/*
 * Holds a notification instance on top of ComponentVO: a hotspot entity and its coordinates, an
 * island, a message id, optional params text and a timestamp. Setters compare before storing and
 * raise the MODIFIED dirty flag through the base component. The properties route through the
 * setters, so both paths track changes in the same way. Serialization writes the base component
 * first and then these fields, with params behind a null marker; this class's part of readExternal
 * calls no setter, so it raises no flag. Equals requires base equality plus all seven fields,
 * while GetHashCode uses only the base hash.
 */
namespace com.alvoria.anno.usernotification
{
	using FluorineFx.AMF3;

	using com.alvoria.anno.serialization;

	using ComponentVO = com.alvoria.anno.component.ComponentVO;
	using InstantiationUtil = com.alvoria.anno.serialization.InstantiationUtil;
	using VODynamicType = com.alvoria.anno.VODynamicType;
	using SerializationUtils = com.alvoria.anno.serialization.SerializationUtils;

	using System;

	/// <summary>
	/// Base for notification instances. Every setter that changes a value marks the component as
	/// MODIFIED; assigning an equal value leaves the flag alone.
	/// </summary>
	public abstract class BaseUserNotificationVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// True only on objects made by duplicate; the constructor and readExternal leave it false.
		/// </summary>
		protected bool duplicated = false;

		private int _hotspotEntityId;

		private int _hotspotX;

		private int _hotspotY;

		private int _islandId;

		/// <summary>
		/// Must be non-null before writeExternal runs, yet it starts null on a new object.
		/// </summary>
		private string _messageId;

		/// <summary>
		/// The only nullable field on the wire; see setParams and writeExternal.
		/// </summary>
		private string _params;

		/// <summary>
		/// A double, compared with plain != in the setter and in Equals.
		/// </summary>
		private double _timeStamp;

	
		protected BaseUserNotificationVO() : base()
		{
		}

		public UserNotificationVO setHotspotEntityId(int _hotspotEntityId)
		{
			bool ensureDirty = false;

			// Only a real change calls setDirtyFlagFor_MODIFIED, so setting 7 twice raises the
			// flag once.
			if (this._hotspotEntityId != _hotspotEntityId)
			{
				this._hotspotEntityId = _hotspotEntityId;
				setDirtyFlagFor_MODIFIED();
			}

			return (UserNotificationVO) this;
		}

		public UserNotificationVO setHotspotX(int _hotspotX)
		{
			bool ensureDirty = false;

			if (this._hotspotX != _hotspotX)
			{
				this._hotspotX = _hotspotX;
				setDirtyFlagFor_MODIFIED();
			}

			return (UserNotificationVO) this;
		}

		public UserNotificationVO setHotspotY(int _hotspotY)
		{
			bool ensureDirty = false;

			if (this._hotspotY != _hotspotY)
			{
				this._hotspotY = _hotspotY;
				setDirtyFlagFor_MODIFIED();
			}

			return (UserNotificationVO) this;
		}

		public UserNotificationVO setIslandId(int _islandId)
		{
			bool ensureDirty = false;

			if (this._islandId != _islandId)
			{
				this._islandId = _islandId;
				setDirtyFlagFor_MODIFIED();
			}

			return (UserNotificationVO) this;
		}

		/// <param name="_messageId"> messageId cannot be null </param>
		public UserNotificationVO setMessageId(string _messageId)
		{
			// Rejecting null first means a failed call changes nothing and raises no flag.
			if (_messageId == null)
			{
				throw new System.ArgumentException("messageId cannot be null");
			}
			bool ensureDirty = false;

			// The first assignment to an unset messageId always raises MODIFIED.
			if (this._messageId == null)
			{
				if (_messageId != null)
				{
					this._messageId = _messageId;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (ensureDirty || !this._messageId.Equals(_messageId))
			{
				this._messageId = _messageId;
				setDirtyFlagFor_MODIFIED();
			}

			return (UserNotificationVO) this;
		}

		/// <summary>
		/// A null value is accepted here, unlike messageId. Once params is set, passing null
		/// reaches Equals(null), which returns false, so the field is cleared and flagged.
		/// </summary>
		public UserNotificationVO setParams(string _params)
		{
			bool ensureDirty = false;

			// Example: setting "a" and then "a" again raises the flag once. A later null clears
			// the field and raises it again. Another null then takes this first branch and does
			// nothing.
			if (this._params == null)
			{
				if (_params != null)
				{
					this._params = _params;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (ensureDirty || !this._params.Equals(_params))
			{
				this._params = _params;
				setDirtyFlagFor_MODIFIED();
			}

			return (UserNotificationVO) this;
		}

		public UserNotificationVO setTimeStamp(double _timeStamp)
		{
			bool ensureDirty = false;

			// NaN != NaN is true, so once NaN is stored, every later call, even one passing NaN,
			// stores the value again and raises MODIFIED.
			if (this._timeStamp != _timeStamp)
			{
				this._timeStamp = _timeStamp;
				setDirtyFlagFor_MODIFIED();
			}

			return (UserNotificationVO) this;
		}

		public int hotspotEntityId
		{
			get
			{
				return this._hotspotEntityId;
			}
			set
			{
				// Property assignment reuses the setter, so it raises the flag only on a change.
				this.setHotspotEntityId(value);
			}
		}

		public int hotspotX
		{
			get
			{
				return this._hotspotX;
			}
			set
			{
				this.setHotspotX(value);
			}
		}

		public int hotspotY
		{
			get
			{
				return this._hotspotY;
			}
			set
			{
				this.setHotspotY(value);
			}
		}

		public int islandId
		{
			get
			{
				return this._islandId;
			}
			set
			{
				this.setIslandId(value);
			}
		}

		public string messageId
		{
			get
			{
				return this._messageId;
			}
			set
			{
				this.setMessageId(value);
			}
		}

		public string @params
		{
			get
			{
				return this._params;
			}
			set
			{
				this.setParams(value);
			}
		}

		public double timeStamp
		{
			get
			{
				return this._timeStamp;
			}
			set
			{
				this.setTimeStamp(value);
			}
		}

		public override void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			// The check comes before base.writeExternal, so a null messageId throws with nothing
			// written.
			if (_messageId == null)
			{
				throw new System.ArgumentException("messageId cannot be null");
			}
			// The base component data comes first on the wire, and readExternal must read it in
			// the same order.
			base.writeExternal(output);
			output.writeInt(_hotspotEntityId);
			output.writeInt(_hotspotX);
			output.writeInt(_hotspotY);
			output.writeInt(_islandId);
			output.writeUTF(_messageId);
			// writeUTF runs only when writeNullableObject reports a value, so a null params writes
			// only the marker.
			if (writeNullableObject(_params, output))
			{
				output.writeUTF(_params);
			}
			// The timestamp goes last as an 8-byte double, after the optional params.
			output.writeDouble(_timeStamp);
		}

		public override void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			base.readExternal(input);
			_hotspotEntityId = input.readInt();
			_hotspotX = input.readInt();
			_hotspotY = input.readInt();
			_islandId = input.readInt();
			// messageId is assigned straight from the stream, skipping the setter's null check and
			// flag.
			_messageId = input.readUTF();
			// When the marker reports no value, _params keeps whatever it held before and is not
			// reset to null.
			if (readNullableObject(input))
			{
				_params = input.readUTF();
			}
			double tempVar = input.readDouble();
			double timeStamp = tempVar;
			_timeStamp = timeStamp;
		}

		public override string toString()
		{
			// base.toString() nests the component's own text inside this one.
			return "UserNotificationVO [super=" + base.toString() + ", hotspotEntityId=" + _hotspotEntityId + ", hotspotX=" + _hotspotX + ", hotspotY=" + _hotspotY + ", islandId=" + _islandId + ", messageId=" + _messageId + ", params=" + _params + ", timeStamp=" + _timeStamp + "]";
		}

		public override bool equals(object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			// Reference check first, so an object equals itself without consulting the base.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The base component equality runs before the type check, so the base fields must
			// match as well.
			if (!base.Equals(obj))
			{
				return false;
			}
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			// The cast cannot fail once the runtime types match.
			BaseUserNotificationVO other = (BaseUserNotificationVO)obj;
			if (_hotspotEntityId != other._hotspotEntityId)
			{
				return false;
			}
			if (_hotspotX != other._hotspotX)
			{
				return false;
			}
			if (_hotspotY != other._hotspotY)
			{
				return false;
			}
			if (_islandId != other._islandId)
			{
				return false;
			}
			if (_messageId == null)
			{
				if (other._messageId != null)
				{
					return false;
				}
			}
			else if (!_messageId.Equals(other._messageId))
			{
				return false;
			}
			// A null params equals only a null params, so two notifications without params match
			// on this field.
			if (_params == null)
			{
				if (other._params != null)
				{
					return false;
				}
			}
			else if (!_params.Equals(other._params))
			{
				return false;
			}
			// A plain == comparison, so two NaN timestamps never compare equal.
			if (_timeStamp != other._timeStamp)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Uses the base component hash alone, so objects that differ only in this class's
			// fields share a hash and Equals has to tell them apart.
			return base.GetHashCode();
		}

		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			// Forwards to SerializationUtils; writeExternal relies on the boolean it returns to
			// decide whether to write the params text.
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(com.alvoria.anno.VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected com.alvoria.anno.VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		public override com.alvoria.anno.VODynamicType duplicate()
		{
			// Always creates the concrete UserNotificationVO and marks it duplicated before any
			// values are copied.
			UserNotificationVO copy = (UserNotificationVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(UserNotificationVO));
			copy.duplicated = true;
			initializeDuplicate(copy);
			duplicateValues(copy);
			// Runs after duplicateValues, so an override sees all base and notification fields
			// already set.
			duplicateSubclassValues(copy);
			return copy;
		}

		protected void duplicateValues(UserNotificationVO duplicate)
		{
			// Copies the base component state before this class's fields.
			base.duplicateValues(duplicate);
			duplicate._hotspotEntityId = _hotspotEntityId;
			duplicate._hotspotX = _hotspotX;
			duplicate._hotspotY = _hotspotY;
			duplicate._islandId = _islandId;
			duplicate._messageId = _messageId;
			// Strings are immutable in C#, so sharing the messageId and params references leaves
			// the two objects independent.
			duplicate._params = _params;
			duplicate._timeStamp = _timeStamp;
		}

		/// <summary>
		/// Empty hook that is not virtual and runs before any values are copied.
		/// </summary>
		protected void initializeDuplicate(UserNotificationVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(UserNotificationVO duplicate)
		{
		}

		public override System.Type serializationType()
		{
			// Every instance reports UserNotificationVO unless a subclass overrides this again.
			return typeof(UserNotificationVO);
		}

		public override bool isDuplicated()
		{
			return duplicated;
		}
	}

}

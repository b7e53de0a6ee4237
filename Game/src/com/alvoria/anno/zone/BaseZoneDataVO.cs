/*
 * Holds per-zone numbers: basic income, a consumption interval counter, a guild-house flag,
 * several time and tick values, a notification filter and a sector explore modifier. These sit on
 * top of the data that ComponentVO carries. Every setter flags the object as modified only when
 * its value actually changes. Serialization writes the base data and then eight fields in a fixed
 * order, which readExternal mirrors. duplicate creates a ZoneDataVO, marks it as a copy, copies
 * the base data and the eight fields, and then calls the subclass hook.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using com.alvoria.anno;
using com.alvoria;

	/// <summary>
	/// Generated vo to hold remote data.
	/// </summary>
	namespace com.alvoria.anno.zone
	{
		public abstract class BaseZoneDataVO : com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable, com.alvoria.anno.VODynamicType
		{
		/// <summary>
		/// Marker for an unset value; lastRunTime starts at it.
		/// </summary>
		public const System.Int32 NOT_SET = -1;
		private int _basicIncome;
		private int _consumptionIntervallCounter;
		private bool _guildHousePresent;
		/// <summary>
		/// NOT_SET means the zone has not run yet, unlike 0, which is a real time value.
		/// </summary>
		private double _lastRunTime = NOT_SET;
		private double _onlineTime;
		/// <summary>
		/// Defaults to 100 instead of 0. A freshly created or duplicated object carries 100 until a
		/// setter or readExternal changes it.
		/// </summary>
		private int _sectorExploreTimeModificator = 100;
		private double _serverTicks;
		private double _userNotificationFilter;
		
		protected bool duplicated;
		
		protected BaseZoneDataVO():base()
		{
		}
		
		/// <summary>
		/// Returns this cast to ZoneDataVO for chaining. Calling setBasicIncome(10) twice flags the
		/// object once, because the second call finds the value unchanged.
		/// </summary>
		public ZoneDataVO setBasicIncome(int _basicIncome)
		{
			if (this._basicIncome != _basicIncome)
			{
				this._basicIncome = _basicIncome;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_basicIncome", typeInfo="int")]
		public int basicIncome
		{
			get { return _basicIncome; }
			set { this.setBasicIncome(value); }
		}
		
		public ZoneDataVO setConsumptionIntervallCounter(int _consumptionIntervallCounter)
		{
			if (this._consumptionIntervallCounter != _consumptionIntervallCounter)
			{
				this._consumptionIntervallCounter = _consumptionIntervallCounter;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_consumptionIntervallCounter", typeInfo="int")]
		public int consumptionIntervallCounter
		{
			get { return _consumptionIntervallCounter; }
			set { this.setConsumptionIntervallCounter(value); }
		}
		
		public ZoneDataVO setGuildHousePresent(bool _guildHousePresent)
		{
			if (this._guildHousePresent != _guildHousePresent)
			{
				this._guildHousePresent = _guildHousePresent;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_guildHousePresent", typeInfo="boolean")]
		public bool guildHousePresent
		{
			get { return _guildHousePresent; }
			set { this.setGuildHousePresent(value); }
		}
		
		/// <summary>
		/// The comparison uses the double != operator. Setting NaN therefore flags the object on
		/// every call, since NaN never equals itself. Setting NOT_SET on a new instance flags
		/// nothing, because that is already the initial value.
		/// </summary>
		public ZoneDataVO setLastRunTime(double _lastRunTime)
		{
			if (this._lastRunTime != _lastRunTime)
			{
				this._lastRunTime = _lastRunTime;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_lastRunTime", typeInfo="Number")]
		public double lastRunTime
		{
			get { return _lastRunTime; }
			set { this.setLastRunTime(value); }
		}
		
		/// <summary>
		/// Works like the other setters: the modified flag is raised only when the double value
		/// differs from the stored one.
		/// </summary>
		public ZoneDataVO setOnlineTime(double _onlineTime)
		{
			if (this._onlineTime != _onlineTime)
			{
				this._onlineTime = _onlineTime;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_onlineTime", typeInfo="Number")]
		public double onlineTime
		{
			get { return _onlineTime; }
			set { this.setOnlineTime(value); }
		}
		
		/// <summary>
		/// Passing the default 100 to a new instance is not counted as a change.
		/// </summary>
		public ZoneDataVO setSectorExploreTimeModificator(int _sectorExploreTimeModificator)
		{
			if (this._sectorExploreTimeModificator != _sectorExploreTimeModificator)
			{
				this._sectorExploreTimeModificator = _sectorExploreTimeModificator;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_sectorExploreTimeModificator", typeInfo="int")]
		public int sectorExploreTimeModificator
		{
			get { return _sectorExploreTimeModificator; }
			set { this.setSectorExploreTimeModificator(value); }
		}
		
		/// <summary>
		/// Stores the tick count as a double, matching the Number type recorded in the Property
		/// attribute and the writeDouble call in writeExternal.
		/// </summary>
		public ZoneDataVO setServerTicks(double _serverTicks)
		{
			if (this._serverTicks != _serverTicks)
			{
				this._serverTicks = _serverTicks;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		[com.alvoria.anno.serialization.Property("_serverTicks", typeInfo="Number")]
		public double serverTicks
		{
			get { return _serverTicks; }
			set { this.setServerTicks(value); }
		}
		
		public ZoneDataVO setUserNotificationFilter(double _userNotificationFilter)
		{
			if (this._userNotificationFilter != _userNotificationFilter)
			{
				this._userNotificationFilter = _userNotificationFilter;
				setDirtyFlagFor_MODIFIED();
			}
			return (ZoneDataVO) this;
		}
		
		/// <summary>
		/// typeInfo names the remote-side type. Number goes with double and writeDouble here, while
		/// int fields use writeInt.
		/// </summary>
		[com.alvoria.anno.serialization.Property("_userNotificationFilter", typeInfo="Number")]
		public double userNotificationFilter
		{
			get { return _userNotificationFilter; }
			set { this.setUserNotificationFilter(value); }
		}
		
		public override void writeExternal(IDataOutput output)
		{	
			base.writeExternal(output);
			// The order is int, int, boolean, double, double, int, double, double after the base
			// data. Reordering or adding a field here without the same change in readExternal
			// shifts every later value.
			output.writeInt(this._basicIncome);
			output.writeInt(this._consumptionIntervallCounter);
			output.writeBoolean(this._guildHousePresent);
			output.writeDouble(this._lastRunTime);
			output.writeDouble(this._onlineTime);
			output.writeInt(this._sectorExploreTimeModificator);
			output.writeDouble(this._serverTicks);
			output.writeDouble(this._userNotificationFilter);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			// Values are assigned directly, bypassing the setters, so deserializing neither flags
			// the object as modified nor checks for changes.
			this._basicIncome = input.readInt();
			this._consumptionIntervallCounter = input.readInt();
			this._guildHousePresent = input.readBoolean();
			this._lastRunTime = input.readDouble();
			this._onlineTime = input.readDouble();
			this._sectorExploreTimeModificator = input.readInt();
			this._serverTicks = input.readDouble();
			this._userNotificationFilter = input.readDouble();
		}
		
		public override System.String toString()
		{
			// The text shows the base class's toString output as super, followed by every field in
			// declaration order.
			return "ZoneDataVO [" +
				"super=" + base.toString() + ", " +
				"basicIncome=" + _basicIncome + ", " +
				"consumptionIntervallCounter=" + _consumptionIntervallCounter + ", " +
				"guildHousePresent=" + _guildHousePresent + ", " +
				"lastRunTime=" + _lastRunTime + ", " +
				"onlineTime=" + _onlineTime + ", " +
				"sectorExploreTimeModificator=" + _sectorExploreTimeModificator + ", " +
				"serverTicks=" + _serverTicks + ", " +
				"userNotificationFilter=" + _userNotificationFilter + "]";
		}
		
		public override System.Boolean equals(System.Object obj)
		{
			return this.Equals(obj);
		}
		
		public override System.Boolean Equals(System.Object obj)
		{
			if (this == obj)
				return (true);
			if (obj == null)
				return (false);
			// The base comparison runs before the type check and the field checks. If base.Equals
			// fails, the method returns false without looking at the fields.
			if (!base.Equals(obj))
				return (false);
			if (base.GetType() != obj.GetType())
				return (false);
			BaseZoneDataVO other = (BaseZoneDataVO) obj;
			if (_basicIncome != other._basicIncome)
				return (false);
			if (_consumptionIntervallCounter != other._consumptionIntervallCounter)
				return (false);
			if (_guildHousePresent != other._guildHousePresent)
				return (false);
			// The double fields are compared with !=, so two objects whose lastRunTime is NaN
			// never count as equal.
			if (_lastRunTime != other._lastRunTime)
				return (false);
			if (_onlineTime != other._onlineTime)
				return (false);
			if (_sectorExploreTimeModificator != other._sectorExploreTimeModificator)
				return (false);
			if (_serverTicks != other._serverTicks)
				return (false);
			if (_userNotificationFilter != other._userNotificationFilter)
				return (false);
			return (true);
		}
		
		public override System.Int32 GetHashCode()
		{
			// Only the base hash is used, so objects that differ only in zone fields hash alike
			// while still being consistent with Equals.
			return base.GetHashCode();
		}
		
		protected System.Boolean writeNullableObject(System.Object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected System.Boolean readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		public override VODynamicType duplicate()
		{
			// The copy is created as a ZoneDataVO through InstantiationUtil rather than with the
			// type of this instance.
			ZoneDataVO copy = (ZoneDataVO) InstantiationUtil.Instantiate(typeof(ZoneDataVO));
			copy.duplicated = true;
			
			initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			
			return(copy);
		}
		
		protected void duplicateValues(ZoneDataVO duplicate)
		{
			// Copies the inherited data first, and then the eight zone fields.
			base.duplicateValues(duplicate);
			
			duplicate._basicIncome = this._basicIncome;
			duplicate._consumptionIntervallCounter = this._consumptionIntervallCounter;
			duplicate._guildHousePresent = this._guildHousePresent;
			duplicate._lastRunTime = this._lastRunTime;
			duplicate._onlineTime = this._onlineTime;
			duplicate._sectorExploreTimeModificator = this._sectorExploreTimeModificator;
			duplicate._serverTicks = this._serverTicks;
			duplicate._userNotificationFilter = this._userNotificationFilter;
			
		}
		
		protected void initializeDuplicate(ZoneDataVO duplicate)
		{
		}
		
		/// <summary>
		/// Subclasses override this hook to copy their own fields. duplicate calls it last, after
		/// the base and own fields are already copied.
		/// </summary>
		protected virtual void duplicateSubclassValues(ZoneDataVO duplicate)
		{
			// Implement If this Entity is expected to be extended.
			// This method will be called to copy subclass fields.
		}
		
		public override System.Type serializationType()
		{
			return typeof(ZoneDataVO);
		}
		
		/// <summary>
		/// Returns true only for objects produced by duplicate. Instances created any other way
		/// keep the default false.
		/// </summary>
		public override System.Boolean isDuplicated()
		{
			return duplicated;
		}
	}
}

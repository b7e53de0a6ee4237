/*
 * Holds guild configuration values and moves them across an AMF3 byte stream: a rename cost
 * container, a premium rename value, tag and name letter limits, a disband time, an extended-tag
 * cost, two letter strings and a list of per-slot cost entries. Each field has a chaining setter
 * that returns the instance cast to GuildSettingsVO. The matching property setter routes through
 * it, so the null guards apply on both paths. writeExternal and readExternal must keep the same
 * field order, since the stream carries no field names. duplicate deep-copies the nested cost
 * objects and marks the copy as duplicated, a flag exposed through isDuplicated.
 */
using System;
using String = System.String;
using FluorineFx.AMF3;
using com.alvoria.anno.cost;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;
using flash;
namespace com.alvoria.anno.settings
{
	// Value-Object class for guild-configuration
	public abstract class BaseGuildSettingsVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set to true on objects built by duplicate. A new or deserialized instance keeps false
		/// unless a subclass changes it.
		/// </summary>
		protected bool duplicated;
		
		/// <summary>
		/// Has no initializer, so it stays null until set through the setter, readExternal or
		/// duplicate. writeExternal throws while it is null.
		/// </summary>
		private CostContainerVO _changeNameCost;
		/// <summary>
		/// Rejects null. If the incoming cost reports isDuplicated and is a different object from
		/// the stored one, it replaces the stored one even when the two compare equal. Otherwise it
		/// replaces only when Equals says they differ. For example, an equal object that is not a
		/// duplicate leaves the original reference in place, while a different object whose
		/// isDuplicated returns true is swapped in.
		/// </summary>
		public GuildSettingsVO setChangeNameCost(CostContainerVO _changeNameCost)
		{
			if (_changeNameCost == null) {
				throw new System.ArgumentException("changeNameCost cannot be null");
			}
			bool isChanged = false;
			isChanged = _changeNameCost.isDuplicated() && !ReferenceEquals(_changeNameCost, this._changeNameCost);
			if (this._changeNameCost == null) {
				if (_changeNameCost != null) {
					this._changeNameCost = _changeNameCost;
				}
			} else if (isChanged || !this._changeNameCost.Equals(_changeNameCost)) {
				this._changeNameCost = _changeNameCost;
			}
			// The cast throws InvalidCastException unless the runtime type is GuildSettingsVO or
			// derives from it, so these setters only work through that subclass.
			return (GuildSettingsVO) this;
		}
		public CostContainerVO changeNameCost
		{
			get
			{
				return _changeNameCost;
			}
			set
			{
				setChangeNameCost(value);
			}
		}

		private int _changeNameCostPremium;
		/// <summary>
		/// Stores the value only when it differs. The instance is returned either way so calls can
		/// be chained.
		/// </summary>
		public GuildSettingsVO setChangeNameCostPremium(int _changeNameCostPremium)
		{
			bool isChanged = false;
			if (this._changeNameCostPremium != _changeNameCostPremium) {
				this._changeNameCostPremium = _changeNameCostPremium;
			}
			return (GuildSettingsVO) this;
		}
		public int changeNameCostPremium
		{
			get
			{
				return _changeNameCostPremium;
			}
			set
			{
				setChangeNameCostPremium(value);
			}
		}

		private int _defaultTagLetters;
		public GuildSettingsVO setDefaultTagLetters(int _defaultTagLetters)
		{
			bool isChanged = false;
			if (this._defaultTagLetters != _defaultTagLetters) {
				this._defaultTagLetters = _defaultTagLetters;
			}
			return (GuildSettingsVO) this;
		}
		public int defaultTagLetters
		{
			get
			{
				return _defaultTagLetters;
			}
			set
			{
				setDefaultTagLetters(value);
			}
		}

		private int _disbandGuildTime;
		public GuildSettingsVO setDisbandGuildTime(int _disbandGuildTime)
		{
			bool isChanged = false;
			if (this._disbandGuildTime != _disbandGuildTime) {
				this._disbandGuildTime = _disbandGuildTime;
			}
			return (GuildSettingsVO) this;
		}
		public int disbandGuildTime
		{
			get
			{
				return _disbandGuildTime;
			}
			set
			{
				setDisbandGuildTime(value);
			}
		}

		private int _extendedTagLetterCosts;
		public GuildSettingsVO setExtendedTagLetterCosts(int _extendedTagLetterCosts)
		{
			bool isChanged = false;
			if (this._extendedTagLetterCosts != _extendedTagLetterCosts) {
				this._extendedTagLetterCosts = _extendedTagLetterCosts;
			}
			return (GuildSettingsVO) this;
		}
		public int extendedTagLetterCosts
		{
			get
			{
				return _extendedTagLetterCosts;
			}
			set
			{
				setExtendedTagLetterCosts(value);
			}
		}

		/// <summary>
		/// Null until set. writeExternal rejects a null value.
		/// </summary>
		private String _guildNameLetters;
		/// <summary>
		/// Rejects null. A non-null value is stored when nothing is stored yet, or when it differs
		/// under ordinal String.Equals.
		/// </summary>
		public GuildSettingsVO setGuildNameLetters(String _guildNameLetters)
		{
			if (_guildNameLetters == null) {
				throw new System.ArgumentException("guildNameLetters cannot be null");
			}
			bool isChanged = false;
			if (this._guildNameLetters == null) {
				if (_guildNameLetters != null) {
					this._guildNameLetters = _guildNameLetters;
				}
			} else if (isChanged || !this._guildNameLetters.Equals(_guildNameLetters)) {
				this._guildNameLetters = _guildNameLetters;
			}
			return (GuildSettingsVO) this;
		}
		public String guildNameLetters
		{
			get
			{
				return _guildNameLetters;
			}
			set
			{
				setGuildNameLetters(value);
			}
		}

		private String _guildNameLettersExtended;
		public GuildSettingsVO setGuildNameLettersExtended(String _guildNameLettersExtended)
		{
			if (_guildNameLettersExtended == null) {
				throw new System.ArgumentException("guildNameLettersExtended cannot be null");
			}
			bool isChanged = false;
			if (this._guildNameLettersExtended == null) {
				if (_guildNameLettersExtended != null) {
					this._guildNameLettersExtended = _guildNameLettersExtended;
				}
			} else if (isChanged || !this._guildNameLettersExtended.Equals(_guildNameLettersExtended)) {
				this._guildNameLettersExtended = _guildNameLettersExtended;
			}
			return (GuildSettingsVO) this;
		}
		public String guildNameLettersExtended
		{
			get
			{
				return _guildNameLettersExtended;
			}
			set
			{
				setGuildNameLettersExtended(value);
			}
		}

		private int _maxNameLetters;
		public GuildSettingsVO setMaxNameLetters(int _maxNameLetters)
		{
			bool isChanged = false;
			if (this._maxNameLetters != _maxNameLetters) {
				this._maxNameLetters = _maxNameLetters;
			}
			return (GuildSettingsVO) this;
		}
		public int maxNameLetters
		{
			get
			{
				return _maxNameLetters;
			}
			set
			{
				setMaxNameLetters(value);
			}
		}

		private int _maxTagLetters;
		public GuildSettingsVO setMaxTagLetters(int _maxTagLetters)
		{
			bool isChanged = false;
			if (this._maxTagLetters != _maxTagLetters) {
				this._maxTagLetters = _maxTagLetters;
			}
			return (GuildSettingsVO) this;
		}
		public int maxTagLetters
		{
			get
			{
				return _maxTagLetters;
			}
			set
			{
				setMaxTagLetters(value);
			}
		}

		private int _minNameLetters;
		public GuildSettingsVO setMinNameLetters(int _minNameLetters)
		{
			bool isChanged = false;
			if (this._minNameLetters != _minNameLetters) {
				this._minNameLetters = _minNameLetters;
			}
			return (GuildSettingsVO) this;
		}
		public int minNameLetters
		{
			get
			{
				return _minNameLetters;
			}
			set
			{
				setMinNameLetters(value);
			}
		}

		private int _minTagLetters;
		public GuildSettingsVO setMinTagLetters(int _minTagLetters)
		{
			bool isChanged = false;
			if (this._minTagLetters != _minTagLetters) {
				this._minTagLetters = _minTagLetters;
			}
			return (GuildSettingsVO) this;
		}
		public int minTagLetters
		{
			get
			{
				return _minTagLetters;
			}
			set
			{
				setMinTagLetters(value);
			}
		}

		/// <summary>
		/// Starts as an empty Vector, so an instance whose list was never set serializes a count of
		/// 0 and no entries.
		/// </summary>
		private Vector<CostContainerWithBuyoutVO> _slotCostInfos = new Vector<CostContainerWithBuyoutVO>();
		/// <summary>
		/// Rejects a null list. When ListElementEquals reports a difference, the caller's Vector
		/// object itself is stored rather than a copy.
		/// </summary>
		public GuildSettingsVO setSlotCostInfos(Vector<CostContainerWithBuyoutVO> _slotCostInfos)
		{
			if (_slotCostInfos == null) {
				throw new System.ArgumentException("slotCostInfos cannot be null");
			}
			bool isChanged = false;
			if (this._slotCostInfos == null) {
				if (_slotCostInfos != null) {
					this._slotCostInfos = _slotCostInfos;
				}
			} else if (isChanged || !SerializationUtils.ListElementEquals(this._slotCostInfos, _slotCostInfos)) {
				this._slotCostInfos = _slotCostInfos;
			}
			return (GuildSettingsVO) this;
		}
		public Vector<CostContainerWithBuyoutVO> slotCostInfos
		{
			get
			{
				return _slotCostInfos;
			}
			set
			{
				setSlotCostInfos(value);
			}
		}

		// Constructs GuildSettingsVO instances
		protected BaseGuildSettingsVO()
		{
		}

		/// <summary>
		/// One shared factory serves both reading and writing, mapping objects to short class ids
		/// and ids back to new instances.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		#region Externalization
		/// <summary>
		/// Rechecks the four reference fields, because readExternal and duplicateValues assign
		/// fields directly without the setters' null guards. A failed check throws before any byte
		/// is written.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_changeNameCost == null) {
				throw new System.ArgumentException("changeNameCost cannot be null");
			}
			if (_guildNameLetters == null) {
				throw new System.ArgumentException("guildNameLetters cannot be null");
			}
			if (_guildNameLettersExtended == null) {
				throw new System.ArgumentException("guildNameLettersExtended cannot be null");
			}
			if (_slotCostInfos == null) {
				throw new System.ArgumentException("slotCostInfos cannot be null");
			}
			// Each nested object is preceded by its short class id so the reader can choose which
			// type to build. Component types also carry a header before their body.
			short classId = serializationFactory.getClassIdentifier(_changeNameCost);
			output.writeShort(classId);
			if (serializationFactory.isComponent(classId)) {
				((ComponentVO)(object) _changeNameCost).writeComponentHeader(output);
			}
			_changeNameCost.writeExternal(output);
			// The ints and the two strings follow in a fixed order that readExternal repeats line
			// for line. Reordering either side shifts every later value.
			output.writeInt(_changeNameCostPremium);
			output.writeInt(_defaultTagLetters);
			output.writeInt(_disbandGuildTime);
			output.writeInt(_extendedTagLetterCosts);
			output.writeUTF(_guildNameLetters);
			output.writeUTF(_guildNameLettersExtended);
			output.writeInt(_maxNameLetters);
			output.writeInt(_maxTagLetters);
			output.writeInt(_minNameLetters);
			output.writeInt(_minTagLetters);
			// The count comes before the elements so the reader knows how many slots to read.
			output.writeInt(_slotCostInfos == null ? 0 : _slotCostInfos.length);
			if (_slotCostInfos != null) {
				foreach (CostContainerWithBuyoutVO slotCostInfo in _slotCostInfos)
				{
					// Class id and body are written only when writeNullableObject returns true.
					// readExternal calls readNullableObject at the same point, which keeps null
					// slots in place.
					if (writeNullableObject(slotCostInfo, output)) {
						short slotCostInfoClassId = serializationFactory.getClassIdentifier(slotCostInfo);
						output.writeShort(slotCostInfoClassId);
						if (serializationFactory.isComponent(slotCostInfoClassId)) {
							((ComponentVO)(object) slotCostInfo).writeComponentHeader(output);
						}
						slotCostInfo.writeExternal(output);
					}
				}
			}
		}

		/// <summary>
		/// Reads in exactly the order writeExternal wrote and assigns fields without setter checks.
		/// A class id that maps to a type other than the expected cost container fails at the cast.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			short classId = input.readShort();
			// Component ids go through readComponent, which reads the header writeExternal wrote.
			// Other ids get a fresh object from instantiate. In both cases the body is then read
			// by readExternal.
			if (serializationFactory.isComponent(classId)) {
				_changeNameCost = (CostContainerVO) serializationFactory.readComponent(input, classId);
			} else {
				_changeNameCost = (CostContainerVO) serializationFactory.instantiate(classId);
			}
			((IExternalizable) _changeNameCost).readExternal(input);
			_changeNameCostPremium = input.readInt();
			_defaultTagLetters = input.readInt();
			_disbandGuildTime = input.readInt();
			_extendedTagLetterCosts = input.readInt();
			_guildNameLetters = input.readUTF();
			_guildNameLettersExtended = input.readUTF();
			_maxNameLetters = input.readInt();
			_maxTagLetters = input.readInt();
			_minNameLetters = input.readInt();
			_minTagLetters = input.readInt();
			int limit_slotCostInfos = input.readInt();
			// The Vector is sized to the read count so each slot can be filled by index. A count
			// of 0 yields an empty list.
			_slotCostInfos = new Vector<CostContainerWithBuyoutVO>(limit_slotCostInfos);
			for (int i_slotCostInfos = 0; i_slotCostInfos < limit_slotCostInfos; ++i_slotCostInfos)
			{
				CostContainerWithBuyoutVO slotCostInfo;
				if (readNullableObject(input)) {
					// Reuses classId from the nested cost read above, whose value is no longer
					// needed.
					classId = input.readShort();
					if (serializationFactory.isComponent(classId)) {
						slotCostInfo = (CostContainerWithBuyoutVO) serializationFactory.readComponent(input, classId);
					} else {
						slotCostInfo = (CostContainerWithBuyoutVO) serializationFactory.instantiate(classId);
					}
                    slotCostInfo.readExternal(input);
				} else {
					// Null entries are kept so indices line up with the writer's list.
					slotCostInfo = null;
				}
				this._slotCostInfos[i_slotCostInfos] = slotCostInfo;
			}
		}

		#endregion

		#region Object methods
		public virtual String toString()
		{
			return "GuildSettingsVO [changeNameCost=" + _changeNameCost + ", changeNameCostPremium=" + _changeNameCostPremium + ", defaultTagLetters=" + _defaultTagLetters + ", disbandGuildTime=" + _disbandGuildTime + ", extendedTagLetterCosts=" + _extendedTagLetterCosts + ", guildNameLetters=" + _guildNameLetters + ", guildNameLettersExtended=" + _guildNameLettersExtended + ", maxNameLetters=" + _maxNameLetters + ", maxTagLetters=" + _maxTagLetters + ", minNameLetters=" + _minNameLetters + ", minTagLetters=" + _minTagLetters + ", slotCostInfos=" + _slotCostInfos + "]";
		}
		/// <summary>
		/// Lower-case alias that delegates to Equals.
		/// </summary>
		public virtual bool equals(System.Object obj)
		{
			return Equals(obj);
		}
		/// <summary>
		/// Exact runtime types must match, so a GuildSettingsVO never equals an instance of a
		/// further subclass. The nested cost and the strings use their own Equals, the list uses
		/// ListElementEquals, and both-null counts as equal.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (ReferenceEquals(this, obj)) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseGuildSettingsVO other = (BaseGuildSettingsVO) obj;
			if (_changeNameCost == null) {
				if (other._changeNameCost != null) {
					return false;
				}
			} else if (!_changeNameCost.Equals(other._changeNameCost)) {
				return false;
			}
			if (_changeNameCostPremium != other._changeNameCostPremium) {
				return false;
			}
			if (_defaultTagLetters != other._defaultTagLetters) {
				return false;
			}
			if (_disbandGuildTime != other._disbandGuildTime) {
				return false;
			}
			if (_extendedTagLetterCosts != other._extendedTagLetterCosts) {
				return false;
			}
			if (_guildNameLetters == null) {
				if (other._guildNameLetters != null) {
					return false;
				}
			} else if (!_guildNameLetters.Equals(other._guildNameLetters)) {
				return false;
			}
			if (_guildNameLettersExtended == null) {
				if (other._guildNameLettersExtended != null) {
					return false;
				}
			} else if (!_guildNameLettersExtended.Equals(other._guildNameLettersExtended)) {
				return false;
			}
			if (_maxNameLetters != other._maxNameLetters) {
				return false;
			}
			if (_maxTagLetters != other._maxTagLetters) {
				return false;
			}
			if (_minNameLetters != other._minNameLetters) {
				return false;
			}
			if (_minTagLetters != other._minTagLetters) {
				return false;
			}
			if (_slotCostInfos == null) {
				if (other._slotCostInfos != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals(_slotCostInfos, other._slotCostInfos)) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// Starts at 17 and folds in each field with a factor of 31, and unchecked lets
				// overflow wrap instead of throwing. With every int 0 and both strings null, the
				// result is 17 times 31 to the tenth power, wrapped to 32 bits.
				int result = 17;
				result = 31 * result + _changeNameCostPremium;
				result = 31 * result + _defaultTagLetters;
				result = 31 * result + _disbandGuildTime;
				result = 31 * result + _extendedTagLetterCosts;
				result = 31 * result + (_guildNameLetters == null ? 0 : _guildNameLetters.GetHashCode());
				result = 31 * result + (_guildNameLettersExtended == null ? 0 : _guildNameLettersExtended.GetHashCode());
				result = 31 * result + _maxNameLetters;
				result = 31 * result + _maxTagLetters;
				result = 31 * result + _minNameLetters;
				result = 31 * result + _minTagLetters;
				return result;
			}
		}
		#endregion

		#region Serialization utility methods
		/// <summary>
		/// Protected wrappers forwarding to SerializationUtils. writeExternal and readExternal use
		/// the nullable pair for each list element.
		/// </summary>
		protected bool writeNullableObject(System.Object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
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
		#endregion

		#region Duplication
		/// <summary>
		/// Builds a GuildSettingsVO whatever the runtime type is. It then runs initializeDuplicate,
		/// duplicateValues and duplicateSubclassValues in that order, so subclass copying sees the
		/// base values already set.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			GuildSettingsVO duplicate = (GuildSettingsVO)InstantiationUtil.Instantiate(typeof(GuildSettingsVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// The nested cost and each non-null list entry are copied with duplicate, giving the copy
		/// its own objects. Ints and immutable strings are assigned directly. Null list entries
		/// stay null at the same index.
		/// </summary>
		protected void duplicateValues(GuildSettingsVO duplicate)
		{
			if (_changeNameCost != null) {
				duplicate._changeNameCost = (CostContainerVO) _changeNameCost.duplicate();
			}
			duplicate._changeNameCostPremium = _changeNameCostPremium;
			duplicate._defaultTagLetters = _defaultTagLetters;
			duplicate._disbandGuildTime = _disbandGuildTime;
			duplicate._extendedTagLetterCosts = _extendedTagLetterCosts;
			duplicate._guildNameLetters = _guildNameLetters;
			duplicate._guildNameLettersExtended = _guildNameLettersExtended;
			duplicate._maxNameLetters = _maxNameLetters;
			duplicate._maxTagLetters = _maxTagLetters;
			duplicate._minNameLetters = _minNameLetters;
			duplicate._minTagLetters = _minTagLetters;
			if (_slotCostInfos != null) {
				int count_slotCostInfos = _slotCostInfos.length;
				Vector<CostContainerWithBuyoutVO> duplicatedSlotCostInfos = new Vector<CostContainerWithBuyoutVO>(count_slotCostInfos);
				for (int i_slotCostInfos = 0; i_slotCostInfos < count_slotCostInfos; ++i_slotCostInfos)
				{
					CostContainerWithBuyoutVO slotCostInfo = this._slotCostInfos[i_slotCostInfos];
					if (slotCostInfo != null) {
						slotCostInfo = (CostContainerWithBuyoutVO) slotCostInfo.duplicate();
					}
					duplicatedSlotCostInfos[i_slotCostInfos] = slotCostInfo;
				}
				duplicate._slotCostInfos = duplicatedSlotCostInfos;
			}
		}

		/// <summary>
		/// Empty, non-virtual step run before any values are copied.
		/// </summary>
		protected void initializeDuplicate(GuildSettingsVO duplicate)
		{
		}

		/// <summary>
		/// Empty hook run last by duplicate. A subclass overrides it to copy its own fields.
		/// </summary>
		protected virtual void duplicateSubclassValues(GuildSettingsVO duplicate)
		{
		}
		#endregion

		// Provides the Type for reflection
		public virtual System.Type serializationType()
		{
			// Returns GuildSettingsVO even when called on a subclass, unless overridden.
			return typeof(GuildSettingsVO);
		}

		public virtual bool isDuplicated()
		{
			// True on objects made by duplicate, or where a subclass set the flag.
			return duplicated;
		}
	}
}

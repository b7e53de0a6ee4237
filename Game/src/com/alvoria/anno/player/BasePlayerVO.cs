/*
 * Holds the base state of a player value object: account status, cheat counters, coin balances,
 * ship points, levels, island data, name and id, with change tracking and AMF3 serialization. Each
 * field is written through a setXxx method, which the matching property also calls; the setter
 * stores the value and calls setDirtyFlagFor_MODIFIED only when it differs, then returns the
 * object as PlayerVO. writeExternal and readExternal stream the fields after the base class's data
 * in one fixed order, and readExternal assigns fields directly without marking anything modified.
 * duplicate builds a PlayerVO copy with its own island vector, and Equals compares every field
 * after the base comparison.
 */
using System;
using String = System.String;

using com.alvoria.anno.serialization;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.player {
    public abstract class BasePlayerVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
	
	    public const int ALL_USER = -2;

	    /// <summary>
	    /// Kept as a "not set" value; the player id starts at it.
	    /// </summary>
	    public const int NOT_SET = -1;
	
	    /// <summary>
	    /// Set to true only on copies produced by duplicate(), before any values are copied into
	    /// them, and reported by isDuplicated(); instances built any other way keep false.
	    /// </summary>
	    protected bool duplicated = false;

        private int _accountStatus = 0;

        private int _cheatCount = 0;

        private int _cheatFlags = 0;

        private int _cheatsExecuted = 0;

        private double _coins = 0;

        private double _coinsStorageByBuildings = 0;

        private int _currentShipPoints = 0;

        private int _hardCurrency = 0;

        private int _intermediateLevel = 0;

        private bool _internalAccount = false;

        private int _islandSlots = 0;

        private int _level = 0;

        private double _maxCoins = 0;

        /// <summary>
        /// Starts as an empty vector rather than null, so writeExternal's null check passes on a
        /// fresh object until the setter replaces it.
        /// </summary>
        private Vector<int> _monumentConstructionIslands = new Vector<int>();

        /// <summary>
        /// Starts as null, and writeExternal throws ArgumentException until setName or readExternal
        /// has filled it in.
        /// </summary>
        private String _name = null;

        /// <summary>
        /// Starts at 1, so setNextIslandId(1) on a fresh object changes nothing and leaves the
        /// modified flag untouched.
        /// </summary>
        private int _nextIslandId = 1;

        private int _playerID = NOT_SET;

        private int _refundQuotaForBuildings = 0;

        private int _totalShipPoints = 0;

        private int _visibleIslandAccessRightsBitmask = 0;

        private int _visibleIslandInfoLayersBitmask = 0;

        private int _visibleIslandPropertiesBitmask = 0;

        private int _xp = 0;

        protected BasePlayerVO() {
        }

        /// <summary>
        /// Every setXxx method follows this pattern: the new value is stored and
        /// setDirtyFlagFor_MODIFIED is called only when it differs from the current one, so writing
        /// the same value twice marks the object modified at most once. It returns this cast to
        /// PlayerVO so calls can be chained, which succeeds only when the runtime object is a
        /// PlayerVO or derives from it.
        /// </summary>
        public PlayerVO setAccountStatus(int _accountStatus) {
            bool notEquals = false;
            if (this._accountStatus != _accountStatus) {
                this._accountStatus = _accountStatus;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int accountStatus {
            get {
                return this._accountStatus;
            }
            // Assignments through the property go through setAccountStatus, so the same change
            // check and dirty flag apply; every property in this class routes its setter the same
            // way.
            set {
                this.setAccountStatus(value);
            }

        }

        public PlayerVO setCheatCount(int _cheatCount) {
            bool notEquals = false;
            if (this._cheatCount != _cheatCount) {
                this._cheatCount = _cheatCount;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int cheatCount {
            get {
                return this._cheatCount;
            }
            set {
                this.setCheatCount(value);
            }

        }

        /// <summary>
        /// The value is compared as one whole int, so changing any single bit counts as a change
        /// and marks the object modified.
        /// </summary>
        public PlayerVO setCheatFlags(int _cheatFlags) {
            bool notEquals = false;
            if (this._cheatFlags != _cheatFlags) {
                this._cheatFlags = _cheatFlags;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int cheatFlags {
            get {
                return this._cheatFlags;
            }
            set {
                this.setCheatFlags(value);
            }

        }

        public PlayerVO setCheatsExecuted(int _cheatsExecuted) {
            bool notEquals = false;
            if (this._cheatsExecuted != _cheatsExecuted) {
                this._cheatsExecuted = _cheatsExecuted;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int cheatsExecuted {
            get {
                return this._cheatsExecuted;
            }
            set {
                this.setCheatsExecuted(value);
            }

        }

        /// <summary>
        /// Although this method is protected, the public coins property setter calls it, so outside
        /// code can still change coins through the property. The comparison is exact double
        /// equality: 0.1 + 0.2 and 0.3 differ in the last bit, so replacing one with the other
        /// marks the object modified. NaN never equals itself, so setting NaN over NaN marks the
        /// object modified on every call.
        /// </summary>
        protected PlayerVO setCoins(double _coins) {
            bool notEquals = false;
            if (this._coins != _coins) {
                this._coins = _coins;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public double coins {
            get {
                return this._coins;
            }
            set {
                this.setCoins(value);
            }

        }

        /// <summary>
        /// Same exact double comparison as setCoins; a value that differs only by rounding still
        /// counts as a change.
        /// </summary>
        public PlayerVO setCoinsStorageByBuildings(double _coinsStorageByBuildings) {
            bool notEquals = false;
            if (this._coinsStorageByBuildings != _coinsStorageByBuildings) {
                this._coinsStorageByBuildings = _coinsStorageByBuildings;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public double coinsStorageByBuildings {
            get {
                return this._coinsStorageByBuildings;
            }
            set {
                this.setCoinsStorageByBuildings(value);
            }

        }

        public PlayerVO setCurrentShipPoints(int _currentShipPoints) {
            bool notEquals = false;
            if (this._currentShipPoints != _currentShipPoints) {
                this._currentShipPoints = _currentShipPoints;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int currentShipPoints {
            get {
                return this._currentShipPoints;
            }
            set {
                this.setCurrentShipPoints(value);
            }

        }

        public PlayerVO setHardCurrency(int _hardCurrency) {
            bool notEquals = false;
            if (this._hardCurrency != _hardCurrency) {
                this._hardCurrency = _hardCurrency;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int hardCurrency {
            get {
                return this._hardCurrency;
            }
            set {
                this.setHardCurrency(value);
            }

        }

        public PlayerVO setIntermediateLevel(int _intermediateLevel) {
            bool notEquals = false;
            if (this._intermediateLevel != _intermediateLevel) {
                this._intermediateLevel = _intermediateLevel;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int intermediateLevel {
            get {
                return this._intermediateLevel;
            }
            set {
                this.setIntermediateLevel(value);
            }

        }

        /// <summary>
        /// With a bool field the check reduces to a flip: only a call that turns true into false or
        /// back marks the object modified.
        /// </summary>
        public PlayerVO setInternalAccount(bool _internalAccount) {
            bool notEquals = false;
            if (this._internalAccount != _internalAccount) {
                this._internalAccount = _internalAccount;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public bool internalAccount {
            get {
                return this._internalAccount;
            }
            set {
                this.setInternalAccount(value);
            }

        }

        public PlayerVO setIslandSlots(int _islandSlots) {
            bool notEquals = false;
            if (this._islandSlots != _islandSlots) {
                this._islandSlots = _islandSlots;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int islandSlots {
            get {
                return this._islandSlots;
            }
            set {
                this.setIslandSlots(value);
            }

        }

        /// <summary>
        /// On a fresh object the level is 0, so setLevel(0) leaves the modified flag clear while
        /// setLevel(1) sets it.
        /// </summary>
        public PlayerVO setLevel(int _level) {
            bool notEquals = false;
            if (this._level != _level) {
                this._level = _level;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int level {
            get {
                return this._level;
            }
            set {
                this.setLevel(value);
            }

        }

        public PlayerVO setMaxCoins(double _maxCoins) {
            bool notEquals = false;
            if (this._maxCoins != _maxCoins) {
                this._maxCoins = _maxCoins;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public double maxCoins {
            get {
                return this._maxCoins;
            }
            set {
                this.setMaxCoins(value);
            }

        }

        /// <summary>
        /// A null argument is rejected with ArgumentException before any state changes. When the
        /// current field is null, the argument is stored and flagged without comparison. Otherwise
        /// both vectors go to SerializationUtils.ListElementEquals, and only when it reports a
        /// difference is the argument stored and flagged; a matching vector leaves the old instance
        /// in place. The argument is assigned directly rather than copied, so later in-place edits
        /// to it never pass through this change check.
        /// </summary>
        public PlayerVO setMonumentConstructionIslands(Vector<int> _monumentConstructionIslands) {
            if (_monumentConstructionIslands == null) {
                throw new System.ArgumentException("monumentConstructionIslands cannot be null");
            }

            bool notEquals = false;
            if (this._monumentConstructionIslands == null) {
                if (_monumentConstructionIslands != null) {
                    this._monumentConstructionIslands = _monumentConstructionIslands;

                    setDirtyFlagFor_MODIFIED();
                }
            } else if (notEquals || !SerializationUtils.ListElementEquals(this._monumentConstructionIslands, _monumentConstructionIslands)) {
                this._monumentConstructionIslands = _monumentConstructionIslands;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public Vector<int> monumentConstructionIslands {
            get {
                return this._monumentConstructionIslands;
            }
            set {
                this.setMonumentConstructionIslands(value);
            }

        }

        /// <summary>
        /// A null name is rejected with ArgumentException, so once set the name cannot return to
        /// null through this method. The comparison uses string.Equals, which is ordinal and
        /// case-sensitive, so changing only the letter case counts as a change.
        /// </summary>
        public PlayerVO setName(String _name) {
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }

            bool notEquals = false;
            if (this._name == null) {
                if (_name != null) {
                    this._name = _name;

                    setDirtyFlagFor_MODIFIED();
                }
            } else if (notEquals || !this._name.Equals(_name)) {
                this._name = _name;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public String name {
            get {
                return this._name;
            }
            set {
                this.setName(value);
            }

        }

        public PlayerVO setNextIslandId(int _nextIslandId) {
            bool notEquals = false;
            if (this._nextIslandId != _nextIslandId) {
                this._nextIslandId = _nextIslandId;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int nextIslandId {
            get {
                return this._nextIslandId;
            }
            set {
                this.setNextIslandId(value);
            }

        }

        /// <summary>
        /// The id starts at NOT_SET, so setPlayerID(NOT_SET) on a fresh object does nothing, while
        /// any other id marks the object modified.
        /// </summary>
        public PlayerVO setPlayerID(int _playerID) {
            bool notEquals = false;
            if (this._playerID != _playerID) {
                this._playerID = _playerID;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int playerID {
            get {
                return this._playerID;
            }
            set {
                this.setPlayerID(value);
            }

        }

        public PlayerVO setRefundQuotaForBuildings(int _refundQuotaForBuildings) {
            bool notEquals = false;
            if (this._refundQuotaForBuildings != _refundQuotaForBuildings) {
                this._refundQuotaForBuildings = _refundQuotaForBuildings;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int refundQuotaForBuildings {
            get {
                return this._refundQuotaForBuildings;
            }
            set {
                this.setRefundQuotaForBuildings(value);
            }

        }

        public PlayerVO setTotalShipPoints(int _totalShipPoints) {
            bool notEquals = false;
            if (this._totalShipPoints != _totalShipPoints) {
                this._totalShipPoints = _totalShipPoints;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int totalShipPoints {
            get {
                return this._totalShipPoints;
            }
            set {
                this.setTotalShipPoints(value);
            }

        }

        /// <summary>
        /// Each of the three visibility bitmasks is compared as a whole int; flipping one bit in
        /// any of them counts as a change.
        /// </summary>
        public PlayerVO setVisibleIslandAccessRightsBitmask(int _visibleIslandAccessRightsBitmask) {
            bool notEquals = false;
            if (this._visibleIslandAccessRightsBitmask != _visibleIslandAccessRightsBitmask) {
                this._visibleIslandAccessRightsBitmask = _visibleIslandAccessRightsBitmask;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int visibleIslandAccessRightsBitmask {
            get {
                return this._visibleIslandAccessRightsBitmask;
            }
            set {
                this.setVisibleIslandAccessRightsBitmask(value);
            }

        }

        public PlayerVO setVisibleIslandInfoLayersBitmask(int _visibleIslandInfoLayersBitmask) {
            bool notEquals = false;
            if (this._visibleIslandInfoLayersBitmask != _visibleIslandInfoLayersBitmask) {
                this._visibleIslandInfoLayersBitmask = _visibleIslandInfoLayersBitmask;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int visibleIslandInfoLayersBitmask {
            get {
                return this._visibleIslandInfoLayersBitmask;
            }
            set {
                this.setVisibleIslandInfoLayersBitmask(value);
            }

        }

        public PlayerVO setVisibleIslandPropertiesBitmask(int _visibleIslandPropertiesBitmask) {
            bool notEquals = false;
            if (this._visibleIslandPropertiesBitmask != _visibleIslandPropertiesBitmask) {
                this._visibleIslandPropertiesBitmask = _visibleIslandPropertiesBitmask;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int visibleIslandPropertiesBitmask {
            get {
                return this._visibleIslandPropertiesBitmask;
            }
            set {
                this.setVisibleIslandPropertiesBitmask(value);
            }

        }

        public PlayerVO setXp(int _xp) {
            bool notEquals = false;
            if (this._xp != _xp) {
                this._xp = _xp;

                setDirtyFlagFor_MODIFIED();
            }
            return (PlayerVO) this;
        }

        public int xp {
            get {
                return this._xp;
            }
            set {
                this.setXp(value);
            }

        }

        /// <summary>
        /// Both null checks run before base.writeExternal, so a missing vector or name throws
        /// before any bytes reach the output. The fields follow the base class's data in a fixed
        /// order and width (int, double or boolean) that readExternal mirrors exactly; adding,
        /// removing or reordering a write here without the matching read shifts every later field.
        /// </summary>
        public override void writeExternal(IDataOutput output) {
            if (_monumentConstructionIslands == null) {
                throw new System.ArgumentException("monumentConstructionIslands cannot be null");
            }
            if (_name == null) {
                throw new System.ArgumentException("name cannot be null");
            }
            base.writeExternal(output);
            output.writeInt(_accountStatus);
            output.writeInt(_cheatCount);
            output.writeInt(_cheatFlags);
            output.writeInt(_cheatsExecuted);
            output.writeDouble(_coins);
            output.writeDouble(_coinsStorageByBuildings);
            output.writeInt(_currentShipPoints);
            output.writeInt(_hardCurrency);
            output.writeInt(_intermediateLevel);
            output.writeBoolean(_internalAccount);
            output.writeInt(_islandSlots);
            output.writeInt(_level);
            output.writeDouble(_maxCoins);
            // The vector is written as a count followed by its elements, so [4, 7] becomes
            // writeInt(2), writeInt(4), writeInt(7), and an empty vector becomes a single
            // writeInt(0).
            output.writeInt(_monumentConstructionIslands == null ? 0 : _monumentConstructionIslands.length);
            if (_monumentConstructionIslands != null) {
                foreach (int element_monumentConstructionIslands in _monumentConstructionIslands) {
                    output.writeInt(element_monumentConstructionIslands);
                }
            }
            // writeUTF writes the string behind a length prefix, which readUTF uses on the other
            // side to know where the name ends.
            output.writeUTF(_name);
            output.writeInt(_nextIslandId);
            output.writeInt(_playerID);
            output.writeInt(_refundQuotaForBuildings);
            output.writeInt(_totalShipPoints);
            output.writeInt(_visibleIslandAccessRightsBitmask);
            output.writeInt(_visibleIslandInfoLayersBitmask);
            output.writeInt(_visibleIslandPropertiesBitmask);
            output.writeInt(_xp);
        }

        /// <summary>
        /// Reads the base class's data first and then each field in the order writeExternal wrote
        /// it. Fields are assigned directly, bypassing the setters, so reading never calls
        /// setDirtyFlagFor_MODIFIED and the setters' null checks do not apply.
        /// </summary>
        public override void readExternal(IDataInput input) {
            base.readExternal(input);
            _accountStatus = input.readInt();
            _cheatCount = input.readInt();
            _cheatFlags = input.readInt();
            _cheatsExecuted = input.readInt();
            _coins = input.readDouble();
            _coinsStorageByBuildings = input.readDouble();
            _currentShipPoints = input.readInt();
            _hardCurrency = input.readInt();
            _intermediateLevel = input.readInt();
            _internalAccount = input.readBoolean();
            _islandSlots = input.readInt();
            _level = input.readInt();
            _maxCoins = input.readDouble();
            // The count read here sizes a new vector that is then filled by index, so a stream
            // holding 2, 4, 7 yields [4, 7], and a count of 0 yields an empty vector rather than
            // null.
            int monumentConstructionIslands_length = input.readInt();
            _monumentConstructionIslands = new Vector<int>(monumentConstructionIslands_length);
            for (int i_monumentConstructionIslands = 0; i_monumentConstructionIslands < monumentConstructionIslands_length; ++i_monumentConstructionIslands) {
                int element_monumentConstructionIslands = default(int);
                element_monumentConstructionIslands = input.readInt();
                _monumentConstructionIslands[i_monumentConstructionIslands] = element_monumentConstructionIslands;
            }
            _name = input.readUTF();
            _nextIslandId = input.readInt();
            _playerID = input.readInt();
            _refundQuotaForBuildings = input.readInt();
            _totalShipPoints = input.readInt();
            _visibleIslandAccessRightsBitmask = input.readInt();
            _visibleIslandInfoLayersBitmask = input.readInt();
            _visibleIslandPropertiesBitmask = input.readInt();
            _xp = input.readInt();
        }

        
        /// <summary>
        /// The prefix is the fixed text PlayerVO whatever the runtime type; fields appear in the
        /// same order as in the serialized form, and the vector is rendered by its own string
        /// conversion.
        /// </summary>
        public override String toString() {
            return "PlayerVO [super=" + base.toString()
            + ", accountStatus="
            + this._accountStatus
            + ", cheatCount="
            + this._cheatCount
            + ", cheatFlags="
            + this._cheatFlags
            + ", cheatsExecuted="
            + this._cheatsExecuted
            + ", coins="
            + this._coins
            + ", coinsStorageByBuildings="
            + this._coinsStorageByBuildings
            + ", currentShipPoints="
            + this._currentShipPoints
            + ", hardCurrency="
            + this._hardCurrency
            + ", intermediateLevel="
            + this._intermediateLevel
            + ", internalAccount="
            + this._internalAccount
            + ", islandSlots="
            + this._islandSlots
            + ", level="
            + this._level
            + ", maxCoins="
            + this._maxCoins
            + ", monumentConstructionIslands="
            + this._monumentConstructionIslands
            + ", name="
            + this._name
            + ", nextIslandId="
            + this._nextIslandId
            + ", playerID="
            + this._playerID
            + ", refundQuotaForBuildings="
            + this._refundQuotaForBuildings
            + ", totalShipPoints="
            + this._totalShipPoints
            + ", visibleIslandAccessRightsBitmask="
            + this._visibleIslandAccessRightsBitmask
            + ", visibleIslandInfoLayersBitmask="
            + this._visibleIslandInfoLayersBitmask
            + ", visibleIslandPropertiesBitmask="
            + this._visibleIslandPropertiesBitmask
            + ", xp="
            + this._xp + "]";
        }

        
        /// <summary>
        /// Forwards to Equals so both spellings give the same answer.
        /// </summary>
        public override bool equals(System.Object obj) {
            return Equals(obj);
        }

        
        /// <summary>
        /// The base comparison runs before the type check, and the GetType test then requires both
        /// objects to have exactly the same runtime type, so a PlayerVO never equals an instance of
        /// another subclass even with identical fields. Doubles are compared with !=, so an object
        /// whose coins is NaN never equals a separate copy of itself.
        /// </summary>
        public  override bool Equals(System.Object obj) {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (!base.Equals(obj))
                return false;
            if (this.GetType() != obj.GetType())
                return false;
            BasePlayerVO other = (BasePlayerVO) obj;
            if (this._accountStatus != other._accountStatus)
                return false;
            if (this._cheatCount != other._cheatCount)
                return false;
            if (this._cheatFlags != other._cheatFlags)
                return false;
            if (this._cheatsExecuted != other._cheatsExecuted)
                return false;
            if (this._coins != other._coins)
                return false;
            if (this._coinsStorageByBuildings != other._coinsStorageByBuildings)
                return false;
            if (this._currentShipPoints != other._currentShipPoints)
                return false;
            if (this._hardCurrency != other._hardCurrency)
                return false;
            if (this._intermediateLevel != other._intermediateLevel)
                return false;
            if (this._internalAccount != other._internalAccount)
                return false;
            if (this._islandSlots != other._islandSlots)
                return false;
            if (this._level != other._level)
                return false;
            if (this._maxCoins != other._maxCoins)
                return false;
            // The vector and name checks treat two nulls as equal; otherwise the vector goes
            // through SerializationUtils.ListElementEquals and the name through ordinal
            // string.Equals.
            if (this._monumentConstructionIslands == null) {
                if (other._monumentConstructionIslands != null)
                    return false;
            } else if (!SerializationUtils.ListElementEquals(this._monumentConstructionIslands, other._monumentConstructionIslands))
                return false;
            if (this._name == null) {
                if (other._name != null)
                    return false;
            } else if (!this._name.Equals(other._name))
                return false;
            if (this._nextIslandId != other._nextIslandId)
                return false;
            if (this._playerID != other._playerID)
                return false;
            if (this._refundQuotaForBuildings != other._refundQuotaForBuildings)
                return false;
            if (this._totalShipPoints != other._totalShipPoints)
                return false;
            if (this._visibleIslandAccessRightsBitmask != other._visibleIslandAccessRightsBitmask)
                return false;
            if (this._visibleIslandInfoLayersBitmask != other._visibleIslandInfoLayersBitmask)
                return false;
            if (this._visibleIslandPropertiesBitmask != other._visibleIslandPropertiesBitmask)
                return false;
            if (this._xp != other._xp)
                return false;
            return true;
        }

        
        /// <summary>
        /// Uses only the base hash code. Equals requires base.Equals to hold first, so objects it
        /// reports equal get the same hash as long as the base class keeps its own Equals and
        /// GetHashCode in step, even though the player fields are left out.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// This method and the three after it forward to the SerializationUtils methods of the same
        /// name and add no logic of their own.
        /// </summary>
        protected bool writeNullableObject(System.Object value, IDataOutput output) {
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
        /// The copy is always created as a PlayerVO through InstantiationUtil, whatever the runtime
        /// type of this object. Order matters: the duplicated flag is set first, then the
        /// initializeDuplicate hook runs, then duplicateValues copies the base and own fields, and
        /// duplicateSubclassValues copies whatever a subclass adds, last.
        /// </summary>
        public override VODynamicType duplicate() {
            PlayerVO duplicate = (PlayerVO) InstantiationUtil.Instantiate(typeof(PlayerVO));
	        duplicate.duplicated = true;
	         
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

		/// <summary>
		/// base.duplicateValues runs first so the component-level values are in place before the
		/// player fields; scalar fields are then copied by value.
		/// </summary>
		protected void duplicateValues(PlayerVO duplicate) {
		     
            base.duplicateValues(duplicate);
            duplicate._accountStatus = this._accountStatus;
            duplicate._cheatCount = this._cheatCount;
            duplicate._cheatFlags = this._cheatFlags;
            duplicate._cheatsExecuted = this._cheatsExecuted;
            duplicate._coins = this._coins;
            duplicate._coinsStorageByBuildings = this._coinsStorageByBuildings;
            duplicate._currentShipPoints = this._currentShipPoints;
            duplicate._hardCurrency = this._hardCurrency;
            duplicate._intermediateLevel = this._intermediateLevel;
            duplicate._internalAccount = this._internalAccount;
            duplicate._islandSlots = this._islandSlots;
            duplicate._level = this._level;
            duplicate._maxCoins = this._maxCoins;
            // The island vector is rebuilt element by element into a new vector of the same
            // length, so [3, 5] becomes a separate [3, 5] and later edits to either object's
            // vector do not reach the other. When this object's vector is null, the copy keeps
            // whatever vector it was created with.
            if (this._monumentConstructionIslands != null) {
                int count = this._monumentConstructionIslands.length;
                Vector<int> newList = new Vector<int>(count);
                for (int i = 0; i < count; i++)
                {
                    int item = this._monumentConstructionIslands[i];
                    newList[i] = item;
                }
                duplicate._monumentConstructionIslands = newList;
            }
            // Strings are immutable in .NET, so original and copy can hold the same name reference
            // without copying.
            duplicate._name = this._name;
            duplicate._nextIslandId = this._nextIslandId;
            duplicate._playerID = this._playerID;
            duplicate._refundQuotaForBuildings = this._refundQuotaForBuildings;
            duplicate._totalShipPoints = this._totalShipPoints;
            duplicate._visibleIslandAccessRightsBitmask = this._visibleIslandAccessRightsBitmask;
            duplicate._visibleIslandInfoLayersBitmask = this._visibleIslandInfoLayersBitmask;
            duplicate._visibleIslandPropertiesBitmask = this._visibleIslandPropertiesBitmask;
            duplicate._xp = this._xp;
		}
		
        /// <summary>
        /// Runs after the duplicated flag is set and before any value is copied; it has no body
        /// here.
        /// </summary>
        protected void initializeDuplicate(PlayerVO duplicate) {
	         
        }

        /// <summary>
        /// Virtual hook called last in duplicate, after every field in this class has been copied;
        /// it does nothing here.
        /// </summary>
        protected virtual void duplicateSubclassValues(PlayerVO duplicate) {
        }

        /// <summary>
        /// Reports PlayerVO rather than BasePlayerVO as the serialization type, matching the
        /// concrete type duplicate creates.
        /// </summary>
        public override System.Type serializationType() {
            return typeof( PlayerVO );
        }

        public override bool isDuplicated() {
            return duplicated;
        }
    }
}

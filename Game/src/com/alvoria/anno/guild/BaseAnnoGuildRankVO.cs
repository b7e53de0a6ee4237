/*
 * Holds a guild rank as a value object with a name and a vector of permissions, with AMF3 stream
 * reading and writing, equality, hashing and copying. The setters reject null; the permissions
 * start as an empty vector, and setPermissions compares contents element by element. writeExternal
 * writes the name, a count and each permission behind a nullable marker, and readExternal rebuilds
 * the vector in the same order. duplicate gives the copy its own new vector holding the same
 * elements.
 */
using System;
using flash;

using com.alvoria.anno.component;

using com.alvoria.anno.guild;

using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.guild
{
    /// <summary>
    /// GENERATED CODE. DO NOT MODIFY!!!
    /// <p>
    /// Value object <code>AnnoGuildRankVO</code>.
    /// 
    /// </p>
    /// </summary>
    public abstract class BaseAnnoGuildRankVO : IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;
        
        private string _name;
        
        /// <summary>
        /// Starts as an empty vector, so the permissions are non-null before any setter or
        /// readExternal call.
        /// </summary>
        private flash.Vector<AnnoGuildPermission> _permissions = new flash.Vector<AnnoGuildPermission>();

        protected BaseAnnoGuildRankVO()
        {
        }

        protected static SerializationFactory serializationFactory
        {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        /// <summary>
        /// Replaces the stored name only when it is not Equals to the new one; null throws
        /// ArgumentException.
        /// </summary>
        public AnnoGuildRankVO setName(string _name)
        {
            if (_name == null) {
                throw new ArgumentException("name cannot be null");
            }
			
			
			bool changedIndicator = false;
			
            if (this._name == null) {
                if (_name != null) {
                    this._name = _name;
                }
            }
            else if (changedIndicator || !this._name.Equals(_name)) {
                this._name = _name;
            }
			
            return (AnnoGuildRankVO) this;
        }

        public string name
        {
            get {
                return _name;
            }
            set {
                setName(value);
            }
        }

        /// <summary>
        /// The vector is replaced only when its elements differ from the stored ones. When the
        /// contents match, the caller's vector is not adopted, so later edits to it do not reach
        /// this rank.
        /// </summary>
        public AnnoGuildRankVO setPermissions(flash.Vector<AnnoGuildPermission> _permissions)
        {
            if (_permissions == null) {
                throw new ArgumentException("permissions cannot be null");
            }
			
			
			bool changedIndicator = false;
			
            if (this._permissions == null) {
                if (_permissions != null) {
                    this._permissions = _permissions;
                }
            }
            else if (changedIndicator || !SerializationUtils.ListElementEquals(this._permissions, _permissions)) {
                this._permissions = _permissions;
            }
			
            return (AnnoGuildRankVO) this;
        }

        public flash.Vector<AnnoGuildPermission> permissions
        {
            get {
                return _permissions;
            }
            set {
                setPermissions(value);
            }
        }
		
        /// <summary>
        /// Both null checks run before the first write, so a failure leaves the stream untouched by
        /// this method.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            if (_name == null) {
                throw new ArgumentException("name cannot be null");
            }
            if (_permissions == null) {
                throw new ArgumentException("permissions cannot be null");
            }
            // Layout: the name as UTF, the element count as an int, then for each element the
            // marker from writeNullableObject, followed by its ordinal as an int only if the call
            // returned true. Example: a vector holding one permission and then a null is written
            // as count 2, marker and ordinal, then marker alone.
            output.writeUTF(_name);
            output.writeInt(_permissions == null ? 0 : _permissions.length);
            if (_permissions != null) {
                foreach (AnnoGuildPermission element in _permissions) {
                    if (writeNullableObject(element, output)) {
                        output.writeInt(element.ordinal);
                    }
                }
            }
        }

        public virtual void readExternal(IDataInput input)
        {
            this._name = input.readUTF();

            // A negative count throws ArgumentException before any element is read; zero gives an
            // empty vector.
            int _permissionsLength = input.readInt();
            if (_permissionsLength < 0) {
                throw new ArgumentException("Invalid permissions length " + _permissionsLength);
            }
            System.Collections.Generic.List<AnnoGuildPermission> _permissionsRead = new System.Collections.Generic.List<AnnoGuildPermission>();
            for (int _permissionsIndex = 0; _permissionsIndex < _permissionsLength; _permissionsIndex++) {
                AnnoGuildPermission _permissionsElement = null;
                // An element whose marker reads false stays null in the result, so nulls written
                // out come back as nulls in the same position.
                if (readNullableObject(input)) {
                    _permissionsElement = AnnoGuildPermission.byOrdinal(input.readInt());
                }
                _permissionsRead.Add(_permissionsElement);
            }
            // Elements are collected in a list first, then copied into a vector sized to the exact
            // count.
            flash.Vector<AnnoGuildPermission> _permissions = new flash.Vector<AnnoGuildPermission>(_permissionsRead.Count);
            for (int _permissionsIndex = 0; _permissionsIndex < _permissionsRead.Count; _permissionsIndex++) {
                _permissions[_permissionsIndex] = _permissionsRead[_permissionsIndex];
            }
            this._permissions = _permissions;
        }

        public virtual string toString()
        {
            return
				"AnnoGuildRankVO [" +
				"name=" + _name + ", " +
				"permissions=" + _permissions +
				"]";
        }
		
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

        public override bool Equals(object obj)
        {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            // Only the exact same runtime type can be equal; the name is compared null-safely and
            // the permissions element by element.
            if (GetType() != obj.GetType()) {
                return false;
            }
            BaseAnnoGuildRankVO other = (BaseAnnoGuildRankVO) obj;
            if (_name == null) {
                if (other._name != null) {
                    return false;
                }
            } else {
            if (!_name.Equals(other._name)) {
                    return false;
                }
            }

            if (_permissions == null) {
                if (other._permissions != null) {
                    return false;
                }
            } else {
            if (!SerializationUtils.ListElementEquals(_permissions, other._permissions)) {
                    return false;
                }
            }
			
            return true;
        }
		
		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares
		/// element by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Ranks with the same name but different permissions share this hash yet still compare
			// unequal.
			return _name == null ? 0 : _name.GetHashCode();
		}

        protected bool writeNullableObject(object value, IDataOutput output)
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

        /// <summary>
        /// Creates the copy, flags it, then runs initializeDuplicate, duplicateValues and
        /// duplicateSubclassValues in that order.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            AnnoGuildRankVO duplicate = (AnnoGuildRankVO)InstantiationUtil.Instantiate(typeof(AnnoGuildRankVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        protected void duplicateValues(AnnoGuildRankVO duplicate)
        {
            // The name string is shared, since strings cannot be changed in place.
            duplicate._name = _name;
            // The copy gets its own vector of the same length holding the same permission
            // instances, so adding to or replacing slots in one vector leaves the other unchanged.
            if (_permissions != null) {
                int _permissionsLength = _permissions.length;
                flash.Vector<AnnoGuildPermission> _permissionsCopy = new flash.Vector<AnnoGuildPermission>(_permissionsLength);
                for (int _permissionsIndex = 0; _permissionsIndex < _permissionsLength; _permissionsIndex++) {
                    AnnoGuildPermission _permissionsElement = _permissions[_permissionsIndex];
                    _permissionsCopy[_permissionsIndex] = _permissionsElement;
                }
                duplicate._permissions = _permissionsCopy;
            }
        }

        protected void initializeDuplicate(AnnoGuildRankVO duplicate)
        {
        }

        /// <summary>
        /// Runs last during duplicate(); overrides copy fields declared by the subclass.
        /// </summary>
        protected virtual void duplicateSubclassValues(AnnoGuildRankVO duplicate)
        {
        }

        public virtual Type serializationType()
        {
            return typeof(AnnoGuildRankVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}

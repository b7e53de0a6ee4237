/*
 * Holds a guild record shared between servers, built on InterServerDataVO. Typed setters call
 * setDirtyFlagFor_MODIFIED only when a value really differs. writeExternal and readExternal move
 * the base fields and then this class's fields over AMF3 in one fixed order. Equality is layered
 * on the base's, and duplicate() makes a deep copy. This class's part of readExternal and
 * duplicateValues assigns fields directly and never calls the dirty-flag method. The member and
 * rank vectors travel as counted lists of type-tagged elements through SerializationFactory. The
 * three strings start null, so writeExternal throws until each has been set or read in.
 */
namespace com.alvoria.anno.interserver.data.vo {
    
    /// <summary>
    /// Guild record shared between servers; it extends InterServerDataVO, so its own fields are
    /// written after the base fields and every change raises the MODIFIED dirty flag.
    /// </summary>
    public abstract class BaseInterServerGuildVO : InterServerDataVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
        
		
		private int _adminGuildRankIdx;
		
		/// <summary>
		/// Starts null, like _name and _tag, so writeExternal throws on it until setDescription or
		/// readExternal assigns a value.
		/// </summary>
		private string _description;
		
		/// <summary>
		/// Starts at -1 rather than the 0 that every other numeric field starts at; readExternal
		/// and duplicate overwrite it.
		/// </summary>
		private double _disbandDate = -1;
		
		/// <summary>
		/// Both vectors start empty rather than null, so a fresh record passes the vector checks in
		/// writeExternal and writes a count of 0 for each.
		/// </summary>
		private flash.Vector<com.alvoria.anno.guild.AnnoGuildMemberVO> _guildMemberVOs = new flash.Vector<com.alvoria.anno.guild.AnnoGuildMemberVO>();
		
		private flash.Vector<com.alvoria.anno.guild.AnnoGuildRankVO> _guildRankVOs = new flash.Vector<com.alvoria.anno.guild.AnnoGuildRankVO>();
		
		private double _id;
		
		private int _maxMembers;
		
		private int _maxTagLetters;
		
		private string _name;
		
		private int _newMemberGuildRankIdx;
		
		private string _tag;
		
		protected BaseInterServerGuildVO() {
		}
		
		/// <summary>
		/// Marks the record MODIFIED only when the value really changes; setting the same value
		/// leaves the dirty state alone.
		/// </summary>
		public InterServerGuildVO setAdminGuildRankIdx(int _adminGuildRankIdx) {
			bool noChange = false;
			
			if (this._adminGuildRankIdx != _adminGuildRankIdx) {
				this._adminGuildRankIdx = _adminGuildRankIdx;
				setDirtyFlagFor_MODIFIED();
			}
			
			// The as-cast gives null when the runtime type is some other subclass of this base, so
			// a chained call on the result would then throw.
			return this as InterServerGuildVO;
		}
		
		public int adminGuildRankIdx {
			get {
				return this._adminGuildRankIdx;
			}
			set {
				setAdminGuildRankIdx(value);
			}
		}
		
		public InterServerGuildVO setDescription(string _description) {
			if(_description == null) {
    			throw new System.ArgumentException("description cannot be null");
    		}
    		bool noChange = false;
			
			// Reached only while _description is still null, as on a fresh record. Null was
			// rejected above, so the inner test always holds and the first set always marks
			// MODIFIED.
			if (this._description == null) {
				if (_description != null) {
					this._description = _description;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (noChange || !this._description.Equals(_description)) {
				this._description = _description;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public string description {
			get {
				return this._description;
			}
			set {
				setDescription(value);
			}
		}
		
		/// <summary>
		/// Uses the same != rule as setId. For example, going from the initial -1 to a real value
		/// marks MODIFIED once, and setting that same value again does nothing.
		/// </summary>
		public InterServerGuildVO setDisbandDate(double _disbandDate) {
			bool noChange = false;
			
			if (this._disbandDate != _disbandDate) {
				this._disbandDate = _disbandDate;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public double disbandDate {
			get {
				return this._disbandDate;
			}
			set {
				setDisbandDate(value);
			}
		}
		
		/// <summary>
		/// Stores the caller's vector itself, not a copy, so later changes to that vector alter
		/// this record without raising the dirty flag.
		/// </summary>
		public InterServerGuildVO setGuildMemberVOs(flash.Vector<com.alvoria.anno.guild.AnnoGuildMemberVO> _guildMemberVOs) {
			if(_guildMemberVOs == null) {
    			throw new System.ArgumentException("guildMemberVOs cannot be null");
    		}
    		bool noChange = false;
			
			if (this._guildMemberVOs == null) {
				if (_guildMemberVOs != null) {
					this._guildMemberVOs = _guildMemberVOs;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (noChange || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._guildMemberVOs, _guildMemberVOs)) {
				// Replaced only when ListElementEquals reports a difference. Passing a different
				// vector whose contents compare equal keeps the old vector object, so the caller's
				// vector is not adopted in that case.
				this._guildMemberVOs = _guildMemberVOs;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public flash.Vector<com.alvoria.anno.guild.AnnoGuildMemberVO> guildMemberVOs {
			get {
				return this._guildMemberVOs;
			}
			set {
				setGuildMemberVOs(value);
			}
		}
		
		public InterServerGuildVO setGuildRankVOs(flash.Vector<com.alvoria.anno.guild.AnnoGuildRankVO> _guildRankVOs) {
			if(_guildRankVOs == null) {
    			throw new System.ArgumentException("guildRankVOs cannot be null");
    		}
    		bool noChange = false;
			
			if (this._guildRankVOs == null) {
				if (_guildRankVOs != null) {
					this._guildRankVOs = _guildRankVOs;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (noChange || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._guildRankVOs, _guildRankVOs)) {
				// Same rule as the member vector: an equal-comparing but distinct vector leaves
				// the stored one in place.
				this._guildRankVOs = _guildRankVOs;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public flash.Vector<com.alvoria.anno.guild.AnnoGuildRankVO> guildRankVOs {
			get {
				return this._guildRankVOs;
			}
			set {
				setGuildRankVOs(value);
			}
		}
		
		/// <summary>
		/// Compared with != on doubles; a NaN id always counts as changed, so setting NaN raises
		/// the dirty flag every time.
		/// </summary>
		public InterServerGuildVO setId(double _id) {
			bool noChange = false;
			
			if (this._id != _id) {
				this._id = _id;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public double id {
			get {
				return this._id;
			}
			set {
				setId(value);
			}
		}
		
		/// <summary>
		/// Stored as given; nothing here checks it against the current number of entries in
		/// guildMemberVOs.
		/// </summary>
		public InterServerGuildVO setMaxMembers(int _maxMembers) {
			bool noChange = false;
			
			if (this._maxMembers != _maxMembers) {
				this._maxMembers = _maxMembers;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public int maxMembers {
			get {
				return this._maxMembers;
			}
			set {
				setMaxMembers(value);
			}
		}
		
		public InterServerGuildVO setMaxTagLetters(int _maxTagLetters) {
			bool noChange = false;
			
			if (this._maxTagLetters != _maxTagLetters) {
				this._maxTagLetters = _maxTagLetters;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public int maxTagLetters {
			get {
				return this._maxTagLetters;
			}
			set {
				setMaxTagLetters(value);
			}
		}
		
		public InterServerGuildVO setName(string _name) {
			if(_name == null) {
    			throw new System.ArgumentException("name cannot be null");
    		}
    		bool noChange = false;
			
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (noChange || !this._name.Equals(_name)) {
				this._name = _name;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public string name {
			get {
				return this._name;
			}
			set {
				setName(value);
			}
		}
		
		public InterServerGuildVO setNewMemberGuildRankIdx(int _newMemberGuildRankIdx) {
			bool noChange = false;
			
			if (this._newMemberGuildRankIdx != _newMemberGuildRankIdx) {
				this._newMemberGuildRankIdx = _newMemberGuildRankIdx;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public int newMemberGuildRankIdx {
			get {
				return this._newMemberGuildRankIdx;
			}
			set {
				setNewMemberGuildRankIdx(value);
			}
		}
		
		/// <summary>
		/// No length check against maxTagLetters is made here; the tag is stored as given once it
		/// is non-null.
		/// </summary>
		public InterServerGuildVO setTag(string _tag) {
			if(_tag == null) {
    			throw new System.ArgumentException("tag cannot be null");
    		}
    		bool noChange = false;
			
			if (this._tag == null) {
				if (_tag != null) {
					this._tag = _tag;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (noChange || !this._tag.Equals(_tag)) {
				this._tag = _tag;
				setDirtyFlagFor_MODIFIED();
			}
			
			return this as InterServerGuildVO;
		}
		
		public string tag {
			get {
				return this._tag;
			}
			set {
				setTag(value);
			}
		}
		
		/// <summary>
		/// All reference fields are checked before base.writeExternal so a failure leaves the
		/// stream untouched rather than half written.
		/// </summary>
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			if (_description == null) {
    			throw new System.ArgumentException("description cannot be null");
    		}
    		if (_guildMemberVOs == null) {
    			throw new System.ArgumentException("guildMemberVOs cannot be null");
    		}
    		if (_guildRankVOs == null) {
    			throw new System.ArgumentException("guildRankVOs cannot be null");
    		}
    		if (_name == null) {
    			throw new System.ArgumentException("name cannot be null");
    		}
    		if (_tag == null) {
    			throw new System.ArgumentException("tag cannot be null");
    		}
    		// Base fields go first; readExternal reads them back in the same order.
    		base.writeExternal(output);
			// Own fields follow in this sequence: adminGuildRankIdx, description, disbandDate,
			// members, ranks, id, maxMembers, maxTagLetters, name, newMemberGuildRankIdx, tag.
			output.writeInt(_adminGuildRankIdx);
			output.writeUTF(_description);
			output.writeDouble(_disbandDate);
			// Count prefix, then per element a null marker and, for non-null ones, a short class
			// id, an optional component header, and the element's own data.
			output.writeInt(_guildMemberVOs == null ? 0 : _guildMemberVOs.length);
				if (_guildMemberVOs != null) {
					foreach (com.alvoria.anno.guild.AnnoGuildMemberVO _guildMemberVOs_element in _guildMemberVOs) {
						// When this returns false, nothing more is written for that slot. This
						// matches the reader, which leaves that entry null.
						if(writeNullableObject(_guildMemberVOs_element, output)) {
							// The class id is cast to short; readExternal reads it back with
							// readShort, so both sides must keep that width.
							short type = (short)com.alvoria.anno.component.ComponentVO.serializationFactory.getClassIdentifier(_guildMemberVOs_element);
							output.writeShort(type);
							// The type id alone decides whether a header is written, so any
							// element whose id counts as a component must be a ComponentVO;
							// otherwise the as-cast gives null and the call throws.
							if(com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(type)) {
								(_guildMemberVOs_element as com.alvoria.anno.component.ComponentVO).writeComponentHeader(output);
							}
							_guildMemberVOs_element.writeExternal(output);
						}
					}
				}
			// The rank list uses the same layout as the member list: a count, then a marker, short
			// id, optional header and data for each element.
			output.writeInt(_guildRankVOs == null ? 0 : _guildRankVOs.length);
				if (_guildRankVOs != null) {
					foreach (com.alvoria.anno.guild.AnnoGuildRankVO _guildRankVOs_element in _guildRankVOs) {
						if(writeNullableObject(_guildRankVOs_element, output)) {
							short type = (short)com.alvoria.anno.component.ComponentVO.serializationFactory.getClassIdentifier(_guildRankVOs_element);
							output.writeShort(type);
							if(com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(type)) {
								(_guildRankVOs_element as com.alvoria.anno.component.ComponentVO).writeComponentHeader(output);
							}
							_guildRankVOs_element.writeExternal(output);
						}
					}
				}
			// The scalar fields come after both lists, so a list entry read with the wrong length
			// shifts every field after it.
			output.writeDouble(_id);
			output.writeInt(_maxMembers);
			output.writeInt(_maxTagLetters);
			output.writeUTF(_name);
			output.writeInt(_newMemberGuildRankIdx);
			output.writeUTF(_tag);
		}
		
		/// <summary>
		/// Mirrors writeExternal field for field; any change to one order must be made in the
		/// other.
		/// </summary>
		public override void readExternal(FluorineFx.AMF3.IDataInput input) {
			// Base fields are read first, as written. Fields assigned here bypass the setters, so
			// no null checks run and no dirty flag is set.
			base.readExternal(input);
			_adminGuildRankIdx = input.readInt();
			_description = input.readUTF();
			double readInt_disbandDate = input.readDouble();
			_disbandDate = readInt_disbandDate;
			int lengthread_guildMemberVOs = input.readInt();
			// A negative count is rejected; a large positive count is trusted and the loop reads
			// that many entries.
			if (lengthread_guildMemberVOs < 0) {
				throw new System.ArgumentException("guildMemberVOs length cannot be negative");
			}
			// Entries are added in stream order. For example, a count of 3 with markers set,
			// clear, set yields member, null, member.
			System.Collections.Generic.List<com.alvoria.anno.guild.AnnoGuildMemberVO> read_guildMemberVOs = new System.Collections.Generic.List<com.alvoria.anno.guild.AnnoGuildMemberVO>();
			for (int i=0;i<lengthread_guildMemberVOs;i++) {
				com.alvoria.anno.guild.AnnoGuildMemberVO read_guildMemberVOs_element = null;
				// A null marker yields a null list entry, so the member vector may hold nulls
				// after reading.
				if(readNullableObject(input)) {
					short type = input.readShort();
					// isComponent picks how the element is built: readComponent takes the stream,
					// while instantiate only creates an object. In both cases the element's
					// readExternal then reads its data, matching the writer's header-then-data
					// order.
					if(com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(type)) {
						read_guildMemberVOs_element = com.alvoria.anno.component.ComponentVO.serializationFactory.readComponent(input, type) as com.alvoria.anno.guild.AnnoGuildMemberVO;
					}
					else {
						read_guildMemberVOs_element = com.alvoria.anno.component.ComponentVO.serializationFactory.instantiate(type) as com.alvoria.anno.guild.AnnoGuildMemberVO;
					}
					// If the factory returns something that is not an AnnoGuildMemberVO, the
					// as-cast gives null and this call throws.
					read_guildMemberVOs_element.readExternal(input);
				}
				read_guildMemberVOs.Add(read_guildMemberVOs_element);
			}
			// Read into a List first, then copied into a vector of exactly the read length.
			_guildMemberVOs = new flash.Vector<com.alvoria.anno.guild.AnnoGuildMemberVO>(read_guildMemberVOs.Count);
			for (int i=0;i<read_guildMemberVOs.Count;i++) {
				_guildMemberVOs[i] = read_guildMemberVOs[i];
			}
			// The rank list is read by the same steps as the member list, with the same
			// negative-count check.
			int lengthread_guildRankVOs = input.readInt();
			if (lengthread_guildRankVOs < 0) {
				throw new System.ArgumentException("guildRankVOs length cannot be negative");
			}
			System.Collections.Generic.List<com.alvoria.anno.guild.AnnoGuildRankVO> read_guildRankVOs = new System.Collections.Generic.List<com.alvoria.anno.guild.AnnoGuildRankVO>();
			for (int i=0;i<lengthread_guildRankVOs;i++) {
				com.alvoria.anno.guild.AnnoGuildRankVO read_guildRankVOs_element = null;
				if(readNullableObject(input)) {
					short type = input.readShort();
					if(com.alvoria.anno.component.ComponentVO.serializationFactory.isComponent(type)) {
						read_guildRankVOs_element = com.alvoria.anno.component.ComponentVO.serializationFactory.readComponent(input, type) as com.alvoria.anno.guild.AnnoGuildRankVO;
					}
					else {
						read_guildRankVOs_element = com.alvoria.anno.component.ComponentVO.serializationFactory.instantiate(type) as com.alvoria.anno.guild.AnnoGuildRankVO;
					}
					read_guildRankVOs_element.readExternal(input);
				}
				read_guildRankVOs.Add(read_guildRankVOs_element);
			}
			_guildRankVOs = new flash.Vector<com.alvoria.anno.guild.AnnoGuildRankVO>(read_guildRankVOs.Count);
			for (int i=0;i<read_guildRankVOs.Count;i++) {
				_guildRankVOs[i] = read_guildRankVOs[i];
			}
			// The remaining scalars are read in writer order. readUTF results go straight into
			// _name and _tag, so they hold whatever the stream supplies.
			double readInt_id = input.readDouble();
			_id = readInt_id;
			_maxMembers = input.readInt();
			_maxTagLetters = input.readInt();
			_name = input.readUTF();
			_newMemberGuildRankIdx = input.readInt();
			_tag = input.readUTF();
		}
		
		public override string toString() {
			return "InterServerGuildVO [super=" + base.toString() + ", adminGuildRankIdx=" + _adminGuildRankIdx + ", description=" + _description + ", disbandDate=" + _disbandDate + ", guildMemberVOs=" + _guildMemberVOs + ", guildRankVOs=" + _guildRankVOs + ", id=" + _id + ", maxMembers=" + _maxMembers + ", maxTagLetters=" + _maxTagLetters + ", name=" + _name + ", newMemberGuildRankIdx=" + _newMemberGuildRankIdx + ", tag=" + _tag + "]";
		}
		
		/// <summary>
		/// Overrides the base's lower-case equals and forwards to Equals, so both spellings compare
		/// the same fields.
		/// </summary>
		public override bool equals(object obj) {
			return Equals(obj);
		}
		
		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
            }
            if (obj == null) {
                return false;
            }
            // base.Equals runs before the type check, so inherited fields are compared first.
            if (!base.Equals(obj)) {
                return false;
            }
            if (this.GetType() != obj.GetType()) {
                return false;
            }
            // The cast cannot fail here, because the check above ensured both objects have the
            // same runtime type.
            BaseInterServerGuildVO other = (BaseInterServerGuildVO)obj;
            if (_adminGuildRankIdx != other._adminGuildRankIdx) {
            	return false;
            }
            if (_description == null) {
            	if (other._description != null) {
                	return false;
                }
            }
            else if (!_description.Equals(other._description)) {
            	return false;
            }
            // Doubles are compared with !=, so a NaN disbandDate or id makes two otherwise
            // identical records unequal unless they are the same reference.
            if (_disbandDate != other._disbandDate) {
            	return false;
            }
            // The vectors are compared through ListElementEquals, not by reference; the null
            // branch matters only for a record whose vector is null.
            if (_guildMemberVOs == null) {
            	if (other._guildMemberVOs != null) {
                	return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_guildMemberVOs, other._guildMemberVOs)) {
            	return false;
            }
            if (_guildRankVOs == null) {
            	if (other._guildRankVOs != null) {
                	return false;
                }
            }
            else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_guildRankVOs, other._guildRankVOs)) {
            	return false;
            }
            if (_id != other._id) {
            	return false;
            }
            if (_maxMembers != other._maxMembers) {
            	return false;
            }
            if (_maxTagLetters != other._maxTagLetters) {
            	return false;
            }
            if (_name == null) {
            	if (other._name != null) {
                	return false;
                }
            }
            else if (!_name.Equals(other._name)) {
            	return false;
            }
            if (_newMemberGuildRankIdx != other._newMemberGuildRankIdx) {
            	return false;
            }
            if (_tag == null) {
            	if (other._tag != null) {
                	return false;
                }
            }
            else if (!_tag.Equals(other._tag)) {
            	return false;
            }
            return true;
        }
        
        /// <summary>
        /// The base hash follows the base's Equals, so equal guilds hash alike.
        /// </summary>
        public override int GetHashCode() {
        	return base.GetHashCode();
        }
        
        /// <summary>
        /// Creates an InterServerGuildVO and fills it; the result is flagged duplicated so
        /// isDuplicated reports true on copies only.
        /// </summary>
        public override VODynamicType duplicate() {
			// Always instantiates InterServerGuildVO, whatever the runtime type of this, so a
			// further subclass is copied as an InterServerGuildVO unless it overrides duplicate.
			InterServerGuildVO duplicate = com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(InterServerGuildVO)) as InterServerGuildVO;
			// The flag is set on the copy only; the source keeps whatever value it already had.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues(InterServerGuildVO duplicate) {
			// Base steps are run here, inside duplicateValues, because duplicate() only calls this
			// class's overloads.
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._adminGuildRankIdx = _adminGuildRankIdx;
			// Strings are shared references, which is enough because .NET strings are immutable;
			// only the two vectors below get new storage.
			duplicate._description = _description;
			duplicate._disbandDate = _disbandDate;
			// Deep copy: each non-null member is duplicated, nulls stay null, and the new vector
			// has the same length, e.g. 3 entries with one null give 2 copies and one null.
			if (_guildMemberVOs != null) {
				int length = _guildMemberVOs.length;
				flash.Vector<com.alvoria.anno.guild.AnnoGuildMemberVO> duplicated_guildMemberVOs = new flash.Vector<com.alvoria.anno.guild.AnnoGuildMemberVO>(length);
				for (int i = 0; i < length; ++i) {
					com.alvoria.anno.guild.AnnoGuildMemberVO _guildMemberVOs_element = _guildMemberVOs[i];
					if (_guildMemberVOs_element != null) {
						_guildMemberVOs_element = _guildMemberVOs_element.duplicate() as com.alvoria.anno.guild.AnnoGuildMemberVO;
					}
					duplicated_guildMemberVOs[i] = _guildMemberVOs_element;
				}
				duplicate._guildMemberVOs = duplicated_guildMemberVOs;
			}
			if (_guildRankVOs != null) {
				int length = _guildRankVOs.length;
				flash.Vector<com.alvoria.anno.guild.AnnoGuildRankVO> duplicated_guildRankVOs = new flash.Vector<com.alvoria.anno.guild.AnnoGuildRankVO>(length);
				for (int i = 0; i < length; ++i) {
					com.alvoria.anno.guild.AnnoGuildRankVO _guildRankVOs_element = _guildRankVOs[i];
					if (_guildRankVOs_element != null) {
						_guildRankVOs_element = _guildRankVOs_element.duplicate() as com.alvoria.anno.guild.AnnoGuildRankVO;
					}
					duplicated_guildRankVOs[i] = _guildRankVOs_element;
				}
				duplicate._guildRankVOs = duplicated_guildRankVOs;
			}
			duplicate._id = _id;
			duplicate._maxMembers = _maxMembers;
			duplicate._maxTagLetters = _maxTagLetters;
			duplicate._name = _name;
			duplicate._newMemberGuildRankIdx = _newMemberGuildRankIdx;
			duplicate._tag = _tag;
		}
		
		protected void initializeDuplicate(InterServerGuildVO duplicate) {
		}
		
		/// <summary>
		/// Hook for subclasses, called last by duplicate, after the base steps and all of this
		/// class's fields have been copied into the new object.
		/// </summary>
		protected virtual void duplicateSubclassValues(InterServerGuildVO duplicate) {
		}
		
		/// <summary>
		/// Reports InterServerGuildVO as the serialization type even for a further subclass, unless
		/// that subclass overrides this.
		/// </summary>
		public override System.Type serializationType() {
			return typeof(InterServerGuildVO);
		}
		
		/// <summary>
		/// True only for objects produced by duplicate(); neither writeExternal nor readExternal
		/// here writes or reads the flag.
		/// </summary>
		public override bool isDuplicated() {
			return duplicated;
		}
    }
}

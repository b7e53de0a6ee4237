/*
 * Holds one island's identity, name, size and two fertility bitmaps, and moves them through a
 * fixed binary layout. writeExternal emits fertilityBitmap as a short, islandId as an int,
 * modifiedFertilityBitmap as a short, name as UTF and size as an int ordinal, and readExternal
 * consumes that same sequence. Setters return the object cast to ForeignIslandInfoVO for chaining
 * and assign only when the value differs or nothing is stored yet. Equals and GetHashCode both
 * draw on all five fields, and duplicate fills a fresh ForeignIslandInfoVO, flagged as a copy,
 * field by field from this one.
 */
using com.alvoria.anno.island;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.zone
{
	
	
	
	/// <summary>
	/// Abstract base for one island of another player's zone. Unlike the economic figures, its
	/// setters mark nothing as changed; they only store the new value.
	/// </summary>
	public abstract class BaseForeignIslandInfoVO : IExternalizable, Duplicable, VODynamicType
	{
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
		
		
		
		
		/// <summary>
		/// Set true only on the new object inside duplicate; readExternal and the setters never
		/// touch it.
		/// </summary>
		protected bool duplicated;
		
		/// <summary>
		/// Held as int in memory, but values that come back from a stream lie in -32768..32767.
		/// </summary>
		private int _fertilityBitmap;
		private int _islandId;
		private int _modifiedFertilityBitmap;
		private string _name;
		/// <summary>
		/// Stays null until setSize or readExternal assigns it, and writeExternal refuses to run
		/// while it is null.
		/// </summary>
		private IslandSize _size;
	
		protected BaseForeignIslandInfoVO()
		{
		}


		
		/// <summary>
		/// The closing cast requires the runtime object to be a ForeignIslandInfoVO or a subclass
		/// of it; any other subclass of this base throws InvalidCastException here.
		/// </summary>
		public ForeignIslandInfoVO setFertilityBitmap(int _fertilityBitmap)		
		{
			bool changed = false;
			changed = (this._fertilityBitmap != _fertilityBitmap);
			if (changed)
			{
				this._fertilityBitmap = _fertilityBitmap;				
			}
			return (ForeignIslandInfoVO)this;
		}
		public int fertilityBitmap
		{
			get { return _fertilityBitmap; }
			set { setFertilityBitmap(value); }
		}
		/// <summary>
		/// Written as a full 32-bit int, unlike the bitmaps, so every id round-trips unchanged.
		/// </summary>
		public ForeignIslandInfoVO setIslandId(int _islandId)		
		{
			bool changed = false;
			changed = (this._islandId != _islandId);
			if (changed)
			{
				this._islandId = _islandId;				
			}
			return (ForeignIslandInfoVO)this;
		}
		public int islandId
		{
			get { return _islandId; }
			set { setIslandId(value); }
		}
		public ForeignIslandInfoVO setModifiedFertilityBitmap(int _modifiedFertilityBitmap)		
		{
			bool changed = false;
			changed = (this._modifiedFertilityBitmap != _modifiedFertilityBitmap);
			if (changed)
			{
				this._modifiedFertilityBitmap = _modifiedFertilityBitmap;				
			}
			return (ForeignIslandInfoVO)this;
		}
		public int modifiedFertilityBitmap
		{
			get { return _modifiedFertilityBitmap; }
			set { setModifiedFertilityBitmap(value); }
		}
		public ForeignIslandInfoVO setName(string _name)		
		{
			// Name and size may not be null; writeExternal checks this again because readExternal
			// can leave either null.
			if (_name == null) {
				throw new global::System.ArgumentException("name cannot be null");
			}
			// When nothing is stored yet the new name is taken as is; otherwise string.Equals
			// decides, so an equal but distinct string leaves the old reference in place.
			bool changed = false;
			if (this._name == null) 
			{
				if (_name != null) 
				{
					this._name = _name;					
				}
			} 
			else if ((changed || (!this._name.Equals(_name)))) 
			{
				this._name = _name;				
			}
			return (ForeignIslandInfoVO)this;
		}
		public string name
		{
			get { return _name; }
			set { setName(value); }
		}
		public ForeignIslandInfoVO setSize(IslandSize _size)		
		{
			if (_size == null) {
				throw new global::System.ArgumentException("size cannot be null");
			}
			// Same pattern as setName, with IslandSize.Equals deciding whether the stored size is
			// replaced.
			bool changed = false;
			if (this._size == null) 
			{
				if (_size != null) 
				{
					this._size = _size;					
				}
			} 
			else if ((changed || (!this._size.Equals(_size)))) 
			{
				this._size = _size;				
			}
			return (ForeignIslandInfoVO)this;
		}
		public IslandSize size
		{
			get { return _size; }
			set { setSize(value); }
		}
		
		
		

		/// <summary>
		/// Both checks run before any byte is written, so a missing name or size throws without
		/// leaving a partial record in the output.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_name == null) {
				throw new global::System.ArgumentException("name cannot be null");
			}
			if (_size == null) {
				throw new global::System.ArgumentException("size cannot be null");
			}

			// Both bitmaps go out as 16-bit shorts, so only their low 16 bits survive a round
			// trip; for example, 0x1_0003 comes back as 3.
			output.writeShort(((short)(_fertilityBitmap)));			
			output.writeInt(_islandId);			
			output.writeShort(((short)(_modifiedFertilityBitmap)));			
			output.writeUTF(_name);
			// Size travels as its ordinal and is restored through IslandSize.byOrdinal, so
			// reordering IslandSize values changes how saved data is read.
			output.writeInt(_size.ordinal);			
		}

		/// <summary>
		/// Assigns fields directly instead of through the setters, so no null check runs; the reads
		/// must follow writeExternal's order of short, int, short, UTF, int.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{

			// readShort sign-extends, so a bitmap written with bit 15 set reads back negative; for
			// example, 0x8001 becomes -32767.
			int _fertilityBitmap = input.readShort();			
			this._fertilityBitmap = _fertilityBitmap;
			int _islandId = input.readInt();			
			this._islandId = _islandId;
			int _modifiedFertilityBitmap = input.readShort();			
			this._modifiedFertilityBitmap = _modifiedFertilityBitmap;
			string _name = input.readUTF();			
			this._name = _name;
			// The int read here is the ordinal that writeExternal took from the size, turned back
			// into an IslandSize.
			IslandSize _size = IslandSize.byOrdinal(input.readInt());			
			this._size = _size;		
		}

		/// <summary>
		/// String concatenation turns a null name or size into empty text instead of throwing.
		/// </summary>
		public virtual string toString()
		{
			return (
				"ForeignIslandInfoVO [fertilityBitmap="
				 + _fertilityBitmap + ", islandId="
				 + _islandId + ", modifiedFertilityBitmap="
				 + _modifiedFertilityBitmap + ", name="
				 + _name + ", size="
				 + _size + "]"
			);
		}
		
		/// <summary>
		/// Lower-case equals forwards to Equals, so both spellings always agree.
		/// </summary>
		public virtual bool equals(object obj) {
			return Equals(obj);
		}
		
		/// <summary>
		/// Compares the exact runtime type and all five fields.
		/// </summary>
		public override bool Equals(object obj) 
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// The exact type check makes a subclass instance unequal to a plain
			// ForeignIslandInfoVO holding the same fields.
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			BaseForeignIslandInfoVO other = (BaseForeignIslandInfoVO)obj;

			if (_fertilityBitmap != other._fertilityBitmap) {
				return false;
			}
			
			if (_islandId != other._islandId) {
				return false;
			}
			
			if (_modifiedFertilityBitmap != other._modifiedFertilityBitmap) {
				return false;
			}
			
			if (_name == null) {
				if (other._name != null) {
					return false;
				}
			} else if (!_name.Equals(other._name)) {
				return false;
			}
			
			if (_size == null) {
				if (other._size != null) {
					return false;
				}
			} else if (!_size.Equals(other._size)) {
				return false;
			}


			return true;
		}
		
		/// <summary>
		/// Starts at 17 and folds each field in as 31 * result + value inside unchecked, so
		/// overflow wraps rather than throwing; for example, fertilityBitmap 1 with the other ints
		/// 0 and both references null gives 528 * 31^4 = 487619088. Since every field feeds the
		/// hash, changing one while the object is a hash key moves it to another bucket.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + _fertilityBitmap;
				result = 31 * result + _islandId;
				result = 31 * result + _modifiedFertilityBitmap;
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_size == null ? 0 : _size.GetHashCode());
				return result;
			}
		}


		
		/// <summary>
		/// These four wrappers let subclasses call the SerializationUtils helpers without naming
		/// that class.
		/// </summary>
		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject (value, output);
		}
		
		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject (input);
		}
		
		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject (value, output);
		}
		
		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject (input);
		}
		
		/// <summary>
		/// Always builds a ForeignIslandInfoVO; subclass fields are copied only through
		/// duplicateSubclassValues.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			ForeignIslandInfoVO duplicate = (ForeignIslandInfoVO)InstantiationUtil.Instantiate(typeof(ForeignIslandInfoVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			// Fields are assigned directly on the copy, so the setters' null checks do not run
			// during duplication.
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		protected void duplicateValues(ForeignIslandInfoVO duplicate)
		{

			duplicate._fertilityBitmap = this._fertilityBitmap;
			duplicate._islandId = this._islandId;
			duplicate._modifiedFertilityBitmap = this._modifiedFertilityBitmap;
			duplicate._name = this._name;
			// The size reference is shared with the source rather than copied.
			duplicate._size = this._size;
		}
		
		/// <summary>
		/// Empty and not virtual, so a subclass can only hide it, and duplicate still calls this
		/// version.
		/// </summary>
		protected void initializeDuplicate (ForeignIslandInfoVO duplicate)
		{
		}
		
		/// <summary>
		/// Virtual hook called last, where a subclass copies its own fields onto the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues (ForeignIslandInfoVO duplicate)
		{
		}
		
		/// <summary>
		/// Reports ForeignIslandInfoVO for serialization whatever the runtime subclass is.
		/// </summary>
		public virtual global::System.Type serializationType()
		{
			return typeof (ForeignIslandInfoVO);
		}
		
		public virtual bool isDuplicated(){
			return duplicated;
		}

	}
}

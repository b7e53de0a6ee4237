/*
 * Holds client settings (detail level, driver info, advisor flag, hotkeys, info layer level,
 * loading type, sound switches and volumes, suppressed requester names) as an abstract value
 * object on top of ComponentVO. Each setter rejects null references, stores a value only when it
 * differs from the current one, then calls setDirtyFlagFor_MODIFIED, and returns the object cast
 * to ClientSettingsVO for chaining; the properties route writes through these setters.
 * writeExternal and readExternal move the fields after the base class data in one fixed order, and
 * Equals compares them field by field. duplicate builds a new ClientSettingsVO and copies the
 * fields, giving the hotkeys and requester list fresh vectors.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.settings
{


	/// <summary>
	/// -- GeneratorSettings --
	/// @superClasses
	///   ComponentVO
	/// -- END --
	/// </summary>
	public abstract class BaseClientSettingsVO : global::com.alvoria.anno.component.ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
	  /// <summary>
	  /// Set to true only on copies produced by duplicate and reported by isDuplicated; setters and
	  /// readExternal leave it alone.
	  /// </summary>
	  protected bool duplicated;
	  protected BaseClientSettingsVO() : base()
	  {
	    
	  }

	  // Fields
	
	private int _infolayerLevel;

	/// <summary>
	/// Non-null defaults matter because writeExternal throws on a null detailLevel, driverInfo,
	/// hotkeys, loadingType or suppressedRequester, so a freshly built object can be written
	/// without calling any setter.
	/// </summary>
	private DetailLevel _detailLevel = DetailLevel.NORMAL;

	private string _driverInfo = string.Empty;

	private bool _dynamicAdvisor = true;

	private Vector<HotkeyVO> _hotkeys = new Vector<HotkeyVO>();

	private LoadingType _loadingType = LoadingType.NORMAL;

	private bool _soundEffect = true;

	/// <summary>
	/// Volumes start at 1 and are kept as double, but writeExternal sends them as single-precision
	/// floats.
	/// </summary>
	private double _soundEffectVolume = 1;

	private bool _soundMusic = true;

	private double _soundMusicVolume = 1;

	private Vector<string> _suppressedRequester = new Vector<string>();



	  // Getters and setters
	/// <summary>
	/// The detail level in the map view.
	/// @default normal
	/// 
	/// </summary>
    public ClientSettingsVO setDetailLevel(DetailLevel _detailLevel)
	{
	  // Null is rejected before any change, so this setter and the detailLevel property can never
	  // make the field null.
	  if ( _detailLevel == null)
	  {
	    throw new System.ArgumentException("detailLevel cannot be null");
	  }
	
	  // valueObject is false here, so the comparison alone decides whether the field is replaced
	  // and the dirty flag raised.
	  bool valueObject = false;
	  // When the field is null the new value is stored without calling Equals on null; otherwise
	  // an equal value is a no-op, e.g. setting NORMAL while NORMAL is stored changes nothing and
	  // raises no flag.
	  if (this._detailLevel == null)
	  {
	    if ( _detailLevel != null)
	    {
	       this._detailLevel = _detailLevel;
	       setDirtyFlagFor_MODIFIED();
	    }
	  }
	  else if ( valueObject || !(this._detailLevel.Equals(_detailLevel)))
	  {
	    this._detailLevel = _detailLevel;
	    setDirtyFlagFor_MODIFIED();
	  }
	  // The cast throws InvalidCastException if the runtime object is not a ClientSettingsVO;
	  // otherwise it allows chained calls such as setSoundMusic(false).setSoundEffect(false).
	  return (ClientSettingsVO)this;
	}
	
	public DetailLevel detailLevel 
	{
		get
		{
			return _detailLevel;
		}
		set
		{
			setDetailLevel(value);
		}

	}

	/// <summary>
	/// Driver information of the player.
	/// @default &quot;&quot;
	/// 
	/// </summary>
    public ClientSettingsVO setDriverInfo(string _driverInfo)
	{
	  if ( _driverInfo == null)
	  {
	    throw new System.ArgumentException("driverInfo cannot be null");
	  }
	
	  bool valueObject = false;
	  if (this._driverInfo == null)
	  {
	    if ( _driverInfo != null)
	    {
	       this._driverInfo = _driverInfo;
	       setDirtyFlagFor_MODIFIED();
	    }
	  }
	  else if ( valueObject || !(this._driverInfo.Equals(_driverInfo)))
	  {
	    this._driverInfo = _driverInfo;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public string driverInfo 
	{
		get
		{
			return _driverInfo;
		}
		set
		{
			setDriverInfo(value);
		}

	}

	/// <summary>
	/// The player has the option to disable advisors dynamically.
	/// @default true</summary>
    public ClientSettingsVO setDynamicAdvisor(bool _dynamicAdvisor)
	{
	  bool valueObject = false;
	  if (this._dynamicAdvisor != _dynamicAdvisor)
	  {
	    this._dynamicAdvisor = _dynamicAdvisor;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public bool dynamicAdvisor 
	{
		get
		{
			return _dynamicAdvisor;
		}
		set
		{
			setDynamicAdvisor(value);
		}

	}

	/// <summary>
	/// Hotkey mapping is saved here.
	/// @default new Vector.&lt;HotkeyVO&gt;()
	/// 
	/// </summary>
    public ClientSettingsVO setHotkeys(Vector<HotkeyVO> _hotkeys)
	{
	  if ( _hotkeys == null)
	  {
	    throw new System.ArgumentException("hotkeys cannot be null");
	  }
	
	  bool valueObject = false;
	  // Lists are compared with SerializationUtils.ListElementEquals rather than by reference, so
	  // passing a different vector with equal elements keeps the old vector and raises no flag.
	  if (this._hotkeys == null)
	  {
	    if ( _hotkeys != null)
	    {
	       this._hotkeys = _hotkeys;
	       setDirtyFlagFor_MODIFIED();
	    }
	  }
	  else if ( valueObject || !(SerializationUtils.ListElementEquals(this._hotkeys, _hotkeys)))
	  {
	    // The caller's vector itself is stored, not a copy, so later edits to it change these
	    // settings without going through the setter or the dirty flag.
	    this._hotkeys = _hotkeys;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public Vector<HotkeyVO> hotkeys 
	{
		get
		{
			return _hotkeys;
		}
		set
		{
			setHotkeys(value);
		}

	}

	/// <summary>
	/// Holds the player's current infolayer state setting.
	/// @default 0</summary>
    public ClientSettingsVO setInfolayerLevel(int _infolayerLevel)
	{
	  bool valueObject = false;
	  if (this._infolayerLevel != _infolayerLevel)
	  {
	    this._infolayerLevel = _infolayerLevel;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public int infolayerLevel 
	{
		get
		{
			return _infolayerLevel;
		}
		set
		{
			setInfolayerLevel(value);
		}

	}

	/// <summary>
	/// Holds the player's current loading information display state.
	/// @default normal
	/// 
	/// </summary>
    public ClientSettingsVO setLoadingType(LoadingType _loadingType)
	{
	  if ( _loadingType == null)
	  {
	    throw new System.ArgumentException("loadingType cannot be null");
	  }
	
	  bool valueObject = false;
	  if (this._loadingType == null)
	  {
	    if ( _loadingType != null)
	    {
	       this._loadingType = _loadingType;
	       setDirtyFlagFor_MODIFIED();
	    }
	  }
	  else if ( valueObject || !(this._loadingType.Equals(_loadingType)))
	  {
	    this._loadingType = _loadingType;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public LoadingType loadingType 
	{
		get
		{
			return _loadingType;
		}
		set
		{
			setLoadingType(value);
		}

	}

	/// <summary>
	/// Player can set up sound effects.
	/// @default true</summary>
    public ClientSettingsVO setSoundEffect(bool _soundEffect)
	{
	  bool valueObject = false;
	  if (this._soundEffect != _soundEffect)
	  {
	    this._soundEffect = _soundEffect;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public bool soundEffect 
	{
		get
		{
			return _soundEffect;
		}
		set
		{
			setSoundEffect(value);
		}

	}

	/// <summary>
	/// Volume type.
	/// @default 1.0</summary>
    public ClientSettingsVO setSoundEffectVolume(double _soundEffectVolume)
	{
	  bool valueObject = false;
	  // Volumes are compared after SerializationUtils.FloatToBinaryInt instead of with !=, so
	  // whether a new volume counts as a change follows that conversion rather than plain double
	  // equality.
	  if (SerializationUtils.FloatToBinaryInt(this._soundEffectVolume) != SerializationUtils.FloatToBinaryInt(_soundEffectVolume))
	  {
	    this._soundEffectVolume = _soundEffectVolume;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public double soundEffectVolume 
	{
		get
		{
			return _soundEffectVolume;
		}
		set
		{
			setSoundEffectVolume(value);
		}

	}

	/// <summary>
	/// Player can set up sound music.
	/// @default true</summary>
    public ClientSettingsVO setSoundMusic(bool _soundMusic)
	{
	  bool valueObject = false;
	  if (this._soundMusic != _soundMusic)
	  {
	    this._soundMusic = _soundMusic;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public bool soundMusic 
	{
		get
		{
			return _soundMusic;
		}
		set
		{
			setSoundMusic(value);
		}

	}

	/// <summary>
	/// Volume type.
	/// @default 1.0</summary>
    public ClientSettingsVO setSoundMusicVolume(double _soundMusicVolume)
	{
	  bool valueObject = false;
	  if (SerializationUtils.FloatToBinaryInt(this._soundMusicVolume) != SerializationUtils.FloatToBinaryInt(_soundMusicVolume))
	  {
	    this._soundMusicVolume = _soundMusicVolume;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public double soundMusicVolume 
	{
		get
		{
			return _soundMusicVolume;
		}
		set
		{
			setSoundMusicVolume(value);
		}

	}

	/// <summary>
	/// Storing strings. Users' prefarences related to blocking out messages of certain categories.
	/// @default new Vector.&lt;String&gt;()
	/// 
	/// </summary>
    public ClientSettingsVO setSuppressedRequester(Vector<string> _suppressedRequester)
	{
	  if ( _suppressedRequester == null)
	  {
	    throw new System.ArgumentException("suppressedRequester cannot be null");
	  }
	
	  bool valueObject = false;
	  if (this._suppressedRequester == null)
	  {
	    if ( _suppressedRequester != null)
	    {
	       this._suppressedRequester = _suppressedRequester;
	       setDirtyFlagFor_MODIFIED();
	    }
	  }
	  else if ( valueObject || !(SerializationUtils.ListElementEquals(this._suppressedRequester, _suppressedRequester)))
	  {
	    this._suppressedRequester = _suppressedRequester;
	    setDirtyFlagFor_MODIFIED();
	  }
	  return (ClientSettingsVO)this;
	}
	
	public Vector<string> suppressedRequester 
	{
		get
		{
			return _suppressedRequester;
		}
		set
		{
			setSuppressedRequester(value);
		}

	}






	// Serialization
	public override void writeExternal(FluorineFx.AMF3.IDataOutput output)
	{
	  // All null checks run before base.writeExternal, so a null field throws before any byte,
	  // base data included, reaches the output.
	  if ( _detailLevel == null)
	  {
	    throw new System.ArgumentException("detailLevel cannot be null");
	  }
	  if ( _driverInfo == null)
	  {
	    throw new System.ArgumentException("driverInfo cannot be null");
	  }
	  if ( _hotkeys == null)
	  {
	    throw new System.ArgumentException("hotkeys cannot be null");
	  }
	  if ( _loadingType == null)
	  {
	    throw new System.ArgumentException("loadingType cannot be null");
	  }
	  if ( _suppressedRequester == null)
	  {
	    throw new System.ArgumentException("suppressedRequester cannot be null");
	  }
	  base.writeExternal(output);

	  // Fields follow the base data in alphabetical order of their names; readExternal reads them
	  // back in exactly this order, so any change here must be mirrored there.
	  output.writeInt(_detailLevel.ordinal);
	  output.writeUTF(_driverInfo);
	  output.writeBoolean(_dynamicAdvisor);
	  // The element count comes first; each element then gets the marker from writeNullableObject
	  // and, only when that returns true, a short class id, a component header if the id names a
	  // component, and the element's own data.
	  output.writeInt((_hotkeys == null) ? 0 : _hotkeys.length);
	  if (_hotkeys != null)
	  {
	    foreach (var value in _hotkeys)
	    {
		  if ( writeNullableObject(value, output))
		  {
		    short classId = ComponentVO.serializationFactory.getClassIdentifier(value);
		    output.writeShort(classId);
		    if (ComponentVO.serializationFactory.isComponent(classId))
		    {
		      ((ComponentVO)(object) value).writeComponentHeader(output);
		    }
		    value.writeExternal(output);
		  }
		}
	  }
	  // The cast keeps only the low 8 bits: 300 is written as 44, while values from -128 to 127
	  // survive the round trip through readExternal.
	  output.writeByte((byte) _infolayerLevel);
	  output.writeInt(_loadingType.ordinal);
	  output.writeBoolean(_soundEffect);
	  // Narrowed to single precision, so a volume set to 0.1 reads back as about 0.10000000149.
	  output.writeFloat((float) _soundEffectVolume);
	  output.writeBoolean(_soundMusic);
	  output.writeFloat((float) _soundMusicVolume);
	  output.writeInt((_suppressedRequester == null) ? 0 : _suppressedRequester.length);
	  if (_suppressedRequester != null)
	  {
	    foreach (var value in _suppressedRequester)
	    {
		  // When writeNullableObject returns false no text follows, and readExternal puts a null
		  // entry at that position.
		  if ( writeNullableObject(value, output))
		  {
		    output.writeUTF(value);
		  }
		}
	  }
	}
	
	public override void readExternal(FluorineFx.AMF3.IDataInput input)
	{
	  // Values are assigned straight to the fields, bypassing the setters, so reading raises no
	  // dirty flag and skips the setters' null checks.
	  base.readExternal(input);

	  _detailLevel = DetailLevel.byOrdinal(input.readInt());
	  _driverInfo = input.readUTF();
	  _dynamicAdvisor = input.readBoolean();
	  int size = input.readInt();
	  // A negative count from the stream is rejected before any element is read; a count of zero
	  // yields an empty vector.
	  if (size < 0)
	  {
	    throw new System.ArgumentException("Invalid hotkeys size " + size);
	  }
	  // Elements are gathered in a List and only then copied into a Vector of exactly the read
	  // size, so the field is replaced only after every element has been read.
	  System.Collections.Generic.List<HotkeyVO> hotkeysRead = new System.Collections.Generic.List<HotkeyVO>();
	  for (var i = 0 ; i < size ; i++)
	  {
	    HotkeyVO  value = null;
	    if (readNullableObject(input))
	    {
	      short classId = input.readShort();
	      if (ComponentVO.serializationFactory.isComponent(classId))
	      {
	        // Component class ids go through readComponent, matching the header written by
	        // writeComponentHeader; other ids get a bare instance from instantiate, and in both
	        // cases the element's own readExternal reads its body.
	        value = (HotkeyVO) ComponentVO.serializationFactory.readComponent(input, classId);
	      }
	      else
	      {
	        value = (HotkeyVO) ComponentVO.serializationFactory.instantiate(classId);
	      }
	      ((IExternalizable) value).readExternal(input);
	    }
	    hotkeysRead.Add(value);
	  }
	  _hotkeys = new Vector<HotkeyVO>(hotkeysRead.Count);
	  for (var i = 0 ; i < hotkeysRead.Count ; i++)
	  {
	    _hotkeys[i] = hotkeysRead[i];
	  }
	  
	  // Masking to 0..255 and casting to sbyte turns bytes 128 to 255 into negatives, so a stored
	  // 200 comes back as -56.
	  _infolayerLevel = unchecked((sbyte)(input.readByte() & 0xFF));
	  _loadingType = LoadingType.byOrdinal(input.readInt());
	  _soundEffect = input.readBoolean();
	  _soundEffectVolume = input.readFloat();
	  _soundMusic = input.readBoolean();
	  _soundMusicVolume = input.readFloat();
	  // size is reused for the second list and checked the same way.
	  size = input.readInt();
	  if (size < 0)
	  {
	    throw new System.ArgumentException("Invalid suppressedRequester size " + size);
	  }
	  System.Collections.Generic.List<string> suppressedRequesterRead = new System.Collections.Generic.List<string>();
	  for (var i = 0 ; i < size ; i++)
	  {
	    string  value = null;
	    if (readNullableObject(input))
	    {
	      value = input.readUTF();
	    }
	    suppressedRequesterRead.Add(value);
	  }
	  _suppressedRequester = new Vector<string>(suppressedRequesterRead.Count);
	  for (var i = 0 ; i < suppressedRequesterRead.Count ; i++)
	  {
	    _suppressedRequester[i] = suppressedRequesterRead[i];
	  }
	  
	}

	// toString, equals and hashCode
	public override string toString()
	{
	  // The label reads ClientSettingsVO even though this code sits in the base class, and the
	  // vectors appear through their own string form.
	  return "ClientSettingsVO [super=" + base.toString() + 
	  ", detailLevel=" + _detailLevel + 
	  ", driverInfo=" + _driverInfo + 
	  ", dynamicAdvisor=" + _dynamicAdvisor + 
	  ", hotkeys=" + _hotkeys + 
	  ", infolayerLevel=" + _infolayerLevel + 
	  ", loadingType=" + _loadingType + 
	  ", soundEffect=" + _soundEffect + 
	  ", soundEffectVolume=" + _soundEffectVolume + 
	  ", soundMusic=" + _soundMusic + 
	  ", soundMusicVolume=" + _soundMusicVolume + 
	  ", suppressedRequester=" + _suppressedRequester + 
	  "]";
	}
	
	public override bool equals(object obj)
	{
	  // Forwards to Equals, so both spellings give the same answer.
	  return Equals(obj);
	}
	
	public override bool Equals(object obj)
	{
	  if (this == obj)
	  {
	    return true;
	  }
	  if (obj == null)
	  {
	    return false;
	  }
	  // base.Equals must hold first, then GetType requires the exact same runtime class, so an
	  // instance of a subclass never equals one of its parent type.
	  if (!base.Equals(obj))
	  {
	    return false;
	  }
	  if (GetType() != obj.GetType())
	  {
	    return false;
	  }
	  BaseClientSettingsVO  other = (BaseClientSettingsVO) obj;
	  // Same rules as the setters: null-guarded Equals for references, ListElementEquals for the
	  // lists and FloatToBinaryInt for the volumes.
	  if (_detailLevel == null)
	  {
	    if (other._detailLevel != null)
	    {
	      return false;
	    }
	  }
	  else if (!(_detailLevel.Equals(other._detailLevel)))
	  {
	    return false;
	  }
	  if (_driverInfo == null)
	  {
	    if (other._driverInfo != null)
	    {
	      return false;
	    }
	  }
	  else if (!(_driverInfo.Equals(other._driverInfo)))
	  {
	    return false;
	  }
	  if (_dynamicAdvisor != other._dynamicAdvisor)
	  {
	    return false;
	  }
	  if (_hotkeys == null)
	  {
	    if (other._hotkeys != null)
	    {
	      return false;
	    }
	  }
	  else if (!(SerializationUtils.ListElementEquals(_hotkeys, other._hotkeys)))
	  {
	    return false;
	  }
	  if (_infolayerLevel != other._infolayerLevel)
	  {
	    return false;
	  }
	  if (_loadingType == null)
	  {
	    if (other._loadingType != null)
	    {
	      return false;
	    }
	  }
	  else if (!(_loadingType.Equals(other._loadingType)))
	  {
	    return false;
	  }
	  if (_soundEffect != other._soundEffect)
	  {
	    return false;
	  }
	  if (SerializationUtils.FloatToBinaryInt(_soundEffectVolume) != SerializationUtils.FloatToBinaryInt(other._soundEffectVolume))
	  {
	    return false;
	  }
	  if (_soundMusic != other._soundMusic)
	  {
	    return false;
	  }
	  if (SerializationUtils.FloatToBinaryInt(_soundMusicVolume) != SerializationUtils.FloatToBinaryInt(other._soundMusicVolume))
	  {
	    return false;
	  }
	  if (_suppressedRequester == null)
	  {
	    if (other._suppressedRequester != null)
	    {
	      return false;
	    }
	  }
	  else if (!(SerializationUtils.ListElementEquals(_suppressedRequester, other._suppressedRequester)))
	  {
	    return false;
	  }
	  return true;
	}

	public override int GetHashCode()
	{
	  // Only the base hash is used and none of these fields feed into it, so settings that differ
	  // only here share a hash code while Equals still tells them apart.
	  return base.GetHashCode(); // no special handling here
	}

	// Additional serialization helper methods
	protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
	{
	  // As used in writeExternal, true means the element's data must follow; readNullableObject
	  // gives the same answer when reading.
	  return SerializationUtils.writeNullableObject(value, output);
	}
	

	protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
	{
      return SerializationUtils.readNullableObject(input);
	}
	

	protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
	{
      SerializationUtils.writeDynamicObject(value, output);
	}
	

	protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
	{
	  return SerializationUtils.readDynamicObject(input);
	}

	public override VODynamicType duplicate()
	{
	  // Always creates a ClientSettingsVO whatever the runtime type, then marks it as a duplicate
	  // and runs initializeDuplicate, this class's duplicateValues and the virtual
	  // duplicateSubclassValues, in that order.
	  ClientSettingsVO duplicate = (ClientSettingsVO) InstantiationUtil.Instantiate(typeof(ClientSettingsVO));
      duplicate.duplicated = true;
	  initializeDuplicate(duplicate);
	  duplicateValues(duplicate);
	  duplicateSubclassValues(duplicate);
	  return (duplicate);
	}
	

	protected void duplicateValues(ClientSettingsVO duplicate)
	{
	  // Base fields are copied first; detail level, loading type and strings are shared by
	  // reference, and only the two vectors are rebuilt.
	  base.duplicateValues(duplicate);
		duplicate._detailLevel = _detailLevel;
		duplicate._driverInfo = _driverInfo;
		duplicate._dynamicAdvisor = _dynamicAdvisor;
		
        // Each non-null hotkey is copied through its own duplicate(), and null entries stay null,
        // so edits to the copy's hotkeys leave the original untouched.
        if (_hotkeys != null)
        {
          int  size = _hotkeys.length;
          Vector<HotkeyVO> _hotkeysDuplicate = new Vector<HotkeyVO>(size);
          for ( int i = 0 ; i < size ; i++)
          {
            HotkeyVO _hotkeys_item = _hotkeys[i];
            if (_hotkeys_item != null)
            {
              _hotkeys_item = (HotkeyVO) _hotkeys_item.duplicate();
            }
            _hotkeysDuplicate[i] = _hotkeys_item;
          }
          duplicate._hotkeys = _hotkeysDuplicate;
        }
        duplicate._infolayerLevel = _infolayerLevel;
		duplicate._loadingType = _loadingType;
		duplicate._soundEffect = _soundEffect;
		duplicate._soundEffectVolume = _soundEffectVolume;
		duplicate._soundMusic = _soundMusic;
		duplicate._soundMusicVolume = _soundMusicVolume;
		
        // A new vector is built but the strings are shared, which cannot leak changes because C#
        // strings are immutable.
        if (_suppressedRequester != null)
        {
          int  size = _suppressedRequester.length;
          Vector<string> _suppressedRequesterDuplicate = new Vector<string>(size);
          for ( int i = 0 ; i < size ; i++)
          {
            string _suppressedRequester_item = _suppressedRequester[i];
            _suppressedRequesterDuplicate[i] = _suppressedRequester_item;
          }
          duplicate._suppressedRequester = _suppressedRequesterDuplicate;
        }
	}
	
	/// <summary>
	/// Override this to handle initialization (not properties) of your duplicate.
	/// Will be called before duplicateValues().
	/// </summary>
	protected void initializeDuplicate(ClientSettingsVO duplicate)
	{
	 
	}
	
	/// <summary>
	/// Override this in subclasses to implement duplication of custom fields.
	/// Will be called after this class's duplicateValues().
	/// </summary>
	protected virtual void duplicateSubclassValues(ClientSettingsVO duplicate)
	{
	 
	}
	
	public override System.Type serializationType()
	{
	  // Reports ClientSettingsVO rather than this abstract class, the same type that duplicate
	  // instantiates.
	  return typeof(ClientSettingsVO);
	}
	
	public override bool isDuplicated()
	{
	  return duplicated;
	}
	}
	
}

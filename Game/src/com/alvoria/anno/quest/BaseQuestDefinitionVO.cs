/*
 * Holds a quest definition as a value object that can be written to and read from a binary data
 * stream, compared by value and deep-copied. Each field has a protected setter that returns the
 * instance as QuestDefinitionVO for chaining, and a public property that routes through that
 * setter; seven of the setters reject null. writeExternal and readExternal walk the same fields in
 * the same order, alphabetical by field name, so the two methods must stay in step. Both encode
 * enums as ordinals, nullable values behind a presence marker, and nested objects as a class
 * identifier, an optional component header and then their own body. duplicate builds a fresh
 * QuestDefinitionVO, marks it as duplicated and deep-copies nested objects and list elements; the
 * nested-object setters check that mark on incoming values.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using com.alvoria.anno.trigger;
using FluorineFx.AMF3;
using flash;
using System;
namespace com.alvoria.anno.quest
{
	/// <summary>
	/// Setters return this cast to QuestDefinitionVO, and duplicate() always builds a
	/// QuestDefinitionVO, whatever the runtime type of the source instance.
	/// </summary>
	public abstract class BaseQuestDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Required: it starts null, but setAcceptState rejects null and writeExternal throws while
		/// it is still null, so it must be set or read before the object is written.
		/// </summary>
		private AcceptMode _acceptState;
		private string _advisorID;
		private int _buyout;
		private bool _canBeDeclined;
		/// <summary>
		/// Optional nested value. Null is written as an absent marker and read back by leaving the
		/// field untouched. setCosts lets a duplicated copy replace an equal current value.
		/// </summary>
		private CostContainerVO _costs;
		private string _guiHighlight;
		private bool _hasCloseButton;
		private int _index;
		private QuestIslandGroupDefinitionVO _islandGroup;
		private QuestLocationDefinitionVO _location;
		/// <summary>
		/// Required in the same way as _acceptState; it is written as an ordinal int.
		/// </summary>
		private LocationAction _locationAction;
		private bool _locationAutoAccept;
		/// <summary>
		/// Required; it is written as a plain UTF string with no presence marker, so it cannot be
		/// null at write time.
		/// </summary>
		private string _name;
		/// <summary>
		/// Required in the same way as _acceptState; it is written as an ordinal int.
		/// </summary>
		private OnPretriggerFail _onPretriggerFail;
		private CostContainerVO _penaltyCosts;
		/// <summary>
		/// Starts as an empty vector rather than null, so the not-null check in writeExternal
		/// passes on a new instance. readExternal replaces it with a new vector sized from the
		/// stream.
		/// </summary>
		private Vector<ItemDescriptionVO> _penaltyRewards = new Vector<ItemDescriptionVO>();
		private int _questGiver;
		private string _screenName;
		/// <summary>
		/// Required in the same way as _acceptState; it is written as an ordinal int.
		/// </summary>
		private RewardWindowType _showRewardWindow;
		/// <summary>
		/// Like _penaltyRewards, it starts empty so a new instance satisfies the not-null rule.
		/// </summary>
		private Vector<TriggerDefinitionVO> _triggerDefs = new Vector<TriggerDefinitionVO>();
		private int _type;
		private bool _useLocation;
		private bool _visible;

		/// <summary>
		/// Set only by duplicate() on the copy it builds, and reported by isDuplicated(). It is not
		/// part of Equals, GetHashCode or the serialized data.
		/// </summary>
		protected bool duplicated;

		/// <summary>
		/// The fields keep their defaults here, so the required enum fields and _name stay null
		/// until they are set or read.
		/// </summary>
		protected BaseQuestDefinitionVO() {}

		/// <summary>
		/// Shared factory that maps nested objects to short class identifiers on write and turns
		/// those identifiers back into instances on read.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Rejects null, then stores the value only when the current one is null or not equal to
		/// it. An equal value therefore keeps the existing reference. Returns the instance for
		/// chaining.
		/// </summary>
		protected QuestDefinitionVO setAcceptState(AcceptMode _acceptState)
		{
			if(_acceptState == null)
			{
				throw new ArgumentException("acceptState cannot be null");
			}
			bool notEquals = false;
			if(this._acceptState == null) 
			{
				if(_acceptState != null)
				{
					this._acceptState = _acceptState;
				}
			}
			else if(notEquals || !this._acceptState.Equals(_acceptState))
			{
				this._acceptState = _acceptState;
			}
			return (QuestDefinitionVO)this;
		}

		public AcceptMode acceptState
		{
			get { return _acceptState; }
			set { setAcceptState(value); }
		}

		/// <summary>
		/// Null is accepted. When there is a current value, Equals(null) is false, so the field is
		/// cleared. When there is none, a null leaves it null. An equal string keeps the existing
		/// reference.
		/// </summary>
		protected QuestDefinitionVO setAdvisorID(string _advisorID)
		{
			bool notEquals = false;
			if(this._advisorID == null) 
			{
				if(_advisorID != null)
				{
					this._advisorID = _advisorID;
				}
			}
			else if(notEquals || !this._advisorID.Equals(_advisorID))
			{
				this._advisorID = _advisorID;
			}
			return (QuestDefinitionVO)this;
		}

		public string advisorID
		{
			get { return _advisorID; }
			set { setAdvisorID(value); }
		}

		/// <summary>
		/// Value-type setters assign only when the value differs, which has the same effect as
		/// assigning unconditionally.
		/// </summary>
		protected QuestDefinitionVO setBuyout(int _buyout)
		{
			bool notEquals = false;
			if(this._buyout != _buyout) 
			{
				this._buyout = _buyout;
			}
			return (QuestDefinitionVO)this;
		}

		public int buyout
		{
			get { return _buyout; }
			set { setBuyout(value); }
		}

		protected QuestDefinitionVO setCanBeDeclined(bool _canBeDeclined)
		{
			bool notEquals = false;
			if(this._canBeDeclined != _canBeDeclined) 
			{
				this._canBeDeclined = _canBeDeclined;
			}
			return (QuestDefinitionVO)this;
		}

		public bool canBeDeclined
		{
			get { return _canBeDeclined; }
			set { setCanBeDeclined(value); }
		}

		/// <summary>
		/// notEquals forces the store when the new value is null, or is a duplicated object that is
		/// not the current reference. For example, passing a duplicate() copy of the current costs
		/// replaces it even where Equals would report them equal. An equal object that is not
		/// duplicated keeps the current reference, and null clears the field.
		/// </summary>
		protected QuestDefinitionVO setCosts(CostContainerVO _costs)
		{
			bool notEquals = false;
			notEquals = _costs == null || (_costs.isDuplicated() && _costs != this._costs);
			if(this._costs == null) 
			{
				if(_costs != null)
				{
					this._costs = _costs;
				}
			}
			else if(notEquals || !this._costs.Equals(_costs))
			{
				this._costs = _costs;
			}
			return (QuestDefinitionVO)this;
		}

		public CostContainerVO costs
		{
			get { return _costs; }
			set { setCosts(value); }
		}

		protected QuestDefinitionVO setGuiHighlight(string _guiHighlight)
		{
			bool notEquals = false;
			if(this._guiHighlight == null) 
			{
				if(_guiHighlight != null)
				{
					this._guiHighlight = _guiHighlight;
				}
			}
			else if(notEquals || !this._guiHighlight.Equals(_guiHighlight))
			{
				this._guiHighlight = _guiHighlight;
			}
			return (QuestDefinitionVO)this;
		}

		public string guiHighlight
		{
			get { return _guiHighlight; }
			set { setGuiHighlight(value); }
		}

		protected QuestDefinitionVO setHasCloseButton(bool _hasCloseButton)
		{
			bool notEquals = false;
			if(this._hasCloseButton != _hasCloseButton) 
			{
				this._hasCloseButton = _hasCloseButton;
			}
			return (QuestDefinitionVO)this;
		}

		public bool hasCloseButton
		{
			get { return _hasCloseButton; }
			set { setHasCloseButton(value); }
		}

		protected QuestDefinitionVO setIndex(int _index)
		{
			bool notEquals = false;
			if(this._index != _index) 
			{
				this._index = _index;
			}
			return (QuestDefinitionVO)this;
		}

		public int index
		{
			get { return _index; }
			set { setIndex(value); }
		}

		/// <summary>
		/// Same rule as setCosts: null clears the field, and a duplicated object that is not the
		/// current reference is stored even when it is equal.
		/// </summary>
		protected QuestDefinitionVO setIslandGroup(QuestIslandGroupDefinitionVO _islandGroup)
		{
			bool notEquals = false;
			notEquals = _islandGroup == null || (_islandGroup.isDuplicated() && _islandGroup != this._islandGroup);
			if(this._islandGroup == null) 
			{
				if(_islandGroup != null)
				{
					this._islandGroup = _islandGroup;
				}
			}
			else if(notEquals || !this._islandGroup.Equals(_islandGroup))
			{
				this._islandGroup = _islandGroup;
			}
			return (QuestDefinitionVO)this;
		}

		public QuestIslandGroupDefinitionVO islandGroup
		{
			get { return _islandGroup; }
			set { setIslandGroup(value); }
		}

		/// <summary>
		/// Same rule as setCosts, applied to the location object.
		/// </summary>
		protected QuestDefinitionVO setLocation(QuestLocationDefinitionVO _location)
		{
			bool notEquals = false;
			notEquals = _location == null || (_location.isDuplicated() && _location != this._location);
			if(this._location == null) 
			{
				if(_location != null)
				{
					this._location = _location;
				}
			}
			else if(notEquals || !this._location.Equals(_location))
			{
				this._location = _location;
			}
			return (QuestDefinitionVO)this;
		}

		public QuestLocationDefinitionVO location
		{
			get { return _location; }
			set { setLocation(value); }
		}

		protected QuestDefinitionVO setLocationAction(LocationAction _locationAction)
		{
			if(_locationAction == null)
			{
				throw new ArgumentException("locationAction cannot be null");
			}
			bool notEquals = false;
			if(this._locationAction == null) 
			{
				if(_locationAction != null)
				{
					this._locationAction = _locationAction;
				}
			}
			else if(notEquals || !this._locationAction.Equals(_locationAction))
			{
				this._locationAction = _locationAction;
			}
			return (QuestDefinitionVO)this;
		}

		public LocationAction locationAction
		{
			get { return _locationAction; }
			set { setLocationAction(value); }
		}

		protected QuestDefinitionVO setLocationAutoAccept(bool _locationAutoAccept)
		{
			bool notEquals = false;
			if(this._locationAutoAccept != _locationAutoAccept) 
			{
				this._locationAutoAccept = _locationAutoAccept;
			}
			return (QuestDefinitionVO)this;
		}

		public bool locationAutoAccept
		{
			get { return _locationAutoAccept; }
			set { setLocationAutoAccept(value); }
		}

		/// <summary>
		/// Rejects null, because writeExternal writes the name with no presence marker.
		/// </summary>
		protected QuestDefinitionVO setName(string _name)
		{
			if(_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}
			bool notEquals = false;
			if(this._name == null) 
			{
				if(_name != null)
				{
					this._name = _name;
				}
			}
			else if(notEquals || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (QuestDefinitionVO)this;
		}

		public string name
		{
			get { return _name; }
			set { setName(value); }
		}

		protected QuestDefinitionVO setOnPretriggerFail(OnPretriggerFail _onPretriggerFail)
		{
			if(_onPretriggerFail == null)
			{
				throw new ArgumentException("onPretriggerFail cannot be null");
			}
			bool notEquals = false;
			if(this._onPretriggerFail == null) 
			{
				if(_onPretriggerFail != null)
				{
					this._onPretriggerFail = _onPretriggerFail;
				}
			}
			else if(notEquals || !this._onPretriggerFail.Equals(_onPretriggerFail))
			{
				this._onPretriggerFail = _onPretriggerFail;
			}
			return (QuestDefinitionVO)this;
		}

		public OnPretriggerFail onPretriggerFail
		{
			get { return _onPretriggerFail; }
			set { setOnPretriggerFail(value); }
		}

		/// <summary>
		/// Same rule as setCosts, applied to the penalty costs.
		/// </summary>
		protected QuestDefinitionVO setPenaltyCosts(CostContainerVO _penaltyCosts)
		{
			bool notEquals = false;
			notEquals = _penaltyCosts == null || (_penaltyCosts.isDuplicated() && _penaltyCosts != this._penaltyCosts);
			if(this._penaltyCosts == null) 
			{
				if(_penaltyCosts != null)
				{
					this._penaltyCosts = _penaltyCosts;
				}
			}
			else if(notEquals || !this._penaltyCosts.Equals(_penaltyCosts))
			{
				this._penaltyCosts = _penaltyCosts;
			}
			return (QuestDefinitionVO)this;
		}

		public CostContainerVO penaltyCosts
		{
			get { return _penaltyCosts; }
			set { setPenaltyCosts(value); }
		}

		/// <summary>
		/// Rejects null. Lists are compared element by element with ListElementEquals, so a list
		/// with equal elements leaves the current vector in place and the caller's vector is not
		/// stored.
		/// </summary>
		protected QuestDefinitionVO setPenaltyRewards(Vector<ItemDescriptionVO> _penaltyRewards)
		{
			if(_penaltyRewards == null)
			{
				throw new ArgumentException("penaltyRewards cannot be null");
			}
			bool notEquals = false;
			if(this._penaltyRewards == null) 
			{
				if(_penaltyRewards != null)
				{
					this._penaltyRewards = _penaltyRewards;
				}
			}
			else if(notEquals || !SerializationUtils.ListElementEquals(this._penaltyRewards, _penaltyRewards))
			{
				this._penaltyRewards = _penaltyRewards;
			}
			return (QuestDefinitionVO)this;
		}

		public Vector<ItemDescriptionVO> penaltyRewards
		{
			get { return _penaltyRewards; }
			set { setPenaltyRewards(value); }
		}

		protected QuestDefinitionVO setQuestGiver(int _questGiver)
		{
			bool notEquals = false;
			if(this._questGiver != _questGiver) 
			{
				this._questGiver = _questGiver;
			}
			return (QuestDefinitionVO)this;
		}

		public int questGiver
		{
			get { return _questGiver; }
			set { setQuestGiver(value); }
		}

		/// <summary>
		/// Same null handling as setAdvisorID: null clears a current value and an equal string
		/// keeps the existing reference.
		/// </summary>
		protected QuestDefinitionVO setScreenName(string _screenName)
		{
			bool notEquals = false;
			if(this._screenName == null) 
			{
				if(_screenName != null)
				{
					this._screenName = _screenName;
				}
			}
			else if(notEquals || !this._screenName.Equals(_screenName))
			{
				this._screenName = _screenName;
			}
			return (QuestDefinitionVO)this;
		}

		public string screenName
		{
			get { return _screenName; }
			set { setScreenName(value); }
		}

		protected QuestDefinitionVO setShowRewardWindow(RewardWindowType _showRewardWindow)
		{
			if(_showRewardWindow == null)
			{
				throw new ArgumentException("showRewardWindow cannot be null");
			}
			bool notEquals = false;
			if(this._showRewardWindow == null) 
			{
				if(_showRewardWindow != null)
				{
					this._showRewardWindow = _showRewardWindow;
				}
			}
			else if(notEquals || !this._showRewardWindow.Equals(_showRewardWindow))
			{
				this._showRewardWindow = _showRewardWindow;
			}
			return (QuestDefinitionVO)this;
		}

		public RewardWindowType showRewardWindow
		{
			get { return _showRewardWindow; }
			set { setShowRewardWindow(value); }
		}

		/// <summary>
		/// Same rule as setPenaltyRewards: null throws, and an element-wise equal list keeps the
		/// current vector.
		/// </summary>
		protected QuestDefinitionVO setTriggerDefs(Vector<TriggerDefinitionVO> _triggerDefs)
		{
			if(_triggerDefs == null)
			{
				throw new ArgumentException("triggerDefs cannot be null");
			}
			bool notEquals = false;
			if(this._triggerDefs == null) 
			{
				if(_triggerDefs != null)
				{
					this._triggerDefs = _triggerDefs;
				}
			}
			else if(notEquals || !SerializationUtils.ListElementEquals(this._triggerDefs, _triggerDefs))
			{
				this._triggerDefs = _triggerDefs;
			}
			return (QuestDefinitionVO)this;
		}

		public Vector<TriggerDefinitionVO> triggerDefs
		{
			get { return _triggerDefs; }
			set { setTriggerDefs(value); }
		}

		protected QuestDefinitionVO setType(int _type)
		{
			bool notEquals = false;
			if(this._type != _type) 
			{
				this._type = _type;
			}
			return (QuestDefinitionVO)this;
		}

		public int type
		{
			get { return _type; }
			set { setType(value); }
		}

		protected QuestDefinitionVO setUseLocation(bool _useLocation)
		{
			bool notEquals = false;
			if(this._useLocation != _useLocation) 
			{
				this._useLocation = _useLocation;
			}
			return (QuestDefinitionVO)this;
		}

		public bool useLocation
		{
			get { return _useLocation; }
			set { setUseLocation(value); }
		}

		protected QuestDefinitionVO setVisible(bool _visible)
		{
			bool notEquals = false;
			if(this._visible != _visible) 
			{
				this._visible = _visible;
			}
			return (QuestDefinitionVO)this;
		}

		public bool visible
		{
			get { return _visible; }
			set { setVisible(value); }
		}

		/// <summary>
		/// Checks all seven required fields before anything is written, so a missing value throws
		/// before the first write to output.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if(_acceptState == null)
			{
				throw new ArgumentException("acceptState cannot be null");
			}
			if(_locationAction == null)
			{
				throw new ArgumentException("locationAction cannot be null");
			}
			if(_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}
			if(_onPretriggerFail == null)
			{
				throw new ArgumentException("onPretriggerFail cannot be null");
			}
			if(_penaltyRewards == null)
			{
				throw new ArgumentException("penaltyRewards cannot be null");
			}
			if(_showRewardWindow == null)
			{
				throw new ArgumentException("showRewardWindow cannot be null");
			}
			if(_triggerDefs == null)
			{
				throw new ArgumentException("triggerDefs cannot be null");
			}
			// Enums are written as their ordinal int. readExternal maps the int back with
			// byOrdinal, so each written ordinal must be one that byOrdinal accepts.
			output.writeInt(_acceptState.ordinal);
			// writeNullableObject writes a presence marker and returns whether the value follows,
			// so the string body is written only when it is present.
			if(writeNullableObject(_advisorID, output))
			{
				output.writeUTF(_advisorID);
			}
			output.writeInt(_buyout);
			output.writeBoolean(_canBeDeclined);
			if(writeNullableObject(_costs, output))
			{
				// A nested object is written in three parts: a short class identifier, then a
				// component header when the factory marks that identifier as a component, then the
				// object's own fields. readExternal reads the same three parts to rebuild the
				// right subclass.
				short _costsClassIdentifier = serializationFactory.getClassIdentifier(_costs);
				output.writeShort(_costsClassIdentifier);
				if(serializationFactory.isComponent(_costsClassIdentifier))
				{
					((ComponentVO)(object)_costs).writeComponentHeader(output);
				}
				_costs.writeExternal(output);
			}
			if(writeNullableObject(_guiHighlight, output))
			{
				output.writeUTF(_guiHighlight);
			}
			output.writeBoolean(_hasCloseButton);
			output.writeInt(_index);
			if(writeNullableObject(_islandGroup, output))
			{
				short _islandGroupClassIdentifier = serializationFactory.getClassIdentifier(_islandGroup);
				output.writeShort(_islandGroupClassIdentifier);
				if(serializationFactory.isComponent(_islandGroupClassIdentifier))
				{
					((ComponentVO)(object)_islandGroup).writeComponentHeader(output);
				}
				_islandGroup.writeExternal(output);
			}
			if(writeNullableObject(_location, output))
			{
				short _locationClassIdentifier = serializationFactory.getClassIdentifier(_location);
				output.writeShort(_locationClassIdentifier);
				if(serializationFactory.isComponent(_locationClassIdentifier))
				{
					((ComponentVO)(object)_location).writeComponentHeader(output);
				}
				_location.writeExternal(output);
			}
			output.writeInt(_locationAction.ordinal);
			output.writeBoolean(_locationAutoAccept);
			// Written unconditionally, which the not-null check above makes possible; readExternal
			// reads it with no marker.
			output.writeUTF(_name);
			output.writeInt(_onPretriggerFail.ordinal);
			if(writeNullableObject(_penaltyCosts, output))
			{
				short _penaltyCostsClassIdentifier = serializationFactory.getClassIdentifier(_penaltyCosts);
				output.writeShort(_penaltyCostsClassIdentifier);
				if(serializationFactory.isComponent(_penaltyCostsClassIdentifier))
				{
					((ComponentVO)(object)_penaltyCosts).writeComponentHeader(output);
				}
				_penaltyCosts.writeExternal(output);
			}
			// A list is written as an int count followed by each element behind its own presence
			// marker, so null elements keep their position. For example, two rewards with the
			// second one null write 2, then a marker, identifier and body for the first, then an
			// absent marker.
			output.writeInt(_penaltyRewards == null ? 0 : _penaltyRewards.length);
			if(_penaltyRewards != null)
			{
				foreach(ItemDescriptionVO elem in _penaltyRewards)
				{
					if(writeNullableObject(elem, output))
					{
						short _elemClassIdentifier = serializationFactory.getClassIdentifier(elem);
						output.writeShort(_elemClassIdentifier);
						if(serializationFactory.isComponent(_elemClassIdentifier))
						{
							elem.writeComponentHeader(output);
						}
						elem.writeExternal(output);
					}
				}
			}
			output.writeInt(_questGiver);
			if(writeNullableObject(_screenName, output))
			{
				output.writeUTF(_screenName);
			}
			output.writeInt(_showRewardWindow.ordinal);
			// Same count-then-elements layout as the penalty rewards.
			output.writeInt(_triggerDefs == null ? 0 : _triggerDefs.length);
			if(_triggerDefs != null)
			{
				foreach(TriggerDefinitionVO elem in _triggerDefs)
				{
					if(writeNullableObject(elem, output))
					{
						short _elemClassIdentifier = serializationFactory.getClassIdentifier(elem);
						output.writeShort(_elemClassIdentifier);
						if(serializationFactory.isComponent(_elemClassIdentifier))
						{
							((ComponentVO)(object)elem).writeComponentHeader(output);
						}
						elem.writeExternal(output);
					}
				}
			}
			output.writeInt(_type);
			output.writeBoolean(_useLocation);
			output.writeBoolean(_visible);
		}

		/// <summary>
		/// Reads fields in exactly the order writeExternal writes them. Any change to the order or
		/// encoding in one method must be mirrored in the other, or every later field is read from
		/// the wrong bytes. Optional fields that are absent in the stream are not reset, so reading
		/// into a used instance keeps their earlier values.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			// There is no null check on read; whatever byOrdinal returns for the stored int is
			// kept.
			_acceptState = AcceptMode.byOrdinal(input.readInt());
			if(readNullableObject(input)) 
			{
				_advisorID = input.readUTF();
			}
			_buyout = input.readInt();
			_canBeDeclined = input.readBoolean();
			if(readNullableObject(input)) 
			{
				// The identifier chooses the path. Component identifiers go through readComponent,
				// which pairs with the header written by writeComponentHeader; other identifiers
				// are created empty by instantiate. Either way, the object is then filled by its
				// own readExternal.
				short _costsClassIdentifier = input.readShort();
				if(serializationFactory.isComponent(_costsClassIdentifier))
				{
					_costs = (CostContainerVO)serializationFactory.readComponent(input, _costsClassIdentifier);
				}
				else
				{
					_costs = (CostContainerVO)serializationFactory.instantiate(_costsClassIdentifier);
				}
				((IExternalizable)_costs).readExternal(input);
			}
			if(readNullableObject(input)) 
			{
				_guiHighlight = input.readUTF();
			}
			_hasCloseButton = input.readBoolean();
			_index = input.readInt();
			if(readNullableObject(input)) 
			{
				short _islandGroupClassIdentifier = input.readShort();
				if(serializationFactory.isComponent(_islandGroupClassIdentifier))
				{
					_islandGroup = (QuestIslandGroupDefinitionVO)serializationFactory.readComponent(input, _islandGroupClassIdentifier);
				}
				else
				{
					_islandGroup = (QuestIslandGroupDefinitionVO)serializationFactory.instantiate(_islandGroupClassIdentifier);
				}
                _islandGroup.readExternal(input);
			}
			if(readNullableObject(input)) 
			{
				short _locationClassIdentifier = input.readShort();
				if(serializationFactory.isComponent(_locationClassIdentifier))
				{
					_location = (QuestLocationDefinitionVO)serializationFactory.readComponent(input, _locationClassIdentifier);
				}
				else
				{
					_location = (QuestLocationDefinitionVO)serializationFactory.instantiate(_locationClassIdentifier);
				}
                _location.readExternal(input);
			}
			_locationAction = LocationAction.byOrdinal(input.readInt());
			_locationAutoAccept = input.readBoolean();
			// Read without a marker, mirroring the unconditional write of the name.
			_name = input.readUTF();
			_onPretriggerFail = OnPretriggerFail.byOrdinal(input.readInt());
			if(readNullableObject(input)) 
			{
				short _penaltyCostsClassIdentifier = input.readShort();
				if(serializationFactory.isComponent(_penaltyCostsClassIdentifier))
				{
					_penaltyCosts = (CostContainerVO)serializationFactory.readComponent(input, _penaltyCostsClassIdentifier);
				}
				else
				{
					_penaltyCosts = (CostContainerVO)serializationFactory.instantiate(_penaltyCostsClassIdentifier);
				}
				((IExternalizable)_penaltyCosts).readExternal(input);
			}
			// A new vector of the stored length replaces the current list, and each slot is filled
			// in order. An absent element stays null at its index, and a count of 0 yields an
			// empty list.
			int _penaltyRewardsLength = input.readInt();
			_penaltyRewards = new Vector<ItemDescriptionVO>(_penaltyRewardsLength);
			for(int _penaltyRewardsCnt = 0; _penaltyRewardsCnt < _penaltyRewardsLength; _penaltyRewardsCnt ++) 
			{
				ItemDescriptionVO _penaltyRewardsElem = null;
				if(readNullableObject(input)) 
				{
					short _penaltyRewardsElemClassIdentifier = input.readShort();
					if(serializationFactory.isComponent(_penaltyRewardsElemClassIdentifier))
					{
						_penaltyRewardsElem = (ItemDescriptionVO)serializationFactory.readComponent(input, _penaltyRewardsElemClassIdentifier);
					}
					else
					{
						_penaltyRewardsElem = (ItemDescriptionVO)serializationFactory.instantiate(_penaltyRewardsElemClassIdentifier);
					}
					((IExternalizable)_penaltyRewardsElem).readExternal(input);
				}
				_penaltyRewards[_penaltyRewardsCnt] = _penaltyRewardsElem;
			}
			_questGiver = input.readInt();
			if(readNullableObject(input)) 
			{
				_screenName = input.readUTF();
			}
			_showRewardWindow = RewardWindowType.byOrdinal(input.readInt());
			// Same layout and null handling as the penalty rewards list.
			int _triggerDefsLength = input.readInt();
			_triggerDefs = new Vector<TriggerDefinitionVO>(_triggerDefsLength);
			for(int _triggerDefsCnt = 0; _triggerDefsCnt < _triggerDefsLength; _triggerDefsCnt ++) 
			{
				TriggerDefinitionVO _triggerDefsElem = null;
				if(readNullableObject(input)) 
				{
					short _triggerDefsElemClassIdentifier = input.readShort();
					if(serializationFactory.isComponent(_triggerDefsElemClassIdentifier))
					{
						_triggerDefsElem = (TriggerDefinitionVO)serializationFactory.readComponent(input, _triggerDefsElemClassIdentifier);
					}
					else
					{
						_triggerDefsElem = (TriggerDefinitionVO)serializationFactory.instantiate(_triggerDefsElemClassIdentifier);
					}
					((IExternalizable)_triggerDefsElem).readExternal(input);
				}
				_triggerDefs[_triggerDefsCnt] = _triggerDefsElem;
			}
			_type = input.readInt();
			_useLocation = input.readBoolean();
			_visible = input.readBoolean();
		}

		/// <summary>
		/// Lists every field in declaration order under the label QuestDefinitionVO, whatever the
		/// runtime type.
		/// </summary>
		public virtual string toString()
		{
			return "QuestDefinitionVO [acceptState=" + _acceptState + ", advisorID=" + _advisorID + ", buyout=" + _buyout + ", canBeDeclined=" + _canBeDeclined + ", costs=" + _costs + ", guiHighlight=" + _guiHighlight + ", hasCloseButton=" + _hasCloseButton + ", index=" + _index + ", islandGroup=" + _islandGroup + ", location=" + _location + ", locationAction=" + _locationAction + ", locationAutoAccept=" + _locationAutoAccept + ", name=" + _name + ", onPretriggerFail=" + _onPretriggerFail + ", penaltyCosts=" + _penaltyCosts + ", penaltyRewards=" + _penaltyRewards + ", questGiver=" + _questGiver + ", screenName=" + _screenName + ", showRewardWindow=" + _showRewardWindow + ", triggerDefs=" + _triggerDefs + ", type=" + _type + ", useLocation=" + _useLocation + ", visible=" + _visible + "]";
		}

		/// <summary>
		/// Lower-case alias that forwards to Equals.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Runtime types must match exactly, so an instance never equals one of a different class,
		/// even a related one. All 23 data fields are then compared: nested objects through their
		/// own Equals, and both lists through ListElementEquals. The duplicated flag is not
		/// compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(this == obj)
				return true;
			if(obj == null)
				return false;
			if(GetType() != obj.GetType())
				return false;
			BaseQuestDefinitionVO other = (BaseQuestDefinitionVO)obj;
			if(_acceptState == null)
			{
				if(other._acceptState != null)
					return false;
			}
			else if(!_acceptState.Equals(other._acceptState))
				return false;
			if(_advisorID == null)
			{
				if(other._advisorID != null)
					return false;
			}
			else if(!_advisorID.Equals(other._advisorID))
				return false;
			if(_buyout != other._buyout)
				return false;
			if(_canBeDeclined != other._canBeDeclined)
				return false;
			if(_costs == null)
			{
				if(other._costs != null)
					return false;
			}
			else if(!_costs.Equals(other._costs))
				return false;
			if(_guiHighlight == null)
			{
				if(other._guiHighlight != null)
					return false;
			}
			else if(!_guiHighlight.Equals(other._guiHighlight))
				return false;
			if(_hasCloseButton != other._hasCloseButton)
				return false;
			if(_index != other._index)
				return false;
			if(_islandGroup == null)
			{
				if(other._islandGroup != null)
					return false;
			}
			else if(!_islandGroup.Equals(other._islandGroup))
				return false;
			if(_location == null)
			{
				if(other._location != null)
					return false;
			}
			else if(!_location.Equals(other._location))
				return false;
			if(_locationAction == null)
			{
				if(other._locationAction != null)
					return false;
			}
			else if(!_locationAction.Equals(other._locationAction))
				return false;
			if(_locationAutoAccept != other._locationAutoAccept)
				return false;
			if(_name == null)
			{
				if(other._name != null)
					return false;
			}
			else if(!_name.Equals(other._name))
				return false;
			if(_onPretriggerFail == null)
			{
				if(other._onPretriggerFail != null)
					return false;
			}
			else if(!_onPretriggerFail.Equals(other._onPretriggerFail))
				return false;
			if(_penaltyCosts == null)
			{
				if(other._penaltyCosts != null)
					return false;
			}
			else if(!_penaltyCosts.Equals(other._penaltyCosts))
				return false;
			if(_penaltyRewards == null)
			{
				if(other._penaltyRewards != null)
					return false;
			}
			else if(!SerializationUtils.ListElementEquals(_penaltyRewards, other._penaltyRewards))
				return false;
			if(_questGiver != other._questGiver)
				return false;
			if(_screenName == null)
			{
				if(other._screenName != null)
					return false;
			}
			else if(!_screenName.Equals(other._screenName))
				return false;
			if(_showRewardWindow == null)
			{
				if(other._showRewardWindow != null)
					return false;
			}
			else if(!_showRewardWindow.Equals(other._showRewardWindow))
				return false;
			if(_triggerDefs == null)
			{
				if(other._triggerDefs != null)
					return false;
			}
			else if(!SerializationUtils.ListElementEquals(_triggerDefs, other._triggerDefs))
				return false;
			if(_type != other._type)
				return false;
			if(_useLocation != other._useLocation)
				return false;
			if(_visible != other._visible)
				return false;
			return true;
		}

		/// <summary>
		/// Combines a subset of the fields that Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing. For
			// example, a null name makes the first step 17 * 31 + 0 = 527. Lists add only their
			// length, so two lists with the same count but different elements hash alike.
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + (_name == null ? 0 : _name.GetHashCode());
				hash = hash * 31 + (_advisorID == null ? 0 : _advisorID.GetHashCode());
				hash = hash * 31 + (_screenName == null ? 0 : _screenName.GetHashCode());
				hash = hash * 31 + (_guiHighlight == null ? 0 : _guiHighlight.GetHashCode());
				hash = hash * 31 + _buyout;
				hash = hash * 31 + _index;
				hash = hash * 31 + _questGiver;
				hash = hash * 31 + _type;
				hash = hash * 31 + (_penaltyRewards == null ? 0 : _penaltyRewards.length);
				hash = hash * 31 + (_triggerDefs == null ? 0 : _triggerDefs.length);
				return hash;
			}
		}

		/// <summary>
		/// Forwards to SerializationUtils; the returned flag tells the caller whether the value
		/// body should be written next.
		/// </summary>
		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		/// <summary>
		/// Returns whether a value body follows in the stream; callers read the body only when it
		/// is true.
		/// </summary>
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		/// <summary>
		/// Forwards to SerializationUtils for values that implement VODynamicType.
		/// </summary>
		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}

		/// <summary>
		/// Builds a new QuestDefinitionVO through InstantiationUtil and marks it duplicated before
		/// copying. It then runs three steps in order: initializeDuplicate, the shared field copy,
		/// and duplicateSubclassValues, which a subclass can override to copy its own fields.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			QuestDefinitionVO duplicate = (QuestDefinitionVO)InstantiationUtil.Instantiate(typeof(QuestDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Strings and enum values are shared by reference. Costs, island group, location, penalty
		/// costs and every non-null list element are copied through their own duplicate(), so the
		/// copy holds its own nested objects. A null nested source field leaves the copy's field as
		/// the new instance has it.
		/// </summary>
		protected void duplicateValues(QuestDefinitionVO duplicate)
		{
			duplicate._acceptState = this._acceptState;
			duplicate._advisorID = this._advisorID;
			duplicate._buyout = this._buyout;
			duplicate._canBeDeclined = this._canBeDeclined;
			if(_costs != null)
			{
				duplicate._costs = (CostContainerVO)_costs.duplicate();
			}
			duplicate._guiHighlight = this._guiHighlight;
			duplicate._hasCloseButton = this._hasCloseButton;
			duplicate._index = this._index;
			if(_islandGroup != null)
			{
				duplicate._islandGroup = (QuestIslandGroupDefinitionVO)_islandGroup.duplicate();
			}
			if(_location != null)
			{
				duplicate._location = (QuestLocationDefinitionVO)_location.duplicate();
			}
			duplicate._locationAction = this._locationAction;
			duplicate._locationAutoAccept = this._locationAutoAccept;
			duplicate._name = this._name;
			duplicate._onPretriggerFail = this._onPretriggerFail;
			if(_penaltyCosts != null)
			{
				duplicate._penaltyCosts = (CostContainerVO)_penaltyCosts.duplicate();
			}
			if(_penaltyRewards != null)
			{
				// The list is rebuilt at the same length. Null elements stay null and the others
				// are replaced by their duplicates, so [a, null] becomes [copy of a, null].
				int origLength = _penaltyRewards.length;
				Vector<ItemDescriptionVO> duplicatePenaltyRewards = new Vector<ItemDescriptionVO>(origLength);
				for(int penaltyRewardsIndex = 0; penaltyRewardsIndex < origLength; penaltyRewardsIndex ++)
				{
					ItemDescriptionVO penaltyRewardsElem = _penaltyRewards[penaltyRewardsIndex];
					if(penaltyRewardsElem != null)
					{
					penaltyRewardsElem = (ItemDescriptionVO)penaltyRewardsElem.duplicate();
					}
					duplicatePenaltyRewards[penaltyRewardsIndex] = penaltyRewardsElem;
				}
				duplicate._penaltyRewards = duplicatePenaltyRewards;
			}
			duplicate._questGiver = this._questGiver;
			duplicate._screenName = this._screenName;
			duplicate._showRewardWindow = this._showRewardWindow;
			if(_triggerDefs != null)
			{
				// Same element-by-element copy as the penalty rewards.
				int origLength = _triggerDefs.length;
				Vector<TriggerDefinitionVO> duplicateTriggerDefs = new Vector<TriggerDefinitionVO>(origLength);
				for(int triggerDefsIndex = 0; triggerDefsIndex < origLength; triggerDefsIndex ++)
				{
					TriggerDefinitionVO triggerDefsElem = _triggerDefs[triggerDefsIndex];
					if(triggerDefsElem != null)
					{
					triggerDefsElem = (TriggerDefinitionVO)triggerDefsElem.duplicate();
					}
					duplicateTriggerDefs[triggerDefsIndex] = triggerDefsElem;
				}
				duplicate._triggerDefs = duplicateTriggerDefs;
			}
			duplicate._type = this._type;
			duplicate._useLocation = this._useLocation;
			duplicate._visible = this._visible;
		}

		/// <summary>
		/// Empty step that runs before any field is copied.
		/// </summary>
		protected void initializeDuplicate(QuestDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Empty by default; an override receives the copy after the base fields have been set.
		/// </summary>
		protected virtual void duplicateSubclassValues(QuestDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Reports QuestDefinitionVO as the serialization type regardless of the runtime type,
		/// unless a subclass overrides this method.
		/// </summary>
		public virtual Type serializationType()
		{
			return typeof(QuestDefinitionVO);
		}

		/// <summary>
		/// True only on instances built by duplicate(). The nested-object setters here call
		/// isDuplicated on incoming values to decide whether to replace an equal current value.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}

/*
 * Holds an avatar's image name, item records, gender and title on top of ComponentVO state, and
 * streams them to AMF3 after the base class's own data. Each setter marks the component modified
 * only when the new value differs from the current one, and item lists are compared element by
 * element. readExternal and duplicateValues assign fields directly and so never set that flag.
 * Each list element is written with a class id so readExternal can rebuild it as its concrete type
 * through SerializationFactory.
 */
namespace com.alvoria.anno.avatar
{
	using serialization;
	using System;

	public abstract class BaseAvatarVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private string _avatarImageName = null;
	
		private flash.Vector<AvatarItemVO> _avatarItemVOs = new flash.Vector<AvatarItemVO>();
	
		private AvatarGender _gender = null;
	
		private string _title = null;
		protected bool duplicated;

		/// <summary>
		/// Null is accepted. With current "a" and argument null, !"a".Equals(null) is true, so the
		/// name is cleared and marked modified; with both null, nothing happens and nothing is
		/// marked.
		/// </summary>
		public AvatarVO setAvatarImageName(string _avatarImageName)
		{
			bool hasChanges = false;
			if(this._avatarImageName == null) {
				if(_avatarImageName != null) {
					this._avatarImageName = _avatarImageName;
					setDirtyFlagFor_MODIFIED();
				}
			} else {
				if(hasChanges || !this._avatarImageName.Equals(_avatarImageName)) {
					this._avatarImageName = _avatarImageName;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (AvatarVO) this;
		}
	
		public string avatarImageName
		{
			get { return _avatarImageName; }
			set { this.setAvatarImageName(value); }
		}
		
		/// <summary>
		/// When the new vector is element-wise equal to the current one, the caller's vector is not
		/// stored and the old instance stays, so later edits to the caller's vector do not show
		/// here.
		/// </summary>
		public AvatarVO setAvatarItemVOs(flash.Vector<AvatarItemVO> _avatarItemVOs)
		{
			if (_avatarItemVOs == null)
			{
				throw new System.ArgumentException("avatarItemVOs cannot be null");
			}
			bool hasChanges = false;
			if(this._avatarItemVOs == null) {
				if(_avatarItemVOs != null) {
					this._avatarItemVOs = _avatarItemVOs;
					setDirtyFlagFor_MODIFIED();
				}
			} else {
				if(hasChanges || !SerializationUtils.ListElementEquals<AvatarItemVO>(this._avatarItemVOs, _avatarItemVOs)) {
					this._avatarItemVOs = _avatarItemVOs;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (AvatarVO) this;
		}
	
		public flash.Vector<AvatarItemVO> avatarItemVOs
		{
			get { return _avatarItemVOs; }
			set { this.setAvatarItemVOs(value); }
		}
		
		/// <summary>
		/// Null is rejected; an equal gender leaves both the stored value and the modified flag
		/// untouched.
		/// </summary>
		public AvatarVO setGender(AvatarGender _gender)
		{
			if (_gender == null)
			{
				throw new System.ArgumentException("gender cannot be null");
			}
			bool hasChanges = false;
			if(this._gender == null) {
				if(_gender != null) {
					this._gender = _gender;
					setDirtyFlagFor_MODIFIED();
				}
			} else {
				if(hasChanges || !this._gender.Equals(_gender)) {
					this._gender = _gender;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (AvatarVO) this;
		}
	
		public AvatarGender gender
		{
			get { return _gender; }
			set { this.setGender(value); }
		}
		
		public AvatarVO setTitle(string _title)
		{
			bool hasChanges = false;
			if(this._title == null) {
				if(_title != null) {
					this._title = _title;
					setDirtyFlagFor_MODIFIED();
				}
			} else {
				if(hasChanges || !this._title.Equals(_title)) {
					this._title = _title;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (AvatarVO) this;
		}
	
		public string title
		{
			get { return _title; }
			set { this.setTitle(value); }
		}
		

		public override void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{//AvatarVO
			// Both checks run before base.writeExternal, so a failure throws before any byte is
			// written.
			if (_avatarItemVOs == null)
			{
				throw new System.ArgumentException("avatarItemVOs cannot be null");
			}
			if (_gender == null)
			{
				throw new System.ArgumentException("gender cannot be null");
			}
			// Base data goes first; readExternal likewise calls base.readExternal before reading
			// these fields.
			base.writeExternal(output);
			// The title and image name are nullable: a presence flag goes first, and the UTF body
			// follows only when the value is present.
			if (writeNullableObject(_avatarImageName, output))
				output.writeUTF(_avatarImageName);
			output.writeInt(_avatarItemVOs == null ? 0 : _avatarItemVOs.length);
			if (_avatarItemVOs != null)
			{
				foreach(AvatarItemVO _object in _avatarItemVOs)
				{
					// A null element writes only its flag, while a non-null one writes a class id,
					// an optional component header and then its own body.
					if (writeNullableObject(_object, output))
					{
						short _objectClassId = serializationFactory.getClassIdentifier(_object);
						output.writeShort(_objectClassId);
						// Component classes get a header before the body; readExternal branches on
						// the same class id test so the streams stay aligned.
						if (serializationFactory.isComponent(_objectClassId))
						{
							((com.alvoria.anno.component.ComponentVO)(object)_object).writeComponentHeader(output);
						}
						_object.writeExternal(output);
					}
				}
			}
			output.writeInt(_gender.ordinal);
			if (writeNullableObject(_title, output))
				output.writeUTF(_title);
		}

		public override void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			base.readExternal(input);
			if (readNullableObject(input))
				_avatarImageName = input.readUTF();
			int _avatarItemVOsSize = input.readInt();
			// The vector is allocated with the read count and filled slot by slot. Null elements
			// stay null, and a count of 0 yields an empty vector.
			_avatarItemVOs = new flash.Vector<AvatarItemVO>(_avatarItemVOsSize);
			for(int _avatarItemVOsIndex = 0; _avatarItemVOsIndex < _avatarItemVOsSize; _avatarItemVOsIndex++)
			{
				AvatarItemVO _avatarItemVOsValue = null;
				if (readNullableObject(input))
				{
					short _avatarItemVOsValueClassId = input.readShort();
					if (serializationFactory.isComponent(_avatarItemVOsValueClassId))
					{
						// Component ids are rebuilt through readComponent, other ids through
						// instantiate; both branches then read the element's body with
						// readExternal.
						_avatarItemVOsValue = (AvatarItemVO) serializationFactory.readComponent(input, _avatarItemVOsValueClassId);
					}
					else
					{
						_avatarItemVOsValue = (AvatarItemVO) serializationFactory.instantiate(_avatarItemVOsValueClassId);
					}
					_avatarItemVOsValue.readExternal(input);
				}
				_avatarItemVOs[_avatarItemVOsIndex] = _avatarItemVOsValue;
			}
			_gender = AvatarGender.byOrdinal(input.readInt());
			if (readNullableObject(input))
				_title = input.readUTF();
		}

		public override string toString()
		{
			return "AvatarVO [super=" + base.toString() + ", avatarImageName=" + _avatarImageName + ", avatarItemVOs=" + _avatarItemVOs + ", gender=" + _gender + ", title=" + _title + "]";
		}

		public override bool equals(object obj)
		{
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
			// Base state must match before any of these four fields is compared.
			if (!base.Equals(obj)) 
			{
				return false;
			}
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			BaseAvatarVO other = (BaseAvatarVO) obj;
			if (_avatarImageName == null) 
			{
				if (other._avatarImageName != null) 
				{
					return false;
				}
			} 
			else if (!_avatarImageName.Equals(other._avatarImageName)) 
			{
				return false;
			}
			if (_avatarItemVOs == null) 
			{
				if (other._avatarItemVOs != null) 
				{
					return false;
				}
			} 
			else if (!SerializationUtils.ListElementEquals<AvatarItemVO>(_avatarItemVOs, other._avatarItemVOs)) 
			{
				return false;
			}
			if (_gender == null) 
			{
				if (other._gender != null) 
				{
					return false;
				}
			} 
			else if (!_gender.Equals(other._gender)) 
			{
				return false;
			}
			if (_title == null) 
			{
				if (other._title != null) 
				{
					return false;
				}
			} 
			else if (!_title.Equals(other._title)) 
			{
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() 
		{
			// The hash comes from ComponentVO alone; none of the four fields here are mixed in
			// directly.
			return base.GetHashCode();
		}

		//Serialization utility
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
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
		//End

		//Duplicate	
		public override VODynamicType duplicate()
		{
			// Always produces an AvatarVO, flagged as duplicated, with fields filled in by
			// duplicateValues and then the subclass hook.
			AvatarVO result = (AvatarVO) InstantiationUtil.Instantiate(typeof(AvatarVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);	
			return result;
		}

		protected void duplicateValues(AvatarVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._avatarImageName = _avatarImageName;
			// The item list is deep-copied: each non-null element is replaced by its own
			// duplicate() and null slots stay null, so edits to copied items do not reach the
			// original.
			if (_avatarItemVOs != null)
			{
				int _avatarItemVOsSize = _avatarItemVOs.length;
				flash.Vector<AvatarItemVO> _avatarItemVOsDuplicate = new flash.Vector<AvatarItemVO>(_avatarItemVOsSize);
				for (int _avatarItemVOsIndex = 0; _avatarItemVOsIndex < _avatarItemVOsSize; _avatarItemVOsIndex++)
				{
					AvatarItemVO _avatarItemVOsElement = _avatarItemVOs[_avatarItemVOsIndex];
					if (_avatarItemVOsElement != null)
						_avatarItemVOsElement = (AvatarItemVO) _avatarItemVOsElement.duplicate();
					_avatarItemVOsDuplicate[_avatarItemVOsIndex] = _avatarItemVOsElement;
				}
				duplicate._avatarItemVOs = _avatarItemVOsDuplicate;
			}
			// The gender instance is shared between original and copy.
			duplicate._gender = _gender;
			duplicate._title = _title;
		}
		
		protected void initializeDuplicate(AvatarVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(AvatarVO duplicate)
		{	
		}
		//End
		
		//MetaData
		public override Type serializationType()
		{
			return typeof(AvatarVO);
		}
		
		public override bool isDuplicated() 
		{
			return duplicated;
		}
		//End
		
	}
}

/*
 * Carries a list of avatar part ids on top of ComponentVO state and streams it to AMF3 after the
 * base class's data, as a count followed by that many ints. The setter marks the component
 * modified only when the new list differs element by element. readExternal and duplicate fill the
 * field directly without marking it. duplicate returns a new UnLockAvatarPartVO with its own copy
 * of the id list.
 */
namespace com.alvoria.anno.avatar
{
	using serialization;
	using System;

	public abstract class BaseUnLockAvatarPartVO : com.alvoria.anno.component.ComponentVO, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		private flash.Vector<int> _unlockAvatarPartsIds = new flash.Vector<int>();
		protected bool duplicated;

		/// <summary>
		/// Null is rejected. A list that is element-wise equal keeps the existing vector instance
		/// and does not mark the component modified.
		/// </summary>
		public UnLockAvatarPartVO setUnlockAvatarPartsIds(flash.Vector<int> _unlockAvatarPartsIds)
		{
			if (_unlockAvatarPartsIds == null)
			{
				throw new System.ArgumentException("unlockAvatarPartsIds cannot be null");
			}
			bool hasChanges = false;
			if(this._unlockAvatarPartsIds == null) {
				if(_unlockAvatarPartsIds != null) {
					this._unlockAvatarPartsIds = _unlockAvatarPartsIds;
					setDirtyFlagFor_MODIFIED();
				}
			} else {
				if(hasChanges || !SerializationUtils.ListElementEquals<int>(this._unlockAvatarPartsIds, _unlockAvatarPartsIds)) {
					this._unlockAvatarPartsIds = _unlockAvatarPartsIds;
					setDirtyFlagFor_MODIFIED();
				}
			}
			return (UnLockAvatarPartVO) this;
		}
	
		public flash.Vector<int> unlockAvatarPartsIds
		{
			get { return _unlockAvatarPartsIds; }
			set { this.setUnlockAvatarPartsIds(value); }
		}
		

		public override void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{//UnLockAvatarPartVO
			if (_unlockAvatarPartsIds == null)
			{
				throw new System.ArgumentException("unlockAvatarPartsIds cannot be null");
			}
			base.writeExternal(output);
			// For ids [4, 9], this writes 2, then 4, then 9, all as ints after the base data.
			output.writeInt(_unlockAvatarPartsIds == null ? 0 : _unlockAvatarPartsIds.length);
			if (_unlockAvatarPartsIds != null)
			{
				foreach(int _object in _unlockAvatarPartsIds)
				{
					output.writeInt(_object);
				}
			}
		}

		public override void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			base.readExternal(input);
			// The count read here sizes the new vector, and each slot is filled with one int in
			// stream order.
			int _unlockAvatarPartsIdsSize = input.readInt();
			_unlockAvatarPartsIds = new flash.Vector<int>(_unlockAvatarPartsIdsSize);
			for(int _unlockAvatarPartsIdsIndex = 0; _unlockAvatarPartsIdsIndex < _unlockAvatarPartsIdsSize; _unlockAvatarPartsIdsIndex++)
			{
				int _unlockAvatarPartsIdsValue = 0;
				_unlockAvatarPartsIdsValue = input.readInt();
				_unlockAvatarPartsIds[_unlockAvatarPartsIdsIndex] = _unlockAvatarPartsIdsValue;
			}
		}

		public override string toString()
		{
			return "UnLockAvatarPartVO [super=" + base.toString() + ", unlockAvatarPartsIds=" + _unlockAvatarPartsIds + "]";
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
			// Base state is compared before the id lists, so differing base data alone makes the
			// objects unequal.
			if (!base.Equals(obj)) 
			{
				return false;
			}
			if (GetType() != obj.GetType()) 
			{
				return false;
			}
			BaseUnLockAvatarPartVO other = (BaseUnLockAvatarPartVO) obj;
			if (_unlockAvatarPartsIds == null) 
			{
				if (other._unlockAvatarPartsIds != null) 
				{
					return false;
				}
			} 
			else if (!SerializationUtils.ListElementEquals<int>(_unlockAvatarPartsIds, other._unlockAvatarPartsIds)) 
			{
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() 
		{
			// The hash comes from ComponentVO alone; the id list does not feed into it.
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
			// Always produces an UnLockAvatarPartVO, flagged as duplicated, with base values
			// copied before the id list.
			UnLockAvatarPartVO result = (UnLockAvatarPartVO) InstantiationUtil.Instantiate(typeof(UnLockAvatarPartVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);	
			return result;
		}

		protected void duplicateValues(UnLockAvatarPartVO duplicate)
		{
			base.duplicateValues(duplicate);
			// The ids are copied into a fresh vector, so later changes to the copy's list do not
			// reach the original.
			if (_unlockAvatarPartsIds != null)
			{
				int _unlockAvatarPartsIdsSize = _unlockAvatarPartsIds.length;
				flash.Vector<int> _unlockAvatarPartsIdsDuplicate = new flash.Vector<int>(_unlockAvatarPartsIdsSize);
				for (int _unlockAvatarPartsIdsIndex = 0; _unlockAvatarPartsIdsIndex < _unlockAvatarPartsIdsSize; _unlockAvatarPartsIdsIndex++)
				{
					int _unlockAvatarPartsIdsElement = _unlockAvatarPartsIds[_unlockAvatarPartsIdsIndex];
					_unlockAvatarPartsIdsDuplicate[_unlockAvatarPartsIdsIndex] = _unlockAvatarPartsIdsElement;
				}
				duplicate._unlockAvatarPartsIds = _unlockAvatarPartsIdsDuplicate;
			}
		}
		
		protected void initializeDuplicate(UnLockAvatarPartVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(UnLockAvatarPartVO duplicate)
		{	
		}
		//End
		
		//MetaData
		public override Type serializationType()
		{
			return typeof(UnLockAvatarPartVO);
		}
		
		public override bool isDuplicated() 
		{
			return duplicated;
		}
		//End
		
	}
}

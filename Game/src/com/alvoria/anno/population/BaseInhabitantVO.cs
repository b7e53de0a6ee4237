using System;
using FluorineFx.AMF3;

using com.alvoria.anno.nlib;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.population
{	
	/// <summary>
	/// Inhabitant data with change tracking. Every setter marks the VO as modified only when the
	/// value actually changes.
	/// </summary>
	public abstract class BaseInhabitantVO : ComponentVO , IExternalizable , Duplicable , VODynamicType
	{
		protected bool duplicated;
		
		private int _civLevel;
		private int _inhabitants;
		private Upgradeable _upgradeable = Upgradeable.UNDEFINED;
		
		public bool readyForUpgrade
		{
			get
			{
				return Upgradeable.CAN_BE_UPGRADED == upgradeable;
			}
		}
		
		//----------------------
		// Accessors
		//----------------------
		
		/// <summary>
		/// Sets current civLevel.
		/// @return this instance after the operation has been applied
		/// </summary>
		public InhabitantVO setCivLevel(int _civLevel)
		{
			if((this._civLevel != _civLevel))
			{
				this._civLevel = _civLevel;
				setDirtyFlagFor_MODIFIED();
			}
			
			return (InhabitantVO)this;
		}
		
		public int civLevel
		{
			get
			{
				return _civLevel;
			}
			set
			{
				setCivLevel(value);
			}
		}
		
		/// <summary>
		/// Sets current inhabitants.
		/// @return this instance after the operation has been applied
		/// </summary>
		public InhabitantVO setInhabitants(int _inhabitants)
		{
			if((this._inhabitants != _inhabitants))
			{
				this._inhabitants = _inhabitants;
				setDirtyFlagFor_MODIFIED();
			}
			
			return (InhabitantVO)this;
		}
		
		public int inhabitants
		{
			get
			{
				return _inhabitants;
			}
			set
			{
				setInhabitants(value);
			}
		}
		
		/// <summary>
		/// Sets the information about the inhabitants upgrade feasibility in this InhabitantVO instance.
		/// @return this instance after the operation has been applied
		/// </summary>
		public InhabitantVO setUpgradeable(Upgradeable _upgradeable)
		{
			// A null argument is rejected up front, so the null check further down always passes.
			if((_upgradeable == null))
			{
				throw new ArgumentException("upgradeable cannot be null");
			}			
			
			bool _haveSameValue = false;
			
			if((this._upgradeable == null))
			{
				if((_upgradeable != null))
				{
					this._upgradeable = _upgradeable;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if(!(_haveSameValue = this._upgradeable.Equals(_upgradeable)))
			{
				this._upgradeable = _upgradeable;
				setDirtyFlagFor_MODIFIED();
			}
			
			return (InhabitantVO)this;
		}
		
		public Upgradeable upgradeable
		{
			get
			{
				return _upgradeable;
			}
			set
			{
				setUpgradeable(value);
			}
		}		
		
		/// <summary>
		/// The field order here must match readExternal: civLevel, inhabitants, then the ordinal of
		/// upgradeable.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			if((_upgradeable == null))
			{
				throw new ArgumentException("upgradeable cannot be null");
			}

			base.writeExternal(output);
			output.writeInt(_civLevel);
			output.writeInt(_inhabitants);
			output.writeInt(_upgradeable.ordinal);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_civLevel = input.readInt();
			_inhabitants = input.readInt();
			// An ordinal this client does not know makes byOrdinal throw, so the read fails.
			_upgradeable = Upgradeable.byOrdinal(input.readInt());
		}
		
		public override string toString()
		{
			return "InhabitantVO [super=" + base.toString() + ", civLevel=" + _civLevel + ", inhabitants=" + _inhabitants + ", upgradeable=" + _upgradeable + "]";
		}
		public override bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if(this == obj)
			{
				return true;
			}
			if(obj == null)
			{
				return false;
			}
			if(!base.Equals(obj))
			{
				return false;
			}
			if(GetType() != obj.GetType())
			{
				return false;
			}
			BaseInhabitantVO other = (BaseInhabitantVO)obj;
			if((_civLevel != other._civLevel))
			{
				return false;
			}
			if((_inhabitants != other._inhabitants))
			{
				return false;
			}
			if(_upgradeable == null)
			{
				if(other._upgradeable != null)
				{
					return false;
				}
			}
			else if(!_upgradeable.Equals(other._upgradeable))
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Only the base hash is used. Equal objects still hash alike, since Equals also requires
		/// base equality.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		protected bool writeNullableObject(object value , IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value , output);
		}
		
		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value , IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value , output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		
		public override VODynamicType duplicate()
		{
			// The copy is always an InhabitantVO, whatever the runtime subclass is.
			InhabitantVO duplicate = (InhabitantVO)InstantiationUtil.Instantiate(typeof(InhabitantVO));

			duplicate.duplicated = true;			
			
			// BE CAREFUL!!! Because of hashCode and equals, order does matter! Change it very carefully!
			//---//
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			//---//
			
			return duplicate;
		}
		
		protected void duplicateValues(InhabitantVO duplicate)
		{
			base.duplicateValues(duplicate);
			
			duplicate._civLevel = _civLevel;
			duplicate._inhabitants = _inhabitants;
			// Upgradeable is copied by reference, because its values are shared instances.
			duplicate._upgradeable = _upgradeable;
		}
		
		protected void initializeDuplicate(InhabitantVO duplicate)
		{
			// please leave this method even if empty
		}
		
		/// <summary>
		/// Will be called at the end of the Duplicator.execute method.		
		/// Override this method to duplicate values in subclasses.
		/// </summary>
		/// <param name="duplicate"> will be the duplicated instance of type InhabitantVO </param>		
		protected virtual void duplicateSubclassValues(InhabitantVO duplicate)
		{
			// do nothing in abstract class			
		}
		
		public override Type serializationType()
		{
			return typeof(InhabitantVO);
		}
		
		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}

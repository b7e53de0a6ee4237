/*
 * Abstract value object for a shop banner, holding an integer id and slot plus three required
 * strings: link type, source and target. Each setter returns the instance cast to ShopBannerVO, so
 * chaining works only on that concrete type. writeExternal and readExternal share a fixed wire
 * order of int, UTF, int, UTF, UTF. Changing one side without the other shifts every later field.
 * Equals and GetHashCode use all five fields, and duplicate() builds a new ShopBannerVO and copies
 * them into it.
 */
using System;
using flash;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.shop
{
	public abstract class BaseShopBannerVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated ;

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get 
			{
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}


		//
		// id
		//
		
		private System.Int32 _id;

	    /// <summary>
	    /// No range check, so zero and negative ids are stored as given.
	    /// </summary>
	    public ShopBannerVO setId(System.Int32 _id)
        {

		    bool modified = false;
				if (this._id != _id)
			{
				this._id = _id;
			}

		    return (ShopBannerVO)this;
        }
	    public System.Int32 id { get { return _id; } set { setId(value); } }
	    
		//
		// linkType
		//
		
		private System.String _linkType;

	    public ShopBannerVO setLinkType(System.String _linkType)
        {
			// Null is rejected with ArgumentException, but an empty string is accepted.
			if (_linkType == null) {
				throw new System.ArgumentException("linkType cannot be null");
			}
			
		    bool modified = false;
			if (this._linkType == null)
			{
				if (_linkType != null)
					this._linkType = _linkType;
			}
			else if (modified || !this._linkType.Equals(_linkType))
			{
				this._linkType = _linkType;
			}

		    return (ShopBannerVO)this;
        }
	    public System.String linkType { get { return _linkType; } set { setLinkType(value); } }
	    
		//
		// slot
		//
		
		private System.Int32 _slot;

	    /// <summary>
	    /// Any int slot is stored, with no bounds check.
	    /// </summary>
	    public ShopBannerVO setSlot(System.Int32 _slot)
        {

		    bool modified = false;
				if (this._slot != _slot)
			{
				this._slot = _slot;
			}

		    return (ShopBannerVO)this;
        }
	    public System.Int32 slot { get { return _slot; } set { setSlot(value); } }
	    
		//
		// source
		//
		
		private System.String _source;

	    public ShopBannerVO setSource(System.String _source)
        {
			if (_source == null) {
				throw new System.ArgumentException("source cannot be null");
			}
			
		    bool modified = false;
			if (this._source == null)
			{
				if (_source != null)
					this._source = _source;
			}
			else if (modified || !this._source.Equals(_source))
			{
				this._source = _source;
			}

		    return (ShopBannerVO)this;
        }
	    public System.String source { get { return _source; } set { setSource(value); } }
	    
		//
		// target
		//
		
		private System.String _target;

	    public ShopBannerVO setTarget(System.String _target)
        {
			if (_target == null) {
				throw new System.ArgumentException("target cannot be null");
			}
			
		    bool modified = false;
			if (this._target == null)
			{
				if (_target != null)
					this._target = _target;
			}
			else if (modified || !this._target.Equals(_target))
			{
				this._target = _target;
			}

		    return (ShopBannerVO)this;
        }
	    public System.String target { get { return _target; } set { setTarget(value); } }
	    
	
		

	    //
		// serialization
		//
	    public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
			// All three required strings are checked before anything is written. If one is
			// missing, the method throws with the output still untouched.
			if (_linkType == null) {
				throw new System.ArgumentException("linkType cannot be null");
			}
					
			if (_source == null) {
				throw new System.ArgumentException("source cannot be null");
			}
					
			if (_target == null) {
				throw new System.ArgumentException("target cannot be null");
			}
									
			// Wire order is id, linkType, slot, source, target, and readExternal must mirror it
			// field for field.
			output.writeInt(_id);

			output.writeUTF(_linkType);

			output.writeInt(_slot);

			output.writeUTF(_source);

			output.writeUTF(_target);

			
		}

		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			// Reads the five fields in the same order that writeExternal wrote them.
			_id = input.readInt();

			_linkType = input.readUTF();

			_slot = input.readInt();

			_source = input.readUTF();

			_target = input.readUTF();
		}

		//
		// object code
		//
				

		public virtual System.String toString()
		{

			return "ShopBannerVO [id=" + _id + ", linkType=" + _linkType + ", slot=" + _slot + ", source=" + _source + ", target=" + _target + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			if (obj == null) return false;
			// Exact runtime types must match, so an instance is never equal to an object of
			// another class, even one with the same fields.
			if (this.GetType () != obj.GetType ()) return false;
			BaseShopBannerVO other = (BaseShopBannerVO) obj;
				if (_id != other._id)
					return false;
						if (_linkType == null) {
					if (other._linkType != null)
						return false;
				} else if (!_linkType.Equals(other._linkType))
					return false;
						if (_slot != other._slot)
					return false;
						if (_source == null) {
					if (other._source != null)
						return false;
				} else if (!_source.Equals(other._source))
					return false;
						if (_target == null) {
					if (other._target != null)
						return false;
				} else if (!_target.Equals(other._target))
					return false;
			
			return true;
		}

		/// <summary>
		/// Hash over the same fields that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				// Worked example with id 1, slot 2 and all strings null: 17*31+1 = 528, then
				// 528*31+0 = 16368, then 16368*31+2 = 507410, then 15729710, then 487621010.
				// unchecked lets larger values wrap instead of throwing.
				int hash = 17;
				hash = hash * 31 + _id;
				hash = hash * 31 + (_linkType == null ? 0 : _linkType.GetHashCode());
				hash = hash * 31 + _slot;
				hash = hash * 31 + (_source == null ? 0 : _source.GetHashCode());
				hash = hash * 31 + (_target == null ? 0 : _target.GetHashCode());
				return hash;
			}
		}

		

		//
		// protected serialization helper
		//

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
		

		public virtual VODynamicType duplicate()
	    {
			 // The copy is always a ShopBannerVO, whatever the runtime type of this.
			 ShopBannerVO result = (ShopBannerVO)InstantiationUtil.Instantiate(typeof(ShopBannerVO));
			result.duplicated = true;

			initializeDuplicate(result);
			duplicateValues(result);
			// The subclass hook runs after the base fields are copied, so an override can read
			// them.
			duplicateSubclassValues(result);

			return result;
	    }

		protected void duplicateValues(ShopBannerVO duplicate)
		{
			duplicate._id = this._id;

			duplicate._linkType = this._linkType;

			duplicate._slot = this._slot;

			// The strings are shared rather than copied, which is equivalent because strings are
			// immutable.
			duplicate._source = this._source;

			duplicate._target = this._target;
		}
		
		protected void initializeDuplicate(ShopBannerVO duplicate)
		{

		}

		protected virtual void duplicateSubclassValues(ShopBannerVO duplicate)
		{

		}
		
		public virtual System.Type serializationType()
		{
			return typeof(ShopBannerVO);
		}

		public virtual bool isDuplicated()
		{
			// True only on objects produced by duplicate().
			return duplicated;
		}
	}
}

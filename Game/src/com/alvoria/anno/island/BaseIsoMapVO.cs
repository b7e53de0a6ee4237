/*
 * Holds an int vector named as a field-type bitmap and serializes it as a count followed by that
 * many ints. Reading rejects counts outside 0 to FIELDTYPE_BITMAP_SIZE before allocating anything.
 * Equality compares elements, and duplicate copies the ints into a new vector on a fresh IsoMapVO.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.island
{
    public abstract class BaseIsoMapVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Inclusive upper bound on the count that readExternal accepts. A stream claiming 4097 or
        /// more entries, or a negative count, throws ArgumentException before any vector is
        /// created.
        /// </summary>
        public const int FIELDTYPE_BITMAP_SIZE = 4096;

        protected bool duplicated;

        /// <summary>
        /// Starts null, unlike the island lists, so writeExternal throws until a bitmap has been
        /// set or read.
        /// </summary>
        private flash.Vector<int> _fieldTypeBitmap;
        protected BaseIsoMapVO()
        {
        }
        
        protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
            get {
                return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Null throws. Otherwise the vector replaces the field unless ArrayElementEquals finds the
        /// same elements, in which case the existing vector stays.
        /// </summary>
        public IsoMapVO setFieldTypeBitmap(flash.Vector<int> _fieldTypeBitmap)
        {
            if (_fieldTypeBitmap == null)
            {
                throw new System.ArgumentException("fieldTypeBitmap cannot be null");
            }
            bool forceSetValue = false;
            if (forceSetValue || !com.alvoria.anno.serialization.SerializationUtils.ArrayElementEquals<int>(this._fieldTypeBitmap, _fieldTypeBitmap))
            {
                this._fieldTypeBitmap = _fieldTypeBitmap;
            }
            return (IsoMapVO)this;
        }
        public flash.Vector<int> fieldTypeBitmap
        {
            get { return _fieldTypeBitmap; }
            set { setFieldTypeBitmap(value); }
        }
        /// <summary>
        /// After the null check, writes the count and then each entry with its own writeInt, with
        /// no null marker. An n-entry bitmap therefore becomes the count plus n ints.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
        {
            //Validate properties
            if (_fieldTypeBitmap == null)
            {
                throw new System.ArgumentException("fieldTypeBitmap cannot be null");
            }
            //Write fieldTypeBitmap
            output.writeInt(_fieldTypeBitmap.length);
	        for (int j = 0; j < _fieldTypeBitmap.length; j++) {
	            output.writeInt(_fieldTypeBitmap[j]);
	   	    }
        }
        
        /// <summary>
        /// Replaces the field with a new vector of the read length; a count of zero gives an empty
        /// vector, not null.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
        {
            //Read fieldTypeBitmap
            int _fieldTypeBitmapLength = input.readInt();
            if (_fieldTypeBitmapLength < 0 || _fieldTypeBitmapLength > FIELDTYPE_BITMAP_SIZE)
            {
                throw new System.ArgumentException("fieldTypeBitmap length out of range: " + _fieldTypeBitmapLength);
            }
            _fieldTypeBitmap = new flash.Vector<int>(_fieldTypeBitmapLength);
            for (int i = 0; i < _fieldTypeBitmapLength; i++) {
                _fieldTypeBitmap[i] = input.readInt();
            }
        }
        public virtual string toString()
        {
            return "IsoMapVO [fieldTypeBitmap=" +  com.alvoria.anno.serialization.SerializationUtils.ToElementString<int>(_fieldTypeBitmap) + "]";
        }
        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        /// <summary>
        /// Requires the same runtime type and then compares the bitmaps element by element with
        /// ArrayElementEquals.
        /// </summary>
        public override bool Equals(object obj) {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;
            BaseIsoMapVO other = (BaseIsoMapVO)obj;
            if(!com.alvoria.anno.serialization.SerializationUtils.ArrayElementEquals<int>(this._fieldTypeBitmap, other._fieldTypeBitmap))
            {
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Type-only hash, consistent with Equals because equal maps share a runtime type.
        /// </summary>
        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
            return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value,output);
        }
        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
        }
        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
            com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value,output);
        }
        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
            return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
        }
        /// <summary>
        /// Always builds an IsoMapVO and runs the same hook sequence as the other value objects,
        /// with duplicateSubclassValues last.
        /// </summary>
        public virtual VODynamicType duplicate() 
        {
	        IsoMapVO duplicate = (IsoMapVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(IsoMapVO));
	        duplicate.duplicated = true;
	        initializeDuplicate(duplicate);
	        duplicateValues(duplicate);
	        duplicateSubclassValues(duplicate);
	        return duplicate;
        }
        
        /// <summary>
        /// Copies the ints one by one into a new vector, so edits to the copy's bitmap never reach
        /// this object. A null bitmap is not copied.
        /// </summary>
        protected void duplicateValues (IsoMapVO duplicate) 
        {
		    if(_fieldTypeBitmap != null) {
		        int _fieldTypeBitmapLength = _fieldTypeBitmap.length;
                flash.Vector<int> _fieldTypeBitmapDuplicate = new flash.Vector<int>(_fieldTypeBitmapLength);
                for (int i = 0; i < _fieldTypeBitmapLength; i++) {
				    int value = _fieldTypeBitmap[i];
				    _fieldTypeBitmapDuplicate[i] = value;
                }
            	duplicate._fieldTypeBitmap = _fieldTypeBitmapDuplicate;
        	}


	    }
	    
        protected void initializeDuplicate (IsoMapVO duplicate) 
        {


	    }
	    
        protected virtual void duplicateSubclassValues (IsoMapVO duplicate)
        {

        }
        
        public virtual System.Type serializationType()
        {
            return typeof(IsoMapVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }


    }
}

/*
 * Extends GetIslandMessageVO with a required patch name string. The name is checked for null in
 * the setter and again before writing, and it is streamed after all the parent's fields. duplicate
 * builds a ChangeIslandMessageVO and, inside duplicateValues, runs the parent's initialize, copy
 * and subclass-hook steps on the clone before copying the patch name.
 */
using System;
using FluorineFx.AMF3;
using UnityEngine;

namespace com.alvoria.anno.zone
{
    public abstract class BaseChangeIslandMessageVO : GetIslandMessageVO, IExternalizable, Duplicable
    {
		#region attributes
        
        private String _patchName;
        /// <summary>
        /// Null throws ArgumentException, and a value equal to the stored one by string Equals is
        /// ignored, so the old reference is kept.
        /// </summary>
        public ChangeIslandMessageVO setPatchName(String _patchName)
        {
            if (_patchName == null)
            {
                throw new ArgumentException("patchName cannot be null");
            }
            // Always false here, so only inequality triggers a replacement.
            bool checkForDuplicate = false;
            if (this._patchName == null)
            {
                if (_patchName != null)
                {
                    this._patchName = _patchName;
                }
            }
            else if (checkForDuplicate || !this._patchName.Equals(_patchName))
            {
                this._patchName = _patchName;
            }
			return (ChangeIslandMessageVO)this;
        }
        public String patchName { get { return _patchName; } set { setPatchName(value); } }
		#endregion
        

        /// <summary>
        /// Parent fields go first and the patch name last, the same order readExternal uses; a
        /// missing name throws before anything is written.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (_patchName == null)
            {
                throw new ArgumentException("patchName cannot be null");
            }
            base.writeExternal(output);

            output.writeUTF(_patchName);
        }

        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);

            _patchName = input.readUTF();
        }

        public override string toString()
        {
            return "ChangeIslandMessageVO " +
                    "[super=" + base.toString()
                   + ", patchName=" + _patchName
                   + "]";
        }
        
        public override bool equals(object obj)
        {
            return Equals(obj);
        }
        
        /// <summary>
        /// Adds a null-aware, case-sensitive comparison of the patch name on top of the parent's
        /// equality and the exact-type check.
        /// </summary>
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
            if (!base.Equals(obj))
            {
                return false;
            }
            if (GetType() != obj.GetType())
            {
                return false;
            }
            BaseChangeIslandMessageVO other = (BaseChangeIslandMessageVO)obj;
            if (_patchName == null)
            {
                if (other._patchName != null)
                {	
                    return false;
                }
            }
            else if (!_patchName.Equals(other._patchName))
            {
                return false;
            }
            return true;
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
		
        /// <summary>
        /// Creates a ChangeIslandMessageVO whatever the runtime subclass, and marks it duplicated
        /// before the copy steps run.
        /// </summary>
        public override VODynamicType duplicate ()
        {
            ChangeIslandMessageVO clone = (ChangeIslandMessageVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ChangeIslandMessageVO));
            clone.duplicated = true;
            initializeDuplicate(clone);
            duplicateValues(clone);
            duplicateSubclassValues(clone);
            return clone;
        }

        /// <summary>
        /// The parent's three duplicate steps run here because duplicate() calls only this class's
        /// own initializeDuplicate and subclass hook. The patch name reference is shared, which is
        /// enough because .NET strings are immutable.
        /// </summary>
        protected void duplicateValues(ChangeIslandMessageVO duplicate)
        {
            base.initializeDuplicate(duplicate);
            base.duplicateValues(duplicate);
            base.duplicateSubclassValues(duplicate);

            duplicate._patchName = _patchName;
            
        }
        protected void initializeDuplicate(ChangeIslandMessageVO duplicate)
        {
            
        }
        /// <summary>
        /// Virtual hook, empty here, run last so subclasses can copy their own fields.
        /// </summary>
        protected virtual void duplicateSubclassValues(ChangeIslandMessageVO duplicate)
        {
            
        }

        /// <summary>
        /// Serializes as ChangeIslandMessageVO, the same class that duplicate() creates.
        /// </summary>
        public override Type serializationType ()
        {
            return typeof(ChangeIslandMessageVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}

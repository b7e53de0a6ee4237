/*
 * Base for entity components serialized with an entity number, a parent entity number, a component
 * type and a version byte ahead of the dirty flag. writeExternal and readExternal share one order:
 * three ints, one byte, then the base's int, so a field change must be made in both. Equality and
 * hashing use only these identity fields.
 */
using AOT;
using com.alvoria.anno.components;
using com.alvoria.anno.serialization;
using flash;
using FluorineFx.AMF3;
using System;
using RalroTix;

namespace com.alvoria.anno.component {
    public abstract class ComponentVO : DirtyFlagBase
    {
		/// <summary>
		/// Runs once before the type is first used and registers a ReferenceEquality comparer for
		/// Vector&lt;ComponentVO&gt;.
		/// </summary>
		static ComponentVO() {
			flash.Vector<ComponentVO>.enforceComparer(new ReferenceEquality<ComponentVO>());
		}
		
		
		/// <summary>
		/// Stays -1 until assigned or read from a stream.
		/// </summary>
		public int entityNr = -1;
        public int parentEntityNr;
		public ComponentTypes componentId;
		public byte version;

        protected ComponentVO() {
            return;
        }

        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        #region Externalizable implementation

        public override void writeExternal(IDataOutput output) {
            output.writeInt(this.entityNr);
            output.writeInt(this.parentEntityNr);
            // The component type travels as its ordinal and is restored with byOrdinal, so
            // ordinals must match on both ends.
            output.writeInt(this.componentId.ordinal);
            output.writeByte(this.version);
            base.writeExternal(output);
        }
        public override void readExternal(IDataInput input) {
            this.entityNr = input.readInt();
            this.parentEntityNr = input.readInt();
		    this.componentId = ComponentTypes.byOrdinal(input.readInt());
			this.version = input.readByte();
            base.readExternal(input);
        }

        #endregion

        public void writeComponentHeader(IDataOutput output) {
            // Always writes the constant byte 1; writeDynamicObject calls it between the class id
            // and writeExternal.
            output.writeByte(1);
        }
        
        /// <summary>
        /// Copies the component's identity, version and dirty flag; the generated subclasses call
        /// it first from their own duplicateValues.
        /// </summary>
        protected void duplicateValues(ComponentVO duplicate) {
			duplicate.entityNr = entityNr;
			duplicate.parentEntityNr = parentEntityNr;
			duplicate.componentId = componentId;
			duplicate.version = version;
			duplicateDirtyFlag(duplicate);
		}
		
		public override VODynamicType duplicate() {
			return null;
		}
		
		public override bool isDuplicated() {
			return false;
		}

		public virtual bool equals(object obj) {
			// Delegates to the Equals override below.
			return this.Equals(obj);
		}

		/// <summary>
		/// Same runtime type, entity numbers, component type and version; the dirty flag is
		/// transfer state and not compared. The generated subclasses compare their fields after
		/// this.
		/// </summary>
		public override bool Equals(object obj) {
			if (ReferenceEquals(this, obj)) {
				return true;
			}
			ComponentVO other = obj as ComponentVO;
			return other != null && GetType() == other.GetType() && entityNr == other.entityNr
				&& parentEntityNr == other.parentEntityNr && Equals(componentId, other.componentId)
				&& version == other.version;
		}

		/// <summary>
		/// Starts at 17 and folds each field in as 31 * result + field; unchecked lets overflow
		/// wrap. For entityNr 1 with the other fields 0 or null, the steps are 528, 16368, 507408
		/// and 15729648.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + entityNr;
				result = 31 * result + parentEntityNr;
				result = 31 * result + (componentId == null ? 0 : componentId.GetHashCode());
				result = 31 * result + version;
				return result;
			}
		}
		public override string toString() {
			return "ComponentVO [entityNr=" + entityNr + ", parentEntityNr=" + parentEntityNr + 
			       ", componentId=" + componentId.name + ", dirtyFlag=" + dirtyFlag + "]";
		}
    }
}

/*
 * Keeps one integer of bit flags marking a value object as new, refreshed on the client, modified,
 * deleted or kept on the server only. The flag travels through duplication and AMF3
 * externalization as a single int. Subclasses write their own fields before calling the base, so
 * readExternal must consume fields in exactly the order writeExternal produced them.
 */
using AOT;
using System;
using FluorineFx.AMF3;
using RalroTix;

namespace com.alvoria.anno {
	public abstract class DirtyFlagBase : flash.Object, IExternalizable, Duplicable, VODynamicType {
		
		public const int DIRTYFLAG_NEW = 1;
		public const int DIRTYFLAG_REFRESH_ON_CLIENT = 2;
		public const int DIRTYFLAG_MODIFICATION = 4;
		public const int DIRTYFLAG_DELETED = 8;
		
		// this dirty flag must be used, if the component ist not to be sent to the client.
		public const int DIRTYFLAG_ONLY_ON_SERVER = 16;

		private volatile int _dirtyFlag;
		
		public abstract Type serializationType();
		
		protected DirtyFlagBase () {
		}
		
		protected void duplicateDirtyFlag (DirtyFlagBase duplicate) {
			duplicate._dirtyFlag = _dirtyFlag;
		}
		
		public int dirtyFlag {
			get {
				return _dirtyFlag;
			}
			set {
				_dirtyFlag = value;
			}
		}

		public void setDirtyFlagFor_MODIFIED() {
			// OR keeps any bits already set, so a flag of 1 (new) becomes 5.
			_dirtyFlag |= DIRTYFLAG_MODIFICATION;
		}
		
		public abstract bool isDuplicated();
		public abstract VODynamicType duplicate();

		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			output.writeInt(_dirtyFlag);
		}
		
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			_dirtyFlag = input.readInt();
		}
	}
}

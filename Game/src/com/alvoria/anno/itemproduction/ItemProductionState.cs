/*
 * Defines a closed set of three production states as shared instances, each with a name, an
 * ordinal from 0 to 2 and a persist id from 1 to 3. The lookup methods test the three instances in
 * turn and throw ArgumentException for any other input. duplicate returns the same instance and
 * the stream methods write and read nothing, so one instance stands for each state.
 */
using System;

using com.alvoria.anno.itemproduction;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

#pragma warning disable 0164
#pragma warning disable 0219
#pragma warning disable 0414
#pragma warning disable 0162
#pragma warning disable 0169
#pragma warning disable 0067
#pragma warning disable 0168
#pragma warning disable 0612
#pragma warning disable 1591
#pragma warning disable 1574

namespace com.alvoria.anno.itemproduction
{
	public class ItemProductionState : flash.Object, IExternalizable, Duplicable, VODynamicType
	{				
    	private readonly string _name;
    	private readonly int _ordinal;
		private readonly int __persistId;

    	/// <summary>
    	/// Private, so the three static fields below are the only instances.
    	/// </summary>
    	private ItemProductionState(string name, int ordinal, int persistId) {
        	_name = name;
        	_ordinal = ordinal;
			__persistId = persistId;
    	}
		
		public static readonly ItemProductionState ACTIVE = new ItemProductionState("ACTIVE", 0, 1);
		
		public static readonly ItemProductionState INACTIVE = new ItemProductionState("INACTIVE", 1, 2);
		
		public static readonly ItemProductionState WAITING = new ItemProductionState("WAITING", 2, 3);
		
		
		/// <summary>
		/// Static fields initialize in textual order, so this must stay after the three states;
		/// placed above them, makeEnumValues would fill the vector with nulls.
		/// </summary>
		private static readonly flash.Vector<ItemProductionState> sEnumValues = makeEnumValues(); 
		
        public static ItemProductionState byOrdinal(int ordinal) {
			if (ordinal == ACTIVE.ordinal) {
				return ACTIVE;
			}
			if (ordinal == INACTIVE.ordinal) {
				return INACTIVE;
			}
			if (ordinal == WAITING.ordinal) {
				return WAITING;
			}
			// byOrdinal(3) or byOrdinal(-1), for example, ends here.
			throw new System.ArgumentException("No ItemProductionState value found for ordinal " + ordinal);
        }
		
		public static ItemProductionState byName(string name) {
            // A null name throws NullReferenceException here, before the ArgumentException path
            // can be reached.
            if (name.Equals(ACTIVE.name)) {
                return ACTIVE;
            }
			if (name.Equals(INACTIVE.name)) {
                return INACTIVE;
            }
			if (name.Equals(WAITING.name)) {
                return WAITING;
            }
			throw new System.ArgumentException("No ItemProductionState value found for name " + name);
        }

		/// <summary>
		/// persistId runs one above ordinal, so byPersistId(1) returns ACTIVE while byOrdinal(1)
		/// returns INACTIVE.
		/// </summary>
		public static ItemProductionState byPersistId(int persistId) {
			if (persistId == ACTIVE.persistId) {
				return ACTIVE;
			}
			if (persistId == INACTIVE.persistId) {
				return INACTIVE;
			}
			if (persistId == WAITING.persistId) {
				return WAITING;
			}
			throw new System.ArgumentException("No ItemProductionState value found for persistId " + persistId);
		}
		
		private static flash.Vector<ItemProductionState> makeEnumValues() {
			flash.Vector<ItemProductionState> result = new flash.Vector<ItemProductionState>(3);
			result[0] = ACTIVE;
			result[1] = INACTIVE;
			result[2] = WAITING;
			
			return result;
		}

		public static flash.Vector<ItemProductionState> values() {
			// Returns the shared vector itself, so a caller that writes to it changes it for every
			// caller.
			return sEnumValues;
		}

        public override string toString() {
			return name;
		}

    	public string name {
			get { return _name; }
		}
		
    	public int ordinal {
			get { return _ordinal; }
		}

    	public int persistId {
			get { return __persistId; }
		}

        public Type serializationType() {
            return typeof(ItemProductionState);
        }

        public VODynamicType duplicate() {
            // States are shared singletons, so the copy is the same instance.
            return this;
        }

		public bool isDuplicated() {
			return false;
		}

		public void writeExternal(IDataOutput output) {

		}
		
        public void readExternal(IDataInput input) {

		}

	}

}

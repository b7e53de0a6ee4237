/*
 * Helpers for the binary format of value objects. A nullable object starts with a presence byte, 0
 * for null and 1 otherwise. A dynamic object then carries a short class id, a component header
 * byte for components, and its own externalized fields. readDynamicObject mirrors this, and the
 * file also turns floats into raw bit patterns and compares vectors element by element.
 */
using AOT;
using com.alvoria.anno.component;
using com.alvoria.anno.enums;
using com.alvoria.anno.island;
using flash;
using FluorineFx.AMF3;
using RalroTix;
using System;

namespace com.alvoria.anno.serialization {
	public static class SerializationUtils {
	
		private static readonly SerializationFactory serializationFactory = SerializationFactory.INSTANCE;
		
		/**
		 * @return <code>true</code> iff the nested object is not <code>null</code>.
		 */
		public static bool writeNullableObject(object value, IDataOutput output) {
		    if(value == null) {
		        output.writeByte(0);
                return false;
            }
		    output.writeByte(1);
		    return true;
		}
		
		/**
		 * @return <code>true</code> iff the nested object is not <code>null</code>.
		 */
		public static bool readNullableObject(IDataInput input) {
		    // Any non-zero byte counts as present.
		    return input.readByte() != 0;
		}

		public static void writeDynamicObject(VODynamicType value, IDataOutput output) {
			if (writeNullableObject(value, output)) {
    			// The class id is a short, so ids must fit within -32768 to 32767; 10000 fits.
    			output.writeShort(serializationFactory.getClassIdentifier(value));

    			ComponentVO componentVO = value as ComponentVO;
    			if ( componentVO != null) {
    			    // The header byte is written only for ComponentVO, so reader and writer must
    			    // agree on which ids are components.
    			    componentVO.writeComponentHeader(output);
    			}

                value.writeExternal(output);
			}
		}
		
		public static VODynamicType readDynamicObject(IDataInput input) {
			if (readNullableObject(input)) {
				short classId = input.readShort();
				VODynamicType target = instantiateDynamicObject(input, classId);
                try {
    				// Only TypeLoadException is wrapped with the class id; every other exception
    				// propagates unchanged.
    				target.readExternal(input);
			    } catch (TypeLoadException e) {
    				throw new SystemException("Exception while executing readDynamicObject with classId " + classId, e);
			    }

				return target;
			}
			return null;
		}

		static VODynamicType instantiateDynamicObject(IDataInput input, short classId) {
			// Component ids go to readComponent with the stream; other ids are created empty by
			// instantiate. Both are then filled by readExternal.
			if ( serializationFactory.isComponent(classId) ) {
				return serializationFactory.readComponent(input, classId);
			}
			
			return serializationFactory.instantiate(classId);
		}

		public static string ToElementString<T>(Vector<T> array) {
			return array.toString();
		}

		/// <summary>
		/// The double is narrowed to float first, so 0.1 and 0.1f produce the same bits.
		/// </summary>
		public static int FloatToBinaryInt(double value) {
			return FloatToBinaryInt((float) value);
		}
		
		public static int FloatToBinaryInt(float value) {
			// see java.lang.Float.floatToIntBits(value);
			return BitConverter.ToInt32(StaticBitConverter.GetBytes(value), 0);
		}

        /// <summary>
        /// Two null vectors are equal, and one null vector is not equal to any vector. Equal-length
        /// vectors are compared element by element with Equals, and a null element matches only
        /// null, so [1, null] equals [1, null].
        /// </summary>
        public static bool ArrayElementEquals<T>(Vector<T> first, Vector<T> second) {
			if (first == null && second == null) {
				return true;
			}
			if (first == null && second != null || first != null && second == null) {
				return false;
			}
			
			int length = first.length;
			if (length != second.length) {
				return false;
			}
			for (int i = 0; i < length; i++) {
				if (!((first[i] != null) ? first[i].Equals((second[i])) : second[i] == null)) {
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Same element rule as ArrayElementEquals, but with no null check: both vectors must be
		/// non-null.
		/// </summary>
		public static bool ListElementEquals<T>(this Vector<T> list, Vector<T> other) {
			int length = list.length;
			if (length != other.length) {
				return false;
			}
			for (int i = 0; i < length; i++) {
				if (!((list[i] != null) ? list[i].Equals((other[i])) : other[i] == null)) {
					return false;
				}
			}
			return true;
		}
	}
}

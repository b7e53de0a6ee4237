// Replacement for the AMF library FluorineFx: writes AMF3 values and big-endian primitives to a stream.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FluorineFx.AMF3
{
    /// <summary>
    /// Writes AMF3 values with their string, object and traits reference tables. It is also the
    /// IDataOutput an externalizable object writes its body to, so those bytes go to the same stream.
    /// </summary>
    public class AMF3Writer : IDataOutput
    {
        internal const byte UNDEFINED = 0x00;
        internal const byte NULL = 0x01;
        internal const byte FALSE = 0x02;
        internal const byte TRUE = 0x03;
        internal const byte INTEGER = 0x04;
        internal const byte DOUBLE = 0x05;
        internal const byte STRING = 0x06;
        internal const byte DATE = 0x08;
        internal const byte ARRAY = 0x09;
        internal const byte OBJECT = 0x0A;
        internal const byte BYTE_ARRAY = 0x0C;

        internal const int INT_MIN = -(1 << 28);
        internal const int INT_MAX = (1 << 28) - 1;

        /// <summary>Traits key of anonymous dynamic objects (dictionaries).</summary>
        private static readonly object ANONYMOUS_TRAITS = new object();

        private readonly Stream mStream;
        private readonly byte[] mBuffer = new byte[8];
        private readonly Dictionary<string, int> mStrings = new Dictionary<string, int>(StringComparer.Ordinal);
        private readonly Dictionary<object, int> mObjects = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private readonly Dictionary<object, int> mTraits = new Dictionary<object, int>();
        private int mObjectCount;

        public AMF3Writer(Stream stream)
        {
            mStream = stream;
        }

        public void writeBoolean(bool value)
        {
            mStream.WriteByte(value ? (byte)1 : (byte)0);
        }

        public void writeByte(int value)
        {
            mStream.WriteByte((byte)value);
        }

        public void writeShort(int value)
        {
            BinaryPrimitives.WriteInt16BigEndian(mBuffer, (short)value);
            mStream.Write(mBuffer, 0, 2);
        }

        public void writeInt(int value)
        {
            BinaryPrimitives.WriteInt32BigEndian(mBuffer, value);
            mStream.Write(mBuffer, 0, 4);
        }

        internal void writeUnsignedInt(uint value)
        {
            BinaryPrimitives.WriteUInt32BigEndian(mBuffer, value);
            mStream.Write(mBuffer, 0, 4);
        }

        public void writeFloat(float value)
        {
            BinaryPrimitives.WriteSingleBigEndian(mBuffer, value);
            mStream.Write(mBuffer, 0, 4);
        }

        public void writeDouble(double value)
        {
            BinaryPrimitives.WriteDoubleBigEndian(mBuffer, value);
            mStream.Write(mBuffer, 0, 8);
        }

        public void writeUTF(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
            if (bytes.Length > ushort.MaxValue)
            {
                throw new ArgumentException("writeUTF: string longer than 65535 bytes");
            }
            writeShort(bytes.Length);
            mStream.Write(bytes, 0, bytes.Length);
        }

        internal void writeBytes(byte[] bytes)
        {
            mStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Writes any value as AMF3, marker first.</summary>
        public void writeObject(object value)
        {
            if (value == null)
            {
                mStream.WriteByte(NULL);
                return;
            }
            if (value is bool)
            {
                mStream.WriteByte((bool)value ? TRUE : FALSE);
                return;
            }
            if (value is string || value is char)
            {
                mStream.WriteByte(STRING);
                writeString(value.ToString());
                return;
            }
            if (value is Enum)
            {
                value = Convert.ToInt64(value);
            }
            if (value is int || value is short || value is sbyte || value is byte || value is ushort || value is uint
                || value is long || value is ulong)
            {
                decimal number = Convert.ToDecimal(value);
                if (number >= INT_MIN && number <= INT_MAX)
                {
                    mStream.WriteByte(INTEGER);
                    writeU29((int)number);
                }
                else
                {
                    mStream.WriteByte(DOUBLE);
                    writeDouble((double)number);
                }
                return;
            }
            if (value is double || value is float || value is decimal)
            {
                mStream.WriteByte(DOUBLE);
                writeDouble(Convert.ToDouble(value));
                return;
            }
            if (value is DateTime)
            {
                mStream.WriteByte(DATE);
                mObjectCount++;
                writeU29(1);
                var date = (DateTime)value;
                if (date.Kind == DateTimeKind.Local)
                {
                    date = date.ToUniversalTime();
                }
                writeDouble((date - DateTime.UnixEpoch).TotalMilliseconds);
                return;
            }
            if (value is byte[])
            {
                mStream.WriteByte(BYTE_ARRAY);
                if (writeReference(value))
                {
                    return;
                }
                var bytes = (byte[])value;
                writeU29((bytes.Length << 1) | 1);
                writeBytes(bytes);
                return;
            }
            if (value is IDictionary && !(value is IExternalizable))
            {
                mStream.WriteByte(OBJECT);
                if (!writeReference(value))
                {
                    writeDictionary((IDictionary)value);
                }
                return;
            }
            if (value is IList && !(value is IExternalizable))
            {
                mStream.WriteByte(ARRAY);
                if (!writeReference(value))
                {
                    var list = (IList)value;
                    writeU29((list.Count << 1) | 1);
                    writeString("");
                    foreach (object item in list)
                    {
                        writeObject(item);
                    }
                }
                return;
            }
            // Any other value falls through to a typed object of its members, and that includes an
            // XmlDocument, which FluorineFx writes with an XML marker instead.
            mStream.WriteByte(OBJECT);
            if (!writeReference(value))
            {
                writeTypedObject(value);
            }
        }

        /// <summary>
        /// Writes the reference if the object was written before and returns true; else enters it
        /// in the object table and returns false.
        /// </summary>
        private bool writeReference(object value)
        {
            int index;
            if (mObjects.TryGetValue(value, out index))
            {
                writeU29(index << 1);
                return true;
            }
            mObjects[value] = mObjectCount++;
            return false;
        }

        /// <summary>Writes the traits reference if these traits were written before and returns true.</summary>
        private bool writeTraitsReference(object key)
        {
            int index;
            if (mTraits.TryGetValue(key, out index))
            {
                writeU29((index << 2) | 1);
                return true;
            }
            mTraits[key] = mTraits.Count;
            return false;
        }

        /// <summary>An anonymous dynamic object whose members are the dictionary's entries.</summary>
        private void writeDictionary(IDictionary dictionary)
        {
            if (!writeTraitsReference(ANONYMOUS_TRAITS))
            {
                writeU29(0x0B);
                writeString("");
            }
            foreach (DictionaryEntry entry in dictionary)
            {
                string key = Convert.ToString(entry.Key, System.Globalization.CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }
                writeString(key);
                writeObject(entry.Value);
            }
            writeString("");
        }

        /// <summary>
        /// An externalizable object writes its own body after its class alias; any other object is
        /// written with sealed traits of its public members.
        /// </summary>
        private void writeTypedObject(object value)
        {
            Type type = value.GetType();
            var externalizable = value as IExternalizable;
            if (externalizable != null)
            {
                if (!writeTraitsReference(type))
                {
                    writeU29(0x07);
                    writeString(ClassAliasRegistry.GetAlias(type));
                }
                externalizable.writeExternal(this);
                return;
            }
            ClassMembers members = ClassMembers.of(type);
            if (!writeTraitsReference(type))
            {
                writeU29((members.names.Length << 4) | 0x03);
                writeString(ClassAliasRegistry.GetAlias(type));
                foreach (string name in members.names)
                {
                    writeString(name);
                }
            }
            foreach (string name in members.names)
            {
                writeObject(members.getValue(value, name));
            }
        }

        /// <summary>A string without marker: a reference to an earlier equal string, or its UTF-8 bytes.</summary>
        private void writeString(string value)
        {
            if (value.Length == 0)
            {
                writeU29(1);
                return;
            }
            int index;
            if (mStrings.TryGetValue(value, out index))
            {
                writeU29(index << 1);
                return;
            }
            mStrings[value] = mStrings.Count;
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            writeU29((bytes.Length << 1) | 1);
            writeBytes(bytes);
        }

        /// <summary>The variable-length 29-bit integer: 7 bits in each of up to three bytes, then 8.</summary>
        private void writeU29(int value)
        {
            value &= 0x1FFFFFFF;
            if (value < 0x80)
            {
                mStream.WriteByte((byte)value);
            }
            else if (value < 0x4000)
            {
                mStream.WriteByte((byte)((value >> 7) | 0x80));
                mStream.WriteByte((byte)(value & 0x7F));
            }
            else if (value < 0x200000)
            {
                mStream.WriteByte((byte)((value >> 14) | 0x80));
                mStream.WriteByte((byte)(((value >> 7) & 0x7F) | 0x80));
                mStream.WriteByte((byte)(value & 0x7F));
            }
            else
            {
                mStream.WriteByte((byte)((value >> 22) | 0x80));
                mStream.WriteByte((byte)(((value >> 15) & 0x7F) | 0x80));
                mStream.WriteByte((byte)(((value >> 8) & 0x7F) | 0x80));
                mStream.WriteByte((byte)(value & 0xFF));
            }
        }
    }
}

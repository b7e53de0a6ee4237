// Replacement for the AMF library FluorineFx: reads AMF3 values and big-endian primitives from a stream.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FluorineFx.AMF3
{
    /// <summary>
    /// Reads AMF3 values with their string, object and traits reference tables. It is also the
    /// IDataInput an externalizable object reads its body from.
    /// </summary>
    public class AMF3Reader : IDataInput
    {
        private sealed class Traits
        {
            public string alias;
            public bool externalizable;
            public bool dynamic;
            public string[] names;
        }

        private readonly Stream mStream;
        private readonly byte[] mBuffer = new byte[8];
        private readonly List<string> mStrings = new List<string>();
        private readonly List<object> mObjects = new List<object>();
        private readonly List<Traits> mTraits = new List<Traits>();

        public AMF3Reader(Stream stream)
        {
            mStream = stream;
        }

        public long bytesAvailable
        {
            get { return mStream.Length - mStream.Position; }
        }

        public bool readBoolean()
        {
            return readUnsignedByte() != 0;
        }

        public byte readByte()
        {
            return (byte)readUnsignedByte();
        }

        public short readShort()
        {
            fill(2);
            return BinaryPrimitives.ReadInt16BigEndian(mBuffer);
        }

        internal ushort readUnsignedShort()
        {
            fill(2);
            return BinaryPrimitives.ReadUInt16BigEndian(mBuffer);
        }

        public int readInt()
        {
            fill(4);
            return BinaryPrimitives.ReadInt32BigEndian(mBuffer);
        }

        internal uint readUnsignedInt()
        {
            fill(4);
            return BinaryPrimitives.ReadUInt32BigEndian(mBuffer);
        }

        public float readFloat()
        {
            fill(4);
            return BinaryPrimitives.ReadSingleBigEndian(mBuffer);
        }

        public double readDouble()
        {
            fill(8);
            return BinaryPrimitives.ReadDoubleBigEndian(mBuffer);
        }

        public string readUTF()
        {
            return readUTFBytes(readUnsignedShort());
        }

        internal string readUTFBytes(int length)
        {
            return Encoding.UTF8.GetString(readBytes(length));
        }

        internal byte[] readBytes(int length)
        {
            var bytes = new byte[length];
            mStream.ReadExactly(bytes, 0, length);
            return bytes;
        }

        internal int readUnsignedByte()
        {
            int value = mStream.ReadByte();
            if (value < 0)
            {
                throw new EndOfStreamException("AMF: unexpected end of stream");
            }
            return value;
        }

        private void fill(int count)
        {
            mStream.ReadExactly(mBuffer, 0, count);
        }

        /// <summary>
        /// Reads the next AMF3 value. Undefined reads as null, integers as int, dates as UTC
        /// DateTime, dense arrays as object[], arrays with named keys and anonymous or unknown
        /// typed objects as Dictionary&lt;string, object&gt;, byte arrays as byte[], and typed objects
        /// as instances of the class their alias names (ClassAliasRegistry).
        /// </summary>
        public object readObject()
        {
            int marker = readUnsignedByte();
            switch (marker)
            {
                case AMF3Writer.UNDEFINED:
                case AMF3Writer.NULL:
                    return null;
                case AMF3Writer.FALSE:
                    return false;
                case AMF3Writer.TRUE:
                    return true;
                case AMF3Writer.INTEGER:
                    return (readU29() << 3) >> 3;
                case AMF3Writer.DOUBLE:
                    return readDouble();
                case AMF3Writer.STRING:
                    return readString();
                case AMF3Writer.DATE:
                    return readDate();
                case AMF3Writer.ARRAY:
                    return readArray();
                case AMF3Writer.OBJECT:
                    return readTypedObject();
                case AMF3Writer.BYTE_ARRAY:
                    // Byte arrays come back as a plain byte[] here, whereas FluorineFx wraps them
                    // in its own ByteArray class.
                    return readByteArray();
                // XML markers end up here and throw InvalidDataException, whereas FluorineFx reads
                // XML values into XML documents.
                default:
                    throw new InvalidDataException("AMF3: unsupported marker 0x" + marker.ToString("X2"));
            }
        }

        private string readString()
        {
            int header = readU29();
            if ((header & 1) == 0)
            {
                return mStrings[header >> 1];
            }
            int length = header >> 1;
            if (length == 0)
            {
                return "";
            }
            string value = readUTFBytes(length);
            mStrings.Add(value);
            return value;
        }

        private object readDate()
        {
            int header = readU29();
            if ((header & 1) == 0)
            {
                return mObjects[header >> 1];
            }
            object date = DateTime.UnixEpoch.AddMilliseconds(readDouble());
            mObjects.Add(date);
            return date;
        }

        private object readByteArray()
        {
            int header = readU29();
            if ((header & 1) == 0)
            {
                return mObjects[header >> 1];
            }
            byte[] bytes = readBytes(header >> 1);
            mObjects.Add(bytes);
            return bytes;
        }

        private object readArray()
        {
            int header = readU29();
            if ((header & 1) == 0)
            {
                return mObjects[header >> 1];
            }
            int count = header >> 1;
            int index = mObjects.Count;
            mObjects.Add(null);
            string key = readString();
            if (key.Length == 0)
            {
                var items = new object[count];
                mObjects[index] = items;
                for (int i = 0; i < count; i++)
                {
                    items[i] = readObject();
                }
                return items;
            }
            var map = new Dictionary<string, object>(StringComparer.Ordinal);
            mObjects[index] = map;
            for (; key.Length != 0; key = readString())
            {
                map[key] = readObject();
            }
            for (int i = 0; i < count; i++)
            {
                map[i.ToString(System.Globalization.CultureInfo.InvariantCulture)] = readObject();
            }
            return map;
        }

        private Traits readTraits(int header)
        {
            if ((header & 2) == 0)
            {
                return mTraits[header >> 2];
            }
            var traits = new Traits();
            traits.externalizable = (header & 4) != 0;
            traits.dynamic = !traits.externalizable && (header & 8) != 0;
            traits.alias = readString();
            traits.names = new string[traits.externalizable ? 0 : header >> 4];
            for (int i = 0; i < traits.names.Length; i++)
            {
                traits.names[i] = readString();
            }
            mTraits.Add(traits);
            return traits;
        }

        private object readTypedObject()
        {
            int header = readU29();
            if ((header & 1) == 0)
            {
                return mObjects[header >> 1];
            }
            Traits traits = readTraits(header);
            Type type = ClassAliasRegistry.ResolveType(traits.alias);
            if (traits.externalizable)
            {
                if (type == null || !typeof(IExternalizable).IsAssignableFrom(type))
                {
                    throw new InvalidDataException("AMF3: no externalizable class for alias '" + traits.alias + "'");
                }
                var externalizable = (IExternalizable)ClassMembers.create(type);
                mObjects.Add(externalizable);
                externalizable.readExternal(this);
                return externalizable;
            }
            if (type == null)
            {
                // An object whose alias resolves to no type becomes a plain Dictionary here and
                // its alias is dropped, whereas FluorineFx gives an ASObject.
                var map = new Dictionary<string, object>(StringComparer.Ordinal);
                mObjects.Add(map);
                foreach (string name in traits.names)
                {
                    map[name] = readObject();
                }
                if (traits.dynamic)
                {
                    for (string key = readString(); key.Length != 0; key = readString())
                    {
                        map[key] = readObject();
                    }
                }
                return map;
            }
            object target = ClassMembers.create(type);
            mObjects.Add(target);
            ClassMembers members = ClassMembers.of(type);
            foreach (string name in traits.names)
            {
                members.setValue(target, name, readObject());
            }
            if (traits.dynamic)
            {
                for (string key = readString(); key.Length != 0; key = readString())
                {
                    members.setValue(target, key, readObject());
                }
            }
            return target;
        }

        /// <summary>The variable-length 29-bit integer: 7 bits in each of up to three bytes, then 8.</summary>
        private int readU29()
        {
            int value = 0;
            for (int i = 0; i < 3; i++)
            {
                int b = readUnsignedByte();
                if ((b & 0x80) == 0)
                {
                    return (value << 7) | b;
                }
                value = (value << 7) | (b & 0x7F);
            }
            return (value << 8) | readUnsignedByte();
        }
    }
}

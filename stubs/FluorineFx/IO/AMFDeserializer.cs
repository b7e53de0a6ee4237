// Replacement for the AMF library FluorineFx: reads an AMF message in the AMF0 envelope format.
using System;
using System.Collections.Generic;
using System.IO;
using FluorineFx.AMF3;

namespace FluorineFx.IO
{
    /// <summary>
    /// Reads what AMFSerializer writes; a target or response of "null" reads as null. AMF0 values:
    /// numbers as double, anonymous objects and ECMA arrays as Dictionary&lt;string, object&gt;,
    /// strict arrays as object[], dates as UTC DateTime, typed objects by their alias
    /// (ClassAliasRegistry), and AMF3 values after the 0x11 marker with fresh reference tables
    /// for each header and body. Disposing leaves the stream open for its owner.
    /// </summary>
    public class AMFDeserializer : IDisposable
    {
        internal const byte AMF0_NUMBER = 0x00;
        internal const byte AMF0_BOOLEAN = 0x01;
        internal const byte AMF0_STRING = 0x02;
        internal const byte AMF0_OBJECT = 0x03;
        internal const byte AMF0_NULL = 0x05;
        internal const byte AMF0_UNDEFINED = 0x06;
        internal const byte AMF0_REFERENCE = 0x07;
        internal const byte AMF0_ECMA_ARRAY = 0x08;
        internal const byte AMF0_OBJECT_END = 0x09;
        internal const byte AMF0_STRICT_ARRAY = 0x0A;
        internal const byte AMF0_DATE = 0x0B;
        internal const byte AMF0_LONG_STRING = 0x0C;
        internal const byte AMF0_TYPED_OBJECT = 0x10;
        internal const byte AMF0_AMF3 = 0x11;

        private readonly Stream mStream;
        private readonly AMF3Reader mInput;
        private AMF3Reader mAmf3;
        private List<object> mReferences;

        public AMFDeserializer(Stream stream)
        {
            mStream = stream;
            mInput = new AMF3Reader(stream);
        }

        public AMFMessage ReadAMFMessage()
        {
            var message = new AMFMessage(mInput.readUnsignedShort());
            int headerCount = mInput.readUnsignedShort();
            for (int i = 0; i < headerCount; i++)
            {
                string name = mInput.readUTF();
                bool mustUnderstand = mInput.readBoolean();
                message.AddHeader(new AMFHeader(name, mustUnderstand, readValueWithLength()));
            }
            int bodyCount = mInput.readUnsignedShort();
            for (int i = 0; i < bodyCount; i++)
            {
                string target = nullable(mInput.readUTF());
                string response = nullable(mInput.readUTF());
                message.AddBody(new AMFBody(target, response, readValueWithLength()));
            }
            return message;
        }

        private static string nullable(string value)
        {
            return value == "null" ? null : value;
        }

        /// <summary>The length before each value may be -1 (unknown), so the value is read by its markers.</summary>
        private object readValueWithLength()
        {
            mInput.readUnsignedInt();
            mAmf3 = new AMF3Reader(mStream);
            mReferences = new List<object>();
            return readValue();
        }

        private object readValue()
        {
            int marker = mInput.readUnsignedByte();
            switch (marker)
            {
                case AMF0_NUMBER:
                    return mInput.readDouble();
                case AMF0_BOOLEAN:
                    return mInput.readBoolean();
                case AMF0_STRING:
                    return mInput.readUTF();
                case AMF0_LONG_STRING:
                    return mInput.readUTFBytes((int)mInput.readUnsignedInt());
                case AMF0_NULL:
                case AMF0_UNDEFINED:
                    return null;
                case AMF0_REFERENCE:
                    return mReferences[mInput.readUnsignedShort()];
                case AMF0_OBJECT:
                    return readProperties(new Dictionary<string, object>(StringComparer.Ordinal));
                case AMF0_ECMA_ARRAY:
                    mInput.readUnsignedInt();
                    return readProperties(new Dictionary<string, object>(StringComparer.Ordinal));
                case AMF0_STRICT_ARRAY:
                {
                    var items = new object[mInput.readUnsignedInt()];
                    mReferences.Add(items);
                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i] = readValue();
                    }
                    return items;
                }
                case AMF0_DATE:
                {
                    double milliseconds = mInput.readDouble();
                    mInput.readShort();
                    return DateTime.UnixEpoch.AddMilliseconds(milliseconds);
                }
                case AMF0_TYPED_OBJECT:
                {
                    string alias = mInput.readUTF();
                    Type type = ClassAliasRegistry.ResolveType(alias);
                    if (type == null)
                    {
                        return readProperties(new Dictionary<string, object>(StringComparer.Ordinal));
                    }
                    object target = ClassMembers.create(type);
                    mReferences.Add(target);
                    ClassMembers members = ClassMembers.of(type);
                    for (string name = mInput.readUTF(); name.Length != 0; name = mInput.readUTF())
                    {
                        members.setValue(target, name, readValue());
                    }
                    mInput.readUnsignedByte();
                    return target;
                }
                case AMF0_AMF3:
                    return mAmf3.readObject();
                // Markers not listed above, such as the AMF0 XML document marker 0x0F, end up here
                // and throw in this stub, whereas FluorineFx reads an XML document value.
                default:
                    throw new InvalidDataException("AMF0: unsupported marker 0x" + marker.ToString("X2"));
            }
        }

        /// <summary>Name/value pairs up to an empty name and the object-end marker.</summary>
        private object readProperties(Dictionary<string, object> map)
        {
            mReferences.Add(map);
            for (string name = mInput.readUTF(); name.Length != 0; name = mInput.readUTF())
            {
                map[name] = readValue();
            }
            mInput.readUnsignedByte();
            return map;
        }

        public void Dispose()
        {
        }
    }
}

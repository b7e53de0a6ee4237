// Replacement for the AMF library FluorineFx: writes an AMF message in the AMF0 envelope format.
using System;
using System.Collections;
using System.IO;
using System.Text;
using FluorineFx.AMF3;

namespace FluorineFx.IO
{
    /// <summary>
    /// Writes the version, the headers (name, must-understand flag, length, value) and the bodies
    /// (target, response, length, value); a null target or response is written as "null". Values:
    /// null, booleans, numbers and strings in AMF0; lists as AMF0 strict arrays; everything else
    /// switches to AMF3 (marker 0x11) with fresh reference tables for each header and body.
    /// Disposing flushes; the stream stays open for its owner.
    /// </summary>
    public class AMFSerializer : IDisposable
    {
        private readonly Stream mStream;
        private readonly AMF3Writer mOutput;

        public AMFSerializer(Stream stream)
        {
            mStream = stream;
            mOutput = new AMF3Writer(stream);
        }

        public void WriteMessage(AMFMessage message)
        {
            mOutput.writeShort(message.Version);
            mOutput.writeShort(message.HeaderCount);
            for (int i = 0; i < message.HeaderCount; i++)
            {
                AMFHeader header = message.GetHeaderAt(i);
                mOutput.writeUTF(header.Name);
                mOutput.writeBoolean(header.MustUnderstand);
                writeValueWithLength(header.Content);
            }
            mOutput.writeShort(message.BodyCount);
            for (int i = 0; i < message.BodyCount; i++)
            {
                AMFBody body = message.GetBodyAt(i);
                mOutput.writeUTF(body.Target ?? "null");
                mOutput.writeUTF(body.Response ?? "null");
                writeValueWithLength(body.Content);
            }
            mStream.Flush();
        }

        private void writeValueWithLength(object value)
        {
            var buffer = new MemoryStream();
            writeValue(new AMF3Writer(buffer), value);
            mOutput.writeUnsignedInt((uint)buffer.Length);
            buffer.WriteTo(mStream);
        }

        private static void writeValue(AMF3Writer output, object value)
        {
            if (value == null)
            {
                output.writeByte(AMFDeserializer.AMF0_NULL);
            }
            else if (value is bool)
            {
                output.writeByte(AMFDeserializer.AMF0_BOOLEAN);
                output.writeBoolean((bool)value);
            }
            else if (value is string)
            {
                byte[] bytes = Encoding.UTF8.GetBytes((string)value);
                if (bytes.Length <= ushort.MaxValue)
                {
                    output.writeByte(AMFDeserializer.AMF0_STRING);
                    output.writeShort(bytes.Length);
                }
                else
                {
                    output.writeByte(AMFDeserializer.AMF0_LONG_STRING);
                    output.writeInt(bytes.Length);
                }
                output.writeBytes(bytes);
            }
            else if (value is int || value is short || value is sbyte || value is byte || value is ushort || value is uint
                     || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                output.writeByte(AMFDeserializer.AMF0_NUMBER);
                output.writeDouble(Convert.ToDouble(value));
            }
            else if (value is IList && !(value is byte[]))
            {
                var list = (IList)value;
                output.writeByte(AMFDeserializer.AMF0_STRICT_ARRAY);
                output.writeInt(list.Count);
                foreach (object item in list)
                {
                    writeValue(output, item);
                }
            }
            else
            {
                output.writeByte(AMFDeserializer.AMF0_AMF3);
                output.writeObject(value);
            }
        }

        public void Dispose()
        {
            mStream.Flush();
        }
    }
}

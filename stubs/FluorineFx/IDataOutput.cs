// Replacement for the AMF library FluorineFx: big-endian writes to an AMF3 stream.
namespace FluorineFx.AMF3
{
    public interface IDataOutput
    {
        void writeBoolean(bool value);

        /// <summary>Writes the low 8 bits.</summary>
        void writeByte(int value);

        /// <summary>Writes the low 16 bits.</summary>
        void writeShort(int value);

        void writeInt(int value);

        void writeFloat(float value);

        void writeDouble(double value);

        /// <summary>An unsigned 16-bit length followed by the UTF-8 bytes; null writes as "".</summary>
        void writeUTF(string value);
    }
}

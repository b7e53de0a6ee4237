// Replacement for the AMF library FluorineFx: big-endian reads from an AMF3 stream.
namespace FluorineFx.AMF3
{
    public interface IDataInput
    {
        bool readBoolean();

        byte readByte();

        short readShort();

        int readInt();

        float readFloat();

        double readDouble();

        /// <summary>An unsigned 16-bit length followed by that many UTF-8 bytes.</summary>
        string readUTF();

        /// <summary>Bytes left to read in the stream.</summary>
        long bytesAvailable { get; }
    }
}

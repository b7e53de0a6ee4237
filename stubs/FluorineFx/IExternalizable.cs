// Replacement for the AMF library FluorineFx: an object that writes and reads its own AMF3 body.
namespace FluorineFx.AMF3
{
    public interface IExternalizable
    {
        void writeExternal(IDataOutput output);

        void readExternal(IDataInput input);
    }
}

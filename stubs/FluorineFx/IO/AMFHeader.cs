// Replacement for the AMF library FluorineFx: one header of an AMF message.
namespace FluorineFx.IO
{
    public class AMFHeader
    {
        public AMFHeader(string name, bool mustUnderstand, object content)
        {
            Name = name;
            MustUnderstand = mustUnderstand;
            Content = content;
        }

        public string Name { get; }

        public bool MustUnderstand { get; }

        public object Content { get; }
    }
}

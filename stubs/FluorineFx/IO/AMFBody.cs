// Replacement for the AMF library FluorineFx: one body of an AMF message.
namespace FluorineFx.IO
{
    /// <summary>A call or its reply: the target, the response id the reply is matched by, and the content.</summary>
    public class AMFBody
    {
        public AMFBody(string target, string response, object content)
        {
            Target = target;
            Response = response;
            Content = content;
        }

        public string Target { get; }

        public string Response { get; }

        public object Content { get; }
    }
}

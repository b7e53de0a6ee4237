// Replacement for the AMF library FluorineFx: the Flex-style spelling of the class alias attribute.
using System;
using FluorineFx.AMF3;

namespace FluorineFx
{
    /// <summary>Written as [RemoteClass(alias="...")]; means the same as RemotingClassAttribute.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class RemoteClassAttribute : RemotingClassAttribute
    {
    }
}

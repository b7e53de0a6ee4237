// Replacement for the AMF library FluorineFx: the class alias a value object carries on the wire.
using System;

namespace FluorineFx.AMF3
{
    /// <summary>
    /// Names the class alias under which a typed object of this class (and of its subclasses,
    /// unless they carry their own) is written and read. See ClassAliasRegistry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class RemotingClassAttribute : Attribute
    {
        public RemotingClassAttribute(string alias)
        {
            this.alias = alias;
        }

        protected RemotingClassAttribute()
        {
        }

        public string alias { get; set; }
    }
}

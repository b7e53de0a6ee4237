// Replacement for the AMF library FluorineFx: the AMF message envelope (version, headers, bodies).
using System.Collections.Generic;

namespace FluorineFx.IO
{
    public class AMFMessage
    {
        private readonly List<AMFHeader> mHeaders = new List<AMFHeader>();
        private readonly List<AMFBody> mBodies = new List<AMFBody>();

        /// <summary>Version 3 marks a message whose values may switch to AMF3.</summary>
        public AMFMessage(ushort version)
        {
            Version = version;
        }

        public ushort Version { get; }

        public int HeaderCount
        {
            get { return mHeaders.Count; }
        }

        public int BodyCount
        {
            get { return mBodies.Count; }
        }

        public void AddHeader(AMFHeader header)
        {
            mHeaders.Add(header);
        }

        public void AddBody(AMFBody body)
        {
            mBodies.Add(body);
        }

        public AMFHeader GetHeaderAt(int index)
        {
            return mHeaders[index];
        }

        public AMFBody GetBodyAt(int index)
        {
            return mBodies[index];
        }
    }
}

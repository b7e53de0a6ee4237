/*
 * Minimal component holding a filters Array; the base string indexer returns 0 for any key.
 */
using flash;

namespace mx.core
{
    public class UIComponent
    {
        public Array filters;
        public virtual int this[string key]
        {
            get { return 0; }
        }
    }
}

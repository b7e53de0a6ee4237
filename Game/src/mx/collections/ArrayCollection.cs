using flash;
using Array = flash.Array;

namespace mx.collections
{
    /// <summary>
    /// Collection view over an Array: the view's list is an ArrayList around the source array,
    /// so edits through the view change the array. Setting source replaces the wrapped list.
    /// </summary>
    public class ArrayCollection : ListCollectionView
    {
        /// <summary>
        /// With no array, the collection starts empty over a new one.
        /// </summary>
        public ArrayCollection(Array source = null)
            : base(new ArrayList(source))
        {
        }

        public Array source
        {
            get { return ((ArrayList)this.list).source; }
            set { this.list = new ArrayList(value); }
        }
    }
}

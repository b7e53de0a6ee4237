/*
 * Presents another IList through the same list API, checking indexes itself and then forwarding
 * reads and writes to the wrapped list. With no list set, length reads 0, getInternalList gives a
 * new empty List and foreach walks nothing. refresh fires the view's own refreshed event rather
 * than anything on the wrapped list.
 */
using RalroTix;
using flash;
using System;
using System.Collections.Generic;
using Array = flash.Array;

namespace mx.collections
{


    public class ListCollectionView
        : IList
    {
        public ISort sort;
        public ListCollectionView(IList list = null)
        {
            this.list = list;
        }
        public List<object> getInternalList()
        {
            // A fresh empty List stands in for a missing list, so GetEnumerator never walks a
            // null.
            return this.list != null ? this.list.getInternalList() : new List<object>();
        }

        /// <summary>
        /// Lets the view be walked with foreach, over the items of its list.
        /// </summary>
        public List<object>.Enumerator GetEnumerator()
        {
            return this.getInternalList().GetEnumerator();
        }

        public IList list
        {
            get { return this.mList; }
            // Only subclasses can swap the list; the public constructor is the other way to supply
            // it.
            protected set { this.mList = value; }
        }
        public int length
        {
            get { return this.mList != null ? this.mList.length : 0; }
        }

        public int Length
        {
            get { return this.length; }
        }



        public virtual object this[int index]
        {
            get { return this.getItemAt(index); }
        }
        public void addItem(object item)
        {
            this.addItemAt(item, this.length);
        }
        public void addItemAt(object item, int index)
        {
            // A null list fails this check too, so inserting into a view with no list throws a
            // RangeError instead of reaching list.
            if (index < 0 || this.mList == null || index > this.length)
            {
                ListCollectionView.outOfBounds(index, "addItemAt");
            }
            this.list.addItemAt(item, index);
        }
        public object getItemAt(int index)
        {
            // With no list, length is 0, so every index throws here and the null branch below is
            // never reached.
            if (index < 0 || index >= this.length)
            {
                ListCollectionView.outOfBounds(index, "getItemAt");
            }
            return this.list != null ? this.list.getItemAt(index) : null;
        }

        public Array toArray()
        {
            return this.list.toArray();
        }

        public int getItemIndex(object item)
        {

            return list.getItemIndex(item);
        }

        public void refresh()
        {
            this.internalRefresh(true);
        }

        public void removeAll()
        {
            // Skipped when empty, which also covers a null list since length is then 0.
            if (this.length > 0)
            {
                this.list.removeAll();
            }
        }
        public object removeItemAt(int index)
        {
            if (index < 0 || index >= this.length)
            {
                ListCollectionView.outOfBounds(index, "removeItemAt");
            }
            return this.list.removeItemAt(index);
        }
        bool internalRefresh(bool dispatch)
        {
            this.refreshed.fire();
            return true;
        }
        public override string ToString()
        {
            return this.toString();
        }
        public string toString()
        {
            return this.list.toString();
        }
        static void outOfBounds(int index, string funcName)
        {
            // Throws, so callers never continue past a failed index check.
            throw new RangeError(string.Format("ListCollectionView.{0}({1}) - OUT OF BOUNDS", funcName, index));
        }
        private IList mList;
        public Event refreshed;
    }
}

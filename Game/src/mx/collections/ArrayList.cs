/*
 * Keeps an ordered list of objects in a flash Array and serves it through the IList methods,
 * checking indexes and firing refreshed after changes. Inserts and removals go through splice on
 * mSource, so the Array returned by source is the live storage. Bad indexes go to outOfBounds,
 * which throws a RangeError naming the method and index before any splice runs.
 */
using flash;
using RalroTix;
using System.Collections.Generic;
using System;
using Array = flash.Array;

namespace mx.collections
{
    public class ArrayList : IList
    {
        public Event refreshed;
        public ArrayList(Array array = null)
        {
            // A null argument gets a fresh empty Array, so mSource is never null after
            // construction.
            mSource = ReferenceEquals(array,null) ? new Array() : array;
        }

        public List<object> getInternalList()
        {
            return this.mSource.getInternalList();
        }
        public int length
        {
            get { return mSource.length; }
        }
        public int Length
        {
            get { return this.length; }
        }

        public Array source
        {
            get { return mSource; }
        }

        readonly Array mSource;

        public void addItem(object item)
        {
            this.addItemAt(item, this.length);
        }
        public void addItemAt(object item, int index)
        {
            // index may equal length to append: with 3 items, index 3 appends and index 4 throws.
            if (index < 0 || index > this.length)
            {
                ArrayList.outOfBounds(index, "addItemAt");
            }
            this.source.spliceWithNoReturn(index, 0, item);
            this.refreshed.fire();
        }

        public bool removeItem(object item)
        {
            // Only the first matching item is removed when duplicates exist; an absent item
            // returns false and fires nothing.
            int index = this.getItemIndex(item);
            bool removed = index >= 0;
            if (removed)
            {
                this.removeItemAt(index);
                this.refreshed.fire();
            }
            return removed;
        }
        public int getItemIndex(object item)
        {
            int length = this.length;
            // Scans from the front, so the first of any duplicates wins and -1 means no strict
            // match.
            for (int i = 0; i < length; i++)
            {
                if (flash.Object.AreStrictEqual(source[i], item))
                {
                    return i;
                }
            }
            return -1;
        }
        public object removeItemAt(int index)
        {
            if (index < 0 || index >= this.length)
            {
                ArrayList.outOfBounds(index, "removeItemAt");
            }
            // splice returns the removed elements; with a count of 1 the single removed item is at
            // position 0.
            var removedItem = this.source.splice(index, 1)[0];
            this.refreshed.fire();
            return removedItem;
        }
        public object getItemAt(int index)
        {
            if (index < 0 || index >= this.length)
            {
                ArrayList.outOfBounds(index, "getItemAt");
            }
            return this.source[index];
        }
        public void removeAll()
        {
            int length = this.length;
            // An empty list is left untouched and no refreshed event fires.
            if (length > 0)
            {
                this.source.spliceWithNoReturn(0, (uint)length);
                this.refreshed.fire();
            }
        }
        public Array toArray()
        {
            return this.source.concat();
        }
        public override string ToString()
        {
            return this.toString();
        }
        public string toString()
        {
            return this.source.toString();
        }
        static void outOfBounds(int index, string funcName)
        {
            throw new RangeError(string.Format("ArrayList.{0}({1}) - OUT OF BOUNDS", funcName, index));
        }
    }
}

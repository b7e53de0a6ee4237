/*
 * A priority-ordered stack of layout items with its top at index 0. push uses canInsertItemAt to
 * find an insertion index, and pop takes from the front. Higher priorities sit nearer the top.
 * Among equal priorities, odd items queue behind earlier ones and even items jump ahead.
 */
using System.Collections.Generic;
using RalroTix;
using System;

namespace AOT.Gui.Tree {

    public class UiLayoutStack {

        private readonly List<Item> mStack = new List<Item>();

        public UiLayoutStack() {}

        public int size { get { return this.mStack.Count; } }

        internal List<Item> items { get { return this.mStack; } }

        public void clear() {
            this.mStack.Clear();
        }

        /// <summary>
        /// On an empty stack the index access throws. The throw is caught and null is returned, as
        /// with a view mismatch.
        /// </summary>
        public Item popIfViewMatches(int view) {
            try {
                var item = this.mStack[0];

                if (item.view == view) {
                    this.mStack.RemoveAt(0);
                    return item;
                }
            } catch (Exception) {}

            return null;
        }

        /// <summary>
        /// An empty stack yields null through the caught exception, not an error.
        /// </summary>
        public Item pop() {
            try {
                var item = this.mStack[0];
                this.mStack.RemoveAt(0);
                return item;
            } catch (Exception) {}

            return null;
        }

        public void push(UiLayout layout, int view, object userData = null) {
            this.push(new Item(layout, view, userData));
        }

        public void push(Item item) {
            var index = this.computeInsertionIndex(item);
            this.mStack.Insert(index, item);
        }

        /// <summary>
        /// Returns the first index where the item may go before the existing element, or the end.
        /// Example: for priorities [5 odd, 3 odd, 3 odd, 1], pushing 3 odd gives index 3, and
        /// pushing 3 even gives index 1.
        /// </summary>
        private int computeInsertionIndex(Item item) {
            for (int i = 0; i < mStack.Count; ++i) {
                if (this.canInsertItemAt(item, i)) {
                    return i;
                }
            }

            return mStack.Count;
        }

        private bool canInsertItemAt(Item item, int i) {
            var element = this.mStack[i];

            float itemPriority = item.priority;
            float elementPriority = element.priority;

            if (itemPriority > elementPriority) {
                return true; // insert before larger priority
            } else if (itemPriority == elementPriority) {
                // Two even items: the new one goes before the existing one. Two odd items: it goes
                // after, so equal odd items keep their push order.
                if (Item.areEven(item, element)) {
                    return true;
                } else if (Item.areOdd(item, element)) {
                    return false;
                } else {
                    logEvenOddMismatch(item, element);
                    // In a mixed pair an even item goes before the odd element, and an odd item
                    // goes after it.
                    return item.isEven();
                }
            } else {
                return false;
            }
        }

        private static void logEvenOddMismatch(Item a, Item b) {
        }

        public bool changeTopDataIfViewMatches(int view, object data) {
            if (this.mStack.Count > 0) {
                var item = this.mStack[0];

                if (item.view == view) {
                    // Item is a class, so the element in the stack is changed in place.
                    item.data = data;
                    return true;
                }
            }
            return false;
        }

        public override string ToString() { return this.mStack.toString(); }

        public class Item {
            public readonly UiLayout layout;
            public readonly int view;
            public object data;

            public Item(UiLayout aLayout, int aView, object someData = null) {
                this.layout = aLayout;
                this.view = aView;
                this.data = someData;
            }

            public static bool areEven(Item a, Item b) {
                return a.isEven() && b.isEven();
            }

            public static bool areOdd(Item a, Item b) {
                return a.isOdd() && b.isOdd();
            }

            public static Item makeDefault() {
                // Used as the controller's base state. Priority negative infinity lets any finite
                // layout outrank it.
                return new Item(new UiLayout(null, float.NegativeInfinity, true), int.MinValue, null);
            }

            public bool isEven() { return this.layout.isEven(); }

            public bool isOdd()  { return this.layout.isOdd(); }

            public string name { get { return this.layout.name; } }

            public float priority { get { return this.layout.priority; } }

            public bool changeLayoutIfSamePriority { get { return this.layout.changeLayoutIfSamePriority; } }

            public string mode { get { return isEven() ? "even" : "odd"; } }

            public override string ToString() {
            	// Formats as "<name priority mode>" and appends data only when it is not null.
            	return this.data != null
                       ? string.Format("<{0} {1} {2} {3}>", this.name, this.priority.toString(), this.mode, this.data)
            	       : string.Format("<{0} {1} {2}>", this.name, this.priority.toString(), this.mode);
            }        	
        }
    }
}

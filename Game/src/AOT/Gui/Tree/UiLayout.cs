using System;
using System.Collections.Generic;
using RalroTix;
using UnityEngine;

namespace AOT.Gui.Tree {

    /// <summary>
    /// Unity serializes the private SerializeField fields. The public properties only wrap them.
    /// </summary>
    [Serializable]
    public class UiLayout {

        [SerializeField]
        private string mName;

        [SerializeField]
        private float mPriority;

        /// <summary>
        /// True marks the layout as "even" and false as "odd" (see isEven and isOdd). This decides
        /// whether a layout of equal priority replaces the current one or is queued.
        /// </summary>
        [SerializeField]
        private bool mChangeLayoutIfSamePriority;
        
        /// <summary>
        /// Ids of UiLayoutGroup entries. addGroup keeps them free of duplicates.
        /// </summary>
        [SerializeField]
        private List<int> mGroups;

        /// <summary>
        /// The parameterless constructor always creates the group list, so clone and the other
        /// constructor never see a null list.
        /// </summary>
        public UiLayout() {
            this.groups = new List<int>();
        }

        public UiLayout(string name, float priority, bool changeLayoutIfSamePriority) : this() {
            this.name = name;
            this.priority = priority;
            this.changeLayoutIfSamePriority = changeLayoutIfSamePriority;
        }

        public string name {
            get { return this.mName; }
            set { this.mName = value; }
        }

        public float priority {
            get { return this.mPriority; }
            set { this.mPriority = value; }
        }

        public bool changeLayoutIfSamePriority {
            get { return this.mChangeLayoutIfSamePriority; }
            set { this.mChangeLayoutIfSamePriority = value; }
        }

        public List<int> groups {
            get { return this.mGroups; }
            set { this.mGroups = value; }
        }

        public static bool areEven(UiLayout a, UiLayout b) {
            // A mixed pair (one even, one odd) is neither areEven nor areOdd. The controller and
            // stack treat that case separately.
            return a.isEven() && b.isEven();
        }

        public static bool areOdd(UiLayout a, UiLayout b) {
            return a.isOdd() && b.isOdd();
        }

        /** Returns the layout with exactly the given priority; otherwise the one with the nearest
          * greater priority; otherwise the one with the nearest smaller priority.
          */
        public static UiLayout chooseSuitableLayout(List<UiLayout> layouts, float priority) {
            UiLayout perfectCandidate = null;
            UiLayout greaterCandidate = null;
            UiLayout smallerCandidate = null;

            // The first exact match ends the loop. Otherwise the loop keeps the lowest priority
            // above the target and the highest one below it. With equal candidates, the earlier
            // one wins because the comparisons are strict.
            foreach (UiLayout layout in layouts) {
                if (layout.priority == priority) { // exact match
                    perfectCandidate = layout;
                    break;
                } else if (layout.priority > priority) { // larger priority
                    if ((greaterCandidate == null) ||
                        (layout.priority < greaterCandidate.priority)) {
                        greaterCandidate = layout;
                    }
                } else { // smaller priority
                    if ((smallerCandidate == null) ||
                        (layout.priority > smallerCandidate.priority)) {
                        smallerCandidate = layout;
                    }
                }
            }

            // Example: with priorities 1, 3 and 5, a request for 2 returns the layout with 3. A
            // request for 6 finds nothing greater and returns 5. An empty list returns null.
            UiLayout foundLayout = perfectCandidate ?? greaterCandidate ?? smallerCandidate;

            return foundLayout;
        }

        /// <summary>
        /// Priority 2 gives 20001 when even and 20000 when odd, so within one priority an even
        /// layout sorts after an odd one.
        /// </summary>
        public double sortKey { get { return 10000.0 * this.priority + (this.isEven() ? 1.0 : 0.0); } }

        public int groupCount { get { return this.groups.Count; } }

        /// <summary>
        /// Uses two decimals in the invariant culture, so 1.5 becomes "1.50" whatever the device
        /// locale.
        /// </summary>
        public string priorityString { get { return this.priority.ToString("F2", E.INVARIANT_CULTURE); } }

        /// <summary>
        /// Each layout is copied along with its group list, so editing the copies leaves the
        /// originals unchanged.
        /// </summary>
        public static List<UiLayout> clone(List<UiLayout> layouts) {
            List<UiLayout> result = new List<UiLayout>(layouts.Count);
            foreach (var layout in layouts) {
                result.Add(layout.clone());
            }
            return result;
        }

        private UiLayout clone() {
            // The object initializer writes the private fields directly. Only the group list is a
            // new instance; the name string is shared.
            return new UiLayout() {
                mName = this.mName,
                mPriority = this.mPriority,
                mChangeLayoutIfSamePriority = this.mChangeLayoutIfSamePriority,
                mGroups = new List<int>(this.mGroups)
            };
        }

        public bool isEven() { return this.changeLayoutIfSamePriority; }

        public bool isOdd() { return !this.changeLayoutIfSamePriority; }

        public bool containsGroup(int groupId) {
            return F.contains(groups, groupId, Comparers.INT);
        }

        public void addGroups(params int[] ids) {
            foreach (int id in ids) {
                this.addGroup(id);
            }
        }

        public void addGroup(int groupId) {
            F.addUnique(groups, groupId, Comparers.INT);
        }

        /// <summary>
        /// A null group is ignored. Otherwise the group is removed by its id.
        /// </summary>
        public void removeGroup(UiLayoutGroup group) {
            if (group != null) {
                this.removeGroup(group.id);
            }
        }

        public void removeGroup(int groupId) {
            F.remove(groups, groupId, Comparers.INT);
        }

        public override string ToString() {
            // Formats as "<name priority even|odd (ids)>". An example is "<main 2 odd (1, 4)>".
            return string.Format("<{0} {1} {2} ({3})>", 
                                 this.name,
                                 this.priority.toString(),
                                 this.changeLayoutIfSamePriority ? "even" : "odd",
                                 this.groups.toStringWithoutBrackets());
        }
    }

    /// <summary>
    /// Holds the layout state for one set of views. Every process method reads and updates
    /// currentItem and mStack, so calls must be made in the order the UI shows and hides views.
    /// </summary>
    public class UiLayoutController {

        /// <summary>
        /// All known view ids. computeHiddenViews hides every one of them that the target layout
        /// neither shows nor preserves.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<int> mAllViews;
        /// <summary>
        /// Used only by asEnum to turn an id into a readable name for log arguments.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, string> mViewNames;
        /// <summary>
        /// Has a null name, priority negative infinity, even mode and view int.MinValue. Any finite
        /// layout priority is higher, so the first prioritized switch pushes this item and moves to
        /// the new layout.
        /// </summary>
        private readonly static UiLayoutStack.Item DEFAULT_ITEM = UiLayoutStack.Item.makeDefault();

        private UiLayoutStack.Item mCurrentItem;

        /// <summary>
        /// Builds both the view set and the id-to-name map from the values of the given enum type.
        /// </summary>
        public UiLayoutController(UiLayoutTree layoutTree, System.Type enumType) : this(layoutTree, enumType.enumToIntSet(), enumType.enumToIntStringDictionary()) {
        }

        /// <summary>
        /// Passes an empty name map, so asEnum returns raw ints for log output.
        /// </summary>
        public UiLayoutController(UiLayoutTree layoutTree, System.Collections.Generic.HashSet<int> allViews) : this(layoutTree, allViews, new System.Collections.Generic.Dictionary<int, string>(Comparers.INT)) {
        }

        readonly UiLayoutStack mStack = new UiLayoutStack();

        /// <summary>
        /// These lists are reused across calls. A tree query fills one and returns it, so its
        /// content is valid only until the next query that uses the same list.
        /// </summary>
        readonly System.Collections.Generic.List<UiLayout> mCachedLayouts = new System.Collections.Generic.List<UiLayout>();
        readonly System.Collections.Generic.List<UiLayoutGroup> mCachedLayoutGroups = new System.Collections.Generic.List<UiLayoutGroup>();
        readonly System.Collections.Generic.List<int> mCachedShownViews = new System.Collections.Generic.List<int>();
        readonly System.Collections.Generic.List<int> mCachedPreservedViews = new System.Collections.Generic.List<int>();

        private UiLayoutController(UiLayoutTree layoutTree, System.Collections.Generic.HashSet<int> allViews, System.Collections.Generic.Dictionary<int, string> viewNames) {
            if (layoutTree == null) {
                throw new ArgumentNullException("layoutTree");
            }

            if (allViews == null) {
                throw new ArgumentNullException("allViews");
            }

            if (viewNames == null) {
                throw new ArgumentNullException("viewNames");
            }

            this.tree = layoutTree;
            this.mAllViews = allViews;
            this.mViewNames = viewNames;

            // ensure that we are always in a valid state
            this.currentItem = DEFAULT_ITEM;
        }

        public int stackSize { get { return this.mStack.size; } }

        public UiLayoutTree tree {
            get; private set;
        }

        UiLayout currentLayout { get { return this.currentItem.layout; } }

        private float currentPriority { get { return this.currentLayout.priority; } }

        public UiLayoutStack.Item currentItem {
            get { return this.mCurrentItem; }
            private set {
                this.mCurrentItem = value;
                this.debug("setCurrentItem", this.mCurrentItem.view, this.currentLayout);
            }
        }

        public void reset(UiLayoutTree aTree) {
            this.tree = aTree;
            this.reset();
        }

        public void reset() {
            this.mStack.clear();
            this.currentItem = DEFAULT_ITEM;
        }

        /// <summary>
        /// Only pushes onto the stack. The current item does not change and no Response is
        /// produced. The call needs exactly one matching layout; for zero or several it returns
        /// false.
        /// </summary>
        public bool pushAutoActiveLayout(int view, object data = null) {
            var layouts = this.tree.getLayoutsWithViewInAutoActiveGroup(view, null);

            if (layouts.Count == 1) {
                this.mStack.push(layouts[0], view, data);
                return true;
            }

            this.error("pushAutoActiveLayout", view, data, layouts.toString());

            return false;
        }

        /// <summary>
        /// Looks only at the stack top, index 0. It returns false if the top belongs to another
        /// view or the stack is empty.
        /// </summary>
        public bool popFromLayoutStackIfViewMatches(int view) {
            var layoutItem = this.mStack.popIfViewMatches(view);

            if (layoutItem != null) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Changes the data of the current item, not the stack top. The warning path leaves the
        /// data unchanged.
        /// </summary>
        public bool changeCurrentDataIfViewMatches(int view, object data) {
            
            if (this.mCurrentItem.view == view) {
                this.debug("changeCurrentDataIfViewMatches", view, data);
                this.mCurrentItem.data = data;
                return true;
            }

            this.warn("changeCurrentDataIfViewMatches", view, data, "FAILED", this.mCurrentItem);
            return false;
        }

        public bool changeStackTopDataIfViewMatches(int view, object data) {
            return this.mStack.changeTopDataIfViewMatches(view, data);
        }

        /** Performs a totally clean transition from the current state to the target view.
          * 1) The layout stack gets deleted.
          * 2) Then the target view gets processed nearly the same way as in the function processShowRequest.
          */
        public Response processForceRequest(int view, object data = null) {
            this.debug("processForceRequest", view, data);

            // After reset the stack is empty and the current item is the default one, so the show
            // request starts from the lowest possible priority.
            this.reset();

            return this.processShowRequest(view, data);
        }

        public Response processShowRequest(int view, object data = null) {
            this.debug("processShowRequest", view, data);

            // The response starts empty. Cases that only queue a stack item, or fail, return it
            // with no views to show or hide.
            Response response = new Response();

            if (this.tree.isViewInLayout(currentLayout, view)) {

                if (this.tree.isViewInAutoActiveGroup(currentLayout, view)) { // In automatic layout handling mode

                    // In an odd layout the request is queued with the current layout. Nothing is
                    // shown now; a later hide that pops this item brings it up.
                    if (this.currentLayout.isOdd()) {
                        this.trace("showPushOdd", view, data, currentLayout);
                        // push current layout on stack and clear viewsToShow
                        this.mStack.push(currentLayout, view, data);
                    } else {
                        this.trace("showEven", view, data, currentLayout);
                        // An even layout shows the view at once, next to the views already
                        // visible.
                        response.addViewToShow(view, data);
                    }
                } else { 
                    this.trace("showPopup", view, data, currentLayout);
                    response.addViewToShow(view, data); // show as popup with transparent bg
                }

            } else { // Not in same layout

                this.trace("showOtherLayout", view, data, currentLayout);

                // A single auto-active layout wins over the general lookup below. Example: if view
                // 7 is auto-active only in layout B, the request goes straight to B.
                var autoActiveLayouts = this.tree.getLayoutsWithViewInAutoActiveGroup(view, this.mCachedLayouts);

                if (autoActiveLayouts.Count == 1) { // switch to the other automatic layout, level by priority
                    response = this.processPrioritizedSwitch(view, data, autoActiveLayouts[0]);
                    return response;
                }
                
                // Reuses mCachedLayouts and overwrites the auto-active result. That result is no
                // longer needed, since its count has already been checked.
                var allLayouts = this.tree.getLayoutsWithView(view, this.mCachedLayouts);

                // Zero or several layouts leave the response empty, and the state is unchanged.
                switch (allLayouts.Count) {
                    case 1: // switch to the other layout, level by priority
                        response = this.processPrioritizedSwitch(view, data, allLayouts[0]);
                        break;
                    case 0:
                        this.error("processShowRequest", view, data, "VIEW NOT FOUND => EMPTY RESPONSE");
                        break;
                    default:
                        this.error("processShowRequest", view, data, "MORE THAN ONE LAYOUT");
                        break;
                }
            }
            return response;
        }

        /// <summary>
        /// The priority check works like this. Current 2 and target 5 push the current item and
        /// switch. Equal priorities with both even switch without pushing, so the current item is
        /// dropped. Equal with both odd only queues the target. A mixed pair does nothing. A lower
        /// target, such as current 5 and target 2, is queued below higher entries by the stack's
        /// ordering.
        /// </summary>
        private Response processPrioritizedSwitch(int view, object data, UiLayout layout) {
            this.debug("processPrioritizedSwitch", view, data, layout);

            Response response = new Response();

            if (this.currentPriority < layout.priority) {
                this.trace("forceHigherPriority", view, data, layout);

                // The current item goes onto the stack so that hiding the new layout's auto-active
                // view can return to it.
                this.mStack.push(this.currentItem);

                response = this.performSwitch(layout, view, data);
            } else if (this.currentPriority == layout.priority) {

                if (UiLayout.areEven(currentLayout, layout)) {
                    this.trace("forceSamePriority", view, data, layout);
                    response = this.performSwitch(layout, view, data);
                } else if (UiLayout.areOdd(currentLayout, layout)) {
                    this.trace("pushSamePriority", view, data, layout);
                    this.mStack.push(layout, view, data); // enqueue to end of stack
                } else {
                    this.error("processPrioritizedSwitch-MISMATCH", view, data, new UiLayout[] { currentLayout, layout }.wrapToString());
                }
            } else { // currentPriority > layout.priority
                this.trace("pushLowerPriority", view, data, layout);

                // Only queued. The returned response stays empty and the current item keeps
                // priority.
                this.mStack.push(layout, view, data); // insert at correct position
            }

            return response;
        }

        private Response performSwitch(UiLayout layout, int view, object data) {
            // The response is built before currentItem changes, because updateHiddenView must
            // still see the outgoing item and attach its data to that view's hide entry.
            UiLayoutStack.Item nextItem = new UiLayoutStack.Item(layout, view, data);
            
            Response response = this.createLayoutResponse(nextItem);

            response.updateHiddenView(currentItem);
            this.currentItem = nextItem;

            return response;
        }

        public Response processHideRequest(int view, object data = null) {
            this.debug("processHideRequest", view, data);

            Response response = new Response();

            if (this.tree.isViewInLayout(currentLayout, view)) {
                if (this.tree.isViewInAutoActiveGroup(currentLayout, view)) { // automatic mode
                    
                    this.trace("hideAutoActive", view, data, currentLayout);

                    // Takes the stack top, index 0. It is the highest-priority entry under the
                    // stack's insertion order.
                    UiLayoutStack.Item item = this.mStack.pop();

                    if (item != null) {
                        response = this.createLayoutResponse(item); // go back to the top of stack

                        response.updateHiddenView(view, data);  // the current view will be in the item
                        response.updateHiddenView(currentItem); // the summit of the stack may block the current layout
                        // The popped item becomes current only after both updateHiddenView calls
                        // have read the previous currentItem.
                        this.currentItem = item;
                    } else {
                        // With an empty stack the response stays empty and the current layout
                        // remains.
                        this.error("processHideRequest", view, data, "POP FROM EMPTY STACK");
                    }
                } else { // manual mode
                    this.trace("hidePopup", view, data, currentLayout);

                    // A view outside the auto-active groups is hidden alone, and the current
                    // layout stays.
                    response.addViewToHide(view, data);
                }
            } else {
                // A view not in the current layout is ignored, and an empty response is returned.
                this.warn("processHideRequest", view, data, "VIEW NOT IN CURRENT LAYOUT", currentLayout);
                return response;
            }

            return response;
        }

        /** Shows the auto-active views of the given layout and hides all views outside of it.
          */
        private Response createLayoutResponse(UiLayoutStack.Item item) {
            return this.createLayoutResponse(item.view, item.data, item.layout);
        }

        /// <summary>
        /// Only the requested view gets the data; other shown views get null. Example: for view 3
        /// with data d in a layout showing 1 and 3, the result is show &lt;1&gt; and &lt;3 d&gt;.
        /// </summary>
        private Response createLayoutResponse(int view, object data, UiLayout layout) {
            this.debug("createLayoutResponse", view, data, layout);

            Response response = new Response();

            // Both tree queries fill mCachedLayoutGroups. extractViews copies the views into
            // separate int lists before the second query overwrites the groups.
            List<int> shownViews = extractViews(this.tree.getAutoActiveGroups(layout, this.mCachedLayoutGroups), this.mCachedShownViews);
            // Views in non-auto-active groups are neither shown nor hidden, so popups of the
            // layout keep their current state.
            List<int> preservedViews = extractViews(this.tree.getNonAutoActiveGroups(layout, this.mCachedLayoutGroups), this.mCachedPreservedViews);
            List<int> hiddenViews = this.computeHiddenViews(shownViews, preservedViews);

            foreach (int shownView in shownViews) {
                response.addViewToShow(shownView, (shownView == view) ? data : null);
            }

            foreach (int hiddenView in hiddenViews) {
                response.addViewToHide(hiddenView);
            }

            return response;
        }

        /// <summary>
        /// Clears the reused list, then collects the views of all groups in order of first
        /// appearance without duplicates. Example: groups [1,2] and [2,3] give [1,2,3].
        /// </summary>
        private static List<int> extractViews(List<UiLayoutGroup> groups, System.Collections.Generic.List<int> result = null) {
            result = result ?? new System.Collections.Generic.List<int>();
            result.Clear();

            foreach (var ual in groups) {
                foreach (int viewId in ual.views) {
                    F.addUnique(result, viewId, Comparers.INT);
                }
            }

            return result;
        }

        private System.Collections.Generic.List<int> computeHiddenViews(System.Collections.Generic.List<int> shownViews, System.Collections.Generic.List<int> preservedViews) {
            // A new list is built on every call, because the result ends up in the Response.
            // Example: with all views {1..5}, shown [1,2] and preserved [4], the result is 3 and
            // 5, in HashSet enumeration order.
            System.Collections.Generic.List<int> hiddenViews = new System.Collections.Generic.List<int>(this.mAllViews);

            removeIds(hiddenViews, shownViews);
            removeIds(hiddenViews, preservedViews);

            return hiddenViews;
        }

        private static void removeIds(System.Collections.Generic.List<int> source, System.Collections.Generic.List<int> toBeRemoved) {
            foreach (int viewId in toBeRemoved) {
                F.remove(source, viewId, Comparers.INT);
            }
        }

        /// <summary>
        /// Attaches the single group that contains sourceView to the single layout that contains
        /// targetView. The change is made in the tree, so it affects every later request.
        /// </summary>
        public void addSourceViewToTargetViewLayout(int sourceView, int targetView) {

            this.modifyTargetViewLayoutWithSourceViewLayoutGroup("addSourceViewToTargetViewLayout", sourceView, targetView, this.tree.addGroupToLayout);
        }

        public void removeSourceViewFromTargetViewLayout(int sourceView, int targetView) {
            this.modifyTargetViewLayoutWithSourceViewLayoutGroup("removeSourceViewFromTargetViewLayout", sourceView, targetView, this.tree.removeGroupFromLayout);
        }

        /// <summary>
        /// Changes the tree only when exactly one group holds sourceView and exactly one layout
        /// holds targetView. Otherwise it returns without any change.
        /// </summary>
        private void modifyTargetViewLayoutWithSourceViewLayoutGroup(string funcname, int sourceView, int targetView, Action<UiLayout, UiLayoutGroup> treeAction) {
            var uags = this.tree.getGroupsWithView(sourceView, this.mCachedLayoutGroups);

            if (uags.Count != 1) {
                this.error(funcname, sourceView, this.asEnum(targetView), "GROUP NOT UNIQUE");
                return;
            }

            var uls = this.tree.getLayoutsWithView(targetView, this.mCachedLayouts);

            if (uls.Count != 1) {
                this.error(funcname, sourceView, this.asEnum(targetView), "LAYOUT NOT UNIQUE");
                return;
            }

            this.debug(funcname, sourceView, this.asEnum(targetView));
            
            treeAction(uls[0], uags[0]);
        }

        public string prettyPrint() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2000);

            builder.AppendLine("\n===== CURRENT ITEM =====");
            this.tree.prettyPrintLayout(builder, currentLayout);

            builder.AppendLine("\n===== LAYOUT STACK =====");
            // The stack is printed from index 0, so the top comes first.
            foreach (UiLayoutStack.Item item in this.mStack.items) {
                this.tree.prettyPrintLayout(builder, item.layout);
            }

            return builder.ToString();
        }

        /// <summary>
        /// These logging hooks have empty bodies. Calls to them only evaluate their arguments.
        /// </summary>
        private void trace(string funcname, int view, object data, UiLayout layout) {
        }

        private void debug(string funcname, int view, object data) {
        }

        private void debug(string funcname, int view, object data, UiLayout layout) {
        }

        private void warn(string funcname, int view, object data, string message, object arg) {
        }

        private void error(string funcname, int view, object data, object arg) {
        }

        /// <summary>
        /// Returns the enum name if the view is known, or the boxed int otherwise. Either way it
        /// goes into log output only.
        /// </summary>
        private object asEnum(int view) {
            string name;
            if (this.mViewNames.TryGetValue(view, out name)) {
                return name;
            } else {
                return view;
            }
        }

        /// <summary>
        /// An immutable view id and optional data. Response replaces whole items instead of
        /// changing them.
        /// </summary>
        public struct ResponseItem {
            public readonly int id;
            public readonly object data;

            public ResponseItem(int id, object data = null) {
                this.id = id;
                this.data = data;
            }

            public override string ToString() {
                return this.data != null ? string.Format("<{0} {1}>", this.id.toString(), data) : string.Format("<{0}>", this.id.toString());
            }
        }

        public class Response {
            /// <summary>
            /// Views are listed in the order they were added. Duplicates are not filtered here.
            /// </summary>
            public readonly System.Collections.Generic.List<ResponseItem> viewsToShow = new System.Collections.Generic.List<ResponseItem>();
            public readonly System.Collections.Generic.List<ResponseItem> viewsToHide = new System.Collections.Generic.List<ResponseItem>();

            public void addViewToShow(int view, object data = null) {
                this.viewsToShow.Add(new ResponseItem(view, data));
            }

            public void addViewToHide(int view, object data = null) {
                this.viewsToHide.Add(new ResponseItem(view, data));
            }

            internal void updateHiddenView(UiLayoutStack.Item item) {
                this.updateHiddenView(item.view, item.data);
            }

            /// <summary>
            /// Gives data to every hide entry for this view that has none yet. Entries that already
            /// carry data keep it. Example: hide &lt;4&gt; becomes &lt;4 d&gt;, but &lt;4 e&gt;
            /// stays unchanged.
            /// </summary>
            internal void updateHiddenView(int view, object data) {
                var len = this.viewsToHide.Count;
                for (int j = 0; j < len; j++) {
                    var item = this.viewsToHide[j];
                    if (item.id == view && item.data == null) {
                        this.viewsToHide[j] = new ResponseItem(view, data);
                    }
                }
            }

            public override string ToString() {
                return string.Format("Show:{0} Hide:{1}", this.viewsToShow.toString(), this.viewsToHide.toString());
            }
        }
    }
}

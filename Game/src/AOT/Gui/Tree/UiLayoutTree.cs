/*
 * Groups hold view ids and an autoActive flag, and layouts refer to groups only by integer id, so
 * each lookup from a layout goes through getGroup. Both lists are serialized by Unity and copied
 * by clone. Groups join the tree through addGroupToLayout, which assigns their ids. Queries then
 * find the layouts or groups that contain a view, optionally counting only auto-active groups, and
 * prettyPrint writes the whole tree out as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RalroTix;
using F = RalroTix.F;
using E = RalroTix.E;

namespace AOT.Gui.Tree {
[Serializable]
	public class UiLayoutTree {

		private const string DEFAULT_RESOURCE = "UiLayout";

        /// <summary>
        /// These lists are serialized by Unity. The groups and layouts properties return these same
        /// list objects, so a caller that edits them changes the tree.
        /// </summary>
        [UnityEngine.SerializeField] private List<UiLayoutGroup> mGroups;
        [UnityEngine.SerializeField] private List<UiLayout> mLayouts;

        /// <summary>
        /// Every duplicate check and removal in this class uses these comparers instead of the
        /// types' own Equals.
        /// </summary>
        private static readonly IEqualityComparer<UiLayout> LAYOUT_COMPARER
            = new ReferenceEquality<UiLayout>();
        private static readonly IEqualityComparer<UiLayoutGroup> GROUP_COMPARER
            = new ReferenceEquality<UiLayoutGroup>();

        public UiLayoutTree () {
            layouts = new List<UiLayout>();
            groups = new List<UiLayoutGroup>();
        }

        public List<UiLayoutGroup> groups {
            get { return mGroups; }
            set { mGroups = value; }
        }

        public List<UiLayout> layouts {
            get { return mLayouts; }
            set { mLayouts = value; }
        }

        /// <summary>
        /// The constructor first creates empty lists. The object initializer then replaces them
        /// with the lists returned by UiLayout.clone and UiLayoutGroup.clone for this tree's lists.
        /// </summary>
        public UiLayoutTree clone () {
            return new UiLayoutTree {
                mLayouts = UiLayout.clone(mLayouts),
                mGroups = UiLayoutGroup.clone(mGroups)
            };
        }

		public int layoutCount {
			get {
				return layouts.Count;
			}
		}

		public void addLayout (UiLayout layout) {
            // The layout is added only if LAYOUT_COMPARER finds no equal one in the list, so
            // adding it again does nothing.
            F.addUnique(layouts, layout, LAYOUT_COMPARER);
		}

        public void removeLayout (string layoutName) {
            // Takes the first layout with exactly this name. If none matches, null is passed on
            // and the overload below ignores it.
            var layout = F.firstOrDefault(layouts, l => l.name == layoutName);
            removeLayout(layout);
        }

		public void removeLayout (UiLayout layout) {
            if (layout != null) {
                F.remove(layouts, layout, LAYOUT_COMPARER);
			}
		}

		/// <summary>
		/// A group not yet in the tree gets the current group count as its id, which is its index
		/// after the Add: with three groups stored, the new one gets id 3. A group already present
		/// keeps its id, and in both cases the layout records that id.
		/// </summary>
		public void addGroupToLayout (UiLayout layout, UiLayoutGroup group) {
            if (!F.contains(groups, group, GROUP_COMPARER)) {
				group.id = groups.Count;
				groups.Add(group);
			}
            layout.addGroup(group.id);
		}

        public void removeGroupFromLayout (UiLayout layout, string groupName) {
            var group = F.firstOrDefault(groups, g => g.name == groupName);
            removeGroupFromLayout(layout, group);
        }

		/// <summary>
		/// Only the layout's reference is removed. The group stays in the tree's list, so its id
		/// and any other layout using it are unaffected.
		/// </summary>
		public void removeGroupFromLayout (UiLayout layout, UiLayoutGroup group) {
            if (group != null) {
				layout.removeGroup(group);
			}
		}

		/// <summary>
		/// Each of the layout's group ids is resolved with getGroup. Ids with no matching group are
		/// skipped, and a null layout gives false.
		/// </summary>
		public bool isViewInLayout (UiLayout layout, int viewId) {
			if (layout != null) {
				foreach (var groupId in layout.groups) {
					var group = getGroup(groupId);
					if (group != null && group.containsView(viewId)) {
						return true;
					}
				}
			}
			return false;
		}

		public bool isViewInAutoActiveGroup (UiLayout layout, int viewId) {
			if (layout != null) {
				foreach (var groupId in layout.groups) {
					var group = getGroup(groupId);
					if (group != null && group.autoActive && group.containsView(viewId)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Searches by the stored id, not by list index, and returns null when no group has that
		/// id.
		/// </summary>
		public UiLayoutGroup getGroup (int groupId) {
			foreach (var group in groups) {
				if (group.id == groupId)
					return group;
			}
			return null;
		}
		
		/// <summary>
		/// When the caller passes a list it is cleared and filled instead of allocating a new one.
		/// The contains check stops a layout that reaches the view through two groups from being
		/// added twice.
		/// </summary>
		public List<UiLayout> getLayoutsWithView (int viewId, List<UiLayout> result = null) {
			result = result ?? new List<UiLayout>();
            result.Clear();
			foreach (var group in groups) {
				if (group.containsView(viewId)) {
					foreach (var layout in layouts) {
                        if (!F.contains(result, layout, LAYOUT_COMPARER) && layout.containsGroup(group.id)) {
							result.Add(layout);
						}
					}
				}
			}
			return result;
		}

		public List<UiLayout> getLayoutsWithViewInAutoActiveGroup (int viewId, List<UiLayout> result = null) {
			result = result ?? new List<UiLayout>();
            result.Clear();
			foreach (var group in groups) {
				if (group.autoActive && group.containsView(viewId)) {
					foreach (var layout in layouts) {
                        if (!F.contains(result, layout, LAYOUT_COMPARER) && layout.containsGroup(group.id)) {
							result.Add(layout);
						}
					}
				}
			}
			return result;
		}

        public List<UiLayoutGroup> getGroupsWithView (int viewId, List<UiLayoutGroup> result = null) {
            result = result ?? new List<UiLayoutGroup>();
            result.Clear();
            foreach (var group in groups) {
                if (group.containsView(viewId)) {
                    result.Add(group);
                }
            }
            return result;
        }

        public List<UiLayoutGroup> getAutoActiveGroups (UiLayout layout, List<UiLayoutGroup> result = null) {
            return getGroupsWithAutoActiveFlag(layout, true, result);
        }

        public List<UiLayoutGroup> getNonAutoActiveGroups(UiLayout layout, List<UiLayoutGroup> result = null) {
            return getGroupsWithAutoActiveFlag(layout, false, result);
        }

        /// <summary>
        /// Keeps the groups whose autoActive equals the argument and that the layout refers to, in
        /// the tree's group order.
        /// </summary>
        private List<UiLayoutGroup> getGroupsWithAutoActiveFlag (
            UiLayout layout, bool autoActive, List<UiLayoutGroup> result = null
        ) {
            result = result ?? new List<UiLayoutGroup>();
            result.Clear();
            foreach (var group in groups) {
                if (group.autoActive == autoActive && layout.containsGroup(group.id)) {
                    result.Add(group);
                }
            }
            return result;
        }

        public HashSet<int> getAllViews () {
            var result = new HashSet<int>(Comparers.INT);
            foreach (var group in groups) {
                foreach (var view in group.views) {
                    result.Add(view);
                }
            }
            return result;
        }

        /// <summary>
        /// viewToObject turns each view id into the value printed for it. Groups are sorted by name
        /// with ordinal comparison, and non-auto-active groups go under the popup heading. Layouts
        /// are sorted by sortKey and printed last.
        /// </summary>
        public string prettyPrint (Func<int, object> viewToObject) {
            var builder = new StringBuilder(10000);
            var sortedLayouts = F.orderBy(layouts, l => l.sortKey, Comparers.DOUBLE).toList();
            var sortedGroups = F.orderBy(groups, g => g.name, Comparers.ORDINAL_STRING).toList();

            builder.AppendLine("\n========= AUTO ACTIVE GROUPS =========");
            foreach (var group in F.where(sortedGroups, g => g.autoActive)) {
                prettyPrintGroup(builder, group, viewToObject);
            }

            builder.AppendLine("\n============ POPUP GROUPS ============");
            foreach (var group in F.where(sortedGroups, g => !g.autoActive)) {
                prettyPrintGroup(builder, group, viewToObject);
            }

            builder.AppendLine("\n============== LAYOUTS ===============");
            foreach (var layout in sortedLayouts) {
                prettyPrintLayout(builder, layout);
            }

            return builder.ToString();
        }

        private static void prettyPrintGroup (StringBuilder builder, UiLayoutGroup group, Func<int, object> viewToObject) {
            builder.AppendFormat (" {0,-25} {1}\n", group.prettyName, E.toStringWithoutBrackets(group.views.select(viewToObject)));
        }

        public void prettyPrintLayout (StringBuilder builder, UiLayout layout) {
            const string EVEN = "even";
            const string ODD = "odd ";
            builder.AppendFormat (" {0} {1} {2,-25} {3}\n", layout.priorityString, layout.isEven() ? EVEN : ODD, layout.name, 
                E.toStringWithoutBrackets(F.orderBy(F.select(layout.groups, i => getPrettyGroupName(i)), s => s, Comparers.ORDINAL_STRING)));
        }

        private string getPrettyGroupName (int i) {
            var group = getGroup(i);
            // An id with no group in the tree is printed inside a MISSING marker instead of
            // failing, so broken references show up in the output.
            return group != null ? group.prettyName : string.Format("<<<<< MISSING {0} >>>>>", E.toString(i));
        }

        public override string ToString () {
            return string.Format("Groups:{0} Layouts:{1}", E.toString (groups), E.toString (layouts));
        }


	// ---------------------
	// --- Persistence ---
	// ---------------------

		public static UiLayoutTree loadFromResources () {
			return null;
        }

	}

}

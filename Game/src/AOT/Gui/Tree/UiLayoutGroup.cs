/*
 * Defines serializable groups of view ids with an auto-active flag. Layouts refer to these groups
 * by id. UiGroupList turns a list of groups into flat items that say whether each group's id
 * appears in a given list of assigned ids.
 */
using System;
using System.Collections.Generic;
using RalroTix;
using UnityEngine;

namespace AOT.Gui.Tree {

    [Serializable]
    public class UiLayoutGroup {

        [SerializeField]
        private string mName;

        [SerializeField]
        private bool mAutoActive;

        [SerializeField]
        private int mId;

        [SerializeField]
        private List<int> mViews;

        public UiLayoutGroup() {
            this.views = new List<int>();
        }

        public UiLayoutGroup(string name, bool autoActive) : this() {
            // The named constructor starts the id at -1, while the parameterless one leaves it 0.
            this.id = -1;
            this.name = name;
            this.autoActive = autoActive;
        }

        public string name {
            get { return this.mName; }
            set { this.mName = value; }
        }

        public bool autoActive {
            get { return this.mAutoActive; }
            set { this.mAutoActive = value; }
        }

        public int id {
            get { return this.mId; }
            set { this.mId = value; }
        }

        public List<int> views {
            get { return this.mViews; }
            set { this.mViews = value; }
        }

        public int viewCount { get { return this.views.Count; } }

        /// <summary>
        /// Prefixes "!" for auto-active and "-" otherwise. An auto-active group "hud" shows as
        /// "!hud".
        /// </summary>
        public string prettyName { get { return (this.autoActive ? "!" : "-") + this.name; } }

        /// <summary>
        /// Each group is copied with its own view list, so editing the copies leaves the originals
        /// unchanged.
        /// </summary>
        public static List<UiLayoutGroup> clone(List<UiLayoutGroup> groups) {
            List<UiLayoutGroup> result = new List<UiLayoutGroup>(groups.Count);
            foreach (var group in groups) {
                result.Add(group.clone());
            }
            return result;
        }

        private UiLayoutGroup clone() {
            return new UiLayoutGroup() {
                mId = this.mId,
                mName = this.mName,
                mAutoActive = this.mAutoActive,
                mViews = new List<int>(this.mViews)
            };
        }

        public bool containsView(int viewIdx) {

            return F.contains(this.views, viewIdx, Comparers.INT);
        }

        public void addViews(params int[] someViews) {
            foreach (var view in someViews) {
                this.addView(view);
            }
        }

        /// <summary>
        /// The unboxing cast (int)(object) works only for enums whose underlying type is int. Other
        /// enum types throw InvalidCastException.
        /// </summary>
        public void addViews(params Enum[] someViews) {
            foreach (var view in someViews) {
                this.addView((int)(object)view);
            }
        }

        public void addView(int viewId) {
            // Adding an id that is already present leaves the list unchanged.
            F.addUnique(this.views, viewId, Comparers.INT);
        }

        public void removeView(Enum viewId) {
            // The same int-backed enum restriction as in addViews applies here.
            this.removeView((int)(object)viewId);
        }

        public void removeView(int viewId) {
            F.remove(this.views, viewId, Comparers.INT);
        }

        public override string ToString() {
            return string.Format("<{0}{1} {2} ({3})>", this.autoActive ? "!" : "-", this.name, this.id, this.views.toStringWithoutBrackets());
        }
    }

    public class UiGroupList {
        public UiGroupList() {
        }

        /// <summary>
        /// Makes one item per group, in the order of allGroups. An empty allGroups gives an empty
        /// list.
        /// </summary>
        public static List<UiGroupListItem> create(List<UiLayoutGroup> allGroups, List<int> assignedGroups) {
            var result = new List<UiGroupListItem>();

            foreach (var group in allGroups) {
                result.Add(makeGroupListItem(group, assignedGroups));
            }

            return result;
        }

        private static UiGroupListItem makeGroupListItem(UiLayoutGroup group, List<int> assignedGroups) {
            return new UiGroupListItem() {
                id = group.id,
                name = group.name,
                assigned = F.contains(assignedGroups, group.id, Comparers.INT)
            };
        }
    }

    public class UiGroupListItem {
        public UiGroupListItem() {
        }

        public bool assigned {
            get;
            set;
        }
        public string name {
            get;
            set;
        }

        public int id {
            get;
            set;
        }
    }
}

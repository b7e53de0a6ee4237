/*
 * Links highlight targets to buffered list items. When a highlight object turns on, the item is
 * forced to keep its view and its table entry is marked visible. The highlight and collider are
 * then copied from the view's highlight object of the same name. When it turns off, or no match is
 * found, they are cleared. initialize must run first, since it stores the item and creates the
 * objects that updateHighlightObjects hooks.
 */
using System;

using RalroTix.Ui;

namespace AOT.Views.Util
{
    public class UiHighlightBuffered<TView, TItem, TDescription> : RalroTix.Ui.UiHighlight
            where TView : UnityEngine.Component, IItemView<TDescription>, IUiHighlight where TItem : Item<TView, TDescription>, new() {
        TItem mItem;

        public void initialize(TItem item, int objectCount = 0) {
            mItem = item;

            // A negative count gives an empty array.
            objectCount = Math.Max(objectCount, 0);
            objects = new UiHighlightObject[objectCount];
            for (int i = 0; i < objects.Length; ++i) {
                objects[i] = new UiHighlightObject();
            }
            updateHighlightObjects();
        }

        public void updateHighlightObjects() {
            foreach (var highlightObject in objects) {
                // A local copy is captured so each handler refers to its own object.
                var currentHighlightObject = highlightObject;
                highlightObject.onSetActive = active => {
                    setHighlightActive(currentHighlightObject, active);
                };
            }
        }

        private void setHighlightActive(UiHighlightObject highlightObject, bool setActive) {
            // Works with setTableEntryVisibility, which keeps a forced item's view while the entry
            // is out of view.
            mItem.forceInstance = setActive;
            if (setActive) {
                mItem.tableEntry.isVisible = true;
                var highlightObjects = mItem.view.uiHighlight.lookup(highlightObject.name);
                // Only the first object found by name is used.
                if (highlightObjects.Count > 0) {
                    setHighlightGameObjects(highlightObject, highlightObjects[0]);
                    return;
                }
            }

            setHighlightGameObjects(highlightObject, null);
        }

        private static void setHighlightGameObjects(UiHighlightObject target, UiHighlightObject source) {
            if (target == null)
                return;

            if (source == null) {
                target.highlight = null;
                target.collider = null;
                return;
            }
            target.highlight = source.highlight;
            target.collider = source.collider;
        }
    }
}

/*
 * Holds one untyped icon image reference, null until set; it has no other state or behavior.
 */
using AOT;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using com.alvoria.anno.communication;
using flash.events;
using UnityEngine;

namespace com.alvoria.anno.gui.view {
    public class InventoryItemButton {

        public object iconImage;

        public InventoryItemButton() {
        }
    }
}

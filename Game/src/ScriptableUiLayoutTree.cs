/*
 * A ScriptableObject asset that stores a single UiLayoutTree in a public serialized field.
 */
using RalroTix;
using UnityEngine;

public class ScriptableUiLayoutTree : ScriptableObject {

    public AOT.Gui.Tree.UiLayoutTree layoutTree;
}

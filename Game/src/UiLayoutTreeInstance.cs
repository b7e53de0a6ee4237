/*
 * On Awake, copies the layout tree from its ScriptableUiLayoutTree asset and also stores the copy
 * in the static field, so the last instance to wake wins.
 */
using UnityEngine;
using AOT.Gui.Tree;

public class UiLayoutTreeInstance : MonoBehaviour {

    public static UiLayoutTree layoutTree;

    public ScriptableUiLayoutTree scriptableUiLayoutTree;

    internal UiLayoutTree mLayoutTree;

    public void Awake () {
        mLayoutTree = layoutTree = scriptableUiLayoutTree.layoutTree.clone ();
    }

}

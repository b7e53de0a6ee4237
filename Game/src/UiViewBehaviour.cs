/*
 * Base for views that a mediator shows and hides. Its prepare notification name is PREPARE_
 * followed by the text of its viewDescription.
 */
using UnityEngine;
using RalroTix.Gui;
using PMVCIFace = PureMVC.Interfaces;

public abstract class UiViewBehaviour : ViewBehaviour {

    public GameObject loadingRoot;
    public UiView viewDescription;

    protected override string prepareViewNotificationName {
        get {
            return getPrepareNotificationName(viewDescription);
        }
    }

    public static string getPrepareNotificationName (UiView view) {
        return "PREPARE_" + view;
    }

    public abstract void show ();
    public abstract void hide ();

}

/*
 * Replaces configured UI objects with freshly loaded prefabs, one after another. doReload stores a
 * finish callback and walks instantiationReplacements by index. Each entry loads its prefab from
 * the resource database, destroys the old object and instantiates the new one in its place.
 * Success and failure both move on to the next entry, so one bad entry does not stop the chain.
 * The finish callback runs once the index passes the end. A view that was visible before is shown
 * again, and an OK/cancel alert is set up again from the current layout item's data.
 */
using System;
using AOT.Gui.Tree;
using AOT.Mediators;
using com.alvoria.anno.gui;
using RalroTix.Logging;
using RalroTix.Resources;
using UnityEngine;
using RalroTix.Util;
using EnumUtil = System.Enum;

/// This script is usually added to GUILoader.
/// It is used with Finisher.RELOAD_LOADING_WINDOW, to replace UI-views.
public class ReloadLoadingBehaviour : MonoBehaviour
{
    /// <summary>
    /// Serializable so entries can be set in the inspector: the resource-database prefab name and
    /// the transform it replaces.
    /// </summary>
    [Serializable]
    public class InstantiationReplacement
    {
        public string prefabName;
        public Transform replace;

        public InstantiationReplacement() {}

        /// Replace this UiAnchorView (replace) with ResourceDatabase-Prefab (prefabName) and
        /// persist the current state.
        /// successCallback Type:(GameObject newInstantiatedPrefab)
        /// errorCallback Type:(string errorMsg)
        public void doReplace(Action<GameObject> onSuccessCallback, Action<string> errorCallback) {
            // A missing name or transform is reported through errorCallback with no message, and
            // the behaviour treats that like any other failure and moves on.
            if (prefabName == null || prefabName.Length <= 0 || replace == null) {
                errorCallback(null);
                return;
            }
            
            // Loading is asynchronous. Instantiation happens in the success callback, and a load
            // error is passed on as errorCallback(null).
            ResourceBehaviour.resourceDatabase.getAsset<GameObject>(prefabName, (GameObject prototype) => {
                doInstantiate(prototype, onSuccessCallback, errorCallback);
            }, (string errCallback) => {
                errorCallback(null);
            }, false);
        }
        
        private static UiViewBehaviour getViewBehaviour(Transform fromTransform)
        {
            return fromTransform.GetComponentInChildren<UiViewBehaviour>();
        }
        private static UiViewBehaviour getViewBehaviour(GameObject go)
        {
            return go.GetComponentInChildren<UiViewBehaviour>();
        }
        
        
        private void doInstantiate(GameObject prototype, Action<GameObject> onSuccessCallback, Action<string> errorCallback) {
            if (prototype == null) {
                errorCallback("prototype is null");
                return;
            }
            
            // Visibility is read from the old view's loadingRoot before it is destroyed. The old
            // view's OnDestroy is called directly, so it can release its mediator before the new
            // view appears.
            bool isViewActive = false;
            var viewBehaviour = getViewBehaviour(replace);
            if (viewBehaviour != null) {
                isViewActive = viewBehaviour.loadingRoot.activeSelf;
                viewBehaviour.OnDestroy();
            }
            
            // The old transform and parent are kept in locals because replace's object is
            // destroyed next; both are passed to instantiate.
            Transform currReplacedTransform = replace;
            Transform currParent = replace.parent;
            
            UnityEngine.Object.Destroy(replace.gameObject);
            
            GameObject newInstantiatedPrefab = prototype.instantiate(currReplacedTransform, currParent);
            // Only views that were visible before are restored; a hidden view stays as it was
            // instantiated.
            if (newInstantiatedPrefab != null && isViewActive) {
                // panels dialogs need an alert-callback
                var newUiView = getViewBehaviour(newInstantiatedPrefab);
                if (newUiView != null) {
                    // The OK/cancel alert's texts and handlers belonged to the old instance. They
                    // are re-applied from the AlertScreenOkCancelData of UiViewStateMediator's
                    // current layout item. No logo flag is passed, so the logo takes its default.
                    var newOkCancelPanelDialog = newUiView as AlertScreenOkCancelView;
                    if (newOkCancelPanelDialog != null) {
                        var uiViewStateMediator = ApplicationFacade.instance.retrieveMediator(UiViewStateMediator.NAME) as UiViewStateMediator;
                        if (uiViewStateMediator != null) {
                            var currLayoutItem = uiViewStateMediator.layoutController.currentItem;
                            if (currLayoutItem != null) {
                                var panelDialogOkCancelParam = currLayoutItem.data as AlertScreenOkCancelData;
                                if (panelDialogOkCancelParam != null) {
                                    newOkCancelPanelDialog.setupAlert(panelDialogOkCancelParam.title,
                                                        panelDialogOkCancelParam.message,
                                                        panelDialogOkCancelParam.buttonOkText,
                                                        panelDialogOkCancelParam.buttonCancelText,
                                                        panelDialogOkCancelParam.clickHandlerOk,
                                                        panelDialogOkCancelParam.clickHandlerCancel);
                                }
                            }
                        }
                    }
                    
                    // show gameobject, if visible, instantiated prefab afterwards
                    newUiView.show();
                }
            }
            
            // Called even when the instantiated prefab is null, so the chain still advances.
            onSuccessCallback(newInstantiatedPrefab);
        }
    }

    public InstantiationReplacement[] instantiationReplacements;

    private Action mFinishedCallback;
    /// <summary>
    /// Stays -1 until doReload runs; doReplacePrefab calls finish at once for any index outside the
    /// array.
    /// </summary>
    private int mCurrentReplaceIdx = -1;

    
    private static ReloadLoadingBehaviour sInstance = null;
    /// <summary>
    /// Found lazily through Globals.findComponent and cached in a static field.
    /// </summary>
    public static ReloadLoadingBehaviour instance { get { return sInstance ?? (sInstance = Globals.findComponent<ReloadLoadingBehaviour>()); } }


    /// <summary>
    /// Both outcomes go on to the next entry; the new object and the error message are not used.
    /// </summary>
    private void successOnInstanciated(GameObject newGameObject) {
        nextReplace();
    }

    private void errorOnInstanciated(string errorMsg) {
        nextReplace();
    }


    /// <summary>
    /// Executes an replace for all given InstantiationReplacements,
    /// and calls a finishedCallback after finish.
    /// </summary>
    /// <param name="finishedCallback">The callback to be executed once everthing is done or after non-recoverable error.</param>
    public void doReload(Action finishedCallback)
    {
        mFinishedCallback = finishedCallback;
        startReplace();
    }

    private void startReplace()
    {
        mCurrentReplaceIdx = 0;
        doReplacePrefab();
    }

    private void nextReplace()
    {
        mCurrentReplaceIdx++;
        doReplacePrefab();
    }

    private void doReplacePrefab()
    {
        // For example, with 3 entries, indices 0, 1 and 2 each replace once, and index 3 calls
        // finish. A null array finishes at once.
        if (instantiationReplacements != null && mCurrentReplaceIdx >= 0 && mCurrentReplaceIdx < instantiationReplacements.Length) {
            instantiationReplacements[mCurrentReplaceIdx].doReplace((GameObject newGameObject) => successOnInstanciated(newGameObject),
                                                                    (string errorMsg) => errorOnInstanciated(errorMsg));
        }
        else {
            finish();
        }
    }

    private void finish()
    {
        // A null callback is allowed; the chain then just ends.
        if (mFinishedCallback != null) {
            mFinishedCallback();
        }
    }
}

/*
 * Takes the first fatal server error reported through E.showFatalServerErrorAction and shows it
 * from Unity's update loop. onShowFatalError records the code and variable into volatile fields
 * and raises a flag. Update clears the flag and starts a coroutine. The coroutine waits until
 * AlertScreenOkMediator is registered, then forces the alert screen, disables island rendering,
 * hides the progress dialog and removes UiViewStateMediator. Each of these steps is guarded
 * separately, so one failure does not stop the rest.
 */
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Logging;
using System;
using System.Collections;
using UnityEngine;

public class FatalServerErrorHandler : MonoBehaviour
{
    private volatile bool mShowFatalError;
    private volatile ErrorCode mErrorCode;
    private volatile object mVariable;

    public void Awake()
    {
        E.showFatalServerErrorAction = onShowFatalError;
    }

    private void onShowFatalError(ErrorCode errorCode, object variable)
    {
        // An error is taken only while mErrorCode is still zero; once set, later reports change
        // nothing, so the first error is the one shown.
        if (mErrorCode == 0)
        {
            Log.xfatal("SERVER", "FatalServerHandler.onShowFatalError({0}, {1})", errorCode, variable);
            mErrorCode = errorCode;
            mVariable = variable;
            // Code and variable are written before the flag, so Update never sees the flag without
            // them.
            mShowFatalError = true;
        }
    }

    public void Update()
    {
        if (mShowFatalError)
        {
            mShowFatalError = false;
            E.startCoroutine(showFatalError());
        }
    }

    private IEnumerator showFatalError()
    {
        // Polls once per frame until the alert mediator can be retrieved.
        while (missesAlertScreenOkMediator())
        {
            yield return null;
        }

        Log.xfatal("SERVER", "FatalServerHandler.showFatalError({0}, {1})", mErrorCode, mVariable);
        exec("forceAlertOkScreen", forceAlertOkScreen);
        exec("disableIslandRendering", IslandRender.disableIslandRendering);
        exec("hideProgress", ProgressUtil.hideProgressDialog);
        exec("stopUserInterface", () => com.alvoria.anno.gui.ApplicationFacade.getInstance().removeMediator("UiViewStateMediator"));
    }

    private static bool missesAlertScreenOkMediator()
    {
        return com.alvoria.anno.gui.ApplicationFacade.instance.retrieveMediator("AlertScreenOkMediator") == null;
    }

    /// <summary>
    /// Logs any exception under the step's name and returns, so the remaining steps still run.
    /// </summary>
    private static void exec(string funcname, Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Log.xerror("SERVER", "FatalServerErrorHandler.{0}(): {1}", funcname, e);
        }
    }

    private void forceAlertOkScreen()
    {
        AlertScreenOkData data = makeAlertScreenData();
        AOT.Gui.UiViewExtensions.forceShow(UiView.ALERT_SCREEN_OK, data);
        com.alvoria.anno.gui.ApplicationFacade.sendNotification("REMOVE_ALERT_SCREEN_OK_BUTTON");
    }

    private AlertScreenOkData makeAlertScreenData()
    {
        // Builds the title and message from the stored code and variable; both are logged before
        // the alert data is made.
        ErrorMsg errorMsg = new ErrorMsg(mErrorCode, mVariable);
        Log.xwarn("SERVER", "FatalServerErrorHandler.makeAlertScreenData({0}, {1})", errorMsg.title, errorMsg.msg);
        return new AlertScreenOkData(errorMsg, null);
    }
}

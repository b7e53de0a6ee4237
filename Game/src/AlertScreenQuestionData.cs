/*
 * Holds the texts, costs and Yes/No click handlers for one question alert;
 * AlertScreenQuestionMediator passes these fields to the view when the alert is shown.
 */
using System;
using System.Collections;
using UnityEngine;
using com.alvoria.anno;

public class AlertScreenQuestionData
{
    public Action<string, GameObject> clickHandlerYes;
    public Action<string, GameObject> clickHandlerNo;
    public string title;
    public string message;
    public string buttonYesText;
    public string buttonNoText;
    public IList costs;

    /// <summary>
    /// The No handler is optional and defaults to null.
    /// </summary>
    public AlertScreenQuestionData(string title, string message, string buttonYesText, string buttonNoText, IList costs, Action<string, GameObject> clickHandlerYes, Action<string, GameObject> clickHandlerNo = null)
    {
        this.clickHandlerYes = clickHandlerYes;
        this.clickHandlerNo = clickHandlerNo;
        this.title = title;
        this.message = message;
        this.buttonYesText = buttonYesText;
        this.buttonNoText = buttonNoText;
        this.costs = costs;
    }
}

/*
 * Plain holder read when the text-input alert is set up: title, message and button texts, the OK
 * handler that receives a string, input texts, a character limit and a keyboard type.
 */
using System;
using UnityEngine;

/// <summary>
/// Used to pass data to the AlertScreenInputView
/// </summary>
public class AlertScreenInputData {
    public Action<String> clickHandlerOk;
    public String title;
    public String message;
    public String buttonOkText;
    public String defaultInputText;
    public String inputText;
    public int maxChar;
    public UIInput.KeyboardType keyboardType;

    /// <summary>
    /// Every field is set straight from the arguments with no checks; maxChar defaults to -1 and
    /// keyboardType to Default when omitted.
    /// </summary>
    public AlertScreenInputData(String title, String message, String buttonOkText, String defaultInputText, String inputText, Action<String> clickHandlerOk, int maxChar= -1, UIInput.KeyboardType keyboardType= UIInput.KeyboardType.Default) {
        this.title = title;
        this.message = message;
        this.buttonOkText = buttonOkText;
        this.defaultInputText = defaultInputText;
        this.clickHandlerOk = clickHandlerOk;
        this.maxChar = maxChar;
        this.keyboardType = keyboardType;
        this.inputText = inputText;
    }
}

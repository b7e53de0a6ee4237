/*
 * Holds the settings for an input alert with OK and Cancel buttons: texts, default and current
 * input, handlers that each take a string, a character limit and a keyboard type.
 */
using System;

public class AlertScreenInputDataWithCancel
{
	public System.Action<string> clickHandlerOk, clickHandlerCancel;
	public string title, message, buttonOkText, buttonCancelText, defaultInputText, inputText;
	public int maxChar;
	public UIInput.KeyboardType keyboardType;

	/// <summary>
	/// Only title through clickHandlerOk must be given; clickHandlerCancel defaults to null,
	/// maxChar to -1 and keyboardType to Default.
	/// </summary>
	public AlertScreenInputDataWithCancel(string title, string message, string buttonOkText, string buttonCancelText, string defaultInputText, string inputText, Action<string> clickHandlerOk, Action<string> clickHandlerCancel = null, int maxChar = -1, UIInput.KeyboardType keyboardType = UIInput.KeyboardType.Default)
	{
		this.title = title;
		this.message = message;
		this.buttonOkText = buttonOkText;
		this.buttonCancelText = buttonCancelText;
		this.defaultInputText = defaultInputText;
		this.clickHandlerOk = clickHandlerOk;
        this.clickHandlerCancel = clickHandlerCancel;
        this.maxChar = maxChar;
        this.keyboardType = keyboardType;
        this.inputText = inputText;
	}
}

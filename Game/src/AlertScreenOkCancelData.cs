using System;
using RalroTix.Gui;
using UnityEngine;


// UIデータのリザルトクラス
public class AlertScreenOkCancelData
{
	/// <summary>
	/// The name of the UILabel that acts a title in the Alert.
	/// </summary>
	public string title;
	
	/// <summary>
	/// The name of the UILabel that acts a message in the Alert.
	/// </summary>
	public string message;
	
	/// <summary>
	/// Defaults to false in the constructor and is passed to setupAlert as its last argument.
	/// </summary>
	public bool showGooglePlayLogo ;
	
	/// <summary>
	/// The name of the UILabel that acts a message in the Alert for the OK button.
	/// </summary>
	public string buttonOkText;
	
	/// <summary>
	/// The name of the UILabel that acts a message in the Alert for the Cancel button.
	/// </summary>
	public string buttonCancelText;
	
	/// <summary>
	/// the delegate that will be called when the user presses ok
	/// </summary>
	public Action<string, GameObject> clickHandlerOk;
	
	/// <summary>
	/// the delegate that will be called when the user presses the cancel button
	/// Can be specified as null if you don't want an action to occur when the cancel button is pressed
	/// </summary>
	public Action<string, GameObject> clickHandlerCancel;
	
    /// <summary>
    /// Only the OK handler is required; clickHandlerCancel defaults to null and showGooglePlayLogo
    /// to false. Values are stored as given, with no null checks.
    /// </summary>
    public AlertScreenOkCancelData( string title,
                                    string message,
 	                                string buttonOkText,
                                    string buttonCancelText,
                                    Action<string, GameObject> clickHandlerOk,
                                    Action<string, GameObject> clickHandlerCancel = null,
									bool showGooglePlayLogo = false)
    {
		this.clickHandlerOk     = clickHandlerOk;
		this.clickHandlerCancel = clickHandlerCancel;
		this.title              = title;
		this.message            = message;
        this.buttonOkText       = buttonOkText;
        this.buttonCancelText   = buttonCancelText;
        this.showGooglePlayLogo = showGooglePlayLogo;
    }
}

  using System;
using RalroTix.Gui;
using UnityEngine;


using RalroTix.Error ;


// UIデータのリザルトクラス
public class AlertScreenOkData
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
	/// The name of the UILabel that acts a message in the Alert for the OK button.
	/// </summary>
	public string buttonText;
	
	/// <summary>
	/// the delegate that will be called when the user presses ok
	/// </summary>
	public Action<string, GameObject> clickHandlerOk;

	/// <summary>
	/// Builds the alert from an error code through ErrorMsg, so title, message and button text all
	/// come from that message.
	/// </summary>
	public AlertScreenOkData( ErrorCode errorCode, Action<string, GameObject> clickHandlerOk = null )
		: this( new ErrorMsg( errorCode ), clickHandlerOk  )
	{
	}

	/// <summary>
	/// msg must not be null, since its fields are read before this constructor's body runs.
	/// </summary>
	public AlertScreenOkData( ErrorMsg msg, Action<string, GameObject> clickHandlerOk = null )
		:this( msg.title, msg.msg, msg.buttonText, clickHandlerOk )
	{
	}    
	
    public AlertScreenOkData( string title,
                              string message,
                              string buttonText,
                              Action<string, GameObject> clickHandlerOk = null) 
    {
		this.title              = title;
		this.message            = message;
		this.buttonText         = buttonText;
		this.clickHandlerOk     = clickHandlerOk;
    }
}

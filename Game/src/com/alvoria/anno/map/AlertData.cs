/*
 * Holds the text, title, flag bits and close callback of an alert. The constructor sets every
 * field but counter, which starts at 0.
 */
using System;

namespace com.alvoria.anno.map
{
	public class AlertData : global::flash.Object 
	{
		public string text;
		public string title;
		public uint flags;
		public global::flash.AlertDataFunction closeHandler;
		public  int counter;
		
		public AlertData(string text, string title, uint flags, global::flash.AlertDataFunction closeHandler)
		{
			this.text = text;
			this.title = title;
			this.flags = flags;
			this.closeHandler = closeHandler;
		}
		
	}
}

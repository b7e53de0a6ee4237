/*
 * Static wrapper around ActivityBinding that shows at most one platform activity indicator at a
 * time. A lock guards the showing flag, so repeated show calls do nothing until hide runs, and
 * hide acts only while an indicator is shown.
 */
using RalroTix.Activity;
using RalroTix.Logging;


/// Helper class to access ActivityView.
class ProgressUtil
{
	private static bool showing = false;
	private static object sync = new object();


	public static void showProgressDialog(string title, string message)
	{
		showProgressDialogOnPlatform( title, message );
	}
	
	public static void showProgressDialog(string title)
	{
		showProgressDialog(title, null);
	}
	
	public static void showProgressDialog()
	{
		showProgressDialog(null, null);
	}
	
	public static void hideProgressDialog()
	{
		hideProgressDialogOnPlatform();
	}
	
	private static void showProgressDialogOnPlatform(string title, string message)
	{
		lock(sync)
		{
			if (!showing)
			{
				showing = true;
				string caption = title;
				// With a title, the bezel view shows "title - message", or just the title. Without
				// a title, the plain activity view is used and the message is not displayed.
				if (!string.IsNullOrEmpty(caption))
				{
					if (!string.IsNullOrEmpty(message))
					{
						caption += (" - " + message);
					}
					ActivityBinding.showBezelActivityViewWithLabel(caption);
				}
				else
				{
					ActivityBinding.showActivityView();
				}
			} 
		}
	}
	
	private static void hideProgressDialogOnPlatform()
	{
		lock(sync)
		{
			if (showing)
			{
				showing = false;
				ActivityBinding.hideActivityView();
			}
		}
	}
}

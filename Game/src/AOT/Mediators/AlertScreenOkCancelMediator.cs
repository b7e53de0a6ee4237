/*
 * Shows a two-button alert with a title and message, and passes an empty notification list to the
 * base. showAlert takes an AlertScreenOkCancelData payload, hands its texts, both handlers and the
 * logo flag to the view, then shows it. doCancel runs the view's stored cancel callback, if one is
 * set, and then asks the alert screen to hide.
 */
using System.Collections.Generic;

using RalroTix.Gui;
using AOT.Gui;

using RalroTix.Logging ;

namespace AOT.Mediators
{
	/// <summary>
	/// 2ボタン(OK/Cancel)でタイトルメッセージ付きのダイアログを表示するMediator
	/// 表示のみを実施します。ボタンはカスタムで実装する必要があります。
	/// </summary>
	public class AlertScreenOkCancelMediator : AlertBaseMediator
	{	
		public new const string NAME = "AlertScreenOkCancelMediator";
		
		public AlertScreenOkCancelMediator() : base (NAME, new List<string>())
		{
		}

		private AlertScreenOkCancelView view
		{
			get { return (AlertScreenOkCancelView)viewComponent; }
		}

		/// <summary>
		/// Any payload that is null or of another type is ignored, and the view is neither set up
		/// nor shown.
		/// </summary>
		protected override void showAlert( object data )
		{
			AlertScreenOkCancelData alertData = data as AlertScreenOkCancelData;
			
			if ( alertData != null ) {
				view.setupAlert( alertData.title, alertData.message, alertData.buttonOkText, alertData.buttonCancelText, alertData.clickHandlerOk, alertData.clickHandlerCancel, alertData.showGooglePlayLogo );
				view.show();
			}
		}

		protected override void hideAlert()
		{
			view.hide();
		}

		public void doCancel()
		{
			// Alertを閉じる
			if( view.alertCancelButtonCallback != null ) {
                view.alertCancelButtonCallback.call();
            }
           
			// This runs after the callback, so the handler still sees the alert open, and it runs
			// even when no callback is set.
			UiView.AlertScreenOkCancel.requestHide( null );
		}
	}
}

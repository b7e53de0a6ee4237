/*
 * Shows a one-button alert from an AlertScreenOkData payload and also reacts to three
 * notifications that show, hide or remove the OK button. handleNotification lets the base class
 * handle each notification first, then switches on its name; other names fall through. doCancel
 * acts only while the OK button is active: it runs the view's OK callback, requests the screen to
 * hide and returns true. Otherwise it returns false, so the alert cannot be closed this way while
 * its button is hidden or removed.
 */
using System.Collections.Generic;

using RalroTix.Gui;
using AOT.Gui;

using RalroTix.Logging ;

namespace AOT.Mediators
{
	/// <summary>
	/// 1ボタン(OK)でタイトルメッセージ付きのダイアログを表示するMediator
	/// 表示のみを実施します。ボタンはカスタムで実装する必要があります。
	/// </summary>
	public class AlertScreenOkMediator : AlertBaseMediator
	{	
		public new const string NAME = "AlertScreenOkMediator";
		
		public AlertScreenOkMediator() : base (NAME, new List<string>() {
			"SHOW_ALERT_SCREEN_OK_BUTTON",
			"HIDE_ALERT_SCREEN_OK_BUTTON", 
			"REMOVE_ALERT_SCREEN_OK_BUTTON", 
		})
		{
		}

		private AlertScreenOkView view
		{
			get { return (AlertScreenOkView)viewComponent; }
		}

		public override void handleNotification( PureMVC.Interfaces.INotification n )
		{
			base.handleNotification( n ) ;

			switch( n.name ) {
			case "SHOW_ALERT_SCREEN_OK_BUTTON":
				this.showOkButton( true ) ;
				break ;

			case "HIDE_ALERT_SCREEN_OK_BUTTON":
				this.showOkButton( false ) ;
				break ;

			case "REMOVE_ALERT_SCREEN_OK_BUTTON":
				this.removeOkButton() ;
				break ;
			}
		}

		private void showOkButton( bool state )
		{
			this.view.setOkButtonActive( state ) ;
		}

		private void removeOkButton()
		{
			this.view.removeOkButton() ;
		}

		protected override void showAlert( object data )
		{
			AlertScreenOkData alertData = data as AlertScreenOkData;
			
			// Any payload that is null or of another type is ignored, and nothing is logged or
			// shown.
			if ( alertData != null ) {
				Log.xwarn( "GUI", "AlertScreenOkMediator.showAlert({0}, {1})", alertData.title,alertData.message );
				view.setupAlert( alertData.title, alertData.message, alertData.buttonText, alertData.clickHandlerOk );
				view.show();
			}
		}

		protected override void hideAlert()
		{
			view.hide();
		}

		public bool doCancel()
		{
			bool cancelled = false ;

			// OKボタンが有効であれば、Alertを閉じる
			if( this.view.isOkButtonActive() )	{
                // With only one button, cancelling runs the OK callback; it is called without a
                // null check.
                view.alertOkButtonCallback.call();

                cancelled = true ;
                
                UiView.AlertScreenOk.requestHide( null );
            }

			return cancelled ;
		}
	}
}

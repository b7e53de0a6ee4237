/*
 * Sends player feedback from the FeedbackView to the account service and reports the outcome. A
 * send request reads the mood, message and e-mail from the view, shows a progress dialog and runs
 * the request through execAsync. The completion path keeps the dialog up for at least the view's
 * minimum delay, then shows an error or success alert and tells the view whether sending
 * succeeded.
 */
using UnityEngine;

using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;

using AOT.Account;
using AOT.Gui;

using RalroTix.Gui;

using Random = System.Random;

using flash.net;

namespace AOT.Mediators
{
	public class FeedbackMediator : UiMediator
	{
		public FeedbackMediator() : base(NAME)
		{
		}

		//================================================================================
		// consts
		//--------------------------------------------------------------------------------
		public const string NAME 				= "FeedbackMediator";
		
		/// <summary>
		/// SHOW data with this value opens the view with showFromUiView left false.
		/// </summary>
		public const string DISABLE_LAYOUT_HANDLING	= "DISABLE_LAYOUT_HANDLING";
		
		//================================================================================
		// variables
		//--------------------------------------------------------------------------------
		float startSendTime;

		
		//================================================================================
		// private methods
		//--------------------------------------------------------------------------------

		private FeedbackView									view				{ get { return (FeedbackView)viewComponent; } }
		

		//================================================================================
		// public methods
		//--------------------------------------------------------------------------------
		
		public override void onRegister()
		{
			base.onRegister();
            // Subscribed on registration and removed in onRemove, so send requests are handled
            // only while the mediator is registered.
            view.sendFeedbackRequested                                            += this.onSendFeedbackRequested;
        }
		
		public override void onRemove()
		{
            view.sendFeedbackRequested                                            -= this.onSendFeedbackRequested;
			
			base.onRemove();
		}


        protected override void handleUiNotification( UiNotification n )
        {
            switch ( n.type )
            {
                case UiNotification.Type.SHOW:
                    view.showFromUiView = true;
                    string action = n.data as string;
                    if(action == DISABLE_LAYOUT_HANDLING)
                    {
                        view.showFromUiView = false;
                    }
                    view.show();
                    break;

                case UiNotification.Type.HIDE:
                    view.hide();
                    break;
            }
        }

		private void onSendFeedbackRequested()
		{
			string mood = getMood();
			string message = view.feedbackInput.text;
			string email = view.emailInput.text;
			
			startSendFeedback();

			// A one-element array shares the result between the work callback that fills it and
			// the completion callback that reads it.
			MobileAuthGiveFeedback[] feedback = new MobileAuthGiveFeedback[1];
			URLEnvironment.execAsync(
								()=> { 
									feedback[0] = new MobileAuthAccount().giveFeedback(mood, message, email); 
								}, 									
								()=> { 
									endSendFeedback(feedback[0].result, feedback[0].response); 
								});
		}

		private string getMood()
		{
			// The first checked box wins, in the order happy, neutral, sad; if none is checked the
			// mood is "unknown".
			if (view.moodHappy.isChecked)
			{
				return "happy";
			}
			else if (view.moodNeutral.isChecked)
			{
				return "neutral";
			}
			else if (view.moodSad.isChecked)
			{
				return "sad";
			}
			
			return "unknown";
		}

		private void startSendFeedback()
		{
			// Unscaled time, so the minimum delay holds whatever the time scale is.
			startSendTime = Time.unscaledTime;
			ProgressUtil.showProgressDialog(com.alvoria.anno.gui.ApplicationFacade.MSG_CONTACTING_SERVER);
		}

		private void endSendFeedback( MobileAuthResult result, MobileAuthGiveFeedbackResponse response )
		{
			float elapsedTime = Time.unscaledTime - startSendTime;

			// Pads the wait up to minDelayTimeForResponse: with a 2 s minimum and 0.5 s elapsed,
			// the result shows after another 1.5 s, while a slower reply shows at once.
			float delay = view.minDelayTimeForResponse - elapsedTime;
			
			if (delay > 0)
			{
				RalroTix.E.execWithDelay(delay, 
											()=>{	endSendFeedbackNoDelay(result, response); }
											);
			}
			else
			{
				endSendFeedbackNoDelay(result, response);
			}
		}

		private void endSendFeedbackNoDelay( MobileAuthResult result, MobileAuthGiveFeedbackResponse response )
		{
			ProgressUtil.hideProgressDialog();

			string title = LocaManager.instance.getText("LAB", "sendfeedback");

			// A server-side error code is checked before the transport result, and each failure
			// ends with endSendFeedback(false).
			if(response != null && response.error != null)
			{
				RalroTix.Error.ErrorMsg error = new RalroTix.Error.ErrorMsg(response.error.getCode());
				AlertScreenOkData alertData = new AlertScreenOkData( title, error.msg, error.buttonText);
				AOT.Gui.UiViewExtensions.requestShow(UiView.ALERT_SCREEN_OK, alertData);
			}
			else if(!result.ok)
			{
				AlertScreenOkData alertData = new AlertScreenOkData( result.error.code);
				AOT.Gui.UiViewExtensions.requestShow(UiView.ALERT_SCREEN_OK, alertData);
			}
			else
			{
				// The success alert is shown only when the view has no successMessageExpander.
				if(view.successMessageExpander == null)
				{
					string feedbackSuccess = LocaManager.instance.getText("LAB", "feedback_success");
					string ok = LocaManager.instance.getText("LAB", "ok");
					
					AlertScreenOkData alertData = new AlertScreenOkData( title, feedbackSuccess, ok );

					AOT.Gui.UiViewExtensions.requestShow(UiView.ALERT_SCREEN_OK, alertData);

				}
			
				view.endSendFeedback(true);
				return;
			}
			
			view.endSendFeedback(false);
		}
    }
}

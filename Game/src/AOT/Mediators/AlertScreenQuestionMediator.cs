/*
 * Drives the Yes/No alert view. A show request carrying AlertScreenQuestionData passes the data's
 * texts, costs and both click handlers to the view, then shows it. doCancel runs the view's stored
 * No callback and then requests that the question alert be hidden.
 */
using RalroTix.Error;
using AOT.Gui;
using PureMVC.Interfaces;
using UnityEngine;
using com.alvoria.anno;

namespace AOT.Mediators
{
    /// <summary>
    /// Mediator for alert screens, with a Yes/No option
    /// </summary>
    public class AlertScreenQuestionMediator : AlertBaseMediator
    {
        public const string NAME = "AlertScreenQuestionMediator";

        /// <summary>Constructor.</summary>
        public AlertScreenQuestionMediator() : base(AlertScreenQuestionMediator.NAME) {}

        /// <summary>
        /// The view instance for this mediator
        /// </summary>
        private AlertScreenQuestionView view
        {
            get
            {
                return (AlertScreenQuestionView) viewComponent;
            }
        }

        protected override void showAlert (object data)
        {
            // Any other body type gives null here, so such a request neither configures nor shows
            // the view.
            var alertData = data as AlertScreenQuestionData;

            if (alertData != null)
            {
                view.setupAlert (alertData.title, alertData.message, alertData.buttonYesText, alertData.buttonNoText, alertData.costs,  alertData.clickHandlerYes, alertData.clickHandlerNo);

                view.show();
            }
        }

        protected override void hideAlert ()
        {
            view.hide();
        }

        public void doCancel()
        {
            // A cancel with no No callback skips straight to the hide request.
            if (view.alertNoButtonCallback != null)
            {
                view.alertNoButtonCallback.call();
            }
            
            UiViewExtensions.requestHide (RalroTix.Gui.UiView.ALERTSCREENQUESTION);
        }
    }
}

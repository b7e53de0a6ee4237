/*
 * Shows the chapter screen when a chapter is reached. On "ChapterUp" the running quest is stored
 * in the view and a show request is sent without data. The same non-null quest object arriving
 * twice in a row is ignored. Showing the screen disables zoom, and hiding it re-enables zoom.
 */
using System.Collections.Generic;
using flash.display;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;
using com.alvoria.anno.quest;
using com.alvoria.anno.gui;
using AOT.Gui;
using RalroTix.Gui;

namespace AOT.Mediators
{
    public class ChapterScreenMediator : UiMediator
    {
        new public const string NAME = "ChapterScreenMediator";

        /// <summary>
        /// Remembered so that a repeated notification for the same quest object does not show the
        /// screen again.
        /// </summary>
        private RunningQuestVO mLastRequestedChapter;

        public ChapterScreenMediator()
            : base(NAME, new List<string> { "ChapterUp" })
        {
        }

        private ChapterScreenView view { get { return (ChapterScreenView)viewComponent; } }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case "ChapterUp":
                    RequestShow(n.body as RunningQuestVO);
                    break;
            }
        }

        private void RequestShow(RunningQuestVO questVO)
        {
            // Compared by reference. A null quest is never skipped and clears the remembered one.
            // Example: quests A, A, B, A show the screen three times, because only the second A is
            // dropped.
            if (questVO != null && ReferenceEquals(mLastRequestedChapter, questVO)) return;

            mLastRequestedChapter = questVO;
            view.currentQuest = questVO;

            UiView.ChapterScreen.requestShow(null);
        }

        protected override void handleUiNotification(AOT.Gui.UiNotification n)
        {
            switch (n.type)
            {
                case AOT.Gui.UiNotification.Type.SHOW: {
                    InputGameInterface.enableZoom = false;
                    view.show();
                } break;

                case AOT.Gui.UiNotification.Type.HIDE: {
                    InputGameInterface.enableZoom = true;
                    view.hide();
                } break;
            }
        }
    }
}

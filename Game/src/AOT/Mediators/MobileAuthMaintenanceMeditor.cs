/*
 * Polls the auth server for a scheduled shutdown of the current game world once startup finishes.
 * As the shutdown nears, it shows an alert with the shutdown date at falling intervals. start
 * builds a checker for the configured auth host and world id plus a CheckTimes, then runs a
 * coroutine that launches a check every 20 seconds. stop clears both fields. The coroutine and
 * each pending callback compare their own checker and times with the fields, so a stopped or
 * replaced run ends its loop and drops late results.
 */
namespace AOT.Mediators
{
    using System;
    using AOT.Account;
    using AOT.Gui;
    using flash.net;
    using RalroTix;
    using RalroTix.Error;
    using RalroTix.Gui;
    using RalroTix.Resources;
    using mx.core;
    using PureMVC.Interfaces;
    using UnityEngine;
    using System.Collections;

    using FastMediator = PureMVC.Patterns.Mediator;

    public class MobileAuthMaintenanceMeditor : BaseMediator
    {
        public const string NAME = "MobileAuthMaintenanceMeditor";

        /// <summary>
        /// Together with mTimes, this marks the current polling run; both are null after stop.
        /// </summary>
        private MobileAuthMaintenanceChecker mChecker;
        private CheckTimes mTimes;

        public MobileAuthMaintenanceMeditor()
            : base(new string[]
                       {
                           Notifications.STARTUP_FINISHED,
                           Notifications.TEARDOWN,
                           Notifications.ON_APPLICATION_QUIT,
                           Notifications.APP_ON_DESTROY,
                       })
        {
            this.name = NAME;
        }

        /// <summary>
        /// One WaitForSeconds instance is reused for every yield and sets the 20-second poll
        /// interval.
        /// </summary>
        private static readonly object WAIT_TIMEOUT = new WaitForSeconds(20);

        //==========================================================================================
        //--<public implementation>------------------------------------------------------------------

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case Notifications.TEARDOWN:
                case Notifications.ON_APPLICATION_QUIT:
                case Notifications.APP_ON_DESTROY:
                    stop();
                    break;
                case Notifications.STARTUP_FINISHED:
                    start();
                    break;
            }
        }

        //--</public implementation>-----------------------------------------------------------------
        //==========================================================================================

        private void stop()
        {
            mChecker = null;
            mTimes = null;
        }

        private void start()
        {
            //get necessary informations
            String host = Definitions.instance.annoAuthUrl;
            String gameworld = FlexGlobals.topLevelApplication.parameters.worldid;

            // Polling starts only when both the auth host and the world id have characters.
            if (host.hasChars() && gameworld.hasChars())
            {
                startMaintenanceChecker(host, gameworld);
            }
        }

        private void startMaintenanceChecker(String host, String gameworld)
        {
            mChecker = new MobileAuthMaintenanceChecker(host, gameworld);
            mTimes = new CheckTimes();

            // The coroutine receives the objects just created, so it can later tell that it has
            // been superseded.
            E.startCoroutine(pollShutdowns(mChecker, mTimes));
        }

        private IEnumerator pollShutdowns(MobileAuthMaintenanceChecker checker, CheckTimes times)
        {
            // Validity is checked before each poll, so a stopped or replaced run ends within one
            // interval. The first poll runs at once, with no initial wait.
            while (isValidChecker(checker, times))
            {
                pollShutdownAsync(checker, times);
                yield return WAIT_TIMEOUT;
            }
        }

        private void pollShutdownAsync(MobileAuthMaintenanceChecker checker, CheckTimes times)
        {
            DateTime date = new DateTime();
            bool shutdown = false;

            // Both lambdas capture the same locals: the first writes shutdown and date, and the
            // second hands them to handleShutdown.
            URLEnvironment.execAsync(() =>
                                     { shutdown = checker.checkForShutdown(out date); },
                                     () =>
                                     { handleShutdown(shutdown, date, checker, times); });
        }

        private void handleShutdown(bool shutdown, DateTime future, MobileAuthMaintenanceChecker checker, CheckTimes times)
        {
            // A result is ignored if its run was stopped or replaced while the check was in
            // flight.
            if (isValidChecker(checker, times))
            {
                if (shutdown)
                {
                    DateTime now = DateTime.Now;

                    // The warning decision uses the same now that then advances the threshold, so
                    // one poll cannot both skip and consume a threshold.
                    if (times.shallWarn(future, now))
                    {
                        showShutdownAlertScreen(future);
                    }
                    times.determineNextWarningTime(future, now);
                }
                else
                {
                    // With no shutdown announced, the thresholds start over, and a later
                    // announcement warns at once.
                    times.reset();
                }
            }
        }

        private bool isValidChecker(MobileAuthMaintenanceChecker checker, CheckTimes times)
        {
            return (mChecker == checker) && (mTimes == times);
        }

        private static void showShutdownAlertScreen(DateTime date)
        {
            String dateStr = date.ToShortDateString() + " " + date.ToShortTimeString();
            var errMsg = new ErrorMsg(ErrorCode.GROUND_SHUTDOWN, dateStr);
            var data = new AlertScreenOkData(errMsg, null);
            UiView.ALERT_SCREEN.requestShow(data);
        }

        //==========================================================================================
        //--<class>---------------------------------------------------------------------------------

        public class CheckTimes
        {
            /// <summary>
            /// Thresholds are in minutes and descending. The trailing 0 never counts as reached,
            /// which ends the loop in determineNextWarningTime and keeps the index inside the
            /// array; arrays given to the other constructor need a 0 for the same reason.
            /// </summary>
            private static readonly int[] MINUTES = new int[] { 60, 30, 15, 10, 5, 4, 3, 2, 1, 0 };

            private readonly int[] mMinutes;

            private int mMinutesIndex;
            /// <summary>
            /// False until the first announced shutdown is handled. While it is false, shallWarn
            /// returns true regardless of the time left.
            /// </summary>
            private bool mFirstWarning;

            public CheckTimes()
                : this(MINUTES)
            {
            }

            public CheckTimes(int[] minutes)
            {
                mMinutes = minutes;
            }

            public void reset()
            {
                mFirstWarning = false;
                mMinutesIndex = 0;
            }

            /// <summary>
            /// The index advances past every threshold the remaining time already falls under.
            /// Example: 25 minutes left passes 60 and 30 and stops at 15. The next warning comes at
            /// 15 minutes or less; at 14 minutes it warns and then moves to 10.
            /// </summary>
            public void determineNextWarningTime(DateTime future, DateTime now)
            {
                mFirstWarning = true;

                while (hasReachedCurrentMinutes(future, now))
                {
                    mMinutesIndex++;
                }
            }

            public bool shallWarn(DateTime future, DateTime now)
            {
                return !mFirstWarning || hasReachedCurrentMinutes(future, now);
            }

            private bool hasReachedCurrentMinutes(DateTime future, DateTime now)
            {
                // The remaining minutes are future minus now. Once the index sits on 0, no further
                // warning is given.
                return (currentMinutes != 0) && (future - now).TotalMinutes <= currentMinutes;
            }

            private int currentMinutes
            {
                get
                {
                    return mMinutes[mMinutesIndex];
                }
            }

            public override String ToString()
            {
                return String.Format("<first={0} {1}min>", E.toString(mFirstWarning), currentMinutes);
            }
        }

        //--</class>--------------------------------------------------------------------------------
        //==========================================================================================
    }
}

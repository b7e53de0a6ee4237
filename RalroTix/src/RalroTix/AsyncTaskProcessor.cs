/*
 * Runs queued Action delegates one at a time, in the order they were added, on one dedicated
 * worker thread. add enqueues under a lock on the queue and signals a ManualResetEvent. The worker
 * wakes on that signal or every 100 ms and runs each queued task before removing it, then resets
 * the event. stop clears the active flag and waits up to 7 seconds for the worker, aborting it if
 * it is still running. It then discards pending tasks. A task may add further tasks; they run
 * after those already queued.
 */
using System.Threading;
using System.Collections.Generic;
using System;
using RalroTix.Logging;


namespace RalroTix
{
    /** 順序実行を解決するためのスレッドを持つタスクプロセッサです。
    
        usage:
        --------
        ``cs
        // オブジェクトを生成する
        AsyncTaskProcessor jobs = new AsyncTaskProcessor();

        // ブロック実行するタスクを登録する。
        jobs.add( () =>
        {
            ...
        });

        // タスク登録の下流で他のタスクを登録しても良い。
        jobs.add( () =>
        {
           ...
           jobs.add( () =>
           {
              ...
           });
        });
        ``
    */
    public class AsyncTaskProcessor
    {
        /// <summary>
        /// This timeout limits how long the worker takes to notice stop, or a task whose signal was
        /// cleared by Reset.
        /// </summary>
        private const int WAIT_TIMEOUT_IN_MILLISECONDS = 100;
        private const int JOIN_TIMEOUT_IN_MILLISECONDS = 1000 * 7;

        private const LogLevel TRACE =LogLevel.TRACE;
        private const LogLevel DEBUG =LogLevel.DEBUG;
        private const LogLevel INFO =LogLevel.INFO;
        private const LogLevel WARN =LogLevel.WARN;
        private const LogLevel ERROR =LogLevel.ERROR;
        private const string TASK="TASK";
        private const string NO_ARGS="[{0}] AsyncTaskProcessor.{1}()";
        private const string ONE_ARG="[{0}] AsyncTaskProcessor.{1}({2})";
        private const string X_ONE_ARG="[{0}] AsyncTaskProcessor.{1}(): {2}";


#region public

        /**
          スレッド名を指定して初期化し、スレッドを開始する。
        */
        public AsyncTaskProcessor( string threadName = null )
        {
            mThreadName = threadName;
            start();
        }

        /**
          スレッドを開始する。
        */
        public void start()
        {
            // Calling start again while active does nothing. After stop, it creates a fresh thread
            // that reuses the same queue and event.
            if( mIsActive ) return;
            mIsActive = true;

            mWorkerThread = createThread();
            mWorkerThread.Start();

            log( INFO, "start" );
        }

        private Thread createThread()
        {
            var thread = new Thread( run);
            if( E.hasChars( mThreadName ) ) thread.Name = mThreadName;

            return thread;
        }

        /**
          スレッドを終了する。
        */
        public void stop()
        {
            if( ! mIsActive ) return;
            mIsActive = false;

            // The thread is joined before the queue is cleared, so tasks added while stopping are
            // discarded. Tasks added after stop returns stay queued until start runs again.
            stopThread();
            lock( mTasks ) mTasks.Clear(); // クリアした時点でアクション呼び出し動作を放棄する。

            log( INFO, "stop" );
        }

        private void stopThread()
        {
            try
            {
                // If a task runs longer than the join timeout, the thread is aborted. Any
                // exception from Join or Abort is logged rather than rethrown.
                if( ! mWorkerThread.Join( JOIN_TIMEOUT_IN_MILLISECONDS ) )
                {
                    xlog( WARN, "abort" );
                    mWorkerThread.Abort();
                }
            }
            catch( Exception ex)
            {
                xlog( ERROR, "stopThread", ex );
            }
        }


        /**
          タスクがあれば、返す。
        */
        public bool hasTasks()
        {
            // Also true while the current task is running, because a task stays in the queue until
            // it finishes.
            lock( mTasks ) return F.any( mTasks );
        }


        /** Action タスクを追加する。
        */
        public void add( Action action )
        {
            log( TRACE, "add", action );
            lock( mTasks )
            {
                mTasks.Enqueue( action );
            }

            // Set is called after the lock is released; the event stays signaled until the worker
            // resets it.
            mEvent.Set();
        }

#endregion


#region private

        /**
            スレッド処理中身
        */
        private void run()
        {
            try
            {
                while( mIsActive )
                {
                    // Returns on a signal or after the timeout; either way the queue is checked,
                    // so waking is never tied to a particular add.
                    mEvent.WaitOne( WAIT_TIMEOUT_IN_MILLISECONDS );

                    Action pickTask;
                    // Each task is peeked rather than dequeued, so it remains in the queue while
                    // it runs.
                    while( ( pickTask=peek() ) != null )
                    {
                        execute( pickTask );
                        dequeue();
                    }

                    // An add that signals between the last empty peek and this Reset loses its
                    // signal. Its task then runs at the next timeout.
                    mEvent.Reset();
                }
            }
            catch( ThreadAbortException )
            {
                xlog( WARN, "run","ABORTED" );
            }
            catch( Exception ex )
            {
                xlog( ERROR, "run", ex );
            }
        }

        private Action peek()
        {
            lock( mTasks ) return F.any( mTasks ) ? mTasks.Peek() : null;
        }

        private void dequeue()
        {
            lock( mTasks )
            {
                // Guarded because stop may have cleared the queue while the task was running.
                if( F.any( mTasks ) )
                {
                    mTasks.Dequeue();
                }
            }
        }

        private void execute( Action task )
        {
            try
            {
                log( DEBUG, "execute", task );
                task();
            }
            catch( ThreadAbortException )
            {
                // An abort is rethrown so it reaches run's handler and ends the loop. Other
                // exceptions are only logged, so the failing task is still dequeued and the worker
                // continues.
                throw;
            }
            catch( Exception ex )
            {
                xlog( ERROR, "execute", ex );
            }
        }

        // ログ出力 (thread-name, function-name)
        private void log( LogLevel level, string funcname )
        {
        }
        private void xlog( LogLevel level, string funcname )
        {
            Log.xlog( level, TASK, NO_ARGS, mThreadName, funcname );
        }

        // ログ出力 (thread-name, function-name, argument)
        private void log( LogLevel level, string funcname, object arg )
        {
        }
        private void xlog( LogLevel level, string funcname, object arg )
        {
            Log.xlog( level, TASK, X_ONE_ARG, mThreadName, funcname, str(arg) );
        }


        /// <summary>
        /// Passes Action arguments through E.toString and returns other values unchanged.
        /// </summary>
        private static object str( object arg )
        {
            return arg is Action ? E.toString( (Action) ( arg ) ) : arg;
        }
#endregion



#region private var

        // スレッド停止用フラグ
        private volatile bool mIsActive;

        /// <summary>
        /// Also serves as the lock object for every queue access from both threads.
        /// </summary>
        private readonly Queue<Action> mTasks = new Queue<Action>( 10 );


        // ワーカースレッド
        private Thread mWorkerThread;

        private readonly ManualResetEvent mEvent = new ManualResetEvent( false );
        private readonly string mThreadName;
#endregion
    }
}

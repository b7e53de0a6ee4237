/*
 * Runs the loading-resource reload at most once per process, using the static isReloaded flag.
 * After the reload, or when it is skipped, it frees memory and signals CONTINUE.
 */
using RalroTix;
using RalroTix.FSM;

namespace AOT.Commands
{
    public class ReloadLoadingResource : GcState, IState
    {
        public static bool isReloaded = false;

        private IFSM mFsm;

        public ReloadLoadingResource()
        {
        }

        public void enter(IFSM fsm, object obj)
        {
            bool reloading = false;
            this.mFsm = fsm;
            if (!isReloaded)
            {

                // When no ReloadLoadingBehaviour instance exists, nothing is reloaded and finished
                // runs right away.
                ReloadLoadingBehaviour monoBehaviour = ReloadLoadingBehaviour.instance;
                if (monoBehaviour != null)
                {
                    monoBehaviour.doReload(finished);
                    reloading = true;
                }
            }

            // This covers both the already-reloaded case and the missing-behaviour case. In both,
            // finished runs synchronously inside enter.
            if (!reloading)
            {
                finished();
            }

        }

        public string name()
        {
            return "ReloadLoadingResource";
        }
        
        /// <summary>
        /// Sets isReloaded even on the skip path, so a missing behaviour also counts as reloaded
        /// for later entries.
        /// </summary>
        private void finished()
        {
            isReloaded = true;
            Memory.freeUp();
            this.mFsm.signal(TransitionSignal.CONTINUE);
        }
        
    }
}

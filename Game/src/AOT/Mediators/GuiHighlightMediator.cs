/*
 * Drives one tutorial highlight chain at a time from six commands. Chains come from the
 * HighlightLookup singleton, found by the quest's guiHighlighting name. The active chain is asked
 * for again on each command rather than stored here. Every step call on a chain returns a
 * HighlightItem whose fallback text, when present, goes out as UPDATE_DYNAMIC_ADVISOR_TEXT. Stop
 * and finish act only when the chain's id is the quest's id, which start sets.
 */
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    /// <summary>
    /// Runs the tutorial pointers: a quest with a highlighting starts its chain of highlighted
    /// interface elements, the player's clicks step it on, and the chain ends with the quest. A
    /// step that names an advisor text shows it in the dynamic advisor.
    /// </summary>
    public class GuiHighlightMediator : BaseMediator
    {
        public const string NAME = "GuiHighlightMediator";

        public GuiHighlightMediator()
            : base(HighlightCommand.START, HighlightCommand.STOP, HighlightCommand.RESTART,
                   HighlightCommand.NEXT, HighlightCommand.PREVIOUS, HighlightCommand.FINISH)
        {
            // The base constructor here takes only notification names, so the name that
            // retrieveMediator looks up is set afterwards.
            name = NAME;
        }

        private static HighlightLookup lookup
        {
            get { return HighlightLookup.instance; }
        }

        public override void onRegister()
        {
            // Every handler reads HighlightLookup.instance, so a lookup is created and initialised
            // here when none exists yet; an existing one is kept.
            if (HighlightLookup.instance == null)
            {
                new HighlightLookup().init();
            }
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case HighlightCommand.START:
                    start(n.body as QuestGVO);
                    break;
                case HighlightCommand.STOP:
                    stop(n.body as QuestGVO);
                    break;
                case HighlightCommand.FINISH:
                    finish(n.body as QuestGVO);
                    break;
                case HighlightCommand.RESTART:
                    // Restarts the active chain from its start without checking which quest owns
                    // it.
                    var active = lookup.getActiveChain();
                    if (active != null)
                    {
                        showAdvisorText(active.start());
                    }
                    break;
                case HighlightCommand.NEXT:
                    // A HighlightChain body names the chain to step; any other body falls back to
                    // the active chain. A chain that is no longer active ignores the step.
                    var chain = n.body as HighlightChain ?? lookup.getActiveChain();
                    if (chain != null && chain.active)
                    {
                        showAdvisorText(chain.next());
                    }
                    break;
                case HighlightCommand.PREVIOUS:
                    var current = lookup.getActiveChain();
                    if (current != null)
                    {
                        showAdvisorText(current.previous());
                    }
                    break;
            }
        }

        /// <summary>
        /// Only one chain runs: another one still running stops first. The chain covers the
        /// quest's conditions that are not met yet.
        /// </summary>
        private void start(QuestGVO quest)
        {
            var chain = chainOf(quest);
            // chainOf returns null for a null quest, so quest is non-null by the time
            // showHighlight runs.
            if (chain == null || !quest.showHighlight())
            {
                return;
            }
            var active = lookup.getActiveChain();
            // Starting the chain that is already active skips stop and simply restarts it with the
            // new parameters.
            if (active != null && active != chain)
            {
                active.stop();
            }
            // Parameters come before start, so the chain starts with this quest's id and the
            // indices of its unmet conditions.
            chain.setParameters(quest.id, quest.getIndicesOfPendingConditions());
            showAdvisorText(chain.start());
        }

        private static void stop(QuestGVO quest)
        {
            var chain = chainOf(quest);
            // The id check keeps a quest from stopping the same chain while another quest owns it.
            if (chain != null && chain.active && chain.id == quest.id)
            {
                chain.stop();
            }
        }

        private void finish(QuestGVO quest)
        {
            var chain = chainOf(quest);
            // Unlike stop, finish does not require the chain to be active.
            if (chain != null && chain.id == quest.id)
            {
                showAdvisorText(chain.finish());
            }
        }

        private static HighlightChain chainOf(QuestGVO quest)
        {
            return quest != null && quest.hasGuiHighlighting() ? lookup.getChainByName(quest.guiHighlighting) : null;
        }

        private void showAdvisorText(HighlightItem item)
        {
            // A null item, or one without fallback text, sends nothing and leaves the advisor text
            // as it was.
            if (item != null && !string.IsNullOrEmpty(item.locaFallback))
            {
                sendNotification(HighlightCommand.UPDATE_DYNAMIC_ADVISOR_TEXT, item.locaFallback);
            }
        }
    }
}

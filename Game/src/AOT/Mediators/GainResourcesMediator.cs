/*
 * Turns seven gain notifications into calls on the animation view: each body is cast to the type
 * the matching view method takes, handed to the view, and then the view is shown. Screen positions
 * live in a static dictionary that outlives any mediator. registerGainPosition writes to it and
 * also forwards to the registered mediator's view. onRegister replays every stored position into
 * the view, so markers reach the view whether they register before or after the mediator.
 */
using System.Collections.Generic;

using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.quest;
using PureMVC.Interfaces;
using UnityEngine;

namespace AOT.Mediators
{
    /// <summary>
    /// Plays the gained-resources animation for whatever the player gains (quest rewards, level
    /// up, inventory and shop items, items from and for buildings). The screen positions the
    /// animations fly between are registered once by markers in the interface, also before the
    /// animation view exists.
    /// </summary>
    public class GainResourcesMediator : UiMediator
    {
        public const string NAME = "GainResourcesMediator";

        /// <summary>
        /// One entry per position type: a later registration for the same type replaces the earlier
        /// one, both here and in the replay.
        /// </summary>
        private static readonly Dictionary<GainResourcesView.GainPositionType, Vector3> sPositions =
            new Dictionary<GainResourcesView.GainPositionType, Vector3>();

        public GainResourcesMediator()
            : base(NAME, new List<string> {
                GainResourcesCommand.QUEST,
                GainResourcesCommand.LEVELUP,
                GainResourcesCommand.INVENTORY,
                GainResourcesCommand.SHOP,
                GainResourcesCommand.TO_BUILDING,
                GainResourcesCommand.FROM_BUILDING,
                GainResourcesCommand.FROM_ITEM_PRODUCER })
        {
        }

        private GainResourcesView view
        {
            get { return (GainResourcesView)viewComponent; }
        }

        public static void registerGainPosition(GainResourcesView.GainPositionType positionType, Vector3 position)
        {
            sPositions[positionType] = position;
            // When no GainResourcesMediator is registered under NAME, the cast yields null and the
            // position waits in the dictionary for onRegister.
            var mediator = ApplicationFacade.instance.retrieveMediator(NAME) as GainResourcesMediator;
            if (mediator != null)
            {
                mediator.view.registerGainPosition(positionType, position);
            }
        }

        public override void onRegister()
        {
            base.onRegister();
            // Positions are replayed in the dictionary's enumeration order. With any position
            // stored, viewComponent must already be set here, or the call on view fails.
            foreach (var position in sPositions)
            {
                view.registerGainPosition(position.Key, position.Value);
            }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case GainResourcesCommand.QUEST:
                    // The as casts give null for a body of another type, and that null is passed
                    // on to the view as it is.
                    view.onGainFromQuest(n.body as QuestGVO);
                    break;
                case GainResourcesCommand.LEVELUP:
                    var levelUp = n.body as RunningQuestVO;
                    // Only the level-up case checks its body: a missing or mistyped one returns
                    // before show, so nothing is handed over or shown.
                    if (levelUp == null)
                    {
                        return;
                    }
                    view.onGainFromLevelUp(levelUp);
                    break;
                case GainResourcesCommand.INVENTORY:
                    view.onGainFromInventory(n.body as ItemGVO);
                    break;
                case GainResourcesCommand.SHOP:
                    view.onGainFromShop(n.body as ShopItemGVO);
                    break;
                case GainResourcesCommand.TO_BUILDING:
                    view.onUseItemsOnBuilding(n.body as ItemGVO);
                    break;
                case GainResourcesCommand.FROM_BUILDING:
                    view.onGainFromBuilding(n.body as ItemGVO);
                    break;
                case GainResourcesCommand.FROM_ITEM_PRODUCER:
                    view.onGainFromItemProducer(n.body as ItemGVO);
                    break;
                default:
                    // Any other notification returns before show and leaves the view as it was.
                    return;
            }
            // The view plays its queue once the interface allows it and hides itself when done.
            view.show();
        }
    }
}

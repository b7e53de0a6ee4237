/*
 * Turns UI-value achievements into states for interface elements held in the
 * ExpandingInterfaceProxy. Each achievement notification is passed on through execNextFrame, and
 * each achievement name is split into a prefix (ResourceBar or WareHouseChain), an identifier and
 * a Hidden, Visible or Enabled suffix. A ResourceBar identifier names one UI resource directly. A
 * WareHouseChain identifier is looked up in the global warehouse chains and stands for a page of
 * up to five good names, each of which gets the state. When any change counts as an update,
 * IslandGoodsChanged and ExpandingInterfacesUpdated are sent.
 */
using System.Collections.Generic;

using UnityEngine;

using flash.net;
using PureMVC.Interfaces;

using com.alvoria.anno.achievement;
using com.alvoria.anno.component;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.good;

using AOT.Mediators;
using AOT.Views;

namespace AOT.Mediators
{
	public class ExpandingInterfaceMediator : BaseMediator
	{
		/// <summary>
		/// Looked up from the facade on every access and not cached; the as-cast gives null if
		/// nothing of this type is registered under that name.
		/// </summary>
		public static ExpandingInterfaceProxy UiStateProxy {
			get {
				return (ApplicationFacade.getInstance().retrieveProxy("ExpandingInterfaceProxy")) as ExpandingInterfaceProxy;
			}
		}

		public const string NAME = "ExpandingInterfaceMediator";
		
		/// <summary>
		/// Number of good names per warehouse-chain page; a group of 12 goods becomes pages of 5, 5
		/// and 2.
		/// </summary>
		private const int MAX_CHAIN_GOODS_SIZE = 5;
		
		/// <summary>
		/// State values handed to ExpandingInterfaceProxy.setState; checkAchievementFor starts from
		/// HIDDEN.
		/// </summary>
		public const int HIDDEN				= -1;
		public const int VISIBLE			=  0;
		public const int ENABLED			=  1;
		
		private const string HIDDEN_POST_FIX 	= "Hidden";
		private const string VISIBLE_POST_FIX 	= "Visible";
		private const string ENABLED_POST_FIX 	= "Enabled";

		private const string RESOURCEBAR 		= "ResourceBar";
		private const string WAREHOUSECHAIN 	= "WareHouseChain";

		/// <summary>
		/// Built once by tryGenerateGoodArrayStructure: one entry per goods group, each a list of
		/// pages of good names. checkWareHouseChain indexes it as mPages[i][j] with the indices of
		/// wareHouseChains, so group i and page j must line up with chain i and entry j.
		/// </summary>
		private List<List<List<string>>> mPages;

		public ExpandingInterfaceMediator() : base(new string[] { "AchievementListChanged", "AchievementGained" })
		{
			name = ExpandingInterfaceMediator.NAME;
		}

		private static GoodsProxy goodsProxy {
			get {
				return GoodsProxy.getInstance ();
			}
		}
		private static GoodsContainerVO goodsContainer {
			get {
				return goodsProxy.getIslandGoodsContainer ();
			}
		}

        /// <summary>
        /// Hands the work to doHandleNotification through execNextFrame instead of doing it inside
        /// this call; the closure captures the notification.
        /// </summary>
        public override void handleNotification( INotification n )
        {
            RalroTix.E.execNextFrame( () =>
            {
                this.doHandleNotification( n );
            } );
        }

        void doHandleNotification( INotification n )
        {
            var doNotifications = false;
            switch ( n.name )
            {
                case "AchievementGained":
                    var achievement = n.body as IAnnoAchievement;
                    doNotifications = this.checkAchievement( achievement );
                    break;

                case "AchievementListChanged":
                    var achievements = n.body as flash.Vector< ComponentVO >;
                    if ( achievements != null )
                    {
                        foreach ( AchievementVO listedAchievement in achievements )
                        {
                            // The check comes first so every achievement in the list is applied;
                            // with the operands swapped, || would skip the rest once one had
                            // updated.
                            doNotifications = this.checkAchievement( listedAchievement ) || doNotifications;
                        }
                    }
                    break;

                default:
                    break;
            }


            // Both notifications go out at most once per handled notification, however many
            // achievements changed.
            if ( doNotifications )
            {
                ExpandingInterfaceMediator.doNotifications();

            }
        }

        /// <summary>
        /// Only achievements of type UI_VALUE affect the interface; null or any other type gives
        /// false.
        /// </summary>
        bool checkAchievement( IAnnoAchievement achievement )
        {
            var updated = false;
            if ( achievement != null )
            {
                if ( achievement.type == AchievementType.UI_VALUE )
                {
                    updated = this.updateAchievement( achievement.name );
                }
            }

            return updated;
        }


		/// <summary>
		/// Both prefixes are tried on the same name, and the result is true if either the resource
		/// bar or a warehouse chain reported an update.
		/// </summary>
		bool updateAchievement( string achievementName )
		{
			var updated = false;
			if ( achievementName != null )
			{
                var changedResourceBar = false;
                var changedWareHouseChain = false;

                int state;
                string identifier;
                if ( ExpandingInterfaceMediator.checkAchievementFor( achievementName, RESOURCEBAR, out identifier, out state ) )
                {
                    changedResourceBar = ExpandingInterfaceMediator.checkResourceBar( identifier, state );
                }

                if ( ExpandingInterfaceMediator.checkAchievementFor( achievementName, WAREHOUSECHAIN, out identifier, out state ) )
                {
                    changedWareHouseChain = this.checkWareHouseChain( identifier, state );
                }

                updated = changedResourceBar || changedWareHouseChain;
			}

            return updated;
		}

        /// <summary>
        /// Resends the current island goods container, then ExpandingInterfacesUpdated with no
        /// body.
        /// </summary>
        static void doNotifications()
        {
            ApplicationFacade.sendNotification("IslandGoodsChanged", goodsContainer, null);

            ApplicationFacade.sendNotification("ExpandingInterfacesUpdated", null, null);
        }

		/// <summary>
		/// Tries the Hidden, Visible and Enabled suffixes in that order and stops at the first that
		/// yields a non-empty identifier, which also sets state. With no match it returns false,
		/// state stays HIDDEN and identifier is empty.
		/// </summary>
		static bool checkAchievementFor( string achievementName, string prefix, out string identifier, out int state  )
		{
			bool updated = false;
			state = ExpandingInterfaceMediator.HIDDEN;
			if ( ExpandingInterfaceMediator.fitsPredicate( achievementName, prefix, HIDDEN_POST_FIX, out identifier ) )
			{
                state = ExpandingInterfaceMediator.HIDDEN;
                updated = true;
			}
			else if ( ExpandingInterfaceMediator.fitsPredicate( achievementName, prefix, VISIBLE_POST_FIX, out identifier ) )
			{
                state = ExpandingInterfaceMediator.ENABLED;
				updated = true;
			}
			else if ( ExpandingInterfaceMediator.fitsPredicate( achievementName, prefix, ENABLED_POST_FIX, out identifier ) )
			{
                state = ExpandingInterfaceMediator.ENABLED;
				updated = true;
			}
            

			return updated;
		}

        /// <summary>
        /// The state is passed on even when it is HIDDEN, but a hidden result never counts as an
        /// update, so it sends no notifications by itself.
        /// </summary>
        static bool checkResourceBar( string identifier, int state )
        {
            var updated = ExpandingInterfaceMediator.updateIdentifier( identifier, state );
            updated = updated && !( state == ExpandingInterfaceMediator.HIDDEN );

            return updated;
        }

        /// <summary>
        /// Lazy, one-time build of mPages from the global goods groups; once mPages exists, later
        /// calls return at once.
        /// </summary>
        void tryGenerateGoodArrayStructure()
        {
            if ( this.mPages != null )
            {
                return;
            }

            this.mPages = new List<List<List<string>>>();
            var goodsGroups = com.alvoria.anno.@global.goodsGroups;
            foreach ( GoodsGroupInfo goodsGroupInfo in goodsGroups )
            {
                var chain = new List<List<string>>();
                List<string> page = null;
                int goodsCount = goodsGroupInfo.goods.getInternalList().Count;

                for ( var i = 0; i < goodsCount; i += 1 )
                {
                    // Every fifth index closes the current page and opens a new one. For 12 goods,
                    // i = 0, 5 and 10 start pages, and the page begun at 10 is added after the
                    // loop.
                    if ( i % MAX_CHAIN_GOODS_SIZE == 0 )
                    {
                        if ( page != null )
                        {
                            chain.Add( page );
                        }

                        page = new List<string>();
                    }
                    if ( page != null )
                    {
                        page.Add( ExpandingInterfaceMediator.getGoodName( goodsGroupInfo.goods[ i ] ) );
                    }
                }

                chain.Add( page );
                this.mPages.Add( chain );
            }
        }

        /// <summary>
        /// Linear search of the island's goods for the id, skipping null entries.
        /// </summary>
        static string getGoodName( int goodId )
        {
            foreach ( GoodVO good in ExpandingInterfaceMediator.goodsContainer.getGoodsList() )
            {
                if ( good == null )
                {
                    continue;
                }
                if ( good.id == goodId )
                {
                    return good.name;
                }
            }

            // With no matching good, the id itself is returned in invariant digits, so 42 gives
            // "42".
            return goodId.ToString( System.Globalization.CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Finds identifier among the string forms of the global warehouse chain entries; chain i
        /// entry j selects page mPages[i][j], and every name on that page gets the state. Non-array
        /// chains are skipped, the first match ends the search, and no match returns false.
        /// </summary>
        bool checkWareHouseChain( string identifier, int state )
        {
            this.tryGenerateGoodArrayStructure();

			for ( int i = 0 ; i < com.alvoria.anno.@global.wareHouseChains.length ; i++ )
			{
                flash.Array chain = com.alvoria.anno.@global.wareHouseChains[ i ] as flash.Array;
                if ( chain == null )
                {
                    continue;
                }
                for ( var j = 0; j < chain.length; j++ )
                {
                    if ( identifier.Equals( chain[ j ].ToString() ) )
                    {
                        var updated = false;
                        foreach ( string uiIdentifier in mPages[ i ][ j ] )
                        {
                            // This reads as (A && B) || updated: setState runs for every name even
                            // after an earlier success, and only an ENABLED state can make the
                            // chain count as updated.
                            updated = ExpandingInterfaceMediator.updateIdentifier( uiIdentifier, state ) && state == ExpandingInterfaceMediator.ENABLED || updated;
                        }
                        return updated;
                    }
                }
			}

			return false;
		}

		/// <summary>
		/// A name that does not parse as a UiResources value is ignored; otherwise the result is
		/// whatever setState reports.
		/// </summary>
		static bool updateIdentifier( string identifier, int state )
        {
            UiResources uiResource;
            bool updated = false;

            if ( UiResourcesExtensions.parseUiResource( identifier, out uiResource ) )
            {
                updated = UiStateProxy.setState( uiResource, state );
            }

			return updated;
		}


        /// <summary>
        /// Checks that postfix ends achievementName and that the part before it starts with prefix,
        /// returning the rest as identifier. For "ResourceBarWoodVisible" with "Visible",
        /// postfixIdx is 22 - 7 = 15 and the suffix is found at 15. The first 15 characters are
        /// "ResourceBarWood", so the identifier is "Wood".
        /// </summary>
        private static bool fitsPredicate( string achievementName, string prefix, string postfix, out string identifier )
		{
            var postfixIdx = achievementName.Length - postfix.Length;

            // A name shorter than the suffix cannot end with it.
            if ( postfixIdx < 0 )
            {
                identifier = string.Empty;
                return false;
            }

            var postfixAtEnd = achievementName.IndexOf ( postfix, System.StringComparison.Ordinal ) == postfixIdx;
            identifier = postfixAtEnd ? ExpandingInterfaceMediator.extractIdentifier ( achievementName, prefix, postfixIdx ) : string.Empty;
			// An empty identifier, as for a name that is only prefix plus suffix, counts as no
			// match.
			return !RalroTix.E.isNullOrEmpty( identifier );
		}
        
		private static string extractIdentifier( string achievementName, string prefix, int deltaLength )
		{
            string identifier = achievementName.Substring(0, deltaLength);
            // Strips the prefix, or yields empty when the head does not start with it.
            return identifier.StartsWith( prefix ) ? identifier.Remove( 0, prefix.Length ) : string.Empty;
			
		}
    }
}

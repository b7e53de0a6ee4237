/*
 * Keeps the client's view of guilds: the sorted list of all guilds from the last overview, the
 * player's own guild shown as member slots, and the name and tag rules used to check guild names
 * and tags. Requests go to the server through @global.ui.mClientMessages. Replies come back
 * through updateGuildList, setPlayerGuild and updateGuildMember. Each reply rebuilds the matching
 * collection and sends a notification so views can redraw. The player's own guild lives in
 * @global.ui.mPlayerGuild, and playerGuildMemberVO caches the player's own member record.
 * Permission checks for the current player read that cached record.
 */
namespace com.alvoria.anno.gui.model {
	using com.alvoria.anno.cost;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.utils;
	using com.alvoria.anno.gui.view;
	using com.alvoria.anno.gui.view.game.vo;
	using com.alvoria.anno.guild;
	using com.alvoria.anno.integration;
	using mx.collections;
	using PureMVC.Patterns;
	using System;

	using PureMVC.Core;
	using PureMVC.Interfaces;
	using System.Runtime.CompilerServices;

	using com.alvoria.anno.achievement;
	using com.alvoria.anno.building;
	using com.alvoria.anno.communication;
	using com.alvoria.anno.component;
	using com.alvoria.anno.components;
	using com.alvoria.anno.cost;
	using com.alvoria.anno.deposit;
	using com.alvoria.anno.friend;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.good;
	using com.alvoria.anno.guild;
	using com.alvoria.anno.integration;
	using com.alvoria.anno.island;
	using com.alvoria.anno.itemproduction;
	using com.alvoria.anno.monument;
	using com.alvoria.anno.production;
	using com.alvoria.anno.quest;
	using com.alvoria.anno.ship;
	using com.alvoria.anno.sound;
	using com.alvoria.anno.zone;
	using System;
	using System.Collections;
	using System.Runtime.Serialization.Formatters.Binary;

	public class GuildProxy : Proxy {

		public const String NAME = "GuildProxy";
		/// <summary>
		/// Set by the constructor, so getInstance returns null until a GuildProxy has been built
		/// and returns the most recently built one after that.
		/// </summary>
		private static GuildProxy mInstance;
		public ArrayCollection _guilds = new ArrayCollection();
		public ArrayCollection _memberSlots = new ArrayCollection();
		private String mGuildNameCharWhiteList;
		/// <summary>
		/// Set to true when an overview is requested, and set back to false only when
		/// updateGuildList handles the reply.
		/// </summary>
		private bool guildListRequested = false;

		private static readonly LocaManager lm = LocaManager.getInstance();
		private bool mPlayerHasGuildHouse = false;
		/// <summary>
		/// Filled by updateMemberSlot when a member's friendId equals the local playerID, and
		/// cleared only when setPlayerGuild receives null.
		/// </summary>
		public ClientGuildMemberVO playerGuildMemberVO;

		public GuildProxy()
			: base(NAME, new mx.collections.ArrayList()) {
			mInstance = this;

			// sort guilds
			SortField guildNameSortField = new SortField();
			guildNameSortField.name = "name";
			guildNameSortField.numeric = false;

			Sort guildSortOrder = new Sort();
			guildSortOrder.fields = new flash.Array() { guildNameSortField };

			_guilds.sort = guildSortOrder;

			// sort members
			SortField memberTypeSortField = new SortField();
			memberTypeSortField.name = "type";
			memberTypeSortField.numeric = true;

			SortField memberNameSortField = new SortField();
			memberNameSortField.name = "name";
			memberNameSortField.numeric = false;

			Sort memberSortOrder = new Sort();
			memberSortOrder.fields = new flash.Array() { memberTypeSortField, memberNameSortField };

			_memberSlots.sort = memberSortOrder;

			// Settings may not be loaded yet, in which case the whitelist stays null until
			// setPlayerGuild or the setter assigns it.
			if (GameSettingsVO.mSettings != null && GameSettingsVO.mSettings.guildSettings != null) {
				mGuildNameCharWhiteList = GameSettingsVO.mSettings.guildSettings.guildNameLetters;
			}
		}

		public static GuildProxy getInstance() {
			return mInstance;
		}

		public ArrayCollection guilds {
			get { return _guilds; }
		}

		public ArrayCollection memberSlots {
			get { return _memberSlots; }
		}

		/// <summary>
		/// This setter and the getter below are separate properties; only this setter sends
		/// GuildCharWhiteListChanged, while the constructor and setPlayerGuild write the field
		/// without notifying.
		/// </summary>
		public String guildNameCharWhitelist {
			set {
				mGuildNameCharWhiteList = value;
				sendNotification("GuildCharWhiteListChanged");
			}
		}

		public String guildNameCharWhiteList {
			get { return mGuildNameCharWhiteList; }
		}

		public virtual bool isGuildListRequested() {
			return guildListRequested;
		}

		// Network methods

		public virtual void requestGuildOverview() {
			// The guild list panel is opened before the request is sent, so it shows whatever is
			// in guilds until GuildListReceived arrives.
			sendNotification("ViewPanel", new PanelGVO("ViewGuildList", null, false, false, false));
			@global.ui.mClientMessages.sendMessage(COMMAND.GET_GUILD_OVERVIEW, null);
			guildListRequested = true;
		}

		public virtual void foundGuild(String _guildName, String _guildTag, String _guildDescription) {
			FoundGuildVO foundGuildVO = new FoundGuildVO();
			foundGuildVO.name = _guildName;
			foundGuildVO.tag = _guildTag;
			foundGuildVO.description = _guildDescription;
			@global.ui.mClientMessages.sendMessage(COMMAND.FOUND_GUILD, foundGuildVO);
			// After founding, a fresh overview is requested right away so the list can include the
			// new guild.
			@global.ui.mClientMessages.sendMessage(COMMAND.GET_GUILD_OVERVIEW, null);
			guildListRequested = true;
		}

		public virtual void changeGuildDetails(String _guildName, String _guildTag, String _guildDescription) {
			ChangeGuildInfoVO changeGuildInfoVO = null;

			if (@global.ui.mPlayerGuild == null) {
				return;
			}

			// If the guild is missing or all three values match the current guild exactly, no
			// message is sent.
			if (_guildName == @global.ui.mPlayerGuild.name && _guildTag == @global.ui.mPlayerGuild.tag && _guildDescription == @global.ui.mPlayerGuild.description) {
				return;
			}

			changeGuildInfoVO = new ChangeGuildInfoVO();
			// premium is always sent as true for this change.
			changeGuildInfoVO.premium = true;
			changeGuildInfoVO.newName = _guildName;
			changeGuildInfoVO.newTag = _guildTag;
			changeGuildInfoVO.newDescription = _guildDescription;

			@global.ui.mClientMessages.sendMessage(COMMAND.CHANGE_GUILD_INFO, changeGuildInfoVO);
		}

		public virtual void leaveGuild() {
			@global.ui.mClientMessages.sendMessage(COMMAND.LEAVE_GUILD, null);
		}

		public virtual void invitePlayerToCurrentGuild(String playerName) {
			StringVO sVO = new StringVO();
			sVO.value = playerName;
			@global.ui.mClientMessages.sendMessage(COMMAND.INVITE_PLAYER_TO_GUILD, sVO);
		}

		public virtual void cancelInviteToCurrentGuild(int playerId) {
			// Cancelling an invite sends the same KICK_GUILD_MEMBER message as removing a member,
			// with the invited player's id.
			kickMember(playerId);
		}

		public virtual void kickMember(int playerId) {
			IntegerVO iVO = new IntegerVO();
			iVO.value = playerId;
			@global.ui.mClientMessages.sendMessage(COMMAND.KICK_GUILD_MEMBER, iVO);
		}

		public virtual void updateGuildList(GuildOverviewVO guildOverviewVO) {
			GuildGVO guildGVO;
			int nextRank = 1;
			flash.Array eachItem;

			// The whole list is replaced on each overview; entries from earlier overviews are not
			// kept.
			guilds.removeAll();

			foreach (GuildOverviewEntryVO guildOverviewEntryVO in guildOverviewVO.guildOverviewEntries) {
				guildGVO = new GuildGVO();
				guildGVO.id = flash.Object.@int(guildOverviewEntryVO.id);
				guildGVO.name = guildOverviewEntryVO.name;
				guildGVO.nameTag = guildOverviewEntryVO.name + " [" + guildOverviewEntryVO.tag + "]";
				guildGVO.tag = guildOverviewEntryVO.tag;
				guildGVO.members = guildOverviewEntryVO.memberCount;
				guilds.addItem(guildGVO);
			}

			// refresh applies the name sort, so the ranks given below follow sorted order, not
			// server order; for example, entries arriving as "Beta", "Alpha" get Alpha = 1 and
			// Beta = 2.
			guilds.refresh();

			nextRank = 1;
			eachItem = guilds.toArray();
			foreach (GuildGVO eachGuild in eachItem) {
				eachGuild.rank = nextRank++;
			}

			guildListRequested = false;

			ApplicationFacade.sendNotification("GuildListReceived");
		}

		public virtual void freeGuildMemberSlot(ClientGuildMemberVO guildMember) {
			if (@global.ui.mPlayerGuild != null) {
				// Only the first slot whose id matches is reset, to an empty FREE slot that can
				// only be invited to.
				for (int i = 0; i < memberSlots.Length; i++) {
					GuildMemberSlotGVO memeberSlot = memberSlots.getItemAt(i) as GuildMemberSlotGVO;

					if (memeberSlot.id == guildMember.friendId) {
						// free slot
						memeberSlot.id = -1;
						memeberSlot.name = string.Empty;
						memeberSlot.type = GuildMemberSlotStatus.FREE;
						memeberSlot.canBeRemoved = false;
						memeberSlot.canBeUpgraded = false;
						memeberSlot.canBeInvited = true;
						memeberSlot.canBeMailed = false;
						memeberSlot.canBeBought = false;
						break;
					}
				}
			}
		}

		public virtual void updateGuildMember(ClientGuildMemberVO guildMember) {
			if (@global.ui.mPlayerGuild != null) {
				GuildMemberSlotGVO memberSlot = null;

				// The slot is matched by friendId; when there is no match, a new slot is appended
				// before it is filled in.
				foreach (GuildMemberSlotGVO eachEntry in memberSlots) {
					if (eachEntry.id == guildMember.friendId) {
						memberSlot = eachEntry;
						break;
					}
				}

				if (memberSlot == null) {
					// new
					memberSlot = new GuildMemberSlotGVO();
					memberSlots.addItem(memberSlot);
				}

				updateMemberSlot(memberSlot, guildMember);

				// updateGuildMemberList then rebuilds memberSlots from
				// @global.ui.mPlayerGuild.guildMemberVOs. The lasting effect of the steps above is
				// the playerGuildMemberVO assignment made inside updateMemberSlot.
				updateGuildMemberList();
			}
		}

		private void updateMemberSlot(GuildMemberSlotGVO memberSlot, ClientGuildMemberVO guildMember) {
			memberSlot.id = guildMember.friendId;
			memberSlot.name = guildMember.friendName;

			if (guildMember.friendId == @global.ui.mPlayerVO.playerID) {
				playerGuildMemberVO = guildMember;
			}

			// A full member counts as LEADER only if their rank holds DELETE_GUILD. PENDING maps
			// to INVITED, and any other state maps to NONE.
			if (guildMember.guildMemberState == AnnoGuildMemberState.FULL) {
				if (checkMemberPermission(guildMember, AnnoGuildPermission.DELETE_GUILD)) {
					memberSlot.type = GuildMemberSlotStatus.LEADER;
				} else {
					memberSlot.type = GuildMemberSlotStatus.MEMBER;
				}
			} else if (guildMember.guildMemberState == AnnoGuildMemberState.PENDING) {
				memberSlot.type = GuildMemberSlotStatus.INVITED;
			} else {
				memberSlot.type = GuildMemberSlotStatus.NONE;
			}
		}

		public virtual void updateGuildMemberList() {
			if (@global.ui.mPlayerGuild != null) {
				// The list is rebuilt from scratch: real members first, then free padding, then an
				// optional buy slot. Sorting and permission flags come last.
				memberSlots.removeAll();

				foreach (var eachMember in @global.ui.mPlayerGuild.guildMemberVOs) {
					GuildMemberSlotGVO memberSlot = new GuildMemberSlotGVO();
					updateMemberSlot(memberSlot, eachMember);
					memberSlots.addItem(memberSlot);
				}

				// free slots
				for (int i = memberSlots.Length; i < @global.ui.mPlayerGuild.maxMembers; i++) {
					GuildMemberSlotGVO freeSlot = new GuildMemberSlotGVO();
					freeSlot.id = -1;
					freeSlot.name = string.Empty;
					freeSlot.type = GuildMemberSlotStatus.FREE;
					memberSlots.addItem(freeSlot);
				}

				// get the inventory on the island
				GoodsContainerVO islandGoodsContainerVO = ZoneProxy.getIslandGoodsContainer();

				// A buy slot appears only while the slot count is below the number of
				// slotCostInfos entries and the player is a FULL member. Its costs come from the
				// entry at the current slot count, so 5 slots use slotCostInfos[5].
				if (memberSlots.Length < GameSettingsVO.mSettings.guildSettings.slotCostInfos.Length && playerGuildMemberVO != null && playerGuildMemberVO.guildMemberState == AnnoGuildMemberState.FULL) {
					GuildMemberSlotGVO buySlot = new GuildMemberSlotGVO();
					buySlot.id = -1;
					buySlot.name = lm.getText("LAB", "UnlockNewMemberSlot");
					buySlot.type = GuildMemberSlotStatus.BUY;
					buySlot.canBeBought = true;

					flash.Vector<CostEntryVO> standardCosts = new flash.Vector<CostEntryVO>();
					standardCosts = GameSettingsVO.mSettings.guildSettings.slotCostInfos[memberSlots.Length].standardCosts.list;

					flash.Vector<CostEntryVO> premiumCosts = new flash.Vector<CostEntryVO>();
					CostEntryVO premiumEntry = new CostEntryVO();
					premiumEntry.amount = GameSettingsVO.mSettings.guildSettings.slotCostInfos[memberSlots.Length].buyout;
					premiumEntry.type = CostType.HARDCURRENCY;
					premiumCosts.push(premiumEntry);

					buySlot.costs = CostUtil.toArrayCollection(standardCosts);
					buySlot.rubies = CostUtil.toArrayCollection(premiumCosts);
					buySlot.player = @global.ui.mPlayerVO;
					buySlot.goodsContainer = islandGoodsContainerVO;

					memberSlots.addItem(buySlot);
				}

				// Sorting happens before the flags are set; the flags are set per slot, so order
				// does not affect them.
				memberSlots.refresh();

				// Without the player's own member record no action flags are set, so every slot
				// keeps the defaults of a new GuildMemberSlotGVO.
				if (playerGuildMemberVO != null) {
					foreach (GuildMemberSlotGVO eachSlot in memberSlots) {
						eachSlot.isThePlayer = eachSlot.id == playerGuildMemberVO.friendId;

						if (eachSlot.type == GuildMemberSlotStatus.LEADER || eachSlot.type == GuildMemberSlotStatus.MEMBER) {
							// Kick and rank-change rights apply only to other non-leader members
							// and mirror the player's own permissions. The player's own slot can
							// be removed (leaving) unless it is the leader's, and every other
							// member can be mailed.
							if (!eachSlot.isThePlayer && eachSlot.type != GuildMemberSlotStatus.LEADER) {
								eachSlot.canBeRemoved = checkMemberPermission(playerGuildMemberVO, AnnoGuildPermission.KICK_MEMBER);
								eachSlot.canBeUpgraded = checkMemberPermission(playerGuildMemberVO, AnnoGuildPermission.CHANGE_MEMBER_RANK);
							}

							if (eachSlot.isThePlayer) {
								eachSlot.canBeRemoved = (eachSlot.type != GuildMemberSlotStatus.LEADER);
							} else {
								eachSlot.canBeMailed = true;
							}
						} else if (eachSlot.type == GuildMemberSlotStatus.FREE || eachSlot.type == GuildMemberSlotStatus.INVITED) {
							eachSlot.canBeInvited = checkMemberPermission(playerGuildMemberVO, AnnoGuildPermission.INVITE_MEMBER);

						}
					}
				}

				ApplicationFacade.sendNotification("GuildMemberListUpdated");
			}
		}

		/// <summary>
		/// Does a linear search of the member's rank permissions; a null member always yields
		/// false.
		/// </summary>
		public virtual bool checkMemberPermission(ClientGuildMemberVO member, AnnoGuildPermission permission) {
			if (member != null) {
				foreach (AnnoGuildPermission eachPermission in member.guildRankVO.permissions) {
					if (eachPermission == permission) {
						return true;
					}
				}
			}

			return false;
		}

		public virtual void setPlayerGuild(ClientGuildVO guildVO) {
			int guildId;


			// The id is read before the guild is assigned. It comes from the new guild, or from the
			// previous guild when the new one is null, or is -1 when neither is set.
			guildId = flash.Object.@int(guildVO != null ? guildVO.id : @global.ui.mPlayerGuild != null ? @global.ui.mPlayerGuild.id : -1d);

			@global.ui.mPlayerGuild = guildVO;

			// Leaving a guild drops the cached player member record, so permission checks return
			// false afterwards.
			if (guildVO == null && playerGuildMemberVO != null) {
				playerGuildMemberVO = null;
			}

			// update gui
			updateGuildMemberList();
			// A null guild keeps the id of the previous guild here, so the kicked branch gets that
			// guild's id.
			if (guildVO == null && guildId != - 1) {
				// player was kicked out of the guild
				sendNotification("PlayerWasKickedOutOfGuild", guildId);
			} else if (guildId != - 1) {
				sendNotification("PlayerJoinedGuild", guildId);
			}

			// A guild whose maxTagLetters is above the default tag length switches to the extended
			// name letters; otherwise the standard letters are used when settings are present.
			if (null != @global.ui.mPlayerGuild && @global.ui.mPlayerGuild.maxTagLetters - GameSettingsVO.mSettings.guildSettings.defaultTagLetters > 0) {
				mGuildNameCharWhiteList = GameSettingsVO.mSettings.guildSettings.guildNameLettersExtended;
			} else if (GameSettingsVO.mSettings != null && GameSettingsVO.mSettings.guildSettings != null) {
				mGuildNameCharWhiteList = GameSettingsVO.mSettings.guildSettings.guildNameLetters;
			}
		}

		public virtual bool playerHasGuild() {
			return (@global.ui.mPlayerGuild != null);
		}

		public virtual bool playerIsGuildLeader() {
			return checkMemberPermission(playerGuildMemberVO, AnnoGuildPermission.DELETE_GUILD);
		}

		public virtual void setPlayerGuildHouseStatus(bool build) {
			// The notification is sent only when the status actually changes, so repeating the
			// same value is silent.
			if (mPlayerHasGuildHouse != build) {
				mPlayerHasGuildHouse = build;
				ApplicationFacade.sendNotification("PlayerGuildHouseChanged");
			}
		}

		public virtual bool playerHasGuildHouse() {
			return mPlayerHasGuildHouse;
		}

		public virtual int getMinTagLetters() {
			return GameSettingsVO.mSettings.guildSettings.minTagLetters;
		}

		/// <summary>
		/// With a guild, its own maxTagLetters applies; without one, the minimum tag length from
		/// settings is returned.
		/// </summary>
		public virtual int getMaxTagLetters() {
			if (@global.ui.mPlayerGuild != null) {
				return @global.ui.mPlayerGuild.maxTagLetters;
			}

			return GameSettingsVO.mSettings.guildSettings.minTagLetters;
		}

		public virtual int getMinNameLength() {
			return GameSettingsVO.mSettings.guildSettings.minNameLetters;
		}

		public virtual int getMinTagLength() {
			return GameSettingsVO.mSettings.guildSettings.minTagLetters;
		}

		/// <summary>
		/// Both cost getters wrap a single hard currency entry from settings into the collection
		/// format the views use.
		/// </summary>
		public virtual ArrayCollection getTagLetterExtensionCosts() {
			flash.Vector<CostEntryVO> premiumCosts = new flash.Vector<CostEntryVO>();
			CostEntryVO premiumEntry = new CostEntryVO();
			premiumEntry.amount = GameSettingsVO.mSettings.guildSettings.extendedTagLetterCosts;
			premiumEntry.type = CostType.HARDCURRENCY;
			premiumCosts.push(premiumEntry);

			return CostUtil.toArrayCollection(premiumCosts);
		}

		public virtual ArrayCollection getBuyChangePropertiesCosts() {
			flash.Vector<CostEntryVO> premiumCosts = new flash.Vector<CostEntryVO>();
			CostEntryVO premiumEntry = new CostEntryVO();
			premiumEntry.amount = GameSettingsVO.mSettings.guildSettings.changeNameCostPremium;
			premiumEntry.type = CostType.HARDCURRENCY;
			premiumCosts.push(premiumEntry);

			return CostUtil.toArrayCollection(premiumCosts);
		}

		public virtual void changeMemberRank(int playerId) {
			IntegerVO iVO = new IntegerVO();
			iVO.value = playerId;
			@global.ui.mClientMessages.sendMessage(COMMAND.CHANGE_GUILD_ADMIN, iVO);
		}

		/// <summary>
		/// The flag picks between hard currency and standard payment; the slot bought is whichever
		/// one the server treats as next.
		/// </summary>
		public virtual void buyGuildSlot(bool _useHardcurrency) {
			BuyNextGuildSlotMessageVO buyNextGuildSlotMessageVO = new BuyNextGuildSlotMessageVO();
			buyNextGuildSlotMessageVO.hardcurrency = _useHardcurrency;
			@global.ui.mClientMessages.sendMessage(COMMAND.BUY_GUILD_SLOT, buyNextGuildSlotMessageVO);
		}

		public virtual void buyGuildTagLetter(String _newTag) {
			BuyGuildTagVO buyGuildTagVO = new BuyGuildTagVO();
			buyGuildTagVO.newTag = _newTag;
			@global.ui.mClientMessages.sendMessage(COMMAND.BUY_GUILD_TAG_LETTER, buyGuildTagVO);
		}

		public virtual void disbandGuild() {
			@global.ui.mClientMessages.sendMessage(COMMAND.DISBAND_GUILD, null);
		}

		public virtual void cancelDisbandGuild() {
			@global.ui.mClientMessages.sendMessage(COMMAND.CANCEL_DISBAND_GUILD, null);
		}

		public virtual void acceptInviteToCurrentGuild(int playerId) {
			IntegerVO iVO = new IntegerVO();
			iVO.value = playerId;
			@global.ui.mClientMessages.sendMessage(COMMAND.ACCEPT_GUILD_INVITATION_WITHOUT_MAIL, iVO);
		}

		public virtual void declineInviteToCurrentGuild(int playerId) {
			IntegerVO iVO = new IntegerVO();
			iVO.value = playerId;
			@global.ui.mClientMessages.sendMessage(COMMAND.DECLINE_GUILD_INVITATION_WITHOUT_MAIL, iVO);
		}

		public virtual void mailAllInGuild() {
			int counter = 0;

			// Receivers are the names of FULL members joined by ";", for example "first;second".
			// With no guild the mail panel opens with an empty receiver string.
			string receivers = string.Empty;
			if (@global.ui.mPlayerGuild != null) {
				foreach (ClientGuildMemberVO eachGuildMember in @global.ui.mPlayerGuild.guildMemberVOs) {
					if (eachGuildMember.guildMemberState == AnnoGuildMemberState.FULL) {
						if (counter > 0) {
							receivers += ";";
						}

						receivers += eachGuildMember.friendName;
						counter++;
					}
				}
			}

			MailViewGVO mailViewGVO = new MailViewGVO((int)MailTab.DIRECT, -1, receivers);
			sendNotification("ViewPanel", new PanelGVO("ViewMail", mailViewGVO, true, true, false));
		}

		/// <summary>
		/// Returns 0 if the length is outside the configured min–max range, 1 if another guild in
		/// the last loaded list has exactly this name, and 2 otherwise. The player's own guild is
		/// skipped so keeping the current name passes.
		/// </summary>
		public virtual int checkGuildName(String name) {
			if (name.Length < getMinNameLength()) {
				return 0;
			}

			if (name.Length > GameSettingsVO.mSettings.guildSettings.maxNameLetters) {
				return 0;
			}

			foreach (GuildGVO eachGuild in guilds) {
				if (@global.ui.mPlayerGuild != null && eachGuild.id == @global.ui.mPlayerGuild.id) {
					// own guild
				} else {
					if (name == eachGuild.name) {
						return 1;
					}
				}
			}
			return 2;
		}

		/// <summary>
		/// Uses the same 0/1/2 codes as checkGuildName, but only the minimum length is checked, and
		/// matching is exact against tags in the last loaded list.
		/// </summary>
		public virtual int checkGuildTag(String tag) {
			if (tag.Length < getMinTagLetters()) {
				return 0;
			}

			foreach (GuildGVO eachGuild in guilds) {
				if (@global.ui.mPlayerGuild != null && eachGuild.id == @global.ui.mPlayerGuild.id ) {
					// own guild
				} else {
					if (tag == eachGuild.tag) {
						return 1;
					}
				}
			}
			return 2;
		}

		/// <summary>
		/// Builds a new FriendGVO from the matching member of the player's guild; currentlyObserved
		/// is true when the visible zone id equals the member id. Returns null without a guild or a
		/// match.
		/// </summary>
		public virtual FriendGVO getGuildMemeberById(int id) {
			ClientGuildVO guild = @global.ui.mPlayerGuild;

			if (guild != null) {
				foreach (ClientGuildMemberVO eachGuildMember in guild.guildMemberVOs) {
					if (eachGuildMember.friendId == id) {
						FriendGVO friendGVO = new FriendGVO();
						friendGVO.id = eachGuildMember.friendId;
						friendGVO.name = eachGuildMember.friendName;
						friendGVO.avatarImageName = eachGuildMember.friendAvatarImageName;
						friendGVO.level = eachGuildMember.level;
						friendGVO.type = FriendType.GUILD.name;
						friendGVO.isOnline = (eachGuildMember.onlineState == com.alvoria.anno.player.OnlineState.ONLINE);
						friendGVO.currentlyObserved = (@global.ui.mVisibleZoneId == friendGVO.id);

						return friendGVO;
					}
				}
			}

			return null;
		}
	}

}

// Stand-in for the game server: the shop, the inventory, mail, friends and guilds.
using System.Collections.Generic;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.cost;
using com.alvoria.anno.enums;
using com.alvoria.anno.friend;
using com.alvoria.anno.guild;
using com.alvoria.anno.integration;
using com.alvoria.anno.item;
using com.alvoria.anno.mail;
using com.alvoria.anno.notification;
using com.alvoria.anno.player;
using com.alvoria.anno.shop;
using flash;

/// <summary>
/// Another player of the world: mail and friend requests to them go into their zone; their
/// islands can be visited.
/// </summary>
public class OtherPlayer : PlayerEntry
{
	public readonly List<ComponentVO> zone = new List<ComponentVO>();
	public List<IslandEntry> islands = new List<IslandEntry>();
}

public partial class World
{
	/// <summary>The players besides the world's own, whom mail, friendship and guilds can name.</summary>
	public readonly List<OtherPlayer> others = new List<OtherPlayer>();
	/// <summary>The guilds founded (FOUND_GUILD), as their members see them.</summary>
	public readonly List<ClientGuildVO> guilds = new List<ClientGuildVO>();
}

/// <summary>
/// Purchases are paid from the player's coins and rubies at the shop item's price; mail, friend
/// requests and guild changes go where each side reads them back (sent mail into the sender's
/// zone, received mail into the recipient's, guilds into the world's list).
/// </summary>
public partial class GameServer
{
	/// <summary>The member slots of a newly founded guild.</summary>
	public static int sGuildSlots = 5;

	private PlayerVO playerVO
	{
		get { return mWorld.zone.OfType<PlayerVO>().First(); }
	}

	// ---- shop and inventory ----

	/// <summary>The bought items go into the inventory; a price the player cannot pay is refused.</summary>
	[Handles("ANNO_BUY_ITEM")]
	private VODynamicType buyShopItem(Request request)
	{
		PurchaseShopItemMessageVO message = request.data<PurchaseShopItemMessageVO>();
		ShopItemVO item = VoXml.readAll<ShopItemVO>(mWorld.settings.Element("SettingsVO")?.Element("shopContent")?.Element("shopItems"))
			.FirstOrDefault(i => i.id == message.shopItemId);
		if (item == null || !item.purchaseable || message.quantity < 1)
		{
			return request.refuse(item == null ? ErrorCodes.SHOP_ITEM_NOT_FOUND : ErrorCodes.SHOP_ITEM_NOT_PURCHASEABLE);
		}
		PlayerVO player = playerVO;
		double coins = player.coins, rubies = player.hardCurrency;
		foreach (CostEntryVO cost in item.costs.list)
		{
			if (cost.type == CostType.COINS)
			{
				coins -= cost.amount * message.quantity;
			}
			else if (cost.type == CostType.HARDCURRENCY)
			{
				rubies -= cost.amount * message.quantity;
			}
		}
		if (coins < 0 || rubies < 0)
		{
			return request.refuse(ErrorCodes.SHOP_ITEM_COULD_NOT_AFFORD);
		}
		player.coins = coins;
		player.hardCurrency = (int)rubies;
		request.setZoneComponent(player);
		for (int i = 0; i < message.quantity; i++)
		{
			request.setZoneComponent(new ItemVO { entityNr = mWorld.newEntityNr(), componentId = ComponentTypes.ITEM, data = (ItemDataVO)item.itemDescriptions.data.duplicate(), creationTime = mWorld.serverTime });
		}
		return request.accept();
	}

	/// <summary>The applied item is used up: it leaves the inventory.</summary>
	[Handles("ANNO_APPLY_ITEM")]
	private VODynamicType applyItem(Request request)
	{
		int id = request.data<ApplyItemNotificationVO>().itemId;
		if (!mWorld.zone.OfType<ItemVO>().Any(item => item.entityNr == id))
		{
			return request.refuse(ErrorCodes.ITEM_NOT_FOUND);
		}
		request.removeZoneComponent(id);
		return request.accept();
	}

	// ---- mail ----

	private PlayerEntry playerNamed(string name)
	{
		return name == mWorld.player.name ? mWorld.player : mWorld.others.FirstOrDefault(p => p.name == name);
	}

	/// <summary>Mail to nobody, or to a name no player has, is not sent.</summary>
	[Handles("MAIL_SEND_MAIL")]
	private VODynamicType sendMail(Request request)
	{
		NewMailMessageVO message = request.data<NewMailMessageVO>();
		List<PlayerEntry> receivers = message.receiverList.Select(playerNamed).ToList();
		if (receivers.Count == 0 || receivers.Contains(null))
		{
			return request.refuse(ErrorCodes.MAIL_NOT_SENT);
		}
		deliver(request, MailType.MESSAGE, message.subject, message.body, receivers);
		return request.accept();
	}

	/// <summary>The sender's copy into the player's zone, one received copy into each receiver's.</summary>
	private void deliver(Request request, MailType type, string subject, string body, List<PlayerEntry> receivers)
	{
		var ids = new Vector<int>(receivers.Select(r => r.id));
		var names = new Vector<string>(receivers.Select(r => r.name));
		PlayerEntry sender = mWorld.player;
		request.setZoneComponent(new SentMailVO
		{
			entityNr = mWorld.newEntityNr(), componentId = ComponentTypes.SENT_MAIL, type = type, subject = subject, body = body,
			senderID = sender.id, senderName = sender.name, receiverIDs = ids, receiverNames = names, sent = mWorld.serverTime,
		});
		foreach (PlayerEntry receiver in receivers)
		{
			var mail = new ReceivedMailVO
			{
				entityNr = mWorld.newEntityNr(), componentId = ComponentTypes.RECEIVED_MAIL, type = type, subject = subject, body = body,
				senderID = sender.id, senderName = sender.name, receiverIDs = ids, receiverNames = names, sent = mWorld.serverTime,
			};
			if (receiver is OtherPlayer other)
			{
				other.zone.Add(mail);
			}
			else
			{
				request.setZoneComponent(mail);
			}
		}
	}

	private static ReceivedMailVO receivedMail(Request request, MailType type = null)
	{
		int id = request.data<IntegerVO>().value;
		return request.world.zone.OfType<ReceivedMailVO>().FirstOrDefault(m => m.entityNr == id && (type == null || m.type == type));
	}

	[Handles("MAIL_READ_MAIL")]
	private VODynamicType readMail(Request request)
	{
		ReceivedMailVO mail = receivedMail(request);
		if (mail == null)
		{
			return request.refuse(ErrorCodes.MAIL_NOT_FOUND);
		}
		// The client marks its copy read itself; the mail is not sent again.
		mail.read = 1;
		return request.accept();
	}

	[Handles("MAIL_DELETE_MAIL")]
	private VODynamicType deleteMail(Request request)
	{
		int id = request.data<IntegerVO>().value;
		if (!mWorld.zone.Any(c => c.entityNr == id && (c is ReceivedMailVO || c is SentMailVO)))
		{
			return request.refuse(ErrorCodes.MAIL_NOT_FOUND);
		}
		request.removeZoneComponent(id);
		return request.accept();
	}

	// ---- friends ----

	/// <summary>The request is mail: in the player's outbox and the other player's inbox.</summary>
	[Handles("SEND_FRIEND_REQUEST")]
	private VODynamicType sendFriendRequest(Request request)
	{
		PlayerEntry other = playerNamed(request.data<StringVO>().value);
		ErrorCodes error = other == mWorld.player ? ErrorCodes.FRIEND_CANNOT_FRIEND_YOURSELF
			: other == null ? ErrorCodes.FRIEND_NOT_FOUND
			: mWorld.zone.OfType<FriendVO>().Any(f => f.friendId == other.id) ? ErrorCodes.FRIEND_ALREADY_IN_LIST
			: ErrorCodes.NO_ERROR;
		if (error != ErrorCodes.NO_ERROR)
		{
			return request.refuse(error);
		}
		deliver(request, MailType.FRIEND_REQUEST, string.Empty, string.Empty, new List<PlayerEntry> { other });
		return request.accept();
	}

	/// <summary>Both become friends; the request mail stays until the client deletes it.</summary>
	[Handles("ACCEPT_FRIEND_REQUEST_BY_MAIL_ID")]
	private VODynamicType acceptFriendRequest(Request request)
	{
		ReceivedMailVO mail = receivedMail(request, MailType.FRIEND_REQUEST);
		if (mail == null)
		{
			return request.refuse(ErrorCodes.MAIL_NOT_FOUND);
		}
		request.setZoneComponent(friend(mail.senderID, mail.senderName));
		mWorld.others.FirstOrDefault(p => p.id == mail.senderID)?.zone.Add(friend(mWorld.player.id, mWorld.player.name));
		return request.accept();
	}

	private FriendVO friend(int id, string name)
	{
		return new FriendVO { entityNr = mWorld.newEntityNr(), componentId = ComponentTypes.FRIEND, friendId = id, friendName = name, friendType = FriendType.FRIEND, onlineState = OnlineState.OFFLINE, note = string.Empty, friendAvatarImageName = string.Empty };
	}

	[Handles("REMOVE_FRIEND")]
	private VODynamicType removeFriend(Request request)
	{
		int id = request.data<IntegerVO>().value;
		if (!mWorld.zone.OfType<FriendVO>().Any(f => f.entityNr == id))
		{
			return request.refuse(ErrorCodes.FRIEND_NOT_FOUND);
		}
		request.removeZoneComponent(id);
		return request.accept();
	}

	// ---- guilds ----

	private ClientGuildVO guildOf(int playerId)
	{
		return mWorld.guilds.FirstOrDefault(g => g.guildMemberVOs.Any(m => m.friendId == playerId));
	}

	/// <summary>The player founds and leads the guild; its name and tag are the guild's own.</summary>
	[Handles("FOUND_GUILD")]
	private VODynamicType foundGuild(Request request)
	{
		FoundGuildVO message = request.data<FoundGuildVO>();
		ErrorCodes error = guildOf(mWorld.player.id) != null ? ErrorCodes.PLAYER_HAS_GUILD
			: string.IsNullOrWhiteSpace(message.name) ? ErrorCodes.INVALID_GUILD_NAME
			: mWorld.guilds.Any(g => g.name == message.name) ? ErrorCodes.GUILD_NAME_USED
			: mWorld.guilds.Any(g => g.tag == message.tag) ? ErrorCodes.GUILD_TAG_USED
			: ErrorCodes.NO_ERROR;
		if (error != ErrorCodes.NO_ERROR)
		{
			return request.refuse(error);
		}
		var guild = new ClientGuildVO
		{
			id = mWorld.guilds.Count + 1, uuid = System.Guid.NewGuid().ToString(), name = message.name, tag = message.tag, description = message.description ?? string.Empty,
			ownerId = mWorld.player.id, maxMembers = sGuildSlots, maxTagLetters = message.tag.Length, adminGuildRankIdx = 0, newMemberGuildRankIdx = 1,
		};
		guild.guildRankVOs.push(new ClientGuildRankVO { name = "Leader", permissions = new Vector<AnnoGuildPermission>(AnnoGuildPermission.values()) });
		guild.guildRankVOs.push(new ClientGuildRankVO { name = "Member", permissions = new Vector<AnnoGuildPermission>() });
		mWorld.guilds.Add(guild);
		return joinGuild(request, guild, mWorld.player, 0);
	}

	private VODynamicType joinGuild(Request request, ClientGuildVO guild, PlayerEntry player, int rank)
	{
		guild.guildMemberVOs.push(new ClientGuildMemberVO
		{
			componentId = ComponentTypes.FRIEND, friendId = player.id, friendName = player.name, friendType = FriendType.GUILD, onlineState = OnlineState.ONLINE, guildId = guild.id, note = string.Empty, friendAvatarImageName = string.Empty,
			guildMemberState = AnnoGuildMemberState.FULL, guildRankVO = guild.guildRankVOs[rank], entryDate = mWorld.serverTime,
		});
		request.notify(ServerToClientNotification.PLAYER_GUILD, guild);
		return request.accept();
	}

	[Handles("GET_GUILD_OVERVIEW")]
	private VODynamicType guildOverview(Request request)
	{
		var overview = new GuildOverviewVO();
		foreach (ClientGuildVO guild in mWorld.guilds)
		{
			overview.guildOverviewEntries.push(new GuildOverviewEntryVO { id = guild.id, name = guild.name, tag = guild.tag, memberCount = guild.guildMemberVOs.Length });
		}
		return request.accept(overview);
	}

	/// <summary>An invitation by mail joins the guild of its sender; the client deletes the mail.</summary>
	[Handles("ACCEPT_GUILD_INVITATION")]
	private VODynamicType acceptGuildInvitation(Request request)
	{
		ReceivedMailVO mail = receivedMail(request, MailType.GUILD_REQUEST);
		ClientGuildVO guild = mail != null ? guildOf(mail.senderID) : null;
		ErrorCodes error = mail == null ? ErrorCodes.MAIL_NOT_FOUND
			: guild == null ? ErrorCodes.GUILD_NOT_FOUND
			: guildOf(mWorld.player.id) != null ? ErrorCodes.PLAYER_HAS_GUILD
			: guild.guildMemberVOs.Length >= guild.maxMembers ? ErrorCodes.GUILD_FULL
			: ErrorCodes.NO_ERROR;
		return error != ErrorCodes.NO_ERROR ? request.refuse(error) : joinGuild(request, guild, mWorld.player, guild.newMemberGuildRankIdx);
	}

	[Handles("LEAVE_GUILD")]
	private VODynamicType leaveGuild(Request request)
	{
		ClientGuildVO guild = guildOf(mWorld.player.id);
		if (guild == null)
		{
			return request.refuse(ErrorCodes.PLAYER_HAS_NO_GUILD);
		}
		guild.guildMemberVOs = new Vector<ClientGuildMemberVO>(guild.guildMemberVOs.Where(m => m.friendId != mWorld.player.id));
		if (guild.guildMemberVOs.Length == 0)
		{
			mWorld.guilds.Remove(guild);
		}
		request.notify(ServerToClientNotification.PLAYER_GUILD, null);
		return request.accept();
	}
}

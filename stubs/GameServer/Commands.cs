// Stand-in for the game server: the table of COMMAND handlers and the answer to each server call.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.enums;

/// <summary>
/// Marks a method of GameServer as the handler of the COMMAND with this name. A handler takes the
/// Request and returns the data of the answer, mostly request.accept(...) (a ServerActionResultVO
/// with the changes it made) or request.refuse(errorCode). A new area's commands go into their
/// own file under Handlers/ as another part of the partial class GameServer.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class HandlesAttribute : Attribute
{
	public readonly string command;

	public HandlesAttribute(string command)
	{
		this.command = command;
	}
}

public partial class GameServer
{
	/// <summary>How long a long poll waits for updates before it answers without any.</summary>
	public static int sLongPollMilliseconds = 1000;

	private static readonly Dictionary<int, Func<GameServer, Request, VODynamicType>> sHandlers = findHandlers();

	private static Dictionary<int, Func<GameServer, Request, VODynamicType>> findHandlers()
	{
		var handlers = new Dictionary<int, Func<GameServer, Request, VODynamicType>>();
		foreach (MethodInfo method in typeof(GameServer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
		{
			foreach (HandlesAttribute handles in method.GetCustomAttributes<HandlesAttribute>())
			{
				COMMAND command = (COMMAND)typeof(COMMAND).GetField(handles.command).GetValue(null);
				handlers.Add(command.ordinal, (Func<GameServer, Request, VODynamicType>)method.CreateDelegate(typeof(Func<GameServer, Request, VODynamicType>)));
			}
		}
		return handlers;
	}

	/// <summary>
	/// A call of an unknown session is refused; a command without a handler of its own is
	/// accepted without changing the world.
	/// </summary>
	private ServerResponseVO execute(ServerCallVO call)
	{
		var request = new Request(mWorld, call);
		Func<GameServer, Request, VODynamicType> handler;
		VODynamicType data = !mWorld.isSession(call.dsoAuthUser, call.dsoAuthToken)
			? request.refuse(ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID)
			: sHandlers.TryGetValue(call.type.ordinal, out handler) ? handler(this, request) : request.accept();
		return respond(call.type, data);
	}

	private ServerResponseVO respond(COMMAND type, VODynamicType data)
	{
		return new ServerResponseVO
		{
			type = type,
			data = data,
			dsoAuthUser = mWorld.player.id,
			dsoAuthToken = mWorld.player.token,
		};
	}

	/// <summary>
	/// Waits up to sLongPollMilliseconds for updates the world holds for the client (giving up
	/// the world's lock meanwhile), then answers with all of them (possibly none), so the client
	/// polls again.
	/// </summary>
	private ServerResponseVO pollUpdates(ServerCallVO call)
	{
		if (!mWorld.isSession(call.dsoAuthUser, call.dsoAuthToken))
		{
			return respond(COMMAND.UNDEFINED, new Request(mWorld, call).refuse(ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID));
		}
		if (mWorld.pending.Count == 0)
		{
			Monitor.Wait(mWorld.sync, sLongPollMilliseconds);
		}
		var updates = new LongPollingUpdateVO { jobId = mWorld.jobId, zoneId = mWorld.player.id, islandId = call.currentIslandId };
		while (mWorld.pending.Count > 0)
		{
			updates.responses.push(mWorld.pending.Dequeue());
		}
		return respond(call.type, updates);
	}
}

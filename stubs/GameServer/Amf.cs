// Stand-in for the game server: the AMF endpoint (Flex remoting over HTTP POST).
using System;
using System.IO;
using com.alvoria.anno.communication;
using flex.messaging.messages;
using FluorineFx.IO;

/// <summary>
/// Each body of a posted AMF message holds one Flex message: a ping (command message, operation
/// 5) is acknowledged with a new DSId header; a remoting message calls the operation the client's
/// RemoteObject names (authenticate, clientConnected, executeServerCall, executeLongPolling) with
/// its one argument. A call that throws is answered with an error message.
/// </summary>
public partial class GameServer
{
	private const int CLIENT_PING = 5;
	private const string DS_ID = "DSId";

	/// <summary>
	/// Answers under the world's lock, which a long poll gives up while it waits.
	/// </summary>
	private byte[] answerAmf(byte[] body)
	{
		lock (mWorld.sync)
		{
			return answerAmfLocked(body);
		}
	}

	private byte[] answerAmfLocked(byte[] body)
	{
		AMFMessage request;
		using (var stream = new MemoryStream(body))
		{
			request = new AMFDeserializer(stream).ReadAMFMessage();
		}
		var reply = new AMFMessage(request.Version);
		for (int i = 0; i < request.BodyCount; i++)
		{
			AMFBody call = request.GetBodyAt(i);
			object[] arguments = call.Content as object[];
			AcknowledgeMessage answer = answerMessage(arguments != null && arguments.Length > 0 ? arguments[0] as AbstractMessage : null);
			bool failed = answer is ErrorMessage;
			reply.AddBody(new AMFBody(call.Response + (failed ? "/onStatus" : "/onResult"), null, answer));
		}
		using (var stream = new MemoryStream())
		{
			using (var serializer = new AMFSerializer(stream))
			{
				serializer.WriteMessage(reply);
			}
			return stream.ToArray();
		}
	}

	private AcknowledgeMessage answerMessage(AbstractMessage message)
	{
		AcknowledgeMessage answer;
		try
		{
			answer = new AcknowledgeMessage { body = answerBody(message) };
			if (message is CommandMessage)
			{
				answer.SetHeader(DS_ID, Guid.NewGuid().ToString("D").ToUpperInvariant());
			}
		}
		catch (Exception ex)
		{
			Console.Error.WriteLine("GameServer: " + ex);
			answer = new ErrorMessage { faultCode = "Server.Processing", faultString = ex.Message, faultDetail = ex.ToString() };
		}
		answer.messageId = Guid.NewGuid().ToString("D").ToUpperInvariant();
		answer.correlationId = message != null ? message.messageId : null;
		answer.clientId = message != null ? message.clientId : null;
		return answer;
	}

	private object answerBody(AbstractMessage message)
	{
		CommandMessage command = message as CommandMessage;
		if (command != null && command.operation == CLIENT_PING)
		{
			return null;
		}
		RemotingMessage remoting = message as RemotingMessage;
		if (remoting == null)
		{
			throw new InvalidDataException("not a remoting call: " + message);
		}
		object[] arguments = (object[])remoting.body;
		switch (remoting.operation)
		{
			case "clientConnected":
				return connectClient((ClientInitializationMessage)arguments[0]);
			case "authenticate":
			case "executeServerCall":
				return execute((ServerCallVO)arguments[0]);
			case "executeLongPolling":
				return pollUpdates((ServerCallVO)arguments[0]);
			default:
				throw new InvalidDataException("no operation " + remoting.operation);
		}
	}
}

/*
 * Checks the envelope the network code posts. A remoting call built from a context and a command
 * is serialized, then read back with its version, single body, routing and payload intact. A post
 * to an address with no server must throw the socket error.
 */
using System.IO;
using System.Net.Sockets;
using com.alvoria.anno.communication;
using com.alvoria.anno.integration;
using flex.messaging.messages;
using FluorineFx.IO;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>
	/// The envelope the network code posts: built by MessageBuilder and RemoteCaller, written and
	/// read back through the AMF replacement.
	/// </summary>
	public class AmfMessageTests
	{
		[Fact]
		public void RemotingCallSurvivesSerializeAndDeserialize()
		{
			var context = new CommunicationContext("http://127.0.0.1/bb", "101", "token");
			context.dsId = "ds-1";
			var builder = new MessageBuilder(context);
			ServerCallVO call = builder.makeServerCall(COMMAND.ABANDON_ISLAND, new IntegerVO { value = 42 });
			RemotingMessage sent = builder.makeRemotingMessage("dispatch", call);
			var caller = new RemoteCaller(context);
			// The "/7" given here comes back as the body's response, while the body's target stays
			// null.
			AMFMessage message = caller.makeAmfMessage(sent, "/7");

			var written = new MemoryStream();
			caller.serialize(message, written);
			AMFMessage read = caller.deserialize(new MemoryStream(written.ToArray()));

			Assert.Equal(3, read.Version);
			Assert.Equal(1, read.BodyCount);
			AMFBody body = read.GetBodyAt(0);
			Assert.Null(body.Target);
			Assert.Equal("/7", body.Response);
			var remoting = Assert.IsType<RemotingMessage>(Assert.Single((object[])body.Content));
			Assert.Equal("SMC", remoting.destination);
			Assert.Equal("dispatch", remoting.operation);
			Assert.Equal(sent.messageId, remoting.messageId);
			Assert.Equal("ds-1", remoting.GetHeader("DSId"));
			var readCall = Assert.IsType<ServerCallVO>(Assert.Single((object[])remoting.body));
			Assert.Equal(call, readCall);
			// Same, not just Equal: the command read back must be the very constant instance.
			Assert.Same(COMMAND.ABANDON_ISLAND, readCall.type);
			Assert.Equal(42, ((IntegerVO)readCall.data).value);
			// The context's user id string "101" comes back on the call as the number 101.
			Assert.Equal(101, readCall.dsoAuthUser);
		}

		[Fact]
		public void APostThatReachesNoServerThrowsTheSendsError()
		{
			var context = new CommunicationContext("http://127.0.0.1/bb", "101", "token");
			// Nothing listens at this address, so execute's connection fails and its
			// SocketException reaches the caller.
			context.amfServerUrl = "http://127.0.0.1:9/amf";
			var caller = new RemoteCaller(context);

			Assert.Throws<SocketException>(() => caller.execute(new MessageBuilder(context).makePingMessage()));
		}
	}
}

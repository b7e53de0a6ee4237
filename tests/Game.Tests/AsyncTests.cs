using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using flex.messaging.messages;
using FluorineFx.IO;
using mx.amf;
using mx.messaging;
using mx.messaging.channels;
using mx.rpc;
using mx.rpc.remoting;
using RalroTix;
using RalroTix.Logging;
using RalroTix.VallaraPush;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;
using Logger = RalroTix.Logging.Logger;

namespace Game.Tests
{
	/// <summary>
	/// Hands the framework's coroutines to a component, as Main does.
	/// </summary>
	public class CoroutineHost : MonoBehaviour
	{
		public static void install()
		{
			var host = new GameObject("CoroutineHost").AddComponent<CoroutineHost>();
			E.startCoroutine = routine => host.StartCoroutine(routine);
		}
	}

	/// <summary>
	/// An HTTP listener on 127.0.0.1 that answers each request with what answer makes of it.
	/// </summary>
	public sealed class LoopbackHttp : IDisposable
	{
		private readonly HttpListener mListener = new HttpListener();
		public readonly string url;

		public LoopbackHttp(Func<HttpListenerRequest, HttpListenerResponse, byte[]> answer)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			mListener.Prefixes.Add(url);
			mListener.Start();
			new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext context;
					try { context = mListener.GetContext(); } catch (Exception) { return; }
					byte[] bytes = answer(context.Request, context.Response);
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			}) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			mListener.Close();
		}
	}

	/// <summary>
	/// Work handed to a worker thread whose result comes back on the game loop.
	/// </summary>
	[Collection("Engine")]
	public class AsyncTests : EngineTest
	{
		private class ThreadRecorder : ILogWriter
		{
			public volatile Thread pushThread;

			public void write(LogLevel level, string message)
			{
				if (message.Contains("VallaraPushBinding.response"))
				{
					pushThread = Thread.CurrentThread;
				}
			}
		}

		/// <summary>
		/// Runs frames until the condition holds, for at most about four seconds.
		/// </summary>
		internal static void runUntil(Func<bool> condition)
		{
			for (int i = 0; i < 400 && !condition(); i++)
			{
				PlayerLoop.step();
				Thread.Sleep(10);
			}
			Assert.True(condition());
		}

		/// <summary>
		/// The push binding stops its own worker when the registration was sent; the stop runs on
		/// the game loop, so the worker ends at once instead of waiting to join itself.
		/// </summary>
		[Fact]
		public void PushRegistrationIsSentAndItsWorkerStoppedFromTheGameLoop()
		{
			var queries = new ConcurrentQueue<string>();
			using (var push = new LoopbackHttp((request, response) => { queries.Enqueue(request.Url.Query); return Encoding.UTF8.GetBytes("OK"); }))
			{
				UnityEngine.Resources.folder = ShippedResources.folder();
				CoroutineHost.install();
				var logger = new GameObject("log").AddComponent<Logger>();
				logger.writeToConsole = false;
				var recorder = new ThreadRecorder();
				logger.addWriter(recorder);
				VallaraPushBinding.pushUrl = push.url;

				VallaraPushBinding.init();
				// The push service hands the device its token.
				var registered = (Action<string>)typeof(GoogleCloudMessagingManager)
					.GetField("registrationSucceededEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				registered("token-1");
				runUntil(() => recorder.pushThread != null);
				runUntil(() => !recorder.pushThread.IsAlive);

				string query = Assert.Single(queries);
				Assert.Contains("action=register", query);
				Assert.Contains("gcm_regid=token-1", query);
			}
		}

		[Fact]
		public void WorkThatThrowsStillHandsOnToTheGameLoop()
		{
			CoroutineHost.install();
			var worker = new AsyncTaskProcessor("AsyncTests");
			int thenThread = 0;

			E.execAsync(worker.add, () => { throw new InvalidOperationException("lost"); }, () => thenThread = Thread.CurrentThread.ManagedThreadId);
			runUntil(() => thenThread != 0);
			worker.stop();

			Assert.Equal(Thread.CurrentThread.ManagedThreadId, thenThread);
		}

		/// <summary>
		/// A remote call pings first, keeps the session cookie the ping's answer set, sends it with
		/// the call, and hands the result to the responder on the game loop.
		/// </summary>
		[Fact]
		public void RemoteCallCarriesTheSessionOfThePingAndAnswersOnTheGameLoop()
		{
			Func<HttpListenerRequest, HttpListenerResponse, byte[]> answer = (request, response) =>
			{
				object sent = ((object[])new AMFDeserializer(request.InputStream).ReadAMFMessage().GetBodyAt(0).Content)[0];
				var ack = new AcknowledgeMessage();
				if (sent is CommandMessage)
				{
					ack.SetHeader("DSId", "ds-1");
					response.AddHeader("Set-Cookie", "JSESSIONID=s1; Path=/");
				}
				else
				{
					ack.body = request.Headers["Cookie"] + " " + ((RemotingMessage)sent).GetHeader("DSId");
				}
				var reply = new AMFMessage(3);
				reply.AddBody(new AMFBody("/1/onResult", null, ack));
				var stream = new MemoryStream();
				new AMFSerializer(stream).WriteMessage(reply);
				return stream.ToArray();
			};
			using (var server = new LoopbackHttp(answer))
			{
				CoroutineHost.install();
				AMFContext.clearIds();
				var service = new RemoteObject { channelSet = new ChannelSet(), destination = "SMC" };
				service.channelSet.addChannel(new AMFChannel("ep", server.url + "amf"));
				var results = new List<object>();
				int gameThread = Thread.CurrentThread.ManagedThreadId;

				service.executeServerCall("call", new Responder(e => results.Add(Thread.CurrentThread.ManagedThreadId == gameThread ? e.result : "off the game loop"), null));
				runUntil(() => results.Count > 0);

				Assert.Equal(new object[] { "JSESSIONID=s1 ds-1" }, results);
				Assert.Equal("JSESSIONID=s1", AMFContext.sessionId);
				AMFContext.clearIds();
			}
		}
	}
}

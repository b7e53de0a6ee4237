/*
 * Exercises the framework layer the game builds on, each test on its own objects. PureMVC tests
 * build facades under unique keys, send notifications and check which commands and mediators ran
 * and what recording-based removal undoes. The logging test puts a level filter and a category
 * filter on one GameObject and captures what the Logger writes. The definitions tests load the
 * shipped encrypted file and plain XML. The HTTP tests run a OneShotServer on a loopback port,
 * point requests at it, then dispose it so the recorded raw request can be checked against what
 * the client sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AOT.Account;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Resources;
using Xunit;

namespace Game.Tests
{
	public class FrameworkTests
	{
		#region PureMVC

		/// <summary>
		/// Facade's constructor is called from here with a key, and Facade.getInstance returns the
		/// same instance for that key, so each test uses its own key.
		/// </summary>
		private class TestFacade : Facade
		{
			public TestFacade(string key) : base(key) { }
		}

		private class RecordingCommand : SimpleCommand
		{
			/// <summary>
			/// Static because the facade builds the command from its type; the test clears it
			/// before sending.
			/// </summary>
			public static readonly List<object> bodies = new List<object>();

			/// <summary>
			/// Runs while RUN is being sent, so COMMAND_DONE reaches the mediator before the test
			/// sends HEARD.
			/// </summary>
			public override void execute(INotification notification)
			{
				bodies.Add(notification.body);
				// A command reaches its facade through the key it was built with.
				sendNotification("COMMAND_DONE", notification.body);
			}
		}

		private class RecordingMediator : Mediator
		{
			public readonly List<string> heard = new List<string>();

			public RecordingMediator() : base("RecordingMediator") { }

			/// <summary>
			/// NOT_LISTED is absent here, so the mediator never records it.
			/// </summary>
			public override IList<string> listNotificationInterests
			{
				get { return new[] { "HEARD", "COMMAND_DONE" }; }
			}

			public override void handleNotification(INotification notification)
			{
				heard.Add(notification.name + ":" + notification.body);
			}
		}

		[Fact]
		public void FacadeRunsTheRegisteredCommandAndMediatorsHearOnlyWhatTheyList()
		{
			var facade = new TestFacade("FrameworkTests.flow");
			Assert.Same(facade, Facade.getInstance("FrameworkTests.flow"));
			var mediator = new RecordingMediator();
			facade.registerMediator(mediator);
			facade.registerCommand("RUN", typeof(RecordingCommand));
			RecordingCommand.bodies.Clear();

			facade.sendNotification("RUN", 7);
			facade.sendNotification("HEARD", "x");
			facade.sendNotification("NOT_LISTED", "y");

			Assert.Equal(new object[] { 7 }, RecordingCommand.bodies);
			// COMMAND_DONE:7 comes first because the command sent it while RUN was still being
			// handled.
			Assert.Equal(new[] { "COMMAND_DONE:7", "HEARD:x" }, mediator.heard);

			facade.removeMediator("RecordingMediator");
			facade.sendNotification("HEARD", "z");
			// After removal the mediator hears nothing more, so its two earlier entries stay.
			Assert.Equal(2, mediator.heard.Count);
		}

		[Fact]
		public void RemovingRecordedRegistrationsUndoesOnlyThoseMadeWhileRecording()
		{
			var facade = new TestFacade("FrameworkTests.recording");
			facade.registerProxy(new Proxy("Kept"));
			// Only what is registered after this call is undone by removeRecordedRegistrations;
			// Kept was registered before it.
			facade.beginRegistrationRecording();
			facade.registerProxy(new Proxy("Recorded"));
			facade.registerCommand("RECORDED", typeof(RecordingCommand));
			facade.registerMediator(new RecordingMediator());

			facade.removeRecordedRegistrations();

			Assert.True(facade.hasProxy("Kept"));
			Assert.False(facade.hasProxy("Recorded"));
			Assert.False(facade.hasCommand("RECORDED"));
			Assert.False(facade.hasMediator("RecordingMediator"));
		}

		#endregion

		#region Logging

		private class ListWriter : ILogWriter
		{
			public readonly List<string> lines = new List<string>();

			public void write(LogLevel level, string message)
			{
				lines.Add(message);
			}
		}

		[Fact]
		public void LoggerWritesOnlyMessagesThatPassEveryFilter()
		{
			var go = new UnityEngine.GameObject("FrameworkTests.logger");
			try
			{
				// The filters require a Logger; adding the first filter adds it.
				var levels = go.AddComponent<LogLevelFilter>();
				// WARN drops the xinfo line, and the NET category drops the GAME error.
				levels.level = LogLevel.WARN;
				var categories = go.AddComponent<LogCategoryFilter>();
				categories.category = "NET";
				var logger = go.GetComponent<Logger>();
				logger.writeToConsole = false;
				var writer = new ListWriter();
				logger.addWriter(writer);

				Log.xerror("NET", "lost {0}", 3);
				Log.xinfo("NET", "too chatty");
				Log.xerror("GAME", "other category");
				// The format names index 1 but gets only one argument, and the expected line is
				// the raw text with that argument appended.
				Log.xwarn("NET", "bad {1} index", "only one");

				Assert.Equal(new[] { "ERROR NET: lost 3", "WARN NET: bad {1} index only one" }, writer.lines);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(go);
			}
		}

		#endregion

		#region Definitions

		[Fact]
		public void ShippedDefinitionsDecryptAndPointEveryServerAtThisMachine()
		{
			Definitions defs = Definitions.load(File.ReadAllBytes(Path.Combine(ShippedResources.folder(), "definitions.bytes")));

			Assert.NotNull(defs);
			foreach (string url in new[] { defs.annoServer, defs.annoAuthUrl, defs.chatServerUrl, defs.purchaseServerUrl, defs.assetServerUrl })
			{
				// Every server address in the shipped file must resolve to loopback so the tests
				// never reach a remote host.
				Assert.Equal("127.0.0.1", new Uri(url).Host);
			}
			Assert.Equal(AuthenticationMethod.USE_MOBILE_AUTH, defs.annoAuthMethod);
		}

		[Fact]
		public void DefinitionsThatAreNotEncryptedDoNotLoad()
		{
			byte[] plain = Encoding.UTF8.GetBytes("<definitions><anno_server>http://127.0.0.1/</anno_server></definitions>");

			// The same XML loads once it is passed through AES.encryptBytes, so load takes only
			// encrypted input.
			Assert.Null(Definitions.load(plain));
			Assert.NotNull(Definitions.load(AES.encryptBytes(plain)));
		}

		#endregion

		#region HTTP

		/// <summary>
		/// Answers one request on 127.0.0.1 with the given raw response and records the request.
		/// </summary>
		private sealed class OneShotServer : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system choose a free port, which url reads back from LocalEndpoint.
			/// </summary>
			private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
			private readonly Thread mThread;
			public string request;

			public OneShotServer(string response)
			{
				mListener.Start();
				// A background thread keeps the test process from hanging on exit if no client
				// ever connects.
				mThread = new Thread(() => serve(response)) { IsBackground = true };
				mThread.Start();
			}

			public string url
			{
				get { return "http://127.0.0.1:" + ((IPEndPoint)mListener.LocalEndpoint).Port + "/game/amf?x=1"; }
			}

			private void serve(string response)
			{
				using (TcpClient client = mListener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					var received = new StringBuilder();
					var buffer = new byte[4096];
					// Headers, then the body announced by content-length.
					while (true)
					{
						int n = stream.Read(buffer, 0, buffer.Length);
						if (n <= 0) break;
						received.Append(Encoding.ASCII.GetString(buffer, 0, n));
						string text = received.ToString();
						int end = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
						if (end < 0) continue;
						int length = 0;
						foreach (string line in text.Substring(0, end).Split("\r\n"))
						{
							if (line.StartsWith("content-length:", StringComparison.OrdinalIgnoreCase))
							{
								// "content-length:" is 15 characters, so the rest of the line is
								// the number.
								length = int.Parse(line.Substring(15).Trim());
							}
						}
						// end + 4 skips the CRLF CRLF separator; for "ping=1" that means 6 bytes
						// after it.
						if (text.Length >= end + 4 + length) break;
					}
					request = received.ToString();
					byte[] bytes = Encoding.ASCII.GetBytes(response);
					stream.Write(bytes, 0, bytes.Length);
				}
			}

			public void Dispose()
			{
				// Joining first makes request visible to the test before it is read; the 5 s limit
				// stops a stalled client from hanging the test.
				mThread.Join(5000);
				mListener.Stop();
			}
		}

		[Fact]
		public void PostSendsHeadersAndBodyAndReadsAChunkedAnswerWithItsCookie()
		{
			using (var server = new OneShotServer(
				"HTTP/1.1 200 OK\r\nSet-Cookie: JSESSIONID=abc; Path=/\r\nTransfer-Encoding: chunked\r\n\r\n" +
				"5\r\nhello\r\n6\r\n world\r\n0\r\n\r\n"))
			{
				HttpRequest request = HttpVerbs.makeRequest(HttpVerb.POST, server.url, "ping=1");
				request.addAmfHeader();
				request.setCookie("JSESSIONID=old");
				request.send();
				// Disposed before the asserts so the serving thread has finished writing
				// server.request.
				server.Dispose();

				Assert.True(request.isResponseOk());
				// The chunks of 5 and 6 bytes are joined and the terminating 0 chunk ends the
				// body.
				Assert.Equal("hello world", request.response.text);
				Assert.Equal("JSESSIONID=abc; Path=/", request.response.cookie);
				Assert.StartsWith("POST /game/amf?x=1 HTTP/1.1\r\n", server.request);
				Assert.Contains("content-type:application/x-amf\r\n", server.request);
				Assert.Contains("cookie:JSESSIONID=old\r\n", server.request);
				// content-length:6 matches the six bytes of "ping=1".
				Assert.Contains("content-length:6\r\n", server.request);
				Assert.EndsWith("\r\n\r\nping=1", server.request);
			}
		}

		[Fact]
		public void ThePhpAccountLogsInWithAPostThatCarriesThePasswordInItsBody()
		{
			// Definitions.instance is read from the shipped resources, and annoStaticUrl is
			// restored in finally so later tests see the shipped value.
			UnityEngine.Resources.folder = ShippedResources.folder();
			string staticUrl = Definitions.instance.annoStaticUrl;
			using (var server = new OneShotServer("HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n\r\n"))
			{
				Definitions.instance.annoStaticUrl = new Uri(server.url).GetLeftPart(UriPartial.Authority);
				try
				{
					// The server answers 404; the test checks only what was sent, not the login
					// result.
					new MipumiPhpAccount(new AccountRequest { eMail = "a@b.test", uPlayPassword = "secret" }).login(null);
				}
				finally
				{
					Definitions.instance.annoStaticUrl = staticUrl;
				}
				server.Dispose();

				Assert.StartsWith("POST /debug/login.php HTTP/1.1\r\n", server.request);
				// The @ of the e-mail address goes out form-encoded as %40.
				Assert.EndsWith("\r\n\r\nemail=a%40b.test&password=secret", server.request);
			}
		}

		[Fact]
		public void AnErrorStatusIsAResponseButNotOkAndScreamThrowsOnIt()
		{
			using (var server = new OneShotServer("HTTP/1.1 503 Unavailable\r\nContent-Length: 4\r\n\r\nbusy"))
			{
				HttpRequest request = HttpVerbs.makeRequest(HttpVerb.GET, server.url);

				// scream throws on the 503, yet the response stays readable, with isResponseOk
				// false and the body kept.
				Assert.Throws<HttpException>(() => request.scream(5000));
				Assert.False(request.isResponseOk());
				Assert.Equal("busy", request.response.text);
			}
		}

		[Fact]
		public void ARequestThatCannotConnectHasNoAnswerAfterItsRetriesAndRaisesTheFailure()
		{
			// Binding port 0 and stopping at once yields a loopback port with no listener, so
			// connecting is refused.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			int failures = 0;
			HttpRequest.HttpRequestFailedDelegate onFailed = () => failures++;
			HttpRequest.HttpRequestFailedCallback += onFailed;
			try
			{
				HttpRequest request = HttpVerbs.makeRequest(HttpVerb.GET, "http://127.0.0.1:" + port + "/");
				// With a retry count of 1 the request gives up after its retries and raises
				// HttpRequestFailedCallback once, as failures == 1 shows.
				request.maximumRetryCount = 1;

				request.send();
				Assert.IsAssignableFrom<SocketException>(request.exception);
				Assert.Null(request.response);
				Assert.Equal(1, failures);
			}
			finally
			{
				// The handler is static, so it is removed in finally to keep it out of other
				// tests.
				HttpRequest.HttpRequestFailedCallback -= onFailed;
			}
		}

		#endregion
	}
}

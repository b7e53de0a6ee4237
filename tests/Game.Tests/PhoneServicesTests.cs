/*
 * Runs InAppPurchaseClient purchases against GoogleIAB's test hooks and a loopback purchase URL,
 * and checks LocalNotificationBinding's cancel-all against EtceteraAndroid ids. A purchase test
 * resets the store, optionally has the store take signed payment, calls buy, then waits until the
 * client raises its failed or successful event. It then reads the transaction's status and
 * receipt. The notification tests first learn which ids the device hands out, then schedule
 * through the binding and cancel everything. The next ids handed out must be the same ones again.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using RalroTix.InAppPurchase;
using RalroTix.LocalNotification;
using Xunit;

namespace Game.Tests
{
	public class PhoneServicesTests : EngineTest
	{
		private const string PRODUCT = "rubies_100";

		private static MappedInAppProduct makeRubies()
		{
			return new MappedInAppProductStorage {
				itemId = 7,
				inAppProduct = new InAppProduct { id = PRODUCT, title = "100 Rubies", currencyCode = "EUR", priceAmountMicros = 990000 }
			};
		}

		/// <summary>The store takes payment for the next purchase, signed with the key.</summary>
		private static void payNext(RSA storeKey)
		{
			// Signs the purchase data with SHA1 and PKCS#1 padding and sends it base64-encoded, so
			// it verifies against the public key exported from the same RSA object into the
			// context.
			GoogleIAB.testPayNext(PRODUCT, data => Convert.ToBase64String(
				storeKey.SignData(Encoding.UTF8.GetBytes(data), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1)));
		}

		private static string closedLoopbackUrl()
		{
			// Port 0 lets the system pick a free port. Stopping the listener right away leaves
			// nothing on it, so requests to this URL fail unless a PurchaseServer later listens
			// there.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return "http://127.0.0.1:" + port + "/purchase/";
		}

		[Fact]
		public void PurchaseNobodyPaidForEndsFailedWithoutReceipt()
		{
			GoogleIAB.testReset();
			var context = new InAppPurchaseContext(InAppStore.GOOGLE, closedLoopbackUrl(), "app", "us", "101", "public key");
			var client = new InAppPurchaseClient(context, null);
			var events = new List<string>();
			InAppPurchaseTransaction failed = null;
			client.startedPurchase += t => events.Add("started");
			client.cancelledPurchase += t => events.Add("cancelled");
			client.successfulPurchase += t => events.Add("successful");
			client.rememberPurchaseTransaction += t => events.Add("remember");
			client.failedPurchase += t => { events.Add("failed"); failed = t; };
			try {
				Assert.True(ShopBinding.canPay());

				// No payNext was set up after testReset, so the store refuses the payment. The
				// events are checked at once, without running the loop, so the failure is raised
				// during buy itself.
				client.buy(makeRubies());

				Assert.Equal(new[] { "started", "failed" }, events);
				Assert.Equal(InAppPurchaseStatus.FAILED, failed.shopGetInAppPurchaseStatus());
				Assert.Null(failed.getWebReceipt());
				Assert.Contains("unpaid", failed.getPurchaseFailedError());
				Assert.Equal(7, failed.mMappedInAppProduct.getItemId());
			} finally {
				client.close();
			}
		}

		[Fact]
		public void PaidPurchaseTheServerCannotConfirmFailsAndStaysRemembered()
		{
			GoogleIAB.testReset();
			using (var storeKey = RSA.Create(2048)) {
				var publicKey = Convert.ToBase64String(storeKey.ExportSubjectPublicKeyInfo());
				var context = new InAppPurchaseContext(InAppStore.GOOGLE, closedLoopbackUrl(), "app", "us", "101", publicKey);
				var client = new InAppPurchaseClient(context, null);
				var events = new List<string>();
				var done = new ManualResetEventSlim();
				InAppPurchaseTransaction failed = null;
				client.successfulPurchase += t => events.Add("successful");
				client.rememberPurchaseTransaction += t => events.Add("remember");
				client.forgetPurchaseTransaction += t => events.Add("forget");
				client.failedPurchase += t => { failed = t; done.Set(); };
				CoroutineHost.install();
				try {
					payNext(storeKey);

					client.buy(makeRubies());

					// The receipt check against the purchase URL finishes asynchronously, so the
					// loop runs until the failed event has fired.
					AsyncTests.runUntil(() => done.IsSet);
					// Only remember is raised, with no successful or forget, so the paid but
					// unconfirmed transaction stays stored for a later retry.
					Assert.Equal(new[] { "remember" }, events);
					Assert.Equal(InAppPurchaseStatus.SERVER_UNREACHABLE, failed.shopGetInAppPurchaseStatus());
					Assert.NotNull(failed.getWebReceipt());

					string receiptXml = null;
					MappedInAppProductStorage pending = null;
					// Writes the transaction into the two save-system slots through ref
					// parameters; restoring from them must give back the same receipt and item id.
					failed.setTransactionForSaveSystem(ref receiptXml, ref pending);
					var restored = InAppPurchaseTransaction.getTransactionFromSaveSystem(context, receiptXml, pending);
					Assert.Equal(failed.getWebReceipt().receipt, restored.getWebReceipt().receipt);
					Assert.Equal(7, restored.mMappedInAppProduct.getItemId());
				} finally {
					client.close();
				}
			}
		}

		/// <summary>
		/// A purchase the store was paid for is granted only once the purchase server confirms it:
		/// the purchase server stand-in answers NOT_PAID until the test pays it.
		/// </summary>
		[Fact]
		public void PaidPurchaseIsGrantedOnlyWhenThePurchaseServerWasPaid()
		{
			GoogleIAB.testReset();
			string url = closedLoopbackUrl();
			using (var server = new PurchaseServer(url))
			using (var storeKey = RSA.Create(2048)) {
				var context = new InAppPurchaseContext(InAppStore.GOOGLE, url, "app", "us", "101", Convert.ToBase64String(storeKey.ExportSubjectPublicKeyInfo()));
				var client = new InAppPurchaseClient(context, null);
				var ended = new List<InAppPurchaseTransaction>();
				client.failedPurchase += ended.Add;
				client.successfulPurchase += ended.Add;
				CoroutineHost.install();
				try {
					payNext(storeKey);
					client.buy(makeRubies());
					AsyncTests.runUntil(() => ended.Count == 1);
					// The server has not been paid yet, so the store's valid payment still ends as
					// REJECTED.
					Assert.Equal(InAppPurchaseStatus.REJECTED, ended[0].shopGetInAppPurchaseStatus());

					// The "101" matches the id passed to the context, so this payment covers the
					// next purchase of the same product.
					server.pay("101", PRODUCT);
					payNext(storeKey);
					client.buy(makeRubies());
					AsyncTests.runUntil(() => ended.Count == 2);
					Assert.Equal(InAppPurchaseStatus.VERIFIED, ended[1].shopGetInAppPurchaseStatus());
				} finally {
					client.close();
				}
			}
		}

		/// <summary>
		/// Cancelling all local notifications frees every id the device gave, ids of two digits too.
		/// </summary>
		[Fact]
		public void CancellingAllLocalNotificationsCancelsIdsOfTwoDigits()
		{
			LocalNotificationBinding.cancelAllLocalNotifications();
			var freeIds = new List<int>();
			// Records twelve ids the device hands out and frees them again, so the same ids are
			// expected after a complete cancel-all.
			for (int i = 0; i < 12; i++)
				freeIds.Add(EtceteraAndroid.scheduleNotification(60, "probe", "", "", "", -1));
			freeIds.ForEach(EtceteraAndroid.cancelNotification);

			for (int i = 0; i < 12; i++)
				LocalNotificationBinding.scheduleLocalNotification(60, "Harvest ready", "Harvest ready", 1, null, null);
			LocalNotificationBinding.cancelAllLocalNotifications();

			var idsAfter = new List<int>();
			for (int i = 0; i < 12; i++)
				idsAfter.Add(EtceteraAndroid.scheduleNotification(60, "probe", "", "", "", -1));
			idsAfter.ForEach(EtceteraAndroid.cancelNotification);
			// If any of the binding's notifications were left scheduled, their ids would still be
			// taken and the list would differ.
			Assert.Equal(freeIds, idsAfter);
		}

		/// <summary>
		/// The earlier version stored the ids of one digit each without a separator; those are
		/// still cancelled.
		/// </summary>
		[Fact]
		public void CancellingAllLocalNotificationsCancelsIdsStoredByTheEarlierVersion()
		{
			LocalNotificationBinding.cancelAllLocalNotifications();
			int first = EtceteraAndroid.scheduleNotification(60, "old", "", "", "", -1);
			int second = EtceteraAndroid.scheduleNotification(60, "old", "", "", "", -1);
			// Stores both ids joined with no separator, so for example ids 3 and 4 are saved as
			// "34".
			UnityEngine.PlayerPrefs.SetString("ACTIVE_NOTIFICATIONS", first + "" + second);

			LocalNotificationBinding.cancelAllLocalNotifications();

			var idsAfter = new List<int> { EtceteraAndroid.scheduleNotification(60, "probe", "", "", "", -1), EtceteraAndroid.scheduleNotification(60, "probe", "", "", "", -1) };
			idsAfter.ForEach(EtceteraAndroid.cancelNotification);
			// Both ids must be free again, so the next two schedules get them back in order.
			Assert.Equal(new[] { first, second }, idsAfter);
		}
	}
}

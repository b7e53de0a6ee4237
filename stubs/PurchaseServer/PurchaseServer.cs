// Stand-in for the purchase verification server: it holds no products and verifies no purchase unless a test paid for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

/// <summary>
/// Answers the game's purchase client under the settings' purchase address: "products" gives the
/// product group (empty), "verify" answers &lt;verification status="NOT_PAID"/&gt; unless a test
/// called pay for that player and product; each payment verifies one purchase.
/// </summary>
public class PurchaseServer : IDisposable
{
	private readonly object mLock = new object();
	private readonly HttpListener mListener = new HttpListener();
	private readonly List<string> mPaid = new List<string>();
	private volatile bool mRunning = true;

	public PurchaseServer(string purchaseServerUrl)
	{
		var uri = new Uri(purchaseServerUrl);
		mListener.Prefixes.Add("http://127.0.0.1:" + uri.Port + uri.AbsolutePath.TrimEnd('/') + "/");
		mListener.Start();
		new Thread(accept) { IsBackground = true, Name = "PurchaseServer" }.Start();
	}

	/// <summary>
	/// Test hook: the next purchase of product by player that is verified is paid.
	/// </summary>
	public void pay(string player, string product)
	{
		lock (mLock)
			mPaid.Add(player + "/" + product);
	}

	public void Dispose()
	{
		mRunning = false;
		try { mListener.Close(); } catch (Exception) { }
	}

	private void accept()
	{
		while (mRunning)
		{
			HttpListenerContext context;
			try
			{
				context = mListener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			ThreadPool.QueueUserWorkItem(_ => handle(context));
		}
	}

	private void handle(HttpListenerContext context)
	{
		string page = context.Request.Url.AbsolutePath.TrimEnd('/');
		page = page.Substring(page.LastIndexOf('/') + 1);
		XElement reply = null;
		if (page == "products")
		{
			reply = new XElement("productgroup");
		}
		else if (page == "verify")
		{
			string form;
			using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				form = reader.ReadToEnd();
			var data = HttpUtility.ParseQueryString(form);
			bool paid;
			lock (mLock)
				paid = mPaid.Remove(data.Get("player") + "/" + data.Get("product"));
			reply = new XElement("verification", new XAttribute("status", paid ? "OK" : "NOT_PAID"));
		}
		try
		{
			var bytes = reply == null ? new byte[0] : Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
			context.Response.StatusCode = reply == null ? 404 : 200;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
		catch (Exception)
		{
		}
	}
}

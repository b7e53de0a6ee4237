// Stand-in for the engine (Unity): a web request done with System.Net.Http (file:// read from disk).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		private static readonly HttpClient sClient = new HttpClient();

		private readonly string mUrl;
		private volatile bool mIsDone;
		private byte[] mBytes;
		private string mError;

		public WWW(string url)
		{
			mUrl = url;
			Task.Run(fetch);
		}

		private async Task fetch()
		{
			try
			{
				Uri uri = new Uri(mUrl);
				if (uri.IsFile)
				{
					mBytes = File.ReadAllBytes(uri.LocalPath);
					return;
				}
				using (HttpResponseMessage response = await sClient.GetAsync(uri))
				{
					mBytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) mError = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				mError = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				mIsDone = true;
			}
		}

		public string url { get { return mUrl; } }

		public bool isDone { get { return mIsDone; } }

		public string error { get { return mIsDone ? mError : null; } }

		public byte[] bytes { get { return mIsDone && mBytes != null ? mBytes : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public AssetBundle assetBundle { get { return mIsDone && mBytes != null ? AssetBundle.fromBytes(mBytes) : null; } }

		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }

		/// <summary>
		/// Does nothing here: an unfinished fetch keeps running and its result stays readable,
		/// while Unity's Dispose aborts the download and frees it.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s, Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }

	}
}

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace RalroTix.Resources.ImageManager
{
	/// <summary>
	/// Downloads images once per address and shares the texture among its receivers. Each receiver
	/// that asked for an address holds the texture until it frees it; the texture is destroyed when
	/// the last one does. A receiver that frees an address before the download ends is not called.
	/// </summary>
	public class ImageManager
	{
		private class Entry
		{
			public Texture2D texture;
			public bool loading;
			public readonly List<IImageReceiver> receivers = new List<IImageReceiver>();
			public readonly List<IImageReceiver> waiting = new List<IImageReceiver>();
		}

		private static ImageManager sInstance;

		private readonly Dictionary<string, Entry> mEntries = new Dictionary<string, Entry>();

		public static ImageManager get()
		{
			return sInstance ?? (sInstance = new ImageManager());
		}

		/// <summary>
		/// The receiver gets the texture, at once when it is already there. The size is the edge
		/// the texture starts with before the image gives it its own.
		/// </summary>
		public void downloadTexture(string url, int size, IImageReceiver receiver)
		{
			Entry entry;
			if (!mEntries.TryGetValue(url, out entry))
			{
				entry = new Entry();
				mEntries[url] = entry;
			}
			entry.receivers.Add(receiver);

			if (entry.texture != null)
			{
				receiver.onSuccess(url, entry.texture);
				return;
			}
			entry.waiting.Add(receiver);
			if (!entry.loading)
			{
				entry.loading = true;
				E.startCoroutine(download(url, size, entry));
			}
		}

		public void freeTexture(string url, IImageReceiver receiver)
		{
			Entry entry;
			if (url == null || !mEntries.TryGetValue(url, out entry))
			{
				return;
			}
			entry.receivers.Remove(receiver);
			entry.waiting.Remove(receiver);
			if (entry.receivers.Count > 0)
			{
				return;
			}
			mEntries.Remove(url);
			if (entry.texture != null)
			{
				Object.Destroy(entry.texture);
			}
		}

		private IEnumerator download(string url, int size, Entry entry)
		{
			Texture2D texture = null;
			string error;
			using (var www = new WWW(url))
			{
				yield return www;
				error = www.error;
				if (string.IsNullOrEmpty(error))
				{
					texture = new Texture2D(size, size, TextureFormat.RGB24, false);
					www.LoadImageIntoTexture(texture);
				}
			}
			entry.loading = false;

			var waiting = new List<IImageReceiver>(entry.waiting);
			entry.waiting.Clear();

			if (texture == null)
			{
				foreach (var receiver in waiting)
				{
					entry.receivers.Remove(receiver);
				}
				if (entry.receivers.Count == 0)
				{
					mEntries.Remove(url);
				}
				foreach (var receiver in waiting)
				{
					receiver.onError(error);
				}
				yield break;
			}

			// Everyone freed the address while it loaded.
			if (entry.receivers.Count == 0)
			{
				Object.Destroy(texture);
				yield break;
			}
			entry.texture = texture;
			foreach (var receiver in waiting)
			{
				receiver.onSuccess(url, texture);
			}
		}
	}
}

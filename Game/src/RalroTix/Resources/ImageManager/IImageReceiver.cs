using UnityEngine;

namespace RalroTix.Resources.ImageManager
{
	/// <summary>
	/// Gets the texture it asked the image manager for, or the reason it could not be had.
	/// </summary>
	public interface IImageReceiver
	{
		void onSuccess(string url, Texture2D texture);

		void onError(string errorMsg);
	}
}

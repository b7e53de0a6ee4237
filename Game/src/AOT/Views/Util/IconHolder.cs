/*
 * Replaces the icon GameObject with a new instance and skips reloading when the requested asset
 * name matches the last one. The optional completion action is shared state: the string overload
 * and the three-argument Prefab overload store it. It runs once, with the current icon, either
 * right away when the name is unchanged or after the new instance is placed by setIconInternal,
 * and it is then cleared. Each new instance is created from the current icon's transform and
 * parent and takes its place, and the old icon is destroyed.
 */
using System;

using RalroTix;
using RalroTix.Util;

using UnityEngine;

namespace AOT.Views.Util
{
	[Serializable]
	public class IconHolder
	{
		public GameObject icon = null;

		private string mPreviousIconAssetName = null;
		private Action<GameObject> mOnCompleteAction = null;

		public void setIcon(string newIcon, Action<GameObject> onCompleteAction = null, Action<string> errorCallback = null)
		{
			mOnCompleteAction = onCompleteAction;

			if (newIcon != mPreviousIconAssetName)
			{
				setIcon(new Prefab(newIcon), errorCallback);
				mPreviousIconAssetName = newIcon;
			}
			else
			{
				// A new asset gets the action only once it has loaded (setIconInternal).
				invokeOnCompleteAction(icon);
			}
		}

		public void setIcon(Prefab newIcon, Action<string> errorCallback = null)
		{
			if (newIcon.prefabAssetName != mPreviousIconAssetName)
			{
				mPreviousIconAssetName = newIcon.prefabAssetName;

				// The current icon serves as the placement reference, so icon has to be assigned
				// before this is called, because its transform is read.
				var container = icon.transform;
				if (errorCallback == null)
				{
					// Without a caller-supplied callback, load errors go to a handler that ignores
					// them.
					errorCallback = setIconErrorCallback;
				}
				// The name is recorded before the instance arrives, so a repeated request for the
				// same asset during loading starts no second load.
				newIcon.instantiate(container, container.parent, setIconInternal, errorCallback);
			}
		}

		private void setIconErrorCallback(string errorString)
		{
			// Nothing to be done right now.
			// Error string probably for a future AA-tracking
		}

		public void setIcon(Prefab newIcon, Action<string> errorCallback, Action<GameObject> onCompleteAction)
		{
			mOnCompleteAction = onCompleteAction;
			setIcon(newIcon, errorCallback);
		}

		public void setIcon(GameObject newIcon)
		{
			var container = icon.transform;
			// Unlike the Prefab overloads, this path leaves mPreviousIconAssetName unchanged.
			setIconInternal(newIcon.instantiate(container, container.parent));
		}

		private void setIconInternal(GameObject newIcon)
		{
			// The old icon is destroyed only after its transform has been used to place the new
			// instance.
			if (icon != null)
			{
				UnityEngine.Object.Destroy(icon);
			}

			icon = newIcon;
			invokeOnCompleteAction(icon);
		}

		private void invokeOnCompleteAction(GameObject icon)
		{
			if (mOnCompleteAction != null)
			{
				mOnCompleteAction(icon);
				// Cleared after the call so one stored action fires at most once.
				mOnCompleteAction = null;
			}
		}
	}
}

// Stand-in for the Facebook SDK for Unity: the component factory and the Android and iOS implementations; nobody is logged in.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum IfNotExist
	{
		AddNew,
		ReturnNull
	}

	/// <summary>
	/// Finds the SDK's components on one kept game object.
	/// </summary>
	public static class FBComponentFactory
	{
		public const string gameObjectName = "UnityFacebookSDKPlugin";

		private static GameObject sFacebookGameObject;

		private static GameObject facebookGameObject
		{
			get
			{
				if (sFacebookGameObject == null)
				{
					sFacebookGameObject = new GameObject(gameObjectName);
					Object.DontDestroyOnLoad(sFacebookGameObject);
				}
				return sFacebookGameObject;
			}
		}

		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
		{
			var go = facebookGameObject;
			T component = go.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew)
				component = go.AddComponent<T>();
			return component;
		}
	}

	/// <summary>
	/// An implementation without a logged-in user: Graph API calls answer "not logged in".
	/// </summary>
	public abstract class LoggedOutFacebook : MonoBehaviour, IFacebook
	{
		public void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
		{
			Debug.Log("[Facebook stand-in] " + method + " " + query + ": not logged in");
			if (callback != null)
				callback(new FBResult(null, "not logged in to Facebook"));
		}
	}

	public class AndroidFacebook : LoggedOutFacebook
	{
	}

	public class IOSFacebook : LoggedOutFacebook
	{
	}
}

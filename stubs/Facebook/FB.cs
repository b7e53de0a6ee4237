// Stand-in for the Facebook SDK for Unity: the FB entry point, its result and the loaders' bases; nobody is logged in.
using System.Collections.Generic;
using UnityEngine;

public enum HttpMethod
{
	GET,
	POST,
	DELETE
}

public delegate void FacebookDelegate(FBResult result);

/// <summary>
/// The answer to a Graph API call: Text on success, Error otherwise.
/// </summary>
public class FBResult
{
	private readonly string mText;
	private readonly string mError;

	public FBResult(string text, string error = null)
	{
		mText = text;
		mError = error;
	}

	public string Text { get { return mText; } }

	public string Error { get { return mError; } }
}

/// <summary>
/// One platform's Facebook implementation.
/// </summary>
public interface IFacebook
{
	void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData);
}

/// <summary>
/// The SDK's entry point. The platform's loader sets the implementation when it starts; until then,
/// and while nobody is logged in, every Graph API call answers with an error.
/// </summary>
public static class FB
{
	private static IFacebook sFacebook;

	public static IFacebook FacebookImpl
	{
		get { return sFacebook; }
		set { sFacebook = value; }
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		if (sFacebook == null)
		{
			if (callback != null)
				callback(new FBResult(null, "Facebook is not initialized"));
			return;
		}
		sFacebook.API(query, method, callback, formData);
	}

	/// <summary>
	/// Base of a loader whose implementation is compiled in: on Start it becomes FB's implementation.
	/// </summary>
	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract IFacebook fb { get; }

		public void Start()
		{
			FacebookImpl = fb;
			Destroy(this);
		}
	}

	/// <summary>
	/// Base of a loader that fetches its implementation (className) from Facebook's servers; none is
	/// reachable here, so FB stays without implementation.
	/// </summary>
	public abstract class RemoteFacebookLoader : MonoBehaviour
	{
		protected abstract string className { get; }

		public void Start()
		{
			Debug.LogWarning("[Facebook stand-in] cannot load " + className + ": no Facebook server");
			Destroy(this);
		}
	}
}

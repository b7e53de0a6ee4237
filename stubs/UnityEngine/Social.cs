// Stand-in for the engine (Unity): the social platform; the default local one has no signed-in user.
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// Settable platform; by default its user is never signed in and has an empty name.
	/// </summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new LocalPlatform();

		public static ILocalUser localUser { get { return Active.localUser; } }

		private sealed class LocalPlatform : ISocialPlatform
		{
			private readonly ILocalUser mUser = new SignedOutUser();

			public ILocalUser localUser { get { return mUser; } }
		}

		private sealed class SignedOutUser : ILocalUser
		{
			public bool authenticated { get { return false; } }

			public string userName { get { return ""; } }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	public interface ILocalUser
	{
		bool authenticated { get; }

		string userName { get; }
	}
}

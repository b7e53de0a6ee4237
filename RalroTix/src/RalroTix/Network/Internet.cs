/*
 * Reports connectivity only when a settable flag and Unity's reachability check both allow it.
 */
using UnityEngine;

namespace RalroTix.Network
{
	public class Internet
	{
		private static bool sAvailable = true;

		public static bool available
		{
			get { return sAvailable && Application.internetReachability != NetworkReachability.NotReachable; }
			set { sAvailable = value; }
		}
	}
}

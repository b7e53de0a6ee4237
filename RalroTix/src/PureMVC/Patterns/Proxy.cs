/*
 * A named holder for one data object; onRegister and onRemove are empty hooks that subclasses may
 * override.
 */
using PureMVC.Interfaces;

namespace PureMVC.Patterns {
	/// <summary>
	/// A base IProxy implementation: a name and a data object.
	/// </summary>
	public class Proxy : Notifier, IProxy {
		public const string NAME = "Proxy";

		private readonly string mName;
		private object mData;

		public Proxy()
			: this(NAME, null) {
		}

		public Proxy(string proxyName)
			: this(proxyName, null) {
		}

		public Proxy(string proxyName, object data) {
			// A null name falls back to NAME, so name is never null.
			mName = proxyName ?? NAME;
			mData = data;
		}

		public string name {
			get { return mName; }
		}

		public virtual object data {
			get { return mData; }
			set { mData = value; }
		}

		public virtual void onRegister() {
		}

		public virtual void onRemove() {
		}
	}
}

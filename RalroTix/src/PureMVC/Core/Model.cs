using System;
using System.Collections.Generic;

using PureMVC.Interfaces;

namespace PureMVC.Core {
	/// <summary>
	/// A Multiton IModel: the proxies of one multiton key.
	/// </summary>
	/// <remarks>
	/// Proxies are kept by name; registering a proxy gives it the multiton key and calls its
	/// onRegister, removing it calls its onRemove.
	/// </remarks>
	public class Model : IModel {
		private readonly Dictionary<string, IProxy> mProxies = RalroTix.F.makeStringDict<IProxy>();
		private readonly string mMultitonKey;

		private static readonly Dictionary<string, IModel> INSTANCES = RalroTix.F.makeStringDict<IModel>();

		/// <summary>
		/// Only one Model may exist per key; a second construction throws.
		/// </summary>
		protected Model(string key) {
			mMultitonKey = key;
			lock (INSTANCES) {
				if (INSTANCES.ContainsKey(key)) {
					throw new Exception("Model instance for this Multiton key already constructed!");
				}
				INSTANCES[key] = this;
			}
			initializeModel();
		}

		/// <summary>
		/// The Model of the key, created on first use.
		/// </summary>
		public static IModel getInstance(string key) {
			IModel model;
			lock (INSTANCES) {
				if (!INSTANCES.TryGetValue(key, out model)) {
					model = new Model(key);
				}
			}
			return model;
		}

		/// <summary>
		/// Called by the constructor, for subclasses.
		/// </summary>
		protected virtual void initializeModel() {
		}

		/// <summary>
		/// A proxy with the name of one already registered replaces it (the old one is not told).
		/// </summary>
		public void registerProxy(IProxy proxy) {
			proxy.initializeNotifier(mMultitonKey);
			lock (mProxies) {
				mProxies[proxy.name] = proxy;
			}
			proxy.onRegister();
		}

		public IProxy retrieveProxy(string proxyName) {
			return PureMVCExtensions.lockedGetValue(mProxies, proxyName);
		}

		public bool hasProxy(string proxyName) {
			return PureMVCExtensions.lockedContainsKey(mProxies, proxyName);
		}

		/// <summary>
		/// Returns the removed proxy, or null if none had that name.
		/// </summary>
		public IProxy removeProxy(string proxyName) {
			IProxy proxy = PureMVCExtensions.lockedRemove(mProxies, proxyName);
			if (proxy != null) {
				proxy.onRemove();
			}
			return proxy;
		}

		public override string ToString() {
			return string.Format("{0}-Model", mMultitonKey);
		}
	}
}

using System;

using PureMVC.Interfaces;

namespace PureMVC.Patterns {
	/// <summary>
	/// A base INotifier implementation, the base of Mediator, Proxy and SimpleCommand.
	/// </summary>
	/// <remarks>
	/// A notifier reaches its Facade through its multiton key, which it is given when it is
	/// registered (or, for a command, when it is built to run). Before that, facade and every
	/// method that goes through it throw.
	/// </remarks>
	public class Notifier : INotifier {
		private string mMultitonKey;

		public string multitonKey {
			get { return mMultitonKey; }
		}

		public virtual void initializeNotifier(string key) {
			mMultitonKey = key;
		}

		protected IFacade facade {
			get {
				if (mMultitonKey == null) {
					throw new Exception("multitonKey for this Notifier not yet initialized!");
				}
				return Facade.getInstance(mMultitonKey);
			}
		}

		public virtual void sendNotification(string notificationName) {
			facade.sendNotification(notificationName);
		}

		public virtual void sendNotification(string notificationName, object body) {
			facade.sendNotification(notificationName, body);
		}

		public virtual void sendNotification(string notificationName, object body, string type) {
			facade.sendNotification(notificationName, body, type);
		}

		protected IProxy retrieveProxy(string proxyName) {
			return facade.retrieveProxy(proxyName);
		}

		protected IMediator retrieveMediator(string mediatorName) {
			return facade.retrieveMediator(mediatorName);
		}

		protected void registerMediator(IMediator mediator) {
			facade.registerMediator(mediator);
		}

		protected IMediator removeMediator(string mediatorName) {
			return facade.removeMediator(mediatorName);
		}
	}
}

using System;
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core {
	/// <summary>
	/// A Multiton IView: the mediators of one multiton key and the observer lists of every
	/// notification name.
	/// </summary>
	/// <remarks>
	/// Registering a mediator gives it the multiton key, adds it as observer of each name it
	/// lists in listNotificationInterests, then calls its onRegister. notifyObservers calls every
	/// observer of the notification's name, in the order they were registered.
	/// </remarks>
	public class View : IView {
		private readonly Dictionary<string, IMediator> mMediators = RalroTix.F.makeStringDict<IMediator>();
		private readonly Dictionary<string, List<IObserver>> mObservers = RalroTix.F.makeStringDict<List<IObserver>>();
		private readonly string mMultitonKey;

		private static readonly Dictionary<string, IView> INSTANCES = RalroTix.F.makeStringDict<IView>();

		/// <summary>
		/// Only one View may exist per key; a second construction throws.
		/// </summary>
		protected View(string key) {
			mMultitonKey = key;
			lock (INSTANCES) {
				if (INSTANCES.ContainsKey(key)) {
					throw new Exception("View instance for this Multiton key already constructed!");
				}
				INSTANCES[key] = this;
			}
			initializeView();
		}

		/// <summary>
		/// The View of the key, created on first use.
		/// </summary>
		public static IView getInstance(string key) {
			IView view;
			lock (INSTANCES) {
				if (!INSTANCES.TryGetValue(key, out view)) {
					view = new View(key);
				}
			}
			return view;
		}

		/// <summary>
		/// Called by the constructor, for subclasses.
		/// </summary>
		protected virtual void initializeView() {
		}

		public void registerObserver(string notificationName, IObserver observer) {
			lock (mObservers) {
				List<IObserver> observers;
				if (!mObservers.TryGetValue(notificationName, out observers)) {
					observers = new List<IObserver>();
					mObservers[notificationName] = observers;
				}
				observers.Add(observer);
			}
		}

		public void registerObserver(string notificationName, IMediator mediator) {
			registerObserver(notificationName, Observer.forMediator(mediator));
		}

		/// <summary>
		/// Removes every observer of the name whose context is notifyContext.
		/// </summary>
		public void removeObserver(string notificationName, object notifyContext) {
			lock (mObservers) {
				List<IObserver> observers;
				if (mObservers.TryGetValue(notificationName, out observers)) {
					observers.RemoveAll(observer => observer.hasNotifyContext(notifyContext));
					if (observers.Count == 0) {
						mObservers.Remove(notificationName);
					}
				}
			}
		}

		/// <summary>
		/// The observer list is copied first, so observers added or removed while notifying take
		/// effect from the next notification on.
		/// </summary>
		public void notifyObservers(INotification notification) {
			IObserver[] observers;
			lock (mObservers) {
				List<IObserver> list;
				if (!mObservers.TryGetValue(notification.name, out list)) {
					return;
				}
				observers = list.ToArray();
			}
			for (int i = 0; i < observers.Length; i++) {
				observers[i].notify(notification);
			}
		}

		/// <summary>
		/// A mediator whose name is already registered is ignored; remove the old one first.
		/// </summary>
		public void registerMediator(IMediator mediator) {
			lock (mMediators) {
				if (mMediators.ContainsKey(mediator.name)) {
					return;
				}
				mediator.initializeNotifier(mMultitonKey);
				mMediators[mediator.name] = mediator;
			}

			IList<string> interests = mediator.listNotificationInterests;
			if (interests != null && interests.Count > 0) {
				IObserver observer = Observer.forMediator(mediator);
				for (int i = 0; i < interests.Count; i++) {
					registerObserver(interests[i], observer);
				}
			}

			mediator.onRegister();
		}

		public IMediator retrieveMediator(string mediatorName) {
			return PureMVCExtensions.lockedGetValue(mMediators, mediatorName);
		}

		/// <summary>
		/// A copy of the registered mediators.
		/// </summary>
		public IEnumerable<IMediator> retrieveAllMediators() {
			lock (mMediators) {
				return new List<IMediator>(mMediators.Values);
			}
		}

		/// <summary>
		/// Removes the mediator's observers of the names it lists, then calls its onRemove.
		/// Returns the removed mediator, or null if none had that name.
		/// </summary>
		public IMediator removeMediator(string mediatorName) {
			IMediator mediator = PureMVCExtensions.lockedRemove(mMediators, mediatorName);
			if (mediator == null) {
				return null;
			}

			IList<string> interests = mediator.listNotificationInterests;
			if (interests != null) {
				for (int i = 0; i < interests.Count; i++) {
					removeObserver(interests[i], mediator);
				}
			}

			mediator.onRemove();
			return mediator;
		}

		public bool hasMediator(string mediatorName) {
			return PureMVCExtensions.lockedContainsKey(mMediators, mediatorName);
		}

		public override string ToString() {
			return string.Format("{0}-View", mMultitonKey);
		}
	}
}

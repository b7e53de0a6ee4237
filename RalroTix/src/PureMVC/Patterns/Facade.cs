using System;
using System.Collections.Generic;

using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns {
	/// <summary>
	/// A base Multiton IFacade implementation: the one object through which an application
	/// reaches the Model, View and Controller of its multiton key.
	/// </summary>
	/// <remarks>
	/// <para>Constructing a Facade registers it under its key first, then runs
	/// initializeModel, initializeController and initializeView in that order; a subclass
	/// overrides these to register its proxies, commands and mediators, which can already look
	/// the facade up by its key.</para>
	/// <para>Registrations made between beginRegistrationRecording and
	/// removeRecordedRegistrations are remembered and removed together, so a part of the
	/// application can be torn down and set up again.</para>
	/// </remarks>
	public class Facade : IFacade {
		protected IModel mModel;
		protected IView mView;
		protected IController mController;

		private string mMultitonKey;

		private static readonly Dictionary<string, IFacade> INSTANCES = RalroTix.F.makeStringDict<IFacade>();

		private bool mRecording;
		private readonly List<string> mRecordedProxies = new List<string>();
		private readonly List<string> mRecordedMediators = new List<string>();
		private readonly List<string> mRecordedCommands = new List<string>();

		/// <summary>
		/// Only one Facade may exist per key; a second construction throws.
		/// </summary>
		protected Facade(string key) {
			initializeNotifier(key);
			lock (INSTANCES) {
				if (INSTANCES.ContainsKey(key)) {
					throw new Exception("Facade instance for this Multiton key already constructed!");
				}
				INSTANCES[key] = this;
			}
			initializeFacade();
		}

		/// <summary>
		/// The Facade registered under the key, or null if none has been constructed.
		/// </summary>
		public static IFacade getInstance(string key) {
			return PureMVCExtensions.lockedGetValue(INSTANCES, key);
		}

		protected virtual void initializeFacade() {
			initializeModel();
			initializeController();
			initializeView();
		}

		protected virtual void initializeModel() {
			if (mModel == null) {
				mModel = Model.getInstance(mMultitonKey);
			}
		}

		protected virtual void initializeController() {
			if (mController == null) {
				mController = Controller.getInstance(mMultitonKey);
			}
		}

		protected virtual void initializeView() {
			if (mView == null) {
				mView = View.getInstance(mMultitonKey);
			}
		}

		#region INotifier

		public string multitonKey {
			get { return mMultitonKey; }
		}

		public void initializeNotifier(string key) {
			mMultitonKey = key;
		}

		public void sendNotification(string notificationName) {
			sendNotification(notificationName, null, null);
		}

		public void sendNotification(string notificationName, object body) {
			sendNotification(notificationName, body, null);
		}

		public void sendNotification(string notificationName, object body, string type) {
			notifyObservers(new Notification(notificationName, body, type));
		}

		#endregion

		#region Proxies

		public void registerProxy(IProxy proxy) {
			record(mRecordedProxies, proxy.name);
			mModel.registerProxy(proxy);
		}

		public IProxy retrieveProxy(string proxyName) {
			return mModel.retrieveProxy(proxyName);
		}

		public IProxy removeProxy(string proxyName) {
			return mModel.removeProxy(proxyName);
		}

		public bool hasProxy(string proxyName) {
			return mModel.hasProxy(proxyName);
		}

		#endregion

		#region Commands

		public void registerCommand(string notificationName, Type commandType) {
			record(mRecordedCommands, notificationName);
			mController.registerCommand(notificationName, commandType);
		}

		public void removeCommand(string notificationName) {
			mController.removeCommand(notificationName);
		}

		public bool hasCommand(string notificationName) {
			return mController.hasCommand(notificationName);
		}

		#endregion

		#region Mediators and observers

		public void registerMediator(IMediator mediator) {
			record(mRecordedMediators, mediator.name);
			mView.registerMediator(mediator);
		}

		public IMediator retrieveMediator(string mediatorName) {
			return mView.retrieveMediator(mediatorName);
		}

		public IEnumerable<IMediator> retrieveAllMediators() {
			return mView.retrieveAllMediators();
		}

		public IMediator removeMediator(string mediatorName) {
			return mView.removeMediator(mediatorName);
		}

		public bool hasMediator(string mediatorName) {
			return mView.hasMediator(mediatorName);
		}

		public void registerObserver(string notificationName, IMediator mediator) {
			mView.registerObserver(notificationName, mediator);
		}

		public void removeObserver(string notificationName, object notifyContext) {
			mView.removeObserver(notificationName, notifyContext);
		}

		public void notifyObservers(INotification notification) {
			mView.notifyObservers(notification);
		}

		#endregion

		#region Recording

		/// <summary>
		/// Remembers every proxy, mediator and command registered from now on, until
		/// removeRecordedRegistrations.
		/// </summary>
		public void beginRegistrationRecording() {
			lock (mRecordedProxies) {
				mRecording = true;
			}
		}

		/// <summary>
		/// Removes the mediators, proxies and commands registered since beginRegistrationRecording
		/// (those still registered) and stops recording.
		/// </summary>
		public void removeRecordedRegistrations() {
			string[] mediators, proxies, commands;
			lock (mRecordedProxies) {
				mRecording = false;
				mediators = mRecordedMediators.ToArray();
				proxies = mRecordedProxies.ToArray();
				commands = mRecordedCommands.ToArray();
				mRecordedMediators.Clear();
				mRecordedProxies.Clear();
				mRecordedCommands.Clear();
			}
			for (int i = 0; i < mediators.Length; i++) {
				removeMediator(mediators[i]);
			}
			for (int i = 0; i < proxies.Length; i++) {
				removeProxy(proxies[i]);
			}
			for (int i = 0; i < commands.Length; i++) {
				removeCommand(commands[i]);
			}
		}

		private void record(List<string> names, string name) {
			lock (mRecordedProxies) {
				if (mRecording && !names.Contains(name)) {
					names.Add(name);
				}
			}
		}

		#endregion

		public override string ToString() {
			return string.Format("{0}-Facade", mMultitonKey);
		}
	}
}

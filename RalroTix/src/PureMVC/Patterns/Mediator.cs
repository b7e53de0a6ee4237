using System.Collections.Generic;

using PureMVC.Interfaces;

namespace PureMVC.Patterns {
	/// <summary>
	/// A base IMediator implementation: a name, the view component it mediates, and the
	/// notification names it hears (none unless a subclass lists them).
	/// </summary>
	public class Mediator : Notifier, IMediator {
		public const string NAME = "Mediator";

		private static readonly IList<string> NO_INTERESTS = new string[0];

		private string mName;
		private object mViewComponent;

		public Mediator()
			: this(NAME, null) {
		}

		public Mediator(string mediatorName)
			: this(mediatorName, null) {
		}

		public Mediator(string mediatorName, object viewComponent) {
			mName = mediatorName ?? NAME;
			mViewComponent = viewComponent;
		}

		public string name {
			get { return mName; }
			set { mName = value; }
		}

		public object viewComponent {
			get { return mViewComponent; }
			set { mViewComponent = value; }
		}

		/// <summary>
		/// Read once, when the mediator is registered (and again when it is removed).
		/// </summary>
		public virtual IList<string> listNotificationInterests {
			get { return NO_INTERESTS; }
		}

		public virtual void handleNotification(INotification notification) {
		}

		public virtual void onRegister() {
		}

		public virtual void onRemove() {
		}
	}
}

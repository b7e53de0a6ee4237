using System;

using PureMVC.Interfaces;

namespace PureMVC.Patterns {
	/// <summary>
	/// A base INotification implementation: a name, an optional body and an optional type.
	/// </summary>
	/// <remarks>
	/// The typed body getters convert the body: numbers and numeric strings convert to the asked
	/// type (a null body gives 0), anything else throws; stringBody gives the body's text, or null
	/// for a null body.
	/// </remarks>
	public class Notification : INotification {
		private readonly string mName;
		private readonly object mBody;
		private readonly string mType;

		public Notification(string name)
			: this(name, null, null) {
		}

		public Notification(string name, object body)
			: this(name, body, null) {
		}

		public Notification(string name, object body, string type) {
			mName = name;
			mBody = body;
			mType = type;
		}

		public string name {
			get { return mName; }
		}

		public object body {
			get { return mBody; }
		}

		public object getBody() {
			return mBody;
		}

		public string type {
			get { return mType; }
		}

		public int intBody {
			get { return Convert.ToInt32(mBody, RalroTix.E.INVARIANT_CULTURE); }
		}

		public string stringBody {
			get { return mBody == null ? null : Convert.ToString(mBody, RalroTix.E.INVARIANT_CULTURE); }
		}

		public float floatBody {
			get { return Convert.ToSingle(mBody, RalroTix.E.INVARIANT_CULTURE); }
		}

		public double doubleBody {
			get { return Convert.ToDouble(mBody, RalroTix.E.INVARIANT_CULTURE); }
		}

		public override string ToString() {
			return string.Format("Notification(name={0} body={1} type={2})", mName, mBody, mType);
		}
	}
}

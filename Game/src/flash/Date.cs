using System;

namespace flash {
	/// <summary>
	/// A point in time; time is milliseconds since 1970-01-01 UTC.
	/// </summary>
	public class Date : Object {
		private static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private readonly double mTime;

		/// <summary>
		/// The current time.
		/// </summary>
		public Date() {
			mTime = System.Math.Truncate((DateTime.UtcNow - EPOCH).TotalMilliseconds);
		}

		public double time {
			get { return mTime; }
		}
	}
}

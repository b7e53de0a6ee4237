namespace com.alvoria.anno.map.animation {
	using System;
	using System.Collections.Generic;
	using com.alvoria.anno.clientlogic;

	/// <summary>
	/// A condition on one entity that decides which animation set or layer an animated object
	/// shows; the graphics spec names the trigger type and, per set, the value it must have.
	/// Results are kept per value until resetCache, which AnimationController.animate calls for a
	/// few triggers each frame.
	/// </summary>
	public abstract class AnimationTriggerVO : flash.Object {
		private readonly int mEntityNr;
		private readonly Dictionary<string, bool> mCache = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

		protected AnimationTriggerVO(int entityNr) {
			mEntityNr = entityNr;
		}

		public int getUsedEntityNr() {
			return mEntityNr;
		}

		public void resetCache() {
			mCache.Clear();
		}

		/// <summary>
		/// True iff the entity currently has the value; a null value does not restrict.
		/// </summary>
		public bool checkTrigger(string value) {
			if (value == null) {
				return true;
			}
			bool result;
			if (!mCache.TryGetValue(value, out result)) {
				result = evaluate(value);
				mCache[value] = result;
			}
			return result;
		}

		protected abstract bool evaluate(string value);

		protected static ComponentController components {
			get { return @global.ui.mComponentController; }
		}

		/// <summary>
		/// Values from the graphics spec compare with the entity's state ignoring case.
		/// </summary>
		protected static bool matches(string current, string value) {
			return string.Equals(current, value, StringComparison.OrdinalIgnoreCase);
		}
	}
}

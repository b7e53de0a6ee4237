using System.Collections.Generic;

namespace RalroTix.Resources
{
	public class AssetDefinitionDatabase {
		private readonly Dictionary<string, AssetLookupTable> mDatabase;
		
		public AssetDefinitionDatabase ()
		{
			mDatabase = new Dictionary<string, AssetLookupTable>(); 
		}
		
		/// <summary>
		/// Definitions sharing a name are grouped into one lookup table, in the order they are
		/// added.
		/// </summary>
		public void add(AssetDefinition definition) {
			if (mDatabase.ContainsKey (definition.name)) {
				mDatabase[definition.name].add (definition);
			}
			else {
				mDatabase.Add(definition.name, new AssetLookupTable(definition));
			}
		}
		
		/// <summary>
		/// Gets the idx'th definition of an asset that fits the given direction
		/// and scale, the most specific definitions coming first.
		/// If the asset is known but has no idx'th fitting definition for an
		/// idx above 0, null is returned; otherwise, when nothing fits, an
		/// error definition is returned.
		/// </summary>
		/// <returns>
		/// The definition.
		/// </returns>
		public AssetDefinition getDefinition(string name, ReadDirection direction, float scale, int idx) {
			AssetLookupTable entry;
			AssetDefinition result = null;
			// An unknown name skips the idx check, so it gets the error definition at every idx.
			if (mDatabase.TryGetValue (name, out entry)) {
				result = entry.getEntry(direction, scale, idx);
				// A known name that ran out of matches past the first yields null, which lets
				// callers stop iterating.
				if (result == null && idx > 0)
					return null;
			}
			return result ?? createErrorEntry (name, direction, scale);
		}
		
		/// <summary>
		/// The arguments are ignored; the result is an empty default definition with null name and
		/// asset.
		/// </summary>
		static AssetDefinition createErrorEntry(string name, ReadDirection direction, float scale) {
			return new AssetDefinition ();
		}
		
		
		internal class AssetLookupTable {
			public readonly List<AssetDefinition> entries;

			public AssetLookupTable(AssetDefinition definition) {
				entries = new List<AssetDefinition>();
				add(definition);
			}
			
			public void add(AssetDefinition definition) {
				// A general definition drops all earlier variants, so any later variant ranks
				// ahead of it.
				if (definition.isGeneralSpecification)
					entries.Clear();
				entries.Add(definition);
			}

			public AssetDefinition getEntry (ReadDirection direction, float scale, int findResult)
			{
				// iterate backwards so assets that are most specific will be picked first
				for (int i = entries.count() - 1; i >= 0; i--) {
					var entry = entries[i];
					if (entry.fitsScale(scale) && entry.fitsDirection (direction)) {
						// Counts down through matches; returns the one after findResult earlier
						// matches have been skipped.
						if (--findResult < 0)
							return entry;
					}
				}
				return null;
			}
		}
	}
}

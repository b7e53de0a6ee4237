using System.Xml.Serialization;
using RalroTix.Logging;

namespace RalroTix.Resources
{
	/// <summary>
	/// Met data about an asset and it's bundle.
	/// </summary>
	public class AssetDefinition
	{
		[XmlAttribute]
		public string name;
		[XmlAttribute]
		public string asset;
		[XmlIgnore]
		public string bundle;
		/// <summary>
		/// Starts at int.MinValue, so any definition carrying a real version counts as newer in
		/// mustUpdateVersion.
		/// </summary>
		[XmlIgnore]
		public int version; 
		[XmlIgnore]
		public uint crc;
		[XmlIgnore]
		public BundleType bundleType;
		/// <summary>
		/// Serializer convention: readDirection is only written to XML when this flag is true; the
		/// same holds for scaleFactorSpecified.
		/// </summary>
		[XmlIgnore]
		public bool readDirectionSpecified;
		[XmlAttribute]
		public ReadDirection readDirection;
		
		[XmlIgnore]
		public bool scaleFactorSpecified;
		[XmlAttribute]
		public float scaleFactor;
		
		public AssetDefinition() {
			name = null;
			asset = null;
			bundle = null;
			version = int.MinValue;
			bundleType = BundleType.UNSPECIFIED;
			readDirectionSpecified = false;
			readDirection = ReadDirection.ALL_DIRECTIONS;
			scaleFactorSpecified = false;
			scaleFactor = 1.0f;
		}
		
		/// <summary>
		/// Takes the specificity flags from the description; bundle, version, crc and bundleType
		/// stay at their field defaults here.
		/// </summary>
		public AssetDefinition(AssetDescription desc, string identifier)
		{
			name = identifier;
			// Without an asset the description's own name is used, so the definition still has an
			// asset key to compare.
			if (desc.asset == null) {
				Log.xerror("RESOURCES", "AssetDescription {0} doesn't contain an asset!", desc.name);
				asset = desc.name;
			}
			else {
				asset = desc.asset.name;
			}
			// Uses the derived flag, so a description that names ALL_DIRECTIONS counts as
			// unspecified.
			readDirectionSpecified = desc.isReadDirectionSpecified;
			readDirection = desc.readDirection;
			
			scaleFactorSpecified = desc.scaleFactorSpecified;
			scaleFactor = desc.scaleFactor;
		}

		/// <summary>
		/// True when neither scale nor direction is pinned; such an entry fits every request.
		/// </summary>
		public bool isGeneralSpecification {
			get {
				return !scaleFactorSpecified && !readDirectionSpecified;
			}
		}
		
		/// <summary>
		/// Compares this to another entry. It determines, if this entry has to be updated!
		/// </summary>
		/// <param name="other">The entry to look for changes.</param>
		public bool isNewerEntry(AssetDefinition other) {
			// Any change of asset or bundle, or a strictly higher version in other, marks this
			// entry as stale.
			return hasAssetChanged(other) || hasBundleChanged(other) || mustUpdateVersion(other);
		}
		
		private bool hasAssetChanged(AssetDefinition other) {
			return asset != other.asset;
		}
		
		private bool hasBundleChanged(AssetDefinition other) {
			return bundle != other.bundle;
		}
		
		/// <summary>
		/// Gets a value indicating whether this instance has to be updated and should apply the new definition once available.
		/// </summary>
		/// <param name="other">Other AssetDefinition to compare to.</param>
		private bool mustUpdateVersion(AssetDefinition other) {
			return version < other.version;
		}

		public bool fitsScale (float scale)
		{
			// Exact float comparison: 1.5 fits only a definition whose scaleFactor is exactly 1.5.
			return !scaleFactorSpecified || scale == scaleFactor;
		}

		public bool fitsDirection (ReadDirection direction)
		{
			return !readDirectionSpecified || readDirection == direction;
		}
	
		public override string ToString () {
			return string.Format("{0} {1} {2} {3} {4} {5}:{6} {7}:{8}", 
			                     name, asset, bundle, E.toString (version), E.toString (crc), 
			                     scaleFactor, E.toString (scaleFactorSpecified),
			                     readDirection, E.toString (readDirectionSpecified));
		}
	}
	
}

/*
 * Extends the goods container without adding fields of its own, so serialization, equality, hash
 * and text output defer to the base and only name the concrete type. duplicate creates the
 * concrete instance and runs the copy hooks. Its duplicateValues hands the real copying to the
 * base class's init, value and subclass hooks.
 */
using FluorineFx.AMF3;
using flash;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.good
{
	public abstract class BaseIslandGoodsContainerVO : GoodsContainerVO, IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// The default constructor (auto-generated).
		/// </summary>
		protected BaseIslandGoodsContainerVO() {
		}
		
		public override void writeExternal(IDataOutput output) {
			// Serialize all super types
			base.writeExternal(output);

		}
		
		public override void readExternal(IDataInput input) {
			// Deserialize all super types
			base.readExternal(input);

		}

		public override string toString()
		{
			return "IslandGoodsContainerVO [super=" + base.toString() + ", ]";
		}

		public override bool equals(object obj)
		{
			return Equals (obj);
		}

		/// <summary>
		/// Equality rests wholly on the base comparison and an exact runtime type match, since this
		/// level has no fields to compare.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseIslandGoodsContainerVO other = (BaseIslandGoodsContainerVO) obj;
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override VODynamicType duplicate()
		{
			IslandGoodsContainerVO duplicate = (IslandGoodsContainerVO) InstantiationUtil.Instantiate(typeof(IslandGoodsContainerVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}

		/// <summary>
		/// The base hooks run in the same order duplicate uses for this level, which is how the
		/// inherited fields reach the copy.
		/// </summary>
		protected void duplicateValues(IslandGoodsContainerVO duplicate) {
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			

		}

		protected void initializeDuplicate(IslandGoodsContainerVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(IslandGoodsContainerVO duplicate)
		{
		}

		public override System.Type serializationType()
		{
			return typeof(IslandGoodsContainerVO);
		}

		#region Duplicate Members

		public override bool isDuplicated()
		{
			return duplicated;
		}

		#endregion
	}
}

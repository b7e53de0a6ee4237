/*
 * Adds no fields to ItemDescriptionVO: serialization, equality and hashing all defer to the
 * parent, with only an exact type check added to Equals, while duplication produces a
 * RunningItemDescriptionVO.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item
{
	public abstract class BaseRunningItemDescriptionVO : ItemDescriptionVO,
		IExternalizable, Duplicable, VODynamicType
	{

		/// Default constructor.
		protected BaseRunningItemDescriptionVO()
		{
		}

		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
		}


		/* @inheritDoc */
		public override string toString() {
			// With no fields of its own, the text ends in ", ]" after the parent's description.
			return "RunningItemDescriptionVO [super=" + base.toString()
					+ ", ]";
		}

		/* @inheritDoc */
		public override bool equals(object obj) {
			return Equals(obj);
		}

		/* @inheritDoc */
		public override bool Equals(object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (!base.Equals(obj))
				return false;
			// Keeps a RunningItemDescriptionVO from equalling an instance of another type with the
			// same content.
			if (GetType() != obj.GetType())
				return false;
			return true;
		}

		/* @inheritDoc */
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		// ------------------------------------------- begin of duplication code

		public override VODynamicType duplicate() {
			RunningItemDescriptionVO duplicate = (RunningItemDescriptionVO)InstantiationUtil.Instantiate(typeof(RunningItemDescriptionVO));
			// duplicated is the flag inherited from ItemDescriptionVO, which isDuplicated below
			// reports.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(RunningItemDescriptionVO duplicate) {
			// Runs the parent's whole initialize, copy and subclass-copy sequence on the new
			// instance, because the parent's duplicate is overridden here and would otherwise not
			// run those steps.
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
		}

		protected void initializeDuplicate(RunningItemDescriptionVO duplicate) {
			// nothing to do.
		}

		protected virtual void duplicateSubclassValues(RunningItemDescriptionVO duplicate) {
			// nothing to do. should be overridden by subclasses.
		}

		/* @inheritDoc */
		public override Type serializationType()
		{
			return typeof(RunningItemDescriptionVO);
		}

		/* @inheritDoc */
		public override bool isDuplicated()
		{
			return duplicated;
		}

		// ------------- end -- of duplication code

	}
}

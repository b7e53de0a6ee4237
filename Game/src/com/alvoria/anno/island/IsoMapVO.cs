/*
 * Keeps a FieldType for each grid cell in fieldTypeBitmap, which packs eight cells into each int
 * word at four bits per cell; only the low three bits of each cell hold the FieldType ordinal.
 */
namespace com.alvoria.anno.island
{
	public class IsoMapVO : BaseIsoMapVO
	{
		public virtual FieldType getFieldTypeByGridIndex(int _gridIndex)
		{
			int wordIndex = 0;
			int shift = 0;
			int ordinal = 0;
			// Worked example: grid index 10 gives word 1 (10 >> 3) and shift 8 (4 * (10 & 7)), so
			// bits 8 to 10 of that word are read.
			wordIndex = _gridIndex >> 3;
			shift = 4 * (_gridIndex & 7);
			ordinal = fieldTypeBitmap[wordIndex] >> shift & 7;
			return FieldType.byOrdinal(ordinal);
		}

		public virtual void setFieldTypeByGridIndex(int _gridIndex, FieldType _fieldType)
		{
			int wordIndex = 0;
			int shift = 0;
			wordIndex = _gridIndex >> 3;
			shift = 4 * (_gridIndex & 7);
			// The cell's three bits are cleared first so that the OR below does not merge with the
			// old ordinal.
			fieldTypeBitmap[wordIndex] = (fieldTypeBitmap[wordIndex] & ~(7 << (shift & 31)));
			fieldTypeBitmap[wordIndex] = (fieldTypeBitmap[wordIndex] | (_fieldType.ordinal << (shift & 31)));
		}
	}
}

namespace com.alvoria.anno.island
{
	public class IsoMapVO : BaseIsoMapVO
	{
		public virtual FieldType getFieldTypeByGridIndex(int _gridIndex)
		{
			int tmpk = 0;
			int tmpi = 0;
			int ti = 0;
			tmpk = (int)((int)_gridIndex >> (int)(3));
			tmpi = (int)(4 * (_gridIndex & 7));
			// Each int holds eight cells in 4-bit slots, and only the low 3 bits are read. For
			// example, index 13 is in word 1 at shift 20.
			ti = (int)(fieldTypeBitmap[tmpk] >> (int)(tmpi) & 7);
			return FieldType.byOrdinal(ti);
		}

		public virtual void setFieldTypeByGridIndex(int _gridIndex, FieldType _fieldType)
		{
			int tmpk = 0;
			int tmpi = 0;
			tmpk = (int)((int)_gridIndex >> (int)(3));
			tmpi = (int)(4 * (_gridIndex & 7));
			// The slot's 3 bits are cleared before OR-ing in the new ordinal, so the old and new
			// values never mix.
			fieldTypeBitmap[tmpk] = ((int)fieldTypeBitmap[tmpk] & ~(7 << (int)(tmpi & 31)));
			fieldTypeBitmap[tmpk] = ((int)fieldTypeBitmap[tmpk] | ((int)_fieldType.ordinal << (int)(tmpi & 31)));
		}
	}
}

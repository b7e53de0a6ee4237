namespace com.alvoria.anno.map
{
	public class BlockVO : BaseBlockVO
	{
		// the gfx-idxs of idx. even and uneven cell is different, because of overlapping cell-bordes
		private short evenGridIdx;
		private short unevenGridIdx;
		
		public BlockVO() 
		{
		}
		
		/**
	 	 * @param idx index of the gridcell
	 	 * @returns Returns the grid graphics index for the grid cell at the given index, depending on whether the index is even or uneven.
	 	 */
		public int getEvenUnevenGridIDX(int idx)
		{
			// NOTE: when idx is even, it will stay that way
			if((idx&1) == 0)
			{	// even
				return this.evenGridIdx;
				
			}
			else // NOTE: when not even, it is uneven
			{
				return this.unevenGridIdx;
			}
		}

		public void setEvenGridIdx(int idx)
		{
			// Casting to short keeps only the low 16 bits, so values outside -32768..32767 wrap.
			evenGridIdx = (short)idx;
		}

		public void setUnevenGridIdx(int idx)
		{
			unevenGridIdx = (short)idx;
		}
	}
}

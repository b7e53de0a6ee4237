/*
 * Keeps one shared sector grid object; initCursorLib must run first, and each lookup sets that
 * object's animation frame and returns that same object.
 */
using System;
using flash.events;
using flash.display;
using flash;
using flash.filters;
using com.alvoria.anno.go;

namespace com.alvoria.anno.gui.view.editor.sectors
{
    public class SectorCursorLib : flash.Object
	{
        static GO mCursor;

		public SectorCursorLib()
		{
			return;
		}
        public static void initCursorLib()
        {
            mCursor = GO.createGoFromLevelObject(9, "Sector_Grid");
        }
        public static GO getCursorBySectorId(int id)
        {
            // Ids above 16 are reduced once by 16, so 20 selects frame 4.
            if (id > 16)
            {
                id = id - 16;
            }
            mCursor.setAnimFrame(id);
            return mCursor;
        }
	}
}

/*
 * Builds debug overlay strings from the GeneralInterface passed to the constructor. One string
 * reports the cursor's edit mode, the shadow flag, the pixel position and the grid position; the
 * other gives the current frame rate.
 */
using flash;
using com.alvoria.anno.map;

namespace com.alvoria.anno.gui.view
{
	public class OnScreenHelpDisplay : Object
	{
		private GeneralInterface mGeneralInterface;
		public OnScreenHelpDisplay(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}
		
		// -------------- INFOS ---------------
		public virtual string CreatePlayerMapInfoText_string()
		{
			string mDisplayString = null;
			mDisplayString = ("CursorEditMode: " + mGeneralInterface.mCurrentCursor.getEditMode() + " Shadows: " + mGeneralInterface.mRenderBuildingShadows + "\n");
			mDisplayString = ( mDisplayString + "\n" );
			
			mDisplayString = (mDisplayString + "Cursor pixelX,pixelY,grid: " + mGeneralInterface.mCurrentCursor.getCursorXPixelPos() + "," + mGeneralInterface.mCurrentCursor.getCursorYPixelPos() + "," + mGeneralInterface.mCurrentCursor.getGridPosition());
			return mDisplayString;
		}
		public virtual string createFPSText()
		{
			// Rounds to one decimal place by scaling by ten, for example 59.876 becomes 598.76,
			// rounds to 599 and shows as 59.9.
			return ( "FPS: " + Math.round(mGeneralInterface.mCalculateTicks.GetFps() * 10d) / 10d );
		}
	}
}

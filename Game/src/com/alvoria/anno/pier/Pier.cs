/*
 * Builds and removes the landscape pieces that draw a pier from a PierVO. updatePier removes
 * whatever the previous VO placed, stores the new VO, then walks the street grid from its gridId
 * to place a start piece, extension pieces and, for a positive level, an end piece. Pieces placed
 * by pixel go into mLandscapeObjects; an end piece registered on a different grid goes into
 * mEndPieceWithOffset, and both lists are cleared on removal.
 */
using System;
using System.Collections.Generic;
using FluorineFx.AMF3;

using com.alvoria.anno.nlib;
using com.alvoria.anno.go;
using com.alvoria.anno.ship;

namespace com.alvoria.anno.pier
{	
	public class Pier : flash.Object
	{
		// link to vo
		public PierVO mPierVO;
		/// <summary>
		/// Pieces placed by pixel position; each is found again for removal by converting its mX,
		/// mY back to a grid.
		/// </summary>
		public flash.Vector<FreeLandscape> mLandscapeObjects;
		
		/// <summary>
		/// End pieces stored with the grid they were registered on.
		/// </summary>
		private List<FreeLandscapePlaceInfo> mEndPieceWithOffset;
		
		public Pier()
		{
			mLandscapeObjects = new flash.Vector<FreeLandscape>();
			mEndPieceWithOffset = new List<FreeLandscapePlaceInfo>();
		}
		
		private void createLandscapeObjects()
		{
			int grid = mPierVO.gridId;

			PosInt pixel = new PosInt();
			Calculations.convertStreetGridToPixelPos(grid, ref pixel);
			
			// Direction 2 advances the walk; direction 0 is used only to step back two grids in
			// the end-piece fallback.
			int streetToFreeGridDir = 2;
			int freeToStreetGridDir = 0;
			
			for(int i = 0; i < 1; i++)
			{
				grid = Calculations.moveStreetGridToDir8(grid, streetToFreeGridDir);
			}
			// Level 0 places no piece at all, and a negative level places one start piece and no
			// end piece.
			int length = mPierVO.level < 0 ? 1 : mPierVO.level;
			// Every placed piece is shifted 37 pixels on x from its grid's pixel position.
			int offsetX = 37;
			int offsetY = 0;	
			
			for(int curGrid = 0; curGrid < length; curGrid++)
			{
				Calculations.convertStreetGridToPixelPos(grid, ref pixel);
				
				FreeLandscape land;
				int variant;
				if(curGrid == 0)
				{
					// Start variant runs from 1 to 5, e.g. entityNr 7 gives 7 % 5 = 2, so variant
					// 3.
					variant = 1 + (mPierVO.entityNr % 5);
					land = @global.ui.mIsoDataMap.mFreeGridLandscape.setLandscapeAtFreePosition("h_pier_start_extension_0" + variant, pixel.x + offsetX, pixel.y + offsetY, 1);
				}
				else
				{
					// Extension variants run from 1 to 6, e.g. curGrid 1 and entityNr 7 give 8 % 6
					// = 2, so variant 3.
					variant = 1 + ((curGrid + mPierVO.entityNr) % 6);
					land = @global.ui.mIsoDataMap.mFreeGridLandscape.setLandscapeAtFreePosition("h_pier_extension_0" + variant, pixel.x + offsetX, pixel.y + offsetY, 1);
				}
				
				
				mLandscapeObjects.push(land);

				
				// Six steps per piece, so piece k sits 1 + 6k steps from gridId.
				for(int step = 0; step < 2 * 3; step++)
				{
					grid = Calculations.moveStreetGridToDir8(grid, streetToFreeGridDir);
				}
			}
			
			if(mPierVO.level > 0)
			{
				grid = Calculations.moveStreetGridToDir8(grid, streetToFreeGridDir);
				// The end piece sits two steps past where the next segment would start.
				grid = Calculations.moveStreetGridToDir8(grid, streetToFreeGridDir);
				Calculations.convertStreetGridToPixelPos(grid, ref pixel);
				String landName = "h_pier_endpiece_b";
				int x = pixel.x + offsetX;
				int y = pixel.y + offsetY;
				int pixelToGridDir = 1;
				
				if (Calculations.isGridInsideMap(grid))
				{
					FreeLandscape endPiece = @global.ui.mIsoDataMap.mFreeGridLandscape.setLandscapeAtFreePosition(landName, x, y, pixelToGridDir);
					mLandscapeObjects.push(endPiece);
				}
				else
				{
					// Outside the map, step back two grids and register the piece there, while it
					// is still drawn at the outside grid's pixel position.
					grid = Calculations.moveStreetGridToDir8(grid, freeToStreetGridDir);
					grid = Calculations.moveStreetGridToDir8(grid, freeToStreetGridDir);
					if (Calculations.isGridInsideMap(grid))
					{
						// create end piece on grid, that can be removed together with the pier
						FreeLandscape land = @global.ui.mIsoDataMap.mFreeGridLandscape.setLandscapeAtGridPosition(landName, x, y, pixelToGridDir, grid);
						// If the stepped-back grid is also outside the map, no end piece is
						// placed.
						mEndPieceWithOffset.Add(new FreeLandscapePlaceInfo(land, grid));
					}
				}
			}
		}
		
		public virtual void removeLandscapeObjects()
		{
			foreach(FreeLandscape land in mLandscapeObjects)
			{
				// Works because these pieces were placed by pixel, so converting back yields the
				// grid they were registered on.
				int grid = Calculations.convertPixelPosToStreetGridPos(land.mX, land.mY);
				@global.ui.mIsoDataMap.mFreeGridLandscape.removeFreeObjectFromGrid(grid, land);
			}
			// A fresh vector, so calling this twice removes nothing the second time.
			mLandscapeObjects = new flash.Vector<FreeLandscape>();

			removeEndPiecesWithOffset();
		}
		
		//Has to be done because the grid position was saved, not the pixel position
		//Removing by position was therefore not possible
		private void removeEndPiecesWithOffset()
		{
			foreach (FreeLandscapePlaceInfo placeInfo in mEndPieceWithOffset)
			{
				@global.ui.mIsoDataMap.mFreeGridLandscape.removeFreeObjectFromGrid(placeInfo.grid, placeInfo.freeLandscape);
			}
			mEndPieceWithOffset.Clear();
		}
		
		/// <summary>
		/// Removal must run before mPierVO is replaced, and createLandscapeObjects reads mPierVO,
		/// so this order cannot change.
		/// </summary>
		public virtual void updatePier(PierVO _pierVO)
		{
			removeLandscapeObjects();
			
			mPierVO = _pierVO;
			
			createLandscapeObjects();
		}
		
		//------------ Inner classes -----------
		
		private struct FreeLandscapePlaceInfo
		{
			public readonly FreeLandscape freeLandscape;
			public readonly int grid;
			
			public FreeLandscapePlaceInfo(FreeLandscape freeLandscape, int grid)
			{
				this.freeLandscape = freeLandscape;
				this.grid = grid;
			}
		}
	}
}

/*
 * Represents one road tile on the street grid and chooses its sprite from its four neighbours;
 * static helpers place, erase and preview runs of road. Each street caches a bit field. The low
 * four bits record which of directions 0 to 3 hold a neighbouring street, and the next byte marks
 * neighbours with a lower street definition, which become overlays. The cache is set to -1
 * whenever the grid position or definition changes or a neighbour calls checkSpriteNr. render then
 * rebuilds it, looking up a sprite named after the definition and the digit string of the low
 * bits. Placing and erasing go through the global cursor and street controller.
 */
using flash.display;
using flash.geom;
using RalroTix;
using com.alvoria.anno.street;
using System.Collections.Generic;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.map;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.nlib;
using System.Collections;
using System;
using com.alvoria;
using flash.utils;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.go
{
	public class Street : GO
	{
		public Street () : base()
		{

		}

		/// <summary>
		/// Sub type applied to the sprite; refreshSubType clamps it to the count the current sprite
		/// offers.
		/// </summary>
		private int mStreetSubType;

		private int mGridPos;

		/// <summary>
		/// -1 means the bits have not been computed; render then recomputes them through
		/// calculateSpriteNr(0).
		/// </summary>
		private int mStreetBits = -1;

		/// <summary>
		/// Street definition id; neighbours compare these ids numerically to decide on overlays.
		/// </summary>
		private int mStreetDefinition;

		private int mSpriteNr = -1;

		private bool mLoadingFinished = false;

		/// <summary>
		/// High byte of mStreetBits, marking directions whose neighbour has a lower definition.
		/// </summary>
		private int mOverlays = 0;

		/// <summary>
		/// Shared coordinate buffer passed to the rectangle query in getStreetsBetween, created
		/// with a capacity of 1000.
		/// </summary>
		private static readonly List<Coordinate> GRID_COORDINATES = new List<Coordinate>(1000);

		/// <summary>
		/// Prepares the cursor with the same road before each of the controller's start and end
		/// steps. If the start fails, the end step is skipped and false is returned; otherwise the
		/// end step's result is returned.
		/// </summary>
		public static bool placeRoad(IList<Street> road)
		{
			currentCursor.prepareForStartPlaceRoad(road);
			if(streetController.startPlaceRoad())
			{
				currentCursor.prepareForEndPlaceRoad(road);
				return streetController.endPlaceRoad();
			}
			return false;
		}

		/// <summary>
		/// Returns at once; the erase runs as a coroutine through eraseRoadElements.
		/// </summary>
		public static void eraseRoad(IList<Street> road, Action onDone)
		{
			E.startCoroutine(eraseRoadElements(road, onDone));
		}

		/// <summary>
		/// Sends one erase request holding the grid positions of all given streets, then yields
		/// twice before calling onDone, so the callback runs after the request has been made.
		/// </summary>
		private static IEnumerator eraseRoadElements(IList<Street> road, Action onDone)
		{
			@global.ui.mStreetController. eraseStreet(makeEraseRoadList(road));
			
			yield return null;
			yield return null;
			
			onDone.call();
		}

		private static StreetEraseListVO makeEraseRoadList(IList<Street> road)
		{
			StreetEraseListVO removeVO = new StreetEraseListVO();
			for(int i = 0; i < road.Count;i++)
			{
				removeVO.gridIds.push(road[i].getGridPos());
			}
			return removeVO;
		}

		/// <summary>
		/// Draw calls built by getStreetsBetween, one per in-map cell of the selected rectangle,
		/// cleared at the start of every call.
		/// </summary>
		public static RalroTix.DynamicArray<com.alvoria.anno.nlib.CachedRenderDirectCall, RalroTix.PersistCopy, RalroTix.GrowDouble, RalroTix.ShrinkNever> blockVisualizer = new RalroTix.DynamicArray<com.alvoria.anno.nlib.CachedRenderDirectCall, RalroTix.PersistCopy, RalroTix.GrowDouble, RalroTix.ShrinkNever>(100);

		private static Cursor currentCursor
		{
			get { return @global.ui.mCurrentCursor; }
		}

		private static StreetController streetController
		{
			get {return @global.ui.mStreetController; }
		}


		/**
		 * Is being called "often" from the outside world to make an element ready for rendering.
		 */
		public void prepareRender()
		{
			mLoadingFinished = true;

			calculateBorderFields();
			setSubType(mStreetSubType);
			refreshAnimFrameWithoutNumberOfFrames();
		}

		/// <summary>
		/// Derives a repeatable pseudo-random frame from the grid position. The seed is multiplied
		/// by 16807 and masked to 31 bits between 3 and 18 times (3 plus the low four bits of the
		/// position). Then bits 8 to 14 give a frame from 0 to 127. Grid position 0 stays 0
		/// throughout and gets frame 0.
		/// </summary>
		public void refreshAnimFrameWithoutNumberOfFrames()
		{
			int seed = mGridPos;
			for (int i = 3 + (mGridPos & 15); i > 0; i--)
			{
				seed = (seed * 16807) & int.MaxValue;
			}
			seed >>= 8;
			mSprite.setFrame((seed & 0x7f));
		}

		/// <summary>
		/// If either grid index is off the map, road and blockVisualizer stay empty. Otherwise
		/// every in-map cell of the iso rectangle spanned by the two indices gets a draw call at
		/// its pixel position shifted by minX and minY, whether or not it holds a street. Cells
		/// that hold a street also add it to road.
		/// </summary>
		public static void getStreetsBetween(int gridIndexA, int gridIndexB, List<Street> road, int minX, int minY)
		{
			blockVisualizer.Length = 0;
			road.Clear();
			if (!Calculations.isGridInsideMap(gridIndexA))
			{
				return;
			}
			if (!Calculations.isGridInsideMap(gridIndexB))
			{
				return;
			}
			Coordinate a = Calculations.convertGridIndexToIsoPos(gridIndexA);
			Coordinate b = Calculations.convertGridIndexToIsoPos(gridIndexB);
			List<Coordinate> coords = RalroTix.M.getGridCoordsForIsoRectangle(a, b, GRID_COORDINATES);
			IsoDataMap isoDataMap = @global.ui.mIsoDataMap;
			for (int i = 0; i < coords.Count; i++)
			{
				Coordinate pos = coords[i];
				if (Calculations.isGridXYInsideMap(pos.x, pos.y))
				{
					int posGrid = Calculations.convertIsoPosToGridIndex(pos.x, pos.y);
					IsoElement element = isoDataMap.getIsoElementFromGridPosition(posGrid);
					if (element != null && element.mStreet != null)
					{
						road.Add(element.mStreet);
					}
					PosInt streetVec = Calculations.getPixelPosFromStreetGridPos(posGrid);
					CachedRenderDirectCall call;
					call.x = streetVec.x + minX;
					call.y = streetVec.y + minY;
					call.subType = 0;
					call.frame = 0;
					blockVisualizer.pushRef(ref call);
				}
			}
		}


		public void renderDraw(int _x, int _y, ColorTransform _colorTransform = null, string _renderMode_string = null, double _scale = 1.0)
		{
		}

		/// <summary>
		/// Returns 0 when no street lies in direction _dir, and _val when the neighbour's
		/// definition is equal or higher. When it is lower, _val is repeated in the next byte: with
		/// _val 2 the result is 2 | 512 = 514.
		/// </summary>
		private int calculateStreetBitsDir(int _dir, int _val)
		{
			int neighbourGridIdx = 0;
			Street neighbourStreet = null;

			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, _dir);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreEqual(neighbourStreet, null))
			{
				return 0;
			}
			else if (neighbourStreet.mStreetDefinition >= this.mStreetDefinition)
			{
				return _val;
			}
			else
			{
				return _val | (_val << 8);
			}
		}

		/// <summary>
		/// Directions 0 to 3 map to bits 1, 2, 4 and 8, ORed onto the start value (0 from render,
		/// or StreetController.getVariation from a neighbour).
		/// </summary>
		private int calculateStreetBits(int _startVal)
		{
			_startVal = _startVal | this.calculateStreetBitsDir(0, 1);
			_startVal = _startVal | this.calculateStreetBitsDir(1, 2);
			_startVal = _startVal | this.calculateStreetBitsDir(2, 4);
			_startVal = _startVal | this.calculateStreetBitsDir(3, 8);
			return _startVal;
		}


		/// <summary>
		/// Only resets the four neighbours' cached bits and marks them dirty; their sprites are
		/// rebuilt when they next render.
		/// </summary>
		public virtual void invalidateBorder()
		{
			int neighbourGridIdx = 0;
			Street neighbourStreet = null;

			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 0);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.checkSpriteNr();
			}
			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 1);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.checkSpriteNr();
			}
			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 2);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.checkSpriteNr();
			}
			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 3);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.checkSpriteNr();
			}
		}


		/// <summary>
		/// Recomputes the four neighbours at once, each seeded with StreetController.getVariation
		/// for that neighbour and this street.
		/// </summary>
		public virtual void calculateBorderFields()
		{
			int neighbourGridIdx = 0;
			Street neighbourStreet = null;

			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 0);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.calculateSpriteNr(StreetController. getVariation(neighbourGridIdx, this.mGridPos));
			}
			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 1);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.calculateSpriteNr(StreetController. getVariation(neighbourGridIdx, this.mGridPos));
			}
			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 2);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.calculateSpriteNr(StreetController. getVariation(neighbourGridIdx, this.mGridPos));
			}
			neighbourGridIdx = Calculations.moveStreetGridToDir8(this.mGridPos, 3);
			neighbourStreet = @global.ui.mIsoDataMap.mIsoMap_list[neighbourGridIdx].mStreet;
			if (flash.Object.AreNotEqual(neighbourStreet, null))
			{
				neighbourStreet.calculateSpriteNr(StreetController. getVariation(neighbourGridIdx, this.mGridPos));
			}
		}

		/// <summary>
		/// Without a definition for mStreetDefinition, nothing changes. The sprite is reloaded only
		/// when the bits differ from the cache. Example: neighbours in directions 0 and 2, with
		/// direction 2 holding a lower definition, give bits 1 | 4 | 1024 = 1029. The sprite is
		/// then the definition name plus _02, and the overlay byte is 4.
		/// </summary>
		public virtual void calculateSpriteNr(int _startVal)
		{
			StreetDefinitionVO streetDef = null;
			int streetBits = 0;

			streetDef = GameSettingsVO.getStreetDefinition(mStreetDefinition);
			if (flash.Object.AreEqual(streetDef, null))
			{
				return;
			}
			// Overlays are taken from the bits below; unchanged bits keep the overlays they gave.
			streetBits = this.calculateStreetBits(_startVal);
			if (streetBits != this.mStreetBits)
			{
				this.mStreetBits = streetBits;
				this.mSpriteNr = @global.streetGroup.getNrFromName(streetDef.name + "_" + createStringFromStreetBitField(this.mStreetBits & 255));
				this.mOverlays = (this.mStreetBits >> 8) & 255;
				this.initWithSpriteLib(@global.streetGroup.getSpriteLibFromNr((@global.streetGroup.mGOList_vector), mSpriteNr));
				@global.ui.mIsoDataMap.markIsoElementStreetAsDirty(this.mGridPos);
				refreshSubType();
			}
		}

		/// <summary>
		/// The sprite is rebuilt whenever the cache was reset, and the first render applies the sub
		/// type if prepareRender has not. The frame drawn is the grid position modulo the frame
		/// count, so position 10 with 4 frames draws frame 2.
		/// </summary>
		public override void render()
		{
			if (mStreetBits == -1)
				calculateSpriteNr(0);

			if (!mLoadingFinished)
			{
				mLoadingFinished = true;
				refreshSubType();
			}
			mSprite.renderSubTypeAndFrameCopyPixel(mX, mY, 0, mGridPos % getNofAnimFrames());
		}

		public virtual int getOverlay()
		{
			return this.mOverlays;
		}

		public virtual int getStreetBits()
		{
			return this.mStreetBits;
		}

		/// <summary>
		/// Changing the definition clears the cache so the next render recalculates it; setting the
		/// same id keeps the cache.
		/// </summary>
		public virtual void setStreetDefinition(int _def)
		{
			if (this.mStreetDefinition != _def)
			{
				this.mStreetDefinition = _def;
				this.mStreetBits = -1;
			}
		}

		public virtual int getStreetDefinition()
		{
			return this.mStreetDefinition;
		}

		public virtual StreetDefinitionVO getStreetDefinitionVO()
		{
			return GameSettingsVO.getStreetDefinition(this.mStreetDefinition);
		}

		/// <summary>
		/// Called by a neighbour's invalidateBorder; the sprite is rebuilt on the next render.
		/// </summary>
		public virtual void checkSpriteNr()
		{
			this.mStreetBits = -1;
            @global.ui.mIsoDataMap.markIsoElementStreetAsDirty(this.mGridPos);
		}

		/// <summary>
		/// Only the text before the first underscore is used as the definition name, so road_02
		/// looks up road. An unknown name gives null, and the new street sits at grid index 0.
		/// </summary>
		public static Street createFromString(string _string)
		{
			flash.Array nameParts = null;
			StreetDefinitionVO streetDef = null;

			nameParts = flash.String.split(_string, "_");
			streetDef = GameSettingsVO.getStreetDefinitionForName(flash.Object.@string(nameParts[0]));
			if (flash.Object.AreNotEqual(streetDef, null))
			{
				return Street.createFromStreetDefintion(0, streetDef.getId());
			}
			return null;
		}

		/// <summary>
		/// Starts from the definition's _02 sprite. setStreetDefinition and setGridPos leave the
		/// bit cache at -1, so the real sprite is chosen on the first render.
		/// </summary>
		public static Street createFromStreetDefintion(int _gridIdx, int _streetDef)
		{
			StreetDefinitionVO streetDef = null;
			Street newStreet = null;
			int spriteNr = 0;

			streetDef = GameSettingsVO.getStreetDefinition(_streetDef);
			newStreet = new Street();
			spriteNr = @global.streetGroup.getNrFromName(streetDef.name + "_02");
			newStreet.initFromNr(@global.streetGroup, spriteNr);
			newStreet.setStreetDefinition(_streetDef);
			newStreet.setGridPos(_gridIdx);
			newStreet.setLevelEnumObjectType(3);
			return newStreet;
		}

		public virtual int getStreetSubType()
		{
			return this.mStreetSubType;
		}

		public virtual int getGridPos()
		{
			return this.mGridPos;
		}

		public virtual void setGridPos(int _pos)
		{
			this.mGridPos = _pos;
			this.mStreetBits = -1;
		}

		/// <summary>
		/// Reads the characters after the last underscore, scanning from the end. Digits 0 to 3 set
		/// bits 1, 2, 4 and 8, and other characters are ignored. So road_02 gives 5, road_no gives
		/// 0, and a name without an underscore is scanned whole.
		/// </summary>
		public static int convertStreetNameToBitField(string _name_string)
		{
			int bitField = 0;
			int idx = 0;
			string character = null;

			bitField = 0;
			idx = flash.Object.@int((_name_string.Length - 1));
			while (idx >= 0)
			{
				character = _name_string[idx].ToString();
				if (character == "_")
				{
					break;
				}
				if (character == "0")
				{
					bitField = bitField | 1;
				}
				else if (character == "1")
				{
					bitField = bitField | 2;
				}
				else if (character == "2")
				{
					bitField = bitField | 4;
				}
				else if (character == "3")
				{
					bitField = bitField | 8;
				}
				idx--;
			}
			return bitField;
		}

		/// <summary>
		/// Inverse of convertStreetNameToBitField for the low four bits: 5 gives 02, and 0 gives
		/// no, which converts back to 0.
		/// </summary>
		public static string createStringFromStreetBitField(int _n)
		{
			string digits = null;

			digits = string.Empty;
			if ((_n & 1) == 1)
			{
				digits += "0";
			}
			if ((_n & 2) == 2)
			{
				digits += "1";
			}
			if ((_n & 4) == 4)
			{
				digits += "2";
			}
			if ((_n & 8) == 8)
			{
				digits += "3";
			}
			if (flash.Object.AreEqual(digits.Length, 0))
			{
				return "no";
			}
			return digits;
		}

		/// <summary>
		/// Clamps the sub type to the last one the current sprite offers, so 4 with three sub types
		/// becomes 2; the stored mStreetSubType is left unchanged.
		/// </summary>
		public virtual void refreshSubType()
		{
			int subType = 0;
			int streetSpriteSubTypes = 0;

            subType = this.mStreetSubType;
            streetSpriteSubTypes = this.getNofSubTypes();
			if (subType >= streetSpriteSubTypes)
			{
                subType = streetSpriteSubTypes - 1;
			}
			this.setSubType(subType);
		}
	}
}

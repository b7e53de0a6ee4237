/*
 * Holds one game object built from sprite layers and draws them at a map position. Each layer is
 * stored across parallel vectors, one group for static layers and one for active layers, so index
 * l in every vector of a group describes the same layer. The add methods insert one entry into
 * every vector of a group at the same index and set mNewBuffer. renderCopyPixel either draws every
 * layer sprite by sprite or, when mBufferInUse is set, copies the buffer's scaled bitmap to the
 * backbuffer and draws only the active layers over it. Both render methods compare mLastScaleIndex
 * with the zoom scale index so the buffer is rescaled once per zoom change.
 */
using System;
using flash;
using flash.geom;
using com.alvoria.anno.nlib;
using com.alvoria.anno.map.animation;

namespace com.alvoria.anno.go
{
	public class ComplexGO : flash.Object
	{
		private static Rectangle mTempRect;

		private static Point mNumberPosition;

		private static Matrix mTempZoomMatrix;

		private static Rectangle mTempScreenRectangle;

		/// <summary>
		/// Sprite of each active layer. Active layers are drawn on both render paths and can be
		/// filtered by the trigger values stored at the same index.
		/// </summary>
		public Vector<SpriteLib> mActiveSpriteVector;

		public Vector<int> mActiveXVector;

		public Vector<int> mActiveYVector;

		public Vector<string> mActiveSpriteNameVector;

		public Vector<int> mActiveTypeVector;

		public Vector<int> mActiveBackgroundVector;

		public Vector<int> mActiveAnimationFrameVector;

		/// <summary>
		/// First trigger condition of each active layer, cut from the pipe-separated string given
		/// to addActiveSpriteLayer. An empty value means this slot never hides the layer; the four
		/// vectors below work the same way for slots 2 to 5.
		/// </summary>
		public Vector<string> mActiveTrigger1Values;

		public Vector<string> mActiveTrigger2Values;

		public Vector<string> mActiveTrigger3Values;

		public Vector<string> mActiveTrigger4Values;

		public Vector<string> mActiveTrigger5Values;

		public Vector<bool> mActiveTriggerNeedsCheck;

		/// <summary>
		/// Static layers are drawn only on the unbuffered path, before the active layers and
		/// without trigger checks.
		/// </summary>
		public Vector<SpriteLib> mStaticSpriteVector;

		public Vector<int> mStaticXVector;

		public Vector<int> mStaticYVector;

		public Vector<string> mStaticSpriteNameVector;

		public Vector<int> mStaticTypeVector;

		/// <summary>
		/// Holds the _z argument of addStaticSpriteLayer, as mActiveBackgroundVector does for
		/// active layers.
		/// </summary>
		public Vector<int> mStaticBackgroundVector;

		public int mType;

		public string mName;

		public string mVariantOf;

		public int mXSize;

		public int mYSize;

		/// <summary>
		/// Added to the map position before zoom scaling on the buffered path. It is created only
		/// by the first add call, so buffered drawing needs a layer added first.
		/// </summary>
		public PosInt mBaseOffset;

		public bool mRenderAsOne;

		public SpriteBuffer mSpriteBuffer;

		/// <summary>
		/// Set by every add call. On the buffered path it makes renderCopyPixel call updateBuffer
		/// before copying.
		/// </summary>
		public bool mNewBuffer;

		/// <summary>
		/// Chooses the render path: buffer copy plus active layers, or every layer drawn one by
		/// one.
		/// </summary>
		public bool mBufferInUse;

		/// <summary>
		/// Starts at 0 and is updated whenever a render method sees a different zoom scale index.
		/// </summary>
		private int mLastScaleIndex;

		private int toRender;

		/// <summary>
		/// Scratch point and rectangle reused on each buffered copy, so no new objects are created
		/// per frame.
		/// </summary>
		private Point mTempPosition;

		private Rectangle mScreenRectangle;

		public ComplexGO()
		{
			this.mType = -1;
			this.mTempPosition = new Point(0.0, 0.0);
			// The 2000 by 2000 size is replaced by the buffer's scaled bitmap size before every
			// copy.
			this.mScreenRectangle = new Rectangle(0.0, 0.0, 2000.0, 2000.0);
		}

		public virtual void animate()
		{
		}

		public void forceReCreation()
		{
		}

		public virtual void updateBuffer()
		{
		}

		public virtual void renderDraw(int _x, int _y, ColorTransform _colorTransform = null, string _renderMode_string = null, double _scale = 1.0)
		{
			// Rescales the buffer when in use and records the current zoom index here, so a later
			// buffered renderCopyPixel does not rescale again for the same change.
			if (this.mLastScaleIndex != @global.ui.mZoom.getScaleIndex())
			{
				if (this.mBufferInUse)
				{
					this.mSpriteBuffer.Rescale();
				}
				this.mLastScaleIndex = @global.ui.mZoom.getScaleIndex();
			}
			this.animate();
		}

		public virtual void renderCopyPixel(int _x, int _y, double _frameOffset = 0, AnimationTriggerVO trigger1 = null, AnimationTriggerVO trigger2 = null, AnimationTriggerVO trigger3 = null, AnimationTriggerVO trigger4 = null, AnimationTriggerVO trigger5 = null)
		{
			SpriteLib item = null;
			int l = 0;
			string trigger1Value = null;
			string trigger2Value = null;
			string trigger3Value = null;
			string trigger4Value = null;
			string trigger5Value = null;
			int screenX = 0;
			int screenY = 0;
			// The buffer is refreshed before the path is chosen, so newly added layers reach it
			// before its bitmap is copied.
			if (this.mBufferInUse && this.mNewBuffer)
			{
				this.updateBuffer();
			}
			if (!this.mBufferInUse)
			{
				// Static layers are drawn first and active layers after them, each group in vector
				// order.
				for (l = 0; l < this.mStaticSpriteVector.Length; l++)
				{
					item = this.mStaticSpriteVector[l];
					// The frame passed on is the offset plus the sprite's current animation frame;
					// for example, offset 2 and frame 5 draw frame 7.
					item.renderSubTypeAndFrameCopyPixel(_x + this.mStaticXVector[l], _y + this.mStaticYVector[l], item.mSubType, _frameOffset + item.animationFrameCounter.animationFrame);
				}
				for (l = 0; l < this.mActiveSpriteVector.Length; l++)
				{
					item = this.mActiveSpriteVector[l];
					trigger1Value = this.mActiveTrigger1Values[l];
					trigger2Value = this.mActiveTrigger2Values[l];
					trigger3Value = this.mActiveTrigger3Values[l];
					trigger4Value = this.mActiveTrigger4Values[l];
					trigger5Value = this.mActiveTrigger5Values[l];
					// When the caller passes no trigger at all, every active layer is drawn
					// without filtering.
					if (object.Equals(trigger1, null) && object.Equals(trigger2, null) && object.Equals(trigger3, null) && object.Equals(trigger4, null) && object.Equals(trigger5, null))
					{
						item.renderSubTypeAndFrameCopyPixel(_x + this.mActiveXVector[l], _y + this.mActiveYVector[l], item.mSubType, _frameOffset + item.animationFrameCounter.animationFrame);
					}
					else if (trigger1Value == string.Empty || object.Equals(trigger1, null) || trigger1.checkTrigger(trigger1Value))
					{
						if (trigger2Value == string.Empty || object.Equals(trigger2, null) || trigger2.checkTrigger(trigger2Value))
						{
							if (trigger3Value == string.Empty || object.Equals(trigger3, null) || trigger3.checkTrigger(trigger3Value))
							{
								if (trigger4Value == string.Empty || object.Equals(trigger4, null) || trigger4.checkTrigger(trigger4Value))
								{
									if (trigger5Value == string.Empty || object.Equals(trigger5, null) || trigger5.checkTrigger(trigger5Value))
									{
										item.renderSubTypeAndFrameCopyPixel(_x + this.mActiveXVector[l], _y + this.mActiveYVector[l], item.mSubType, _frameOffset + item.animationFrameCounter.animationFrame);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// This repeats the zoom check from renderDraw because a frame can reach this copy
				// without renderDraw having run since the zoom changed.
				if (this.mLastScaleIndex != @global.ui.mZoom.getScaleIndex())
				{
					this.mSpriteBuffer.Rescale();
					this.mLastScaleIndex = @global.ui.mZoom.getScaleIndex();
				}
				// Maps a map position to the screen: zoom factor times (position plus base offset)
				// minus scroll. For example, factor 0.5, _x 100, offset 20 and scroll 10 give 0.5
				// * 120 - 10 = 50.
				screenX = flash.Object.@int(@global.ui.mZoom.mFactorDivDefaultZoom * (_x + this.mBaseOffset.x) - @global.ui.mZoom.mCachedScrollPosX);
				screenY = flash.Object.@int(@global.ui.mZoom.mFactorDivDefaultZoom * (_y + this.mBaseOffset.y) - @global.ui.mZoom.mCachedScrollPosY);
				this.mTempPosition.x = screenX;
				this.mTempPosition.y = screenY;
				// The whole scaled bitmap is copied from its top-left corner, so the rectangle is
				// reset to the bitmap's current size each time.
				this.mScreenRectangle.x = 0;
				this.mScreenRectangle.y = 0;
				this.mScreenRectangle.width = this.mSpriteBuffer.mScaledBitmapRectangle.width;
				this.mScreenRectangle.height = this.mSpriteBuffer.mScaledBitmapRectangle.height;
				Backbuffer.copyPixels(this.mSpriteBuffer.mScaledBitmap, this.mScreenRectangle, this.mTempPosition, false);
				// Active layers are drawn over the copied buffer with the same trigger rules as
				// the unbuffered path.
				if (!object.Equals(this.mActiveSpriteVector, null) && this.mActiveSpriteVector.Length > 0)
				{
					for (l = 0; l < this.mActiveSpriteVector.Length; l++)
					{
						item = this.mActiveSpriteVector[l];
						trigger1Value = this.mActiveTrigger1Values[l];
						trigger2Value = this.mActiveTrigger2Values[l];
						trigger3Value = this.mActiveTrigger3Values[l];
						trigger4Value = this.mActiveTrigger4Values[l];
						trigger5Value = this.mActiveTrigger5Values[l];
						if (object.Equals(trigger1, null) && object.Equals(trigger2, null) && object.Equals(trigger3, null) && object.Equals(trigger4, null) && object.Equals(trigger5, null))
						{
							item.renderSubTypeAndFrameCopyPixel(_x + this.mActiveXVector[l], _y + this.mActiveYVector[l], item.mSubType, _frameOffset + item.animationFrameCounter.animationFrame);
						}
						else if (trigger1Value == string.Empty || object.Equals(trigger1, null) || trigger1.checkTrigger(trigger1Value))
						{
							if (trigger2Value == string.Empty || object.Equals(trigger2, null) || trigger2.checkTrigger(trigger2Value))
							{
								if (trigger3Value == string.Empty || object.Equals(trigger3, null) || trigger3.checkTrigger(trigger3Value))
								{
									if (trigger4Value == string.Empty || object.Equals(trigger4, null) || trigger4.checkTrigger(trigger4Value))
									{
										if (trigger5Value == string.Empty || object.Equals(trigger5, null) || trigger5.checkTrigger(trigger5Value))
										{
											item.renderSubTypeAndFrameCopyPixel(_x + this.mActiveXVector[l], _y + this.mActiveYVector[l], item.mSubType, _frameOffset + item.animationFrameCounter.animationFrame);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		public virtual void addActiveSpriteLayer(SpriteLib _mSprite, string _name, int _type, int _x, int _y, int _z = 0, int _index = -1, int _animFrame = 0, string _triggerValues = "||||")
		{
			flash.Array strings = null;
			int frameCount = 0;
			SpriteLibContainer container = null;
			// Exactly five pieces are read, one per trigger slot, so the string must hold four
			// separators. The default "||||" gives five empty values, so the layer is never
			// filtered.
			strings = flash.String.split(_triggerValues, "|");
			// The first add call creates every vector, active and static, plus mBaseOffset, so
			// either add method can come first.
			if (object.Equals(this.mActiveSpriteVector, null))
			{
				this.mActiveSpriteVector = new Vector<SpriteLib>();
				this.mActiveXVector = new Vector<int>();
				this.mActiveYVector = new Vector<int>();
				this.mBaseOffset = new PosInt();
				this.mActiveTypeVector = new Vector<int>();
				this.mActiveBackgroundVector = new Vector<int>();
				this.mActiveSpriteNameVector = new Vector<string>();
				this.mActiveAnimationFrameVector = new Vector<int>();
				this.mActiveTrigger1Values = new Vector<string>();
				this.mActiveTrigger2Values = new Vector<string>();
				this.mActiveTrigger3Values = new Vector<string>();
				this.mActiveTrigger4Values = new Vector<string>();
				this.mActiveTrigger5Values = new Vector<string>();
				this.mActiveTriggerNeedsCheck = new Vector<bool>();
				this.mStaticSpriteVector = new Vector<SpriteLib>();
				this.mStaticXVector = new Vector<int>();
				this.mStaticYVector = new Vector<int>();
				this.mStaticTypeVector = new Vector<int>();
				this.mStaticBackgroundVector = new Vector<int>();
				this.mStaticSpriteNameVector = new Vector<string>();
			}
			// A non-negative _index inserts the layer there in every vector and moves later layers
			// up by one. The default -1 appends it at the end.
			if (_index != -1)
			{
				this.mActiveSpriteVector.splice(_index, 0, new object[] { _mSprite });
				this.mActiveXVector.splice(_index, 0, new object[] { _x });
				this.mActiveYVector.splice(_index, 0, new object[] { _y });
				this.mActiveBackgroundVector.splice(_index, 0, new object[] { _z });
				this.mActiveTypeVector.splice(_index, 0, new object[] { _type });
				this.mActiveSpriteNameVector.splice(_index, 0, new object[] { _name });
				this.mActiveAnimationFrameVector.splice(_index, 0, new object[] { _animFrame });
				this.mActiveTrigger1Values.splice(_index, 0, new object[] { strings[0] });
				this.mActiveTrigger2Values.splice(_index, 0, new object[] { strings[1] });
				this.mActiveTrigger3Values.splice(_index, 0, new object[] { strings[2] });
				this.mActiveTrigger4Values.splice(_index, 0, new object[] { strings[3] });
				this.mActiveTrigger5Values.splice(_index, 0, new object[] { strings[4] });
			}
			else
			{
				this.mActiveSpriteVector.push(_mSprite);
				this.mActiveXVector.push(_x);
				this.mActiveYVector.push(_y);
				this.mActiveBackgroundVector.push(_z);
				this.mActiveTypeVector.push(_type);
				this.mActiveSpriteNameVector.push(_name);
				this.mActiveAnimationFrameVector.push(_animFrame);
				this.mActiveTrigger1Values.push(strings[0]);
				this.mActiveTrigger2Values.push(strings[1]);
				this.mActiveTrigger3Values.push(strings[2]);
				this.mActiveTrigger4Values.push(strings[3]);
				this.mActiveTrigger5Values.push(strings[4]);
			}
			// Only sprites with more than one frame in subtype 0 get an animation, running at
			// their container's speed.
			frameCount = _mSprite.getNofFrames(0);
			if (frameCount > 1)
			{
				container = _mSprite.getContainer();
				_mSprite.setAnim(container.mAnimationSpeed, true);
			}
			this.mNewBuffer = true;
		}

		public virtual void addStaticSpriteLayer(SpriteLib _mSprite, string _name, int _type, int _x, int _y, int _z = 0, int _index = -1)
		{
			// Creates every vector, active and static, on first use, as addActiveSpriteLayer does.
			if (object.Equals(this.mStaticSpriteVector, null))
			{
				this.mActiveSpriteVector = new Vector<SpriteLib>();
				this.mActiveXVector = new Vector<int>();
				this.mActiveYVector = new Vector<int>();
				this.mBaseOffset = new PosInt();
				this.mActiveTypeVector = new Vector<int>();
				this.mActiveBackgroundVector = new Vector<int>();
				this.mActiveSpriteNameVector = new Vector<string>();
				this.mActiveAnimationFrameVector = new Vector<int>();
				this.mActiveTrigger1Values = new Vector<string>();
				this.mActiveTrigger2Values = new Vector<string>();
				this.mActiveTrigger3Values = new Vector<string>();
				this.mActiveTrigger4Values = new Vector<string>();
				this.mActiveTrigger5Values = new Vector<string>();
				this.mActiveTriggerNeedsCheck = new Vector<bool>();
				this.mStaticSpriteVector = new Vector<SpriteLib>();
				this.mStaticXVector = new Vector<int>();
				this.mStaticYVector = new Vector<int>();
				this.mStaticTypeVector = new Vector<int>();
				this.mStaticBackgroundVector = new Vector<int>();
				this.mStaticSpriteNameVector = new Vector<string>();
			}
			// A non-negative _index inserts the layer there in the static vectors, and -1 appends
			// it, as for active layers.
			if (_index != -1)
			{
				this.mStaticSpriteVector.splice(_index, 0, new object[] { _mSprite });
				this.mStaticXVector.splice(_index, 0, new object[] { _x });
				this.mStaticYVector.splice(_index, 0, new object[] { _y });
				this.mStaticBackgroundVector.splice(_index, 0, new object[] { _z });
				this.mStaticTypeVector.splice(_index, 0, new object[] { _type });
				this.mStaticSpriteNameVector.splice(_index, 0, new object[] { _name });
			}
			else
			{
				this.mStaticSpriteVector.push(_mSprite);
				this.mStaticXVector.push(_x);
				this.mStaticYVector.push(_y);
				this.mStaticBackgroundVector.push(_z);
				this.mStaticTypeVector.push(_type);
				this.mStaticSpriteNameVector.push(_name);
			}
			this.mNewBuffer = true;
		}

		public virtual SpriteLib getSprite()
		{
			// Needs at least one active layer. getName relies on this when mName is null.
			return this.mActiveSpriteVector[0];
		}

		public virtual string getName()
		{
			GOSpriteLibContainer container = null;
			// An explicit mName is returned first. Otherwise the name comes from the first active
			// sprite's container, which must be a GOSpriteLibContainer.
			if (!object.Equals(this.mName, null))
			{
				return this.mName;
			}
			container = this.getSprite().getContainer() as GOSpriteLibContainer;
			return container.mGfxResourceListName_string;
		}

		/// <summary>
		/// Shared scratch objects for all instances, created once.
		/// </summary>
		static ComplexGO()
		{
			mTempRect = new Rectangle(0.0, 0.0, 0.0, 0.0);
			mNumberPosition = new Point(0.0, 0.0);
			mTempZoomMatrix = new Matrix();
			mTempScreenRectangle = new Rectangle(0.0, 0.0, 2000.0, 2000.0);
		}
	}
}

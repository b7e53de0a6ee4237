/*
 * Holds one sprite's selection and animation state: a container reference, a subtype, a frame, a
 * fractional animation frame and a fixed-point speed. The subtype shares one sbyte with an
 * "animate called" flag. setContainer selects subtype 0, frame 0, while setSubType sets the frame
 * to -1. animate, a positive speed or a positive-frame pixel render raise the flag, and
 * wasAnimateCalled reads and clears it.
 */
using flash.display;
using flash.events;
using flash.geom;
using com.alvoria.anno.map.animation;

namespace com.alvoria.anno.nlib {
	public class SpriteLib
	{
		SpriteLibContainer mSpriteLibContainer;
		float mAnimFrameInternal;
		short mAnimSpeed;
		/// <summary>
		/// Bit 0 is the animate-called flag and the higher bits are the subtype, so the subtype
		/// fits -64..63.
		/// </summary>
		sbyte mSubTypeInternalAndAnimateCalled;
		sbyte mFrameInternal;

		public int mSubType
		{
			get
			{
				return mSubTypeInternalAndAnimateCalled >> 1;
			}
			set
			{
				// Shifts the subtype up and keeps the flag bit: subtype 3 with the flag set gives
				// (3<<1)+1 = 7, and the getter returns 7>>1 = 3.
				mSubTypeInternalAndAnimateCalled = (sbyte)((value << 1) + (mSubTypeInternalAndAnimateCalled & 1));
			}
		}
		
		public int mFrame
		{
			get
			{
				return mFrameInternal;
			}
			set
			{
				mFrameInternal = (sbyte)value;
			}
		}

		bool mAnimateCalled
		{
			get
			{
				return (mSubTypeInternalAndAnimateCalled & 1) != 0;
			}
			set
			{
				// Changes only bit 0 by adding or subtracting 1, so the packed subtype stays
				// intact.
				int lastBit = mSubTypeInternalAndAnimateCalled & 1;
				if (lastBit == 0 && value == true)
				{
					mSubTypeInternalAndAnimateCalled += 1;
				}
				else if (lastBit == 1 && value == false)
				{
					mSubTypeInternalAndAnimateCalled -= 1;
				}
			}
		}
		
		public static Zoom mZoom;
		public AnimationFrameCounter animationFrameCounter;

		public SpriteLib()
		{
			reset();
		}

		public SpriteLib copyConstruct()
		{
			SpriteLib cSpriteLib = null;

			// The constructor calls reset first, so the copy's flag starts clear. The subtype
			// setter keeps that clear flag.
			cSpriteLib = new SpriteLib();		
			
			// The copy keeps speed, container and subtype but restarts its frames at 0.
			cSpriteLib.mAnimFrameInternal = 0;
			cSpriteLib.mAnimSpeed = this.mAnimSpeed;
			cSpriteLib.mFrame = 0;
			cSpriteLib.mSpriteLibContainer = this.mSpriteLibContainer;
			cSpriteLib.mSubType = this.mSubType;

			return cSpriteLib;
		}

		public void reset()
		{
			setPosition(0, 0);
			mSpriteLibContainer = null;
			mSubType = -1;
			mAnimFrameInternal = 0;
			mFrame = -1;
		}

		public void setPosition(int _x, int _y)
		{
		}


		public SpriteLibContainer getContainer()
		{
			return mSpriteLibContainer;
		}


		public void setContainer(SpriteLibContainer _container)
		{
			if (_container != mSpriteLibContainer)
			{
				mSpriteLibContainer = _container;
				setSubTypeAndFrame(0, 0);
				 
			}
		}


		public int getNofSubTypes()
		{
			return 0;
		}

		public void setSubType(int _subType)
		{
			if (mSubType != _subType)
			{
				mSubType = _subType;
				mFrame = -1;
			}
		}


		public int getSubType()
		{
			return mSubType;
		}


		public void setFrame(int _frame)
		{
			if (mFrame != _frame)
			{
				mFrame = _frame;
			}
		}

		public void setSubTypeAndFrame(int _subType, int _frame)
		{
			mSubType = _subType;
			mFrame = _frame;
		}


		public void setAnim(double _speed, bool _loop)
		{
			if (_speed < 0)
			{
				_speed = 0;
			}

			mAnimFrameInternal = 0;
			setAnimSpeed(_speed);
		}

		public void setLoop(bool _loop)
		{
		}

		public void setLoopCount(int _count)
		{
		}
		

		public void setAnimSpeed(double _speed)
		{
			if (_speed > 0)
			{
				mAnimateCalled = true;
			}
			// Speed is stored as 8.8 fixed point: 1.5 becomes 384. The short holds speeds below
			// 128.
			mAnimSpeed = (short)(_speed * 256);
		}


		public int getAnimSpeed()
		{
			// Drops the fraction: 384 gives 1, while animSpeed gives 1.5.
			return mAnimSpeed >> 8;
		}

		public int mAnimFrame
		{
			get { return (int)mAnimFrameInternal; }	
		}

		public void setRandomAnimFrame()
		{
			int nofFrames = 0;
			nofFrames = getNofFrames(mSubType);
			mAnimFrameInternal = (float)Misc.GetRandomMinMax(0.0, (float)(nofFrames - 1.0));
			// The frame takes the random value truncated to an integer.
			mFrame = mAnimFrame;
		}
		
		public void setAnimFrame(double _frame)
		{
			mAnimFrameInternal = (float)_frame;
		}


		public int getAnimFrame()
		{
			return mAnimFrame;
		}

		public void render(int _x, int _y)
		{
		}

		public void renderSubTypeAndFrameDraw(int _x, int _y, int _subType, int _frame, ColorTransform _colorTransform = null, string _blendMode_string = null, double _scale = 1.0)
		{
		}

		public float animSpeed
		{
			get
			{
				return mAnimSpeed * 0.00390625f;
			}
		}

		public int getNofFrames(int subType)
		{
			return 0;
		}


		public bool wasAnimateCalled()
		{
			bool wasCalled = mAnimateCalled;
			// Reading the flag clears it, so a second call returns false until something raises it
			// again.
			mAnimateCalled = false;
			return wasCalled;
		}
		
		public bool animate(double deltaTicks)
		{
			mAnimateCalled = true;

			return false;
		}

		public virtual void renderSubTypeAndFrameCopyPixel(int x, int y, int subType,
		        double frame )
		{
			if (frame > 0)
			{
				mAnimateCalled = true;
			}
		}


		public void renderBackgroundTimeSubtype0Frame0(int x, int y)
		{
		}
				
		public double getHeight()
		{
			return 0;
		}
	}
}

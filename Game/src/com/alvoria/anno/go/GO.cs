/*
 * Represents one drawable map object that wraps either a single sprite or a layered complex object
 * and draws it at a position. Objects come from createGoFromLevelObject, which picks a subclass
 * factory by level object type, or from initFromNr, which fetches a sprite from a group and then
 * runs the postInit hook. Drawing is lazy: the first render, renderPos or renderCopyPixel call
 * runs initializeValues, which looks up named animation data and decides whether the sprite is
 * animated, and shouldRender then caches whether the object's type is visible. Each render path
 * tries animation data first, then the complex object, then the plain sprite.
 */
using System.Collections.Generic;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.island;
using com.alvoria.anno.map.animation;
using com.alvoria.anno.nlib;
using flash.geom;

namespace com.alvoria.anno.go
{
    public class GO
    {
        public SpriteLib mSprite;
        public int mX;
        public int mY;
        /// <summary>
        /// When set, animate and every render method delegate to it; when mSprite is null,
        /// getSprite and getSpriteSafe fall back to its first active sprite.
        /// </summary>
        public ComplexGO mComplexGO;
        /// <summary>
        /// Stays at this default unless setLevelEnumObjectType or copyTo changes it; the complex
        /// wrapper made in createGoFromLevelObject keeps it.
        /// </summary>
        public int mLevelEnumObjectType = 9;
        /// <summary>
        /// Recomputed by initializeValues from the frame count and forced by setAnimFrame and
        /// setAnimation; when false, the plain-sprite path draws frame 0.
        /// </summary>
        public bool isAnimated = true;
        /// <summary>
        /// Cached visibility for shouldRender: 0 not yet computed, -1 hidden, 1 visible.
        /// </summary>
        private int toRender;
        public string name;
        private static PosInt mTempPos = default(PosInt);
        /// <summary>
        /// Added to the sprite's shared animation counter for plain sprites, and passed as the
        /// frame to the complex object and animation-data paths.
        /// </summary>
        public int frameOffset;
        protected AnimationData usedAnimationVO;
        /// <summary>
        /// Set by initializeValues; every render entry point and setAnimFrame run that method first
        /// while this is false.
        /// </summary>
        protected bool @checked;

        public GO()
        {
            // Random start offset, so instances sharing one sprite and its frame counter do not
            // show the same frame at the same time.
            this.frameOffset = Misc.GetRandomMinMaxInt(0, 100);
        }

        /// <summary>
        /// Same lookup as getSprite, but returns null instead of indexing when there is no plain
        /// sprite and the complex object has no active sprites.
        /// </summary>
        public SpriteLib getSpriteSafe()
        {
            SpriteLib sprite = null;
            if (this.mSprite != null)
            {
                return this.mSprite;
            }
            if (this.mComplexGO == null || this.mComplexGO.mActiveSpriteVector == null || this.mComplexGO.mActiveSpriteVector.Length <= 0)
            {
                return null;
            }
            sprite = this.mComplexGO.mActiveSpriteVector[0];
            return sprite;
        }

        public AnimationData getAnimationData()
        {
            return this.usedAnimationVO;
        }

        /// <summary>
        /// Plain objects advance their sprite by the UI's per-tick delta; complex objects advance
        /// themselves.
        /// </summary>
        public void animate()
        {
            if (this.mComplexGO == null)
            {
                this.getSpriteSafe().animate(@global.ui.mCalculateTicks.mDeltaTicksOne);
            }
            else
            {
                this.mComplexGO.animate();
            }
        }

        /// <summary>
        /// Computed on the first call and cached in toRender, so later calls return the stored
        /// answer without reading the island overview data again.
        /// </summary>
        public bool shouldRender()
        {
            IslandOverviewVO overview = null;
            if (this.toRender == 0)
            {
                this.toRender = -1;
                // Uses the plain sprite, or the complex object's first active sprite when there is
                // no plain sprite.
                int tag = this.getSprite().getContainer().mTag;
                if (@global.ui.mEnumUIType == UITYPE.GAME)
                {
                    List<ComponentVO> components = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ISLAND_OVERVIEW).getInternalList();
                    int count = components.Count;
                    int index = 0;
                    // Stops at the first island overview component that accepts the container tag;
                    // with no match toRender stays -1 and the object is never drawn. Outside the
                    // game UI every object is visible.
                    while (index < count && this.toRender == -1)
                    {
                        overview = components[index] as IslandOverviewVO;
                        if (overview != null && overview.isTypeAvailable(tag))
                        {
                            this.toRender = 1;
                        }
                        index++;
                    }
                }
                else
                {
                    this.toRender = 1;
                }
            }
            return this.toRender == 1;
        }

        public virtual void initWithSpriteLib(SpriteLib _sprite)
        {
            this.mSprite = _sprite;
        }

        public virtual void logicCompute()
        {
        }

        public virtual void renderCompute()
        {
        }

        /// <summary>
        /// Looks up the sprite for number _nr in the group's list, then runs the postInit hook that
        /// subclasses override.
        /// </summary>
        public virtual void initFromNr(GOGroup _group, int _nr)
        {
            this.initWithSpriteLib(_group.getSpriteLibFromNr(_group.mGOList_vector, _nr));
            this.postInit();
        }

        /// <summary>
        /// Runs the same two steps as initFromNr.
        /// </summary>
        public virtual void initFromNrNoUniqueID(GOGroup _group, int _nr)
        {
            this.initWithSpriteLib(_group.getSpriteLibFromNr(_group.mGOList_vector, _nr));
            this.postInit();
        }

        public virtual void postInit()
        {
        }

        /// <summary>
        /// Copies type, position and the complex object reference, so source and destination share
        /// one ComplexGO; sprite, name, frame offset and the lazy render state are not copied.
        /// </summary>
        public virtual void copyTo(GO _dst)
        {
            _dst.mLevelEnumObjectType = this.mLevelEnumObjectType;
            _dst.mX = this.mX;
            _dst.mY = this.mY;
            _dst.mComplexGO = this.mComplexGO;
        }

        public virtual bool setLevelEnumObjectType(int _levelEnumObjectType)
        {
            this.mLevelEnumObjectType = _levelEnumObjectType;
            return true;
        }

        public virtual string getContainerName()
        {
            return this.getName();
        }

        public virtual GOSpriteLibContainer getGOContainer()
        {
            return this.getSprite().getContainer() as GOSpriteLibContainer;
        }

        public virtual void setPosition(double _x, double _y)
        {
            this.mX = flash.Object.@int(_x);
            this.mY = flash.Object.@int(_y);
        }

        /// <summary>
        /// Takes a random value from 0 to the sprite's frame count minus one and converts it to
        /// int.
        /// </summary>
        public virtual void setRandomFrame()
        {
            this.frameOffset = flash.Object.@int(Misc.GetRandomMinMax(0d, getSprite().getNofFrames(-1) - 1));
        }

        /// <summary>
        /// Shows the one frame instead of the running animation.
        /// </summary>
        public virtual void setAnimFrame(int _frame)
        {
            // Initialising first matters: initializeValues resets isAnimated from the frame count,
            // so running it later from a render call would undo the false set below.
            if (this.@checked == false)
            {
                this.initializeValues();
            }
            this.isAnimated = false;
            this.frameOffset = _frame;
        }

        public virtual void setAnim(double _speed, bool _loop)
        {
            this.getSprite().setAnim(_speed, _loop);
        }

        public virtual int getNofAnimFrames()
        {
            return this.getSprite().getNofFrames(this.getSprite().getSubType());
        }

        public virtual void setSubType(int _subType)
        {
            this.getSprite().setSubType(_subType);
        }

        public virtual int getNofSubTypes()
        {
            return this.getSprite().getNofSubTypes();
        }

        /// <summary>
        /// Draws at the stored mX, mY. For a plain animated sprite the frame is frameOffset plus
        /// the sprite's shared counter, e.g. offset 37 and counter 5 give frame 42.
        /// </summary>
        public virtual void render()
        {
            int frame = 0;
            if (this.@checked == false)
            {
                this.initializeValues();
            }
            if (this.shouldRender())
            {
                if (this.usedAnimationVO == null)
                {
                    if (this.mComplexGO == null)
                    {
                        frame = 0;
                        if (this.isAnimated)
                        {
                            frame = flash.Object.@int(this.frameOffset + this.mSprite.animationFrameCounter.animationFrame);
                        }
                        this.mSprite.renderSubTypeAndFrameCopyPixel(this.mX, this.mY, this.mSprite.getSubType(), frame);
                    }
                    else
                    {
                        this.mComplexGO.renderCopyPixel(this.mX, this.mY, this.frameOffset, null, null, null, null, null);
                    }
                }
                else
                {
                    com.alvoria.anno.map.animation.AnimationController.renderObjectAt(this.mX, this.mY, this.usedAnimationVO, this.frameOffset, -1);
                }
            }
        }

        /// <summary>
        /// Same as render but at the given coordinates; _entityNr reaches only the animation-data
        /// path.
        /// </summary>
        public virtual void renderPos(int _x, int _y, int _entityNr = -1)
        {
            int frame = 0;
            if (this.@checked == false)
            {
                this.initializeValues();
            }
            if (this.shouldRender())
            {
                if (this.usedAnimationVO == null)
                {
                    if (this.mComplexGO == null)
                    {
                        frame = 0;
                        if (this.isAnimated)
                        {
                            frame = flash.Object.@int(this.frameOffset + this.mSprite.animationFrameCounter.animationFrame);
                        }
                        this.mSprite.renderSubTypeAndFrameCopyPixel(_x, _y, this.mSprite.getSubType(), frame);
                    }
                    else
                    {
                        this.mComplexGO.renderCopyPixel(_x, _y, this.frameOffset, null, null, null, null, null);
                    }
                }
                else
                {
                    com.alvoria.anno.map.animation.AnimationController.renderObjectAt(_x, _y, this.usedAnimationVO, this.frameOffset, _entityNr);
                }
            }
        }

        /// <summary>
        /// Fills name from the sprite container's resource list name when empty, then looks up
        /// animation data by that name; a non-null result makes every render method use it instead
        /// of the sprite.
        /// </summary>
        public virtual void initializeValues()
        {
            GOSpriteLibContainer container = null;
            if (string.IsNullOrEmpty(this.name))
            {
                container = this.getSprite().getContainer() as GOSpriteLibContainer;
                this.name = container.mGfxResourceListName_string;
            }
            this.usedAnimationVO = com.alvoria.anno.map.animation.AnimationController.getObjectForName(this.name, -1);
            this.@checked = true;
            // Uses getSprite, so complex objects without a plain sprite use their first active
            // sprite here.
            this.isAnimated = this.getSprite().getNofFrames(-1) > 1;
        }

        /// <summary>
        /// Draws a sprite with a timer-driven pulse: scale and the RGB multipliers both grow with
        /// the flashing value, e.g. a value of 350 gives scale 1.2 and multiplier 1.28. The passed
        /// ColorTransform is overwritten on each call, so one instance can be reused.
        /// </summary>
        public static void renderFlashingAndScaling(SpriteLib _sprite, int _x, int _y, int _subtype, int _frame, ColorTransform _animatedDepositColorTransform)
        {
            double flashValue = 0d;
            double scale = 0d;
            double colorMultiplier = 0d;
            flashValue = Misc.GetFlashingValueUsingTimer(1000);
            scale = flashValue / 1750d + 1d;
            colorMultiplier = flashValue / 1250d + 1d;
            _animatedDepositColorTransform.redMultiplier = colorMultiplier;
            _animatedDepositColorTransform.greenMultiplier = colorMultiplier;
            _animatedDepositColorTransform.blueMultiplier = colorMultiplier;
            _sprite.renderSubTypeAndFrameDraw(_x, _y, _subtype, _frame, _animatedDepositColorTransform, null, scale);
        }

        /// <summary>
        /// Like renderPos, but animation data draws itself through its own renderCopyPixel and
        /// _entityNr is not used.
        /// </summary>
        public virtual void renderCopyPixel(int _x, int _y, int _entityNr = -1)
        {
            int frame = 0;
            if (this.@checked == false)
            {
                this.initializeValues();
            }
            if (this.shouldRender())
            {
                if (this.usedAnimationVO == null)
                {
                    if (this.mComplexGO == null)
                    {
                        frame = 0;
                        if (this.isAnimated)
                        {
                            frame = flash.Object.@int(this.frameOffset + this.mSprite.animationFrameCounter.animationFrame);
                        }
                        this.mSprite.renderSubTypeAndFrameCopyPixel(_x, _y, this.mSprite.getSubType(), frame);
                    }
                    else
                    {
                        this.mComplexGO.renderCopyPixel(_x, _y, this.frameOffset, null, null, null, null, null);
                    }
                }
                else
                {
                    this.usedAnimationVO.renderCopyPixel(_x, _y, this.frameOffset);
                }
            }
        }

        /// <summary>
        /// Names beginning with "complex", or known to the layered object manager, become a plain
        /// GO wrapping a new layered object whatever the type; only other names are dispatched by
        /// type, and an unmatched type returns null.
        /// </summary>
        public static GO createGoFromLevelObject(int _levelEnumObjectType, string _levelObject)
        {
            GO complexObject = null;
            if (flash.String.indexOf(_levelObject, "complex") == 0 || @global.ui.mLayeredObjectManager.getLayeredObjectByName(_levelObject) != null)
            {
                complexObject = new GO();
                complexObject.mComplexGO = @global.ui.mLayeredObjectManager.createLayeredObject(_levelObject, _levelEnumObjectType);
                return complexObject;
            }
            if (_levelEnumObjectType == LevelEnumObjectType.BACKGROUND)
            {
                return Background.createFromString(_levelObject);
            }
            if (_levelEnumObjectType == LevelEnumObjectType.STREET)
            {
                return Street.createFromString(_levelObject);
            }
            if (_levelEnumObjectType == LevelEnumObjectType.MAP_CURSOR)
            {
                return MapCursor.createFromString(@global.mapCursorGroup, _levelObject);
            }
            if (_levelEnumObjectType == LevelEnumObjectType.FREE_LANDSCAPE)
            {
                return FreeLandscape.createFromString(@global.landscapeGroup, _levelObject);
            }
            if (_levelEnumObjectType == LevelEnumObjectType.BUILDING)
            {
                return Building.createFromString(@global.buildingGroup, _levelObject);
            }
            if (_levelEnumObjectType == LevelEnumObjectType.GUI_ICON)
            {
                return GuiIcon.createFromString(_levelObject);
            }
            if (_levelEnumObjectType == LevelEnumObjectType.DEPOSITS)
            {
                return Deposit.createFromString(@global.guiIconGroup, _levelObject);
            }
            return null;
        }

        /// <summary>
        /// Unlike getSpriteSafe it does no checks on the complex object or its sprite list.
        /// </summary>
        public virtual SpriteLib getSprite()
        {
            if (this.mSprite != null)
            {
                return this.mSprite;
            }
            return this.mComplexGO.mActiveSpriteVector[0];
        }

        /// <summary>
        /// Prefers the complex object's name; otherwise uses the sprite container's resource list
        /// name, the same value initializeValues falls back to.
        /// </summary>
        public virtual string getName()
        {
            GOSpriteLibContainer container = null;
            if (null == this.mComplexGO || null == this.mComplexGO.getName())
            {
                container = this.getSprite().getContainer() as GOSpriteLibContainer;
                return container.mGfxResourceListName_string;
            }
            return this.mComplexGO.getName();
        }

        /// <summary>
        /// More than one frame turns on looping playback at the container's animation speed; one
        /// frame or none marks the object as static.
        /// </summary>
        public virtual void setAnimation()
        {
            int frameCount;
            SpriteLibContainer container;
            frameCount = this.getNofAnimFrames();
            if (frameCount > 1)
            {
                this.isAnimated = true;
                container = this.mSprite.getContainer();
                this.mSprite.setAnim(container.mAnimationSpeed, true);
            }
            else
            {
                this.isAnimated = false;
            }
        }
    }
}

/*
 * Moving map unit whose behaviour is delegated to a UnitMovement strategy. setMovementType picks
 * the strategy from a movement-type code and calls init on it. postInit takes both that code and
 * the animation speed from the sprite's GOSpriteLibContainer. After that, logicCompute forwards
 * each tick to the strategy, and renderMoveableMapObject uses the strategy's visible and animate
 * flags to decide what to draw.
 */
namespace com.alvoria.anno.go
{
    using System.Runtime.CompilerServices;
    using com.alvoria.anno.clientlogic.movement;
    using com.alvoria.anno.map;
    using com.alvoria.anno.nlib;
    using com.alvoria.anno.clientlogic.enums;

    public class MapUnit : GO, MoveableMapObject
    {
        private int mIdentifier;
        /// <summary>
        /// Null until setMovementType runs, directly or through postInit. logicCompute,
        /// getMovementState and renderMoveableMapObject dereference it without a check.
        /// </summary>
        private UnitMovement mUnitMovement;
        private int mUnitMovementType = global::com.alvoria.anno.clientlogic.enums.UNIT_MOVEMENT_TYPE.UNSET;

        public static MapUnit createFromNr(GOGroup _goGroup, int _nr)
        {
            MapUnit unit = new MapUnit();
            // Uses the NoUniqueID initialiser, so units built here get no unique id from
            // initialisation.
            unit.initFromNrNoUniqueID(_goGroup, _nr);
            return unit;
        }

        /// <summary>
        /// Resolves the name, builds the unit, places it at 0,0 and starts on a random animation
        /// frame before tagging it with the caller's type. The last parameter is not used.
        /// </summary>
        public static MapUnit createFromString(GOGroup _goGroup, string _levelObject_string, int _levelEnumObjectType, GeneralInterface _generalInterface)
        {
            int nr = _goGroup.getNrFromName(_levelObject_string);
            MapUnit unit = createFromNr(_goGroup, nr);
            unit.setPosition(0, 0);
            unit.getNofAnimFrames();
            unit.setRandomFrame();
            unit.setLevelEnumObjectType(_levelEnumObjectType);
            return unit;
        }

        public virtual int getUnitMovementType() => 
            this.mUnitMovementType;

        public virtual int getMovementState() => 
            this.mUnitMovement.getState();

        public virtual UnitMovement getMovement() => 
            this.mUnitMovement;

        public virtual void setSpriteImage(string _name_string)
        {
            int nr = @global.settlerGroup.getNrFromName(_name_string);
            SpriteLib spriteLib = @global.settlerGroup.getSpriteLibFromNr(@global.settlerGroup.mGOList_vector, nr);
            this.initWithSpriteLib(spriteLib);
            GOSpriteLibContainer container = spriteLib.getContainer() as GOSpriteLibContainer;
            this.setAnim(container.mAnimationSpeed, true);
            this.setRandomFrame();
        }

        /// <summary>
        /// The path is passed on only for the two walk-on-path types. Field-to-field and street
        /// walking ignore it, and any other code gives UnitMovementIdle. The new strategy replaces
        /// the old one and is initialised at once.
        /// </summary>
        public virtual void setMovementType(int _unitMovementType, flash.Vector<int> _path)
        {
            this.mUnitMovementType = _unitMovementType;
            if (_unitMovementType == global::com.alvoria.anno.clientlogic.enums.UNIT_MOVEMENT_TYPE.WALK_ON_PATH_RETURN)
            {
                this.mUnitMovement = new UnitMovementOnPathReturn(this, _path);
            }
            else if (_unitMovementType == global::com.alvoria.anno.clientlogic.enums.UNIT_MOVEMENT_TYPE.WALK_ON_PATH_ONE_WAY)
            {
                this.mUnitMovement = new UnitMovementOnPathOneWay(this, _path);
            }
            else if (_unitMovementType == global::com.alvoria.anno.clientlogic.enums.UNIT_MOVEMENT_TYPE.WALK_FROM_FIELD_TO_FIELD)
            {
                this.mUnitMovement = new UnitMovementFromFieldToField(this);
            }
            else if (_unitMovementType == global::com.alvoria.anno.clientlogic.enums.UNIT_MOVEMENT_TYPE.WALK_ON_STREETS)
            {
                this.mUnitMovement = new UnitMovementOnStreets(this);
            }
            else
            {
                this.mUnitMovement = new UnitMovementIdle(this);
            }
            // init runs on the new strategy only, after the switch, so no movement is ever
            // computed before it is initialised.
            this.mUnitMovement.init();
        }

        public virtual void setIdentifier(int _identifier)
        {
            this.mIdentifier = _identifier;
        }

        public virtual int getIdentifier() => 
            this.mIdentifier;

        /// <summary>
        /// Passes a null path, so a container whose movement type is a path type gives a path
        /// strategy with no path.
        /// </summary>
        public override void postInit()
        {
            GOSpriteLibContainer container = this.mSprite.getContainer() as GOSpriteLibContainer;
            this.setAnim(container.mAnimationSpeed, true);
            this.setMovementType(container.mUnitMovementType, null);
        }

        /// <summary>
        /// Each logic tick is handed to the current movement strategy.
        /// </summary>
        public override void logicCompute()
        {
            this.mUnitMovement.compute();
        }

        /// <summary>
        /// Draws nothing while the strategy reports the unit invisible. When the unit is animating,
        /// the frame is frameOffset plus the shared animation frame, for example 4 + 2 = 6;
        /// otherwise it is frame 0. Both cases use the sprite's current subtype.
        /// </summary>
        public virtual void renderMoveableMapObject()
        {
            if (this.mUnitMovement.mVisible)
            {
                if (this.mUnitMovement.mAnimate)
                {
                    this.mSprite.renderSubTypeAndFrameCopyPixel(this.mX, this.mY, this.mSprite.mSubType, this.frameOffset + this.mSprite.animationFrameCounter.animationFrame);
                }
                else
                {
                    this.mSprite.renderSubTypeAndFrameCopyPixel(this.mX, this.mY, this.mSprite.mSubType, 0d);
                }
            }
        }

        public virtual int getMX() => 
            this.mX;

        public virtual int getMY() => 
            this.mY;
    }
}

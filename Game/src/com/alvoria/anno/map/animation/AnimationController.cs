/*
 * Keeps a static registry of animation descriptions and builds per-entity animation data from it.
 * prepareAnimations copies the animationVOs list into the animations map, keyed by each VO's
 * replacing name. getObjectForName turns a registered description into an AnimationData whose sets
 * get ComplexGO objects from the global layered object manager and whose triggers are created by
 * type name. Every created trigger joins a shared trigger list. animate, called per tick, advances
 * all shared frame counters and refreshes a bounded number of triggers in turn.
 */
using System;
using flash.display;


namespace com.alvoria.anno.map.animation {
    public class AnimationController : flash.Object
    {

        /// <summary>
        /// Keyed by AnimationVO.replacingName; getObjectForName succeeds only for names present
        /// here.
        /// </summary>
        public static flash.Object animations = new flash.Object();
        public static flash.Vector<AnimationVO> animationVOs = new flash.Vector<AnimationVO>();

        private static int checkedThisTurn = 0;
        /// <summary>
        /// Upper limit on how many triggers animate re-checks per call.
        /// </summary>
        private static readonly int MAXCHECK = 10;

        /// <summary>
        /// Frame counters are shared: getFrameCounter hands out one counter per distinct speed.
        /// </summary>
        private static flash.Vector<AnimationFrameCounter> animationCounter = new flash.Vector<AnimationFrameCounter>();
        private static flash.Vector<AnimationTriggerVO> triggerVector = new flash.Vector<AnimationTriggerVO>();

        public AnimationController()
        {
        }

        public static void renderObjectAt(int x, int y, AnimationData _object, int frameOffset, int entityNr = -1)
        {
        }
        
        
        public static AnimationData getObjectForName(string name, int entityNr)
        {
            AnimationData _newAnimation = null;
            AnimationVO _animVO = null;
            int _index = 0;

            // An unknown name returns null without touching the trigger list.
            if (animations.hasOwnProperty(name))
            {
                _newAnimation = new AnimationData();
                _animVO = animations[name] as AnimationVO;
                // The entity number is stored on the data and given to every trigger; animate
                // later uses it to drop triggers whose entity has no component data.
                _newAnimation.currentEntityNr = entityNr;
                _newAnimation.animations = new flash.Vector<AnimationSetVO>();
                
                _index = 0;
                while (_index < _animVO.animations.length)
                {
                    _newAnimation.animations.push(new AnimationSetVO());
                    // complexGO can be null when the layered object manager builds nothing, for
                    // example once its size guard is reached.
                    _newAnimation.animations[_index].complexGO = @global.ui.mLayeredObjectManager.getLayeredObjectForComplexVO(_animVO.animations[_index].complexObject);
                    _newAnimation.animations[_index].triggerValue1 = _animVO.animations[_index].triggerValue1;
                    _newAnimation.animations[_index].triggerValue2 = _animVO.animations[_index].triggerValue2;
                    _newAnimation.animations[_index].triggerValue3 = _animVO.animations[_index].triggerValue3;
                    _newAnimation.animations[_index].triggerValue4 = _animVO.animations[_index].triggerValue4;
                    _newAnimation.animations[_index].triggerValue5 = _animVO.animations[_index].triggerValue5;
                    _newAnimation.animations[_index].priority = _animVO.animations[_index].priority;
                    _index += 1;
                }
                
                // Each of the five trigger slots is created from its type name. Unknown names
                // yield null, and those slots stay empty and unregistered. Registered triggers
                // have their cache reset straight away.
                _newAnimation.trigger1 = createNewTrigger(_animVO.triggerType1, entityNr);
                if (flash.Object.AreNotEqual (_newAnimation.trigger1, null))
                {
                    AnimationController.triggerVector.push(_newAnimation.trigger1);
                    _newAnimation.trigger1.resetCache();
                }
                
                _newAnimation.trigger2 = createNewTrigger(_animVO.triggerType2, entityNr);
                if (flash.Object.AreNotEqual (_newAnimation.trigger2, null))
                {
                    AnimationController.triggerVector.push(_newAnimation.trigger2);
                    _newAnimation.trigger2.resetCache();
                }
                
                _newAnimation.trigger3 = createNewTrigger(_animVO.triggerType3, entityNr);
                if (flash.Object.AreNotEqual (_newAnimation.trigger3, null))
                {
                    AnimationController.triggerVector.push(_newAnimation.trigger3);
                    _newAnimation.trigger3.resetCache();
                }
                
                _newAnimation.trigger4 = createNewTrigger(_animVO.triggerType4, entityNr);
                if (flash.Object.AreNotEqual (_newAnimation.trigger4, null))
                {
                    AnimationController.triggerVector.push(_newAnimation.trigger4);
                    _newAnimation.trigger4.resetCache();
                }
                
                _newAnimation.trigger5 = createNewTrigger(_animVO.triggerType5, entityNr);
                if (flash.Object.AreNotEqual (_newAnimation.trigger5, null))
                {
                    AnimationController.triggerVector.push(_newAnimation.trigger5);
                    _newAnimation.trigger5.resetCache();
                }
                

                // Sorting runs only after all sets and triggers are filled in.
                _newAnimation.sortAnimationsSets();
                
                return _newAnimation;
            }
            
            return null;
        }
        
        /// <summary>
        /// The first VO for a replacing name wins: a later one with the same name is not stored,
        /// and the call returns false.
        /// </summary>
        public static bool addAnimationVO(AnimationVO animVO)
        {
            if (!animations.hasOwnProperty(animVO.replacingName))
            {
                animations[animVO.replacingName] = animVO;

                return true;
            }
            return false;
        }


        public static void sortAnimationSets()
        {
            AnimationVO _animationVO = null;

            foreach (AnimationVO _animationVO_elem in animations.Values)
            {
                _animationVO = _animationVO_elem;
            }
        }
        
        private static void mapAnimationVOs() {
            foreach (AnimationVO _animVO in animationVOs)
            {
                addAnimationVO(_animVO);
            }
        }
        
        /// <summary>
        /// Must run before getObjectForName, which only sees names that are already mapped.
        /// </summary>
        public static void prepareAnimations()
        {
            mapAnimationVOs();
            sortAnimationSets();
        }
        
        public static void animate()
        {
            // Every frame counter advances by the same tick delta, once per call.
            var _isometricTicks = @global.ui.mCalculateTicks.mDeltaTicksOne;
            
            foreach (var elem in animationCounter)
            {
                elem.animate(_isometricTicks);
            }
            // splice takes from the front and push puts it back at the end, so successive passes
            // rotate through all triggers. triggerVector.length is re-read each time and
            // shrinks as triggers are dropped. A trigger whose entity no longer has component data
            // is not pushed back, so it leaves the list for good.
            for (int i = 0; i < MAXCHECK && i < triggerVector.length; i++)
            {
                var _trigger = triggerVector.splice(0, 1)[0];
                
                // With 25 triggers and none dropped, successive calls check triggers 1 to 10, then
                // 11 to 20, then 21 to 25 followed by 1 to 5. A null entry is dropped as well.
                if (flash.Object.AreNotEqual (_trigger, null) && 
                    flash.Object.AreNotEqual (@global.ui.mComponentController.getComponentDataForEntityNr(_trigger.getUsedEntityNr()), null))
                {
                    _trigger.resetCache();
                    AnimationController.triggerVector.push(_trigger);
                }
            }
        }
        
        public static AnimationFrameCounter getFrameCounter(double animationSpeed) 
        {
            AnimationFrameCounter _animationCounter = null;
            
            // Speeds below 0.1 are treated as 1, so 0.05 and 0 share the counter for speed 1.
            if (animationSpeed < 0.1)
            {
                animationSpeed = 1;
            }
            foreach (AnimationFrameCounter _animCounter in animationCounter)
            {
                _animationCounter = _animCounter;
                // The comparison is exact equality on doubles, so 0.5 and 0.50001 get separate
                // counters.
                if (_animationCounter.animationSpeed == animationSpeed)
                {
                    return _animationCounter;
                }
            }

            
            // The new counter is registered so that animate advances it from now on.
            _animationCounter = new AnimationFrameCounter(animationSpeed);
            AnimationController.animationCounter.push(_animationCounter);
            return _animationCounter;
        }
        
        public static AnimationTriggerVO createNewTrigger(string triggerName, int entityNr) 
        {
            // Only these six names create a trigger; any other name, including null, falls to the
            // default and yields null.
            switch (triggerName)
            {
                case "achievementReached":
                {
                    return new AnimationAchievementTriggerVO(entityNr);
                }
                    
                case "populationPresent":
                {
                    return new AnimationPopulationTriggerVO(entityNr);
                }
                    
                case "productionState":
                {
                    return new AnimationProductionTriggerVO(entityNr);
                }
                    
                case "upgradeLevel":
                {
                    return new AnimationUpgradeLevelTriggerVO(entityNr);
                }
                    
                case "monumentPhase":
                {
                    return new AnimationMonumentPhaseTriggerVO(entityNr);
                }
                    
                case "monumentConstructingPhase":
                {
                    return new AnimationMonumentConstructingPhaseTriggerVO(entityNr);
                }
                    
                default:
                {
                    return null;
                }
            }
        }
    }
    
}

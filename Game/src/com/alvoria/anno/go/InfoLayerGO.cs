/*
 * Holds the info layers attached to one map object and decides which of them are drawn. copyFromVO
 * syncs the set with a holder's type list using a progress counter: each listed type is added or
 * refreshed with the current tick, and entries left with an older tick are removed.
 * getRenderInfoLayers filters by the settings level, the player's visibility rights and the cursor
 * mode, and lets only the best exclusive layer through. renderInfoLayers draws that selection once
 * each layer's start time has passed, and getRenderMainInfoLayer picks a single layer from it.
 */
using System.Collections.Generic;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.deposit;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.island;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using com.alvoria.anno.zone;
using flash.geom;

namespace com.alvoria.anno.go
{
    public class InfoLayerGO : flash.Object
    {
        /// <summary>
        /// Unordered: removals move the last entry into the freed slot. setInfoLayer keeps at most
        /// one entry per type.
        /// </summary>
        private flash.Vector<InfoLayerVO> mInfoLayerVOs;
        /// <summary>
        /// Bumped by each copyFromVO; entries stamped with an older value are stale and get
        /// removed.
        /// </summary>
        public int mProgress = 0;
        /// <summary>
        /// Shared by every flashing draw of this object; renderFlashingAndScaling overwrites its
        /// multipliers each time.
        /// </summary>
        private ColorTransform mAnimatedDepositColorTransform;

        public InfoLayerGO()
        {
            this.mInfoLayerVOs = new flash.Vector<InfoLayerVO>();
            this.mAnimatedDepositColorTransform = new ColorTransform(1d, 1d, 1d, 1d, 0d, 0d, 0d, 0d);
        }

        public List<InfoLayerVO> getInfoLayerVOList()
        {
            return this.mInfoLayerVOs.getInternalList();
        }

        public virtual int getLength()
        {
            return this.mInfoLayerVOs.Length;
        }

        /// <summary>
        /// An existing entry of the type only gets the current progress tick, so its start time is
        /// kept. A type without a definition in the game settings is ignored.
        /// </summary>
        public virtual void setInfoLayer(InfoLayerType _type, bool _delayInfoLayer = false)
        {
            InfoLayerVO infoLayer = null;
            InfoLayerDefinitionVO definition = null;
            infoLayer = this.getInfoLayer(_type);
            if (infoLayer != null)
            {
                infoLayer.progressTick = this.mProgress;
                return;
            }
            definition = GameSettingsVO.getInfoLayerDefinitionVO(_type);
            if (definition == null)
            {
                return;
            }
            infoLayer = new InfoLayerVO();
            infoLayer.definition = definition;
            infoLayer.type = _type;
            infoLayer.progressTick = this.mProgress;
            if (_delayInfoLayer)
            {
                // Delayed layers start definition.delay * 1000 after now on the startup clock,
                // e.g. a delay of 2 adds 2000.
                infoLayer.displayStartTick = Misc.GetTimeSinceStartup() + definition.delay * 1000;
            }
            else
            {
                infoLayer.displayStartTick = Misc.GetTimeSinceStartup();
            }
            this.mInfoLayerVOs.push(infoLayer);
        }

        /// <summary>
        /// Swap-with-last removal of the first matching entry, which changes the order of the rest.
        /// Returns false when the type is absent.
        /// </summary>
        public virtual bool clearInfoLayer(InfoLayerType _infoLayerType)
        {
            int count;
            int index;
            count = this.mInfoLayerVOs.Length;
            index = 0;
            while (index < count)
            {
                if (this.mInfoLayerVOs[index].type == _infoLayerType)
                {
                    this.mInfoLayerVOs[index] = this.mInfoLayerVOs[count - 1];
                    this.mInfoLayerVOs.pop();
                    return true;
                }
                index++;
            }
            return false;
        }

        /// <summary>
        /// Exclusive layers compete: only the one with the lowest prio is kept, ties go to the
        /// earlier entry, and it is appended after all non-exclusive layers. Example: exclusive
        /// prios 4 and 2 plus one non-exclusive layer give the non-exclusive layer, then the prio-2
        /// layer.
        /// </summary>
        public virtual flash.Vector<InfoLayerVO> getRenderInfoLayers()
        {
            InfoLayerVO exclusiveLayer = null;
            int minLevel = 0;
            int index = 0;
            int bestPrio = 99999;
            InfoLayerVO infoLayer = null;
            Building cursorBuilding = null;
            flash.Vector<InfoLayerVO> result = new flash.Vector<InfoLayerVO>();
            minLevel = @global.ui.mClientSettings.infolayerLevel;
            for (index = 0; index < this.mInfoLayerVOs.Length; index++)
            {
                infoLayer = this.mInfoLayerVOs[index];
                if (infoLayer.definition.level < minLevel)
                {
                    continue;
                }
                if (!this.hasRightsToRenderInfoLayer(infoLayer))
                {
                    continue;
                }
                // Free-deposit layers show only while placing a building whose definition needs a
                // free deposit.
                if (infoLayer.type == InfoLayerType.FreeDeposit)
                {
                    if (@global.ui.mCurrentCursor.getEditMode() != EditMode.ANNO_SET_BUILDING_FROM_ITEM && @global.ui.mCurrentCursor.getEditMode() != EditMode.ANNO_SET_BUILDING)
                    {
                        continue;
                    }
                    cursorBuilding = @global.ui.mCurrentCursor.getCursorGoObject() as Building;
                    if (cursorBuilding == null || cursorBuilding.mBuildingDefinition == null)
                    {
                        continue;
                    }
                    if (cursorBuilding.mBuildingDefinition.depositType != DepositType.Free)
                    {
                        continue;
                    }
                }
                if (infoLayer.definition.exclusive == false)
                {
                    result.push(infoLayer);
                }
                else if (bestPrio > infoLayer.definition.prio)
                {
                    exclusiveLayer = infoLayer;
                    bestPrio = infoLayer.definition.prio;
                }
            }
            if (exclusiveLayer != null)
            {
                result.push(exclusiveLayer);
            }
            return result;
        }

        /// <summary>
        /// Every right except TOTAL whose bit is set in the definition's needed mask must be held
        /// by the player; one missing right hides the layer. A mask of 0 always passes.
        /// </summary>
        private bool hasRightsToRenderInfoLayer(InfoLayerVO infoLayer)
        {
            IslandInfoLayersVisibilityRights right = null;
            List<IslandInfoLayersVisibilityRights>.Enumerator rights = flash.Object.GetForEachEnumerator<IslandInfoLayersVisibilityRights>(IslandInfoLayersVisibilityRights.values());
            while (flash.Object.GetValueFromEnumerator(ref rights, ref right))
            {
                if (right == IslandInfoLayersVisibilityRights.TOTAL)
                {
                    continue;
                }
                if ((infoLayer.definition.neededVisibilityRightsBitmask & right.bitmask) != 0 && !@global.ui.mPlayerVO.hasInfoLayerVisibilityRight(right))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With several layers an exclusive one wins, because the loop breaks on it; otherwise the
        /// lowest prio wins, e.g. prios 5 and 2 give the prio-2 layer. No layers give null.
        /// </summary>
        public virtual InfoLayerVO getRenderMainInfoLayer()
        {
            flash.Vector<InfoLayerVO> renderLayers = null;
            InfoLayerVO mainLayer = null;
            int bestPrio = 0;
            renderLayers = this.getRenderInfoLayers();
            mainLayer = null;
            if (renderLayers.Length == 1)
            {
                mainLayer = renderLayers[0];
            }
            else if (renderLayers.Length > 1)
            {
                bestPrio = 99999;
                foreach (InfoLayerVO infoLayer in renderLayers.getInternalList())
                {
                    if (infoLayer.definition.exclusive)
                    {
                        mainLayer = infoLayer;
                        break;
                    }
                    if (bestPrio > infoLayer.definition.prio)
                    {
                        mainLayer = infoLayer;
                        bestPrio = infoLayer.definition.prio;
                    }
                }
            }
            return mainLayer;
        }

        public virtual void renderInfoLayers(int x, int y, bool flashing = false)
        {
            int now = 0;
            flash.Vector<InfoLayerVO> renderLayers = null;
            int index = 0;
            InfoLayerVO infoLayer = null;
            SpriteLib sprite = null;
            // Skips the clock read and the filtering when nothing is attached.
            if (this.mInfoLayerVOs.Length == 0)
            {
                return;
            }
            now = Misc.GetTimeSinceStartup();
            renderLayers = this.getRenderInfoLayers();
            for (index = 0; index < renderLayers.Length; index++)
            {
                infoLayer = renderLayers[index];
                // A layer whose displayStartTick is not yet in the past is skipped, which is how
                // the delay from setInfoLayer takes effect.
                if (infoLayer.displayStartTick < now)
                {
                    // Each layer is drawn at subtype 0 with its graphic's current animation frame.
                    sprite = GfxResource.mInfoLayerList[infoLayer.getGraphicsID()].mSprite;
                    if (flashing)
                    {
                        GO.renderFlashingAndScaling(sprite, x, y, 0, flash.Object.@int(sprite.animationFrameCounter.animationFrame), this.mAnimatedDepositColorTransform);
                    }
                    else
                    {
                        sprite.renderSubTypeAndFrameCopyPixel(x, y, 0, sprite.animationFrameCounter.animationFrame);
                    }
                }
            }
        }

        public virtual bool isQuestTarget()
        {
            return this.hasInfoLayer(InfoLayerType.QuestTarget);
        }

        /// <summary>
        /// Mark and sweep: the tick is bumped first so that only types listed in the holder end up
        /// carrying the new value.
        /// </summary>
        public virtual void copyFromVO(InfoLayerHolderVO _holder, bool _delayInfoLayer)
        {
            flash.Vector<InfoLayerType> layerTypes = null;
            int index = 0;
            this.mProgress++;
            layerTypes = _holder.infoLayerList;
            foreach (InfoLayerType layerType in layerTypes.getInternalList())
            {
                this.setInfoLayer(layerType, _delayInfoLayer);
            }
            for (index = 0; index < this.mInfoLayerVOs.Length; index++)
            {
                if (this.mInfoLayerVOs[index].progressTick != this.mProgress)
                {
                    this.mInfoLayerVOs[index] = this.mInfoLayerVOs[this.mInfoLayerVOs.Length - 1];
                    this.mInfoLayerVOs.pop();
                    // Steps back so the entry just swapped in is checked too; Length is read again
                    // on each pass as the list shrinks.
                    index--;
                }
            }
        }

        public virtual bool hasInfoLayer(InfoLayerType _layerType)
        {
            int index = 0;
            while (index < this.mInfoLayerVOs.Length)
            {
                if (this.mInfoLayerVOs[index].type == _layerType)
                {
                    return true;
                }
                index++;
            }
            return false;
        }

        public virtual InfoLayerVO getInfoLayer(InfoLayerType _layerType)
        {
            int index = 0;
            while (index < this.mInfoLayerVOs.Length)
            {
                if (this.mInfoLayerVOs[index].type == _layerType)
                {
                    return this.mInfoLayerVOs[index];
                }
                index++;
            }
            return null;
        }
    }
}

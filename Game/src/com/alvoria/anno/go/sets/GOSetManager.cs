/*
 * Loads named sets of game-object sprites from the GameObjects/GOSets section of the graphics
 * settings XML into the global template list, and builds new instances from those templates by
 * name. LoadGOSetData must run before createGOSet, because createGOSet searches only
 * @global.goSet_vector, which LoadGOSetData fills. Each instance copies every template item's
 * offsets, depth, frame offset, name and group. It then resolves a sprite library from one of the
 * global groups by the group string and starts its animation at frame 0 with the set's loop count.
 */
using com.alvoria.anno.nlib;

namespace com.alvoria.anno.go.sets
{
    public class GOSetManager : flash.Object
    {
        public GOSetManager()
        {
        }

        /// <summary>
        /// Returns a new set built from the first template whose name matches exactly, or null when
        /// none matches. Items are copied one by one, so sprite state is set on the copies and not
        /// on the templates.
        /// </summary>
        public static GOSet createGOSet(string _name_string)
        {
            GOGroup goGroup = null;
            GOSet goSet = new GOSet();
            foreach (GOSet templateSet in @global.goSet_vector)
            {
                if (templateSet.mName_string == _name_string)
                {
                    foreach (GOSetItem templateItem in templateSet.mGOSetItem_vector)
                    {
                        GOSetItem goSetItem = new GOSetItem();
                        goSetItem.mOffsetX = templateItem.mOffsetX;
                        goSetItem.mOffsetY = templateItem.mOffsetY;
                        goSetItem.mZDepth = templateItem.mZDepth;
                        goSetItem.mFrameOffset = templateItem.mFrameOffset;
                        goSetItem.mName_string = templateItem.mName_string;
                        goSetItem.mGroup_string = templateItem.mGroup_string;
                        // When the group string matches none of the six names below, this freshly
                        // constructed group is the one searched.
                        goGroup = new GOGroup();
                        if (goSetItem.mGroup_string == "Landscapes")
                        {
                            goGroup = @global.landscapeGroup;
                        }
                        else if (goSetItem.mGroup_string == "Effects")
                        {
                            goGroup = @global.effectGroup;
                        }
                        else if (goSetItem.mGroup_string == "Buildings")
                        {
                            goGroup = @global.buildingGroup;
                        }
                        else if (goSetItem.mGroup_string == "Settlers")
                        {
                            goGroup = @global.settlerGroup;
                        }
                        else if (goSetItem.mGroup_string == "MapOverlays")
                        {
                            goGroup = @global.mapOverlayGroup;
                        }
                        else if (goSetItem.mGroup_string == "Animals")
                        {
                            goGroup = @global.animalGroup;
                        }
                        // Looks up the library by item name in the resolved group. Subtype 0, the
                        // container's animation speed and frame 0 then put each copy at the start
                        // of its animation.
                        goSetItem.mSpriteLib = goGroup.getSpriteLibFromNameGOList(goSetItem.mName_string);
                        goSetItem.mSpriteLib.setSubType(0);
                        goSetItem.mSpriteLib.setAnim((goSetItem.mSpriteLib.getContainer() as GOSpriteLibContainer).mAnimationSpeed, true);
                        goSetItem.mSpriteLib.setAnimFrame(0);
                        // Every item takes the set's loop count, so all items in one set loop the
                        // same number of times.
                        goSetItem.mSpriteLib.setLoopCount(templateSet.mLoopCount);
                        goSet.mGOSetItem_vector.push(goSetItem);
                    }

                    goSet.mLoopCount = templateSet.mLoopCount;
                    return goSet;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends one template per GOSet child node and never clears the list. Calling this twice
        /// adds duplicates, and createGOSet then uses the first match.
        /// </summary>
        public static void LoadGOSetData()
        {
            CustomXML gameObjectsNode = @global.gfxSettingsRootXML.moveToSubNode("GameObjects");
            CustomXML goSetsNode = gameObjectsNode.moveToSubNode("GOSets");
            flash.Vector<CustomXML> goSetNodes = goSetsNode.createChildrenArray();
            foreach (CustomXML goSetNode in goSetNodes)
            {
                GOSet goSet = new GOSet();
                goSet.mName_string = goSetNode.getAttributeString("name");
                goSet.mID = goSetNode.getAttributeInt("id");
                goSet.mLoopCount = goSetNode.getAttributeInt("loop");
                // Each child node of a set becomes one item, keeping the XML order.
                foreach (CustomXML itemNode in goSetNode.createChildrenArray())
                {
                    GOSetItem goSetItem = new GOSetItem();
                    goSetItem.mOffsetX = itemNode.getAttributeInt("x");
                    goSetItem.mOffsetY = itemNode.getAttributeInt("y");
                    goSetItem.mZDepth = itemNode.getAttributeInt("z");
                    goSetItem.mName_string = itemNode.getAttributeString("name");
                    goSetItem.mGroup_string = itemNode.getAttributeString("group");
                    goSetItem.mFrameOffset = itemNode.getAttributeInt("frameOffset");
                    goSet.mGOSetItem_vector.push(goSetItem);
                }

                @global.goSet_vector.push(goSet);
            }
        }
    }
}

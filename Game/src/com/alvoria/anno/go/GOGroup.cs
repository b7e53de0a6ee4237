namespace com.alvoria.anno.go
{
    using com.alvoria.anno.building;
    using com.alvoria.anno.gameobjects;
    using com.alvoria.anno.landscape;
    using com.alvoria.anno.nlib;
    using com.alvoria.anno.street;
    using com.alvoria.util;
    using flash;
    using flash.utils;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds the sprite-lib containers for one graphics list (buildings, streets, landscapes or
    /// another list). Each container sits both in a numbered vector and in a dictionary keyed by
    /// resource name. Building names also map to all their variation and rotation containers.
    /// </summary>
    public class GOGroup : flash.Object
    {
        public Dictionary mMetaGOListDictionary = new Dictionary();
        public Dictionary mMetaGOWorkAnimListDictionary = new Dictionary();
        public const int STREAM_IDLE_DELAY = 5;
        /// <summary>
        /// These section numbers are the values createContainer assigns to its local section from
        /// mGfxListName. A list with any other name gets section 0 and takes the generic path.
        /// </summary>
        public const int STREET_SECTION = 1;
        public const int BUILDING_SECTION = 2;
        public const int LANDSCAPE_SECTION = 3;
        public Vector<GOSpriteLibContainer> mGOList_vector;
        public Dictionary mGOListDictionary;
        public Vector<GOSpriteLibContainer> mGOWorkAnimList_vector;
        public Dictionary mGOWorkAnimListDictionary;
        public Dictionary mLastVariationNr = new Dictionary();
        public Dictionary mLastRotationNr = new Dictionary();
        public int mCurrentStreams;
        /// <summary>
        /// -1 is the starting value, and reset() restores it.
        /// </summary>
        public int mLastCurrentStreams = -1;
        public int mStreamedDelay = 5;
        public bool mStreamIsIdle;
        public string mGfxListName;
        public CustomXML mGfxListNode;
        public string mGameListName;
        private Vector<string> mStreetDirections;
        private Vector<string> mStreetTransitions;

        public GOGroup()
        {
        }

        /// <summary>
        /// Returns the group to its empty state. The list vectors become null, so init() must run
        /// again before any entries are added; createContainer does this itself.
        /// </summary>
        public void reset()
        {
            this.mGOList_vector = null;
            if (this.mGOListDictionary != null)
            {
                this.mGOListDictionary.clear();
            }
            this.mGOWorkAnimList_vector = null;
            this.mGOWorkAnimListDictionary = null;
            if (this.mMetaGOListDictionary != null)
            {
                this.mMetaGOListDictionary.clear();
            }
            if (this.mMetaGOWorkAnimListDictionary != null)
            {
                this.mMetaGOWorkAnimListDictionary.clear();
            }
            if (this.mLastVariationNr != null)
            {
                this.mLastVariationNr.clear();
            }
            if (this.mLastRotationNr != null)
            {
                this.mLastRotationNr.clear();
            }
            this.mGfxListName = null;
            this.mGfxListNode = null;
            this.mGameListName = null;
            this.mStreetDirections = null;
            this.mStreetTransitions = null;
            this.mCurrentStreams = 0;
            this.mLastCurrentStreams = -1;
            this.mStreamedDelay = 5;
            this.mStreamIsIdle = false;
        }

        /// <summary>
        /// Builds one building container and appends it to _goList. Its mGfxResourceListNr is the
        /// length of _goList before the push, so the number always equals the container's index in
        /// that vector.
        /// </summary>
        private GOSpriteLibContainer addBuildingSpriteLibContainerToList(Dictionary _GoListDictionary, string _metaName, string _buildingAnimGoSetName, double _animationSpeed, bool _oversize, int _tag, string _gfxResourceListName, string fileName, string _addOnName, string _directoryName, CustomXML _xml, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream, int _id, int _variation, int _autoMerge, int _buildingType)
        {
            GOSpriteLibContainer container = new GOSpriteLibContainer(this, _directoryName + fileName, _completeFunction, _deltaCompression, _stream);
            container.mId = _id;
            container.mGfxResourceListName_string = _gfxResourceListName;
            container.mMetaName_string = _metaName;
            container.mGfxResourceListNr = _goList.Length;
            // An empty anim set name stays empty. Adding the suffix here would turn it into a
            // non-empty name such as "_2_ab".
            if ((_buildingAnimGoSetName == null) || (_buildingAnimGoSetName == string.Empty))
            {
                container.mBuildingAnimGoSetName_string = string.Empty;
            }
            else
            {
                container.mBuildingAnimGoSetName_string = _buildingAnimGoSetName + _addOnName;
            }
            container.mAnimationSpeed = _animationSpeed;
            container.mVariation = _variation;
            container.mAutoMerge = _autoMerge;
            container.mOverSize = _oversize;
            container.mBuildingTyp = _buildingType;
            container.mTag = _tag;
            _goList.push(container);
            if (container != null)
            {
                // The key is the resource name. A later entry with the same name replaces the
                // dictionary slot, while the vector keeps both.
                _GoListDictionary[container.mGfxResourceListName_string] = container;
            }
            // Containers tagged to stream immediately start with one use counted.
            if ((_tag & TagBits.streamImmediately.mBit) != 0)
            {
                container.mUsedCntr++;
            }
            return container;
        }

        /// <summary>
        /// Adds one container built from the attribute _attributeName of _xml. Returns true when a
        /// container was built, false when the attribute is null or empty, and true when _xml
        /// itself is null.
        /// </summary>
        private bool autoAddSpriteLibContainerToList(Dictionary _GoListDictionary, string _attributeName, string _directoryName, CustomXML _xml, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream, int _id, int _section)
        {
            if (_xml == null)
            {
                return true;
            }
            bool flag = false;
            string attributeString = _xml.getAttributeString(_attributeName);
            GOSpriteLibContainer container = null;
            if ((attributeString != null) && (attributeString != string.Empty))
            {
                container = new GOSpriteLibContainer(this, _directoryName + attributeString, _completeFunction, _deltaCompression, _stream);
                container.mId = _id;
                container.mGfxResourceListName_string = _xml.getAttributeString("name");
                container.mMetaName_string = container.mGfxResourceListName_string;
                container.mGfxResourceListNr = _goList.Length;
                container.mBuildingAnimGoSetName_string = _xml.getAttributeString("buildingAnimGoSetName");
                container.mBehaviour = _xml.getAttributeString("behaviour");
                container.mAnimationSpeed = _xml.GetAttributeFloatingPoint("animationSpeed");
                container.mOverSize = _xml.GetAttributeBool("oversize");
                if (_objectCallBack != null)
                {
                    _objectCallBack(_xml, container);
                }
                flag = true;
            }
            // This push happens even when no container was built, so a null keeps the slot. The
            // numbering of later entries then matches their XML position.
            _goList.push(container);
            if (container != null)
            {
                _GoListDictionary[container.mGfxResourceListName_string] = container;
            }
            return flag;
        }

        /// <summary>
        /// Adds one container per street direction. The file path uses the lower-cased name plus
        /// the direction, but the key keeps the name as given. For example, with name "DirtRoad"
        /// and direction "n", the key is "DirtRoad_n" and the file is the converted name, then "_",
        /// then "n".
        /// </summary>
        private void addStreetSpriteLibContainerToList(Dictionary _GoListDictionary, string _directoryName, CustomXML _xml, int id, string resourceName, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream)
        {
            string str = StringUtil.camelCaseToLowerCase(resourceName) + "_";
            List<string>.Enumerator enumerator = GetForEachEnumerator<string>(this.mStreetDirections);
            string str2 = null;
            while (GetValueFromEnumerator(ref enumerator, ref str2))
            {
                GOSpriteLibContainer container = null;
                container = new GOSpriteLibContainer(this, _directoryName + str + str2, _completeFunction, _deltaCompression, _stream);
                container.mId = id;
                container.mGfxResourceListName_string = resourceName + "_" + str2;
                container.mMetaName_string = container.mGfxResourceListName_string;
                container.mGfxResourceListNr = _goList.Length;
                if (_objectCallBack != null)
                {
                    _objectCallBack(_xml, container);
                }
                _goList.push(container);
                if (container != null)
                {
                    _GoListDictionary[container.mGfxResourceListName_string] = container;
                }
            }
        }

        /// <summary>
        /// Same pattern as the street directions, but one container per transition suffix.
        /// _resourceName here is already the joined pair "lowerLevelName_upperLevelName".
        /// </summary>
        private void addStreetTransitionsSpriteLibContainerToList(Dictionary _GoListDictionary, string _directoryName, string _resourceName, CustomXML _xml, int _id, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream)
        {
            string str = StringUtil.camelCaseToLowerCase(_resourceName) + "_";
            List<string>.Enumerator enumerator = GetForEachEnumerator<string>(this.mStreetTransitions);
            string str2 = null;
            while (GetValueFromEnumerator(ref enumerator, ref str2))
            {
                GOSpriteLibContainer container = null;
                container = new GOSpriteLibContainer(this, _directoryName + str + str2, _completeFunction, _deltaCompression, _stream);
                container.mId = _id;
                container.mGfxResourceListName_string = _resourceName + "_" + str2;
                container.mMetaName_string = container.mGfxResourceListName_string;
                container.mGfxResourceListNr = _goList.Length;
                if (_objectCallBack != null)
                {
                    _objectCallBack(_xml, container);
                }
                _goList.push(container);
                if (container != null)
                {
                    _GoListDictionary[container.mGfxResourceListName_string] = container;
                }
            }
        }

        /// <summary>
        /// Inverse of parseAutoMerge. Codes 1–6 are the corner pairs and 7–10 the single corners;
        /// any other value gives an empty string.
        /// </summary>
        public static string autoMergeToString(int _autoMerge)
        {
            switch (_autoMerge)
            {
                case 1:
                    return "ab";

                case 2:
                    return "ac";

                case 3:
                    return "ad";

                case 4:
                    return "bc";

                case 5:
                    return "bd";

                case 6:
                    return "cd";

                case 7:
                    return "a";

                case 8:
                    return "b";

                case 9:
                    return "c";

                case 10:
                    return "d";
            }
            return string.Empty;
        }

        /// <summary>
        /// Fills the group from mGfxListNode when one is set, otherwise from GameSettingsVO. init()
        /// runs first, so containers from any earlier call are discarded.
        /// </summary>
        public virtual void createContainer(string DirectoryName_string, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream)
        {
            string gfxFolder = GfxResource.gfxFolder();
            string directoryName = gfxFolder + DirectoryName_string;
            int mSection = 0;
            // The section is chosen by the exact list name. Any other name, including null, leaves
            // section 0.
            if (this.mGfxListName == "Buildings")
            {
                mSection = 2;
            }
            else if (this.mGfxListName == "Streets")
            {
                mSection = 1;
            }
            else if (this.mGfxListName == "Landscapes")
            {
                mSection = 3;
            }
            this.init();
            Vector<CustomXML> list = null;
            if (this.mGfxListNode != null)
            {
                list = this.mGfxListNode.createChildrenArray();
            }
            List<CustomXML>.Enumerator enumerator;
            if (mSection == 1)
            {
                // Street directions and transitions are read once and kept across calls. reset()
                // is what clears them.
                if (this.mStreetDirections == null)
                {
                    CustomXML rootXML = @global.gfxSettingsRootXML.moveToSubNode("GameObjects");
                    // Either missing section shows an error and then throws, so street setup
                    // cannot go on without both lists.
                    if (!rootXML.HasSubNode("StreetDirections"))
                    {
                        string text = "gfx_settings.xml -> Error in XML: Section <StreetDirections> is missing!";
                        ErrorMessages.showErrorMessage(text);
                        throw new Error(text, 0);
                    }
                    this.mStreetDirections = new Vector<string>();
                    Vector<CustomXML> list4 = rootXML.moveToSubNode("StreetDirections").createChildrenArray();
                    enumerator = GetForEachEnumerator<CustomXML>(list4);
                    CustomXML current = null;
                    while (GetValueFromEnumerator(ref enumerator, ref current))
                    {
                        this.mStreetDirections.push(current.getAttributeString("name"));
                    }
                    if (!rootXML.HasSubNode("StreetTransitions"))
                    {
                        string text2 = "gfx_settings.xml -> Error in XML: Section <StreetTransitions> is missing!";
                        ErrorMessages.showErrorMessage(text2);
                        throw new Error(text2, 0);
                    }
                    this.mStreetTransitions = new Vector<string>();
                    Vector<CustomXML> list5 = rootXML.moveToSubNode("StreetTransitions").createChildrenArray();
                    enumerator = GetForEachEnumerator<CustomXML>(list5);
                    CustomXML current2 = null;
                    while (GetValueFromEnumerator(ref enumerator, ref current2))
                    {
                        this.mStreetTransitions.push(current2.getAttributeString("name"));
                    }
                }
                // An empty direction list skips all street containers.
                if ((this.mStreetDirections != null) && (this.mStreetDirections.Length > 0))
                {
                    Vector<Vector<string>> vector = new Vector<Vector<string>>();
                    CustomXML current3 = null;
                    if (list != null)
                    {
                        List<CustomXML>.Enumerator enumerator3 = GetForEachEnumerator<CustomXML>(list);
                        while (GetValueFromEnumerator(ref enumerator3, ref current3))
                        {
                            // Street ids are 1-based and become 0-based level indices. A new level
                            // list is created when the index is not yet covered. For example, id 1
                            // gives level 0.
                            int index = current3.getAttributeInt("id") - 1;
                            string str4 = current3.getAttributeString("name");
                            if (index >= vector.Length)
                            {
                                vector[index] = new Vector<string>();
                            }
                            vector[index].push(str4);
                            this.addStreetSpriteLibContainerToList(this.mGOListDictionary, directoryName, current3, index, str4, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream);
                        }
                    }
                    else
                    {
                        ValuesEnumerator<object> enumerator4 = GetForEachEnumerator(GameSettingsVO.map_StreetLevel_StreetDefinition);
                        StreetDefinitionVO tvo = null;
                        while (GetValueFromEnumerator(ref enumerator4, ref tvo))
                        {
                            int num4 = tvo.id - 1;
                            string name = tvo.name;
                            if (num4 >= vector.Length)
                            {
                                vector[num4] = new Vector<string>();
                            }
                            vector[num4].push(name);
                            this.addStreetSpriteLibContainerToList(this.mGOListDictionary, directoryName, null, num4, name, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream);
                        }
                    }
                    // For each pair of neighbouring levels, every name at level i is joined with
                    // every name at level i+1. For example, "Dirt" at level 0 and "Paved" at level
                    // 1 give "Dirt_Paved", with one container per transition suffix. The highest
                    // level adds no transitions.
                    for (int i = 0; i < vector.Length; i++)
                    {
                        List<string>.Enumerator enumerator5 = GetForEachEnumerator<string>(vector[i]);
                        string str8 = null;
                        while (GetValueFromEnumerator(ref enumerator5, ref str8))
                        {
                            if (vector.Length > (i + 1))
                            {
                                List<string>.Enumerator enumerator6 = GetForEachEnumerator<string>(vector[i + 1]);
                                string str9 = null;
                                while (GetValueFromEnumerator(ref enumerator6, ref str9))
                                {
                                    // current3 is whatever node the XML loop last visited. In the
                                    // settings branch it stays null, so the callback receives null
                                    // there.
                                    this.addStreetTransitionsSpriteLibContainerToList(this.mGOListDictionary, directoryName, str8 + "_" + str9, current3, i, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream);
                                }
                            }
                        }
                    }
                }
            }
            else if (mSection == 2)
            {
                if (list != null)
                {
                    List<CustomXML>.Enumerator enumerator7 = GetForEachEnumerator<CustomXML>(list);
                    CustomXML buildingXml = null;
                    while (GetValueFromEnumerator(ref enumerator7, ref buildingXml))
                    {
                        int buildingId = buildingXml.getAttributeInt("id");
                        string buildingName = buildingXml.getAttributeString("name");
                        string uiPanel = buildingXml.getAttributeString("ui");
                        string fileName = buildingXml.getAttributeString("filename");
                        string workAnimFileName = buildingXml.getAttributeString("workanimfilename");
                        string text9 = buildingXml.getAttributeString("type");
                        BuildingType buildingType = BuildingType.None;
                        // An empty type keeps BuildingType.None.
                        if (text9.Length > 0)
                        {
                            buildingType = BuildingType.byName(text9);
                        }
                        string variation = buildingXml.getAttributeString("variation");
                        string buildingAnimGOSetName = buildingXml.getAttributeString("buildingAnimGoSetName");
                        double animationSpeed = buildingXml.GetAttributeFloatingPoint("animationSpeed");
                        bool oversize = buildingXml.GetAttributeBool("oversize");
                        int tag = 0;
                        string s = buildingXml.getAttributeString("tag");
                        // A missing tag attribute leaves the tag at 0, meaning no bits set.
                        if (s != string.Empty)
                        {
                            tag = TagBits.getBitsFromCommaSeparatedStringList(s);
                        }
                        this.createGOBuilding(directoryName, buildingAnimGOSetName, animationSpeed, oversize, tag, buildingXml, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, buildingName, uiPanel, fileName, workAnimFileName, buildingType, variation);
                    }
                }
                else
                {
                    List<BuildingDefinitionVO>.Enumerator enumerator8 = GetForEachEnumerator<BuildingDefinitionVO>(GameSettingsVO.mBuildingDefinitions);
                    BuildingDefinitionVO current8 = null;
                    while (GetValueFromEnumerator(ref enumerator8, ref current8))
                    {
                        if (current8 != null)
                        {
                            this.createGOBuilding(directoryName, current8.buildingAnimGoSetName, current8.animationSpeed, current8.oversize, current8.tag, null, _completeFunction, _objectCallBack, _deltaCompression, _stream, current8.id, current8.name, current8.panel, current8.filename, current8.workanimFilename, current8.type, current8.variation);
                        }
                    }
                }
            }
            else if (mSection == 3)
            {
                if (list != null)
                {
                    List<CustomXML>.Enumerator enumerator9 = GetForEachEnumerator<CustomXML>(list);
                    CustomXML current9 = null;
                    while (GetValueFromEnumerator(ref enumerator9, ref current9))
                    {
                        GOSpriteLibContainer container;
                        string str15 = current9.getAttributeString("filename");
                        container = new GOSpriteLibContainer(this, directoryName + str15, _completeFunction, _deltaCompression, _stream);
                        // Landscape entries use their name as both the meta name and the
                        // dictionary key. They get no id and add no meta list.
                        container.mMetaName_string = container.mGfxResourceListName_string = current9.getAttributeString("name");
                        container.mAnimationSpeed = current9.GetAttributeFloatingPoint("animationSpeed");
                        str15 = current9.getAttributeString("tag");
                        if (str15 != string.Empty)
                        {
                            container.mTag = TagBits.getBitsFromCommaSeparatedStringList(str15);
                        }
                        container.mGfxResourceListNr = this.mGOList_vector.Length;
                        this.mGOList_vector.push(container);
                        this.mGOListDictionary[container.mGfxResourceListName_string] = container;
                    }
                }
                else
                {
                    List<LandscapeDefinitionVO>.Enumerator enumerator10 = GetForEachEnumerator<LandscapeDefinitionVO>(GameSettingsVO.map_LandscapeDefinitions);
                    LandscapeDefinitionVO current10 = null;
                    while (GetValueFromEnumerator(ref enumerator10, ref current10))
                    {
                        GOSpriteLibContainer container2;
                        string filename = current10.filename;
                        container2 = new GOSpriteLibContainer(this, directoryName + filename, _completeFunction, _deltaCompression, _stream);
                        container2.mMetaName_string = container2.mGfxResourceListName_string = current10.name;
                        container2.mAnimationSpeed = current10.animationSpeed;
                        container2.mTag = current10.tag;
                        container2.mGfxResourceListNr = this.mGOList_vector.Length;
                        this.mGOList_vector.push(container2);
                        this.mGOListDictionary[container2.mGfxResourceListName_string] = container2;
                    }
                }
            }
            else
            {
                // Generic sections build one container per child from its "filename" attribute.
                List<CustomXML>.Enumerator enumerator11 = GetForEachEnumerator<CustomXML>(list);
                CustomXML current11 = null;
                while (GetValueFromEnumerator(ref enumerator11, ref current11))
                {
                    int num12 = current11.getAttributeInt("id");
                    this.autoAddSpriteLibContainerToList(this.mGOListDictionary, "filename", directoryName, current11, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, num12, mSection);
                }
            }
            // Dispatch events are only switched on after every container of both lists exists.
            // Null entries, such as the work-anim placeholders, are skipped.
            List<GOSpriteLibContainer>.Enumerator enumerator12 = GetForEachEnumerator<GOSpriteLibContainer>(this.mGOList_vector);
            GOSpriteLibContainer current12 = null;
            while (GetValueFromEnumerator(ref enumerator12, ref current12))
            {
                if (current12 != null)
                {
                    current12.ActivateDispatcherEvent();
                }
            }
            List<GOSpriteLibContainer>.Enumerator enumerator13 = GetForEachEnumerator<GOSpriteLibContainer>(this.mGOWorkAnimList_vector);
            GOSpriteLibContainer current13 = null;
            while (GetValueFromEnumerator(ref enumerator13, ref current13))
            {
                if (current13 != null)
                {
                    current13.ActivateDispatcherEvent();
                }
            }
            // This step runs only for lists registered through setGameXML and never for streets.
            // It reads the per-container XML once, then drops it.
            if ((this.mGameListName != null) && (mSection != 1))
            {
                List<GOSpriteLibContainer>.Enumerator enumerator14 = GetForEachEnumerator<GOSpriteLibContainer>(this.mGOList_vector);
                GOSpriteLibContainer current14 = null;
                while (GetValueFromEnumerator(ref enumerator14, ref current14))
                {
                    if (current14 != null)
                    {
                        CustomXML mXML = current14.mXML;
                        if (mXML != null)
                        {
                            // noGui 0 gives mShowInGui 1, and noGui 1 gives 0.
                            current14.mShowInGui = 1 - mXML.getAttributeInt("noGui");
                            if (mSection == 2)
                            {
                                current14.mBuildingTyp = BuildingType.byName(mXML.getAttributeString("type")).ordinal;
                            }
                            current14.mXML = null;
                        }
                    }
                }
            }
        }

        private bool isSpriteListLoadedLocal(Vector<GOSpriteLibContainer> ar_vector)
        {
            return true;
        }

        /// <summary>
        /// A building counts as rotatable when its current variation (the last one stored, else the
        /// first entry's) has more than one container with a distinct resource name.
        /// </summary>
        public virtual bool isBuildingRotatable(string _metaName)
        {
            int num = 0;
            Vector<GOSpriteLibContainer> vector = null;
            Vector<GOSpriteLibContainer> vector2 = null;
            GOSpriteLibContainer container = null;
            vector2 = this.getMetaNameList(_metaName);
            num = vector2[0].mVariation;
            if (this.mLastVariationNr[_metaName] != null)
            {
                num = flash.Object.@int(this.mLastVariationNr[_metaName]);
            }
            string text = string.Empty;
            vector = new Vector<GOSpriteLibContainer>();
            List<GOSpriteLibContainer>.Enumerator enumerator = GetForEachEnumerator<GOSpriteLibContainer>(vector2);
            while (GetValueFromEnumerator(ref enumerator, ref container))
            {
                // Only a change from the previous name is checked, so repeated names count once
                // only when they are adjacent.
                if ((container.mVariation == num) && (container.mGfxResourceListName_string != text))
                {
                    vector.push(container);
                    text = container.mGfxResourceListName_string;
                }
            }
            return (vector.Length > 1);
        }

        /// <summary>
        /// Maps an auto-merge corner code to its number. Anything unlisted, including the empty
        /// string, gives 0.
        /// </summary>
        public static int parseAutoMerge(string _string)
        {
            switch (_string)
            {
                case "ab":
                    return 1;

                case "ac":
                    return 2;

                case "ad":
                    return 3;

                case "bc":
                    return 4;

                case "bd":
                    return 5;

                case "cd":
                    return 6;

                case "a":
                    return 7;

                case "b":
                    return 8;

                case "c":
                    return 9;

                case "d":
                    return 10;
            }
            return 0;
        }

        public virtual void init()
        {
            this.mGOList_vector = new Vector<GOSpriteLibContainer>();
            this.mGOListDictionary = new Dictionary();
            this.mGOWorkAnimList_vector = new Vector<GOSpriteLibContainer>();
            this.mGOWorkAnimListDictionary = new Dictionary();
        }

        /// <summary>
        /// Keeps the first container of each variation number, in order of first appearance. For
        /// example, variations 1,1,2,1 give two entries, one for 1 and one for 2.
        /// </summary>
        public virtual Vector<GOSpriteLibContainer> createVariationList(string _metaName)
        {
            Vector<GOSpriteLibContainer> result = new Vector<GOSpriteLibContainer>();
            List<GOSpriteLibContainer>.Enumerator enumerator = GetForEachEnumerator<GOSpriteLibContainer>(this.getMetaNameList(_metaName));
            GOSpriteLibContainer container = null;
            while (GetValueFromEnumerator(ref enumerator, ref container))
            {
                bool flag = false;
                List<GOSpriteLibContainer>.Enumerator enumerator2 = GetForEachEnumerator<GOSpriteLibContainer>(result);
                GOSpriteLibContainer container2 = null;
                while (GetValueFromEnumerator(ref enumerator2, ref container2))
                {
                    if (container2.mVariation == container.mVariation)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    result.push(container);
                }
            }
            return result;
        }

        /// <summary>
        /// Registers the info panel, then builds one container per variation/merge entry. The
        /// "variation" string is a comma list; each item is either a plain number or
        /// "number|merge|merge…". For example, "1,2|ab|cd" gives the suffixes "_1", "_2_ab" and
        /// "_2_cd", with merge codes 0, 1 and 6.
        /// </summary>
        public virtual void createGOBuilding(string directory_string, string _buildingAnimGOSetName, double _animationSpeed, bool _oversize, int _tag, CustomXML buildingXml, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream, int buildingId, string buildingName, string uiPanel, string fileName, string workAnimFileName, BuildingType buildingType, string variation)
        {
            int autoMerge = BuildingType.None.ordinal;
            @global.registerInfoPanel(buildingName, uiPanel);
            // This local is handed on as the building type, not as a merge code.
            autoMerge = buildingType.ordinal;
            int mVariation = 0;
            int mAutoMerge = 0;
            Vector<GOSpriteLibContainer> item = new Vector<GOSpriteLibContainer>();
            Vector<GOSpriteLibContainer> vector2 = new Vector<GOSpriteLibContainer>();
            if ((variation != null) && (variation != string.Empty))
            {
                flash.Array array = flash.String.split(variation, ",");
                List<object>.Enumerator enumerator = GetForEachEnumerator(array);
                string str3 = null;
                while (GetValueFromEnumerator(ref enumerator, ref str3))
                {
                    string str6;
                    flash.Array array2 = flash.String.split(str3, "|");
                    if (array2.Length > 1)
                    {
                        str6 = flash.Object.@string(array2[0]);
                        mVariation = Misc.ParseInt(str6);
                        int num5 = 1;
                        while (num5 < array2.Length)
                        {
                            // Each merge code after the variation number gets its own container
                            // and suffix.
                            string str4 = "_" + str6 + "_" + array2[num5];
                            mAutoMerge = parseAutoMerge(flash.Object.@string(array2[num5]));
                            item.push(this.addBuildingSpriteLibContainerToList(this.mGOListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + str4, fileName + str4, str4, directory_string, buildingXml, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                            if ((workAnimFileName != null) && (workAnimFileName != string.Empty))
                            {
                                vector2.push(this.addBuildingSpriteLibContainerToList(this.mGOWorkAnimListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + str4, workAnimFileName + str4, str4, directory_string, buildingXml, this.mGOWorkAnimList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                            }
                            else
                            {
                                // A null is pushed when there is no work animation. This keeps the
                                // work-anim vector index-aligned with the main vector for every
                                // building container made here.
                                this.mGOWorkAnimList_vector.push(null);
                                vector2.push(null);
                            }
                            num5++;
                        }
                    }
                    else
                    {
                        string str2 = "_" + str3;
                        mVariation = Misc.ParseInt(str3);
                        mAutoMerge = 0;
                        item.push(this.addBuildingSpriteLibContainerToList(this.mGOListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + str2, fileName + str2, str2, directory_string, buildingXml, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                        if ((workAnimFileName != null) && (workAnimFileName != string.Empty))
                        {
                            vector2.push(this.addBuildingSpriteLibContainerToList(this.mGOWorkAnimListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + str2, workAnimFileName + str2, str2, directory_string, buildingXml, this.mGOWorkAnimList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                        }
                        else
                        {
                            this.mGOWorkAnimList_vector.push(null);
                            vector2.push(null);
                        }
                    }
                }
            }
            else
            {
                mVariation = 0;
                mAutoMerge = 0;
                item.push(this.addBuildingSpriteLibContainerToList(this.mGOListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName, fileName, string.Empty, directory_string, buildingXml, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                if ((workAnimFileName != null) && (workAnimFileName != string.Empty))
                {
                    vector2.push(this.addBuildingSpriteLibContainerToList(this.mGOWorkAnimListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName, workAnimFileName, string.Empty, directory_string, buildingXml, this.mGOWorkAnimList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                }
                else
                {
                    this.mGOWorkAnimList_vector.push(null);
                    vector2.push(null);
                }
            }
            // One entry per building name. A second building with the same name replaces the first
            // one's lists.
            this.mMetaGOListDictionary[buildingName] = item;
            this.mMetaGOWorkAnimListDictionary[buildingName] = vector2;
        }

        public virtual string getNameFromNrGOList(int _nr)
        {
            // _nr is used directly as an index into mGOList_vector.
            return this.mGOList_vector[_nr].mGfxResourceListName_string;
        }

        /// <summary>
        /// Order of lookup: the building's meta list, then a single container by exact name, then a
        /// one-element list holding the "NotFound" entry. That last element is null when no
        /// "NotFound" entry exists.
        /// </summary>
        public virtual Vector<GOSpriteLibContainer> getMetaNameList(string _metaName)
        {
            Vector<GOSpriteLibContainer> vector = this.mMetaGOListDictionary[_metaName] as Vector<GOSpriteLibContainer>;
            if (vector == null)
            {
                GOSpriteLibContainer tlib = this.mGOListDictionary[_metaName] as GOSpriteLibContainer;
                if (tlib != null)
                {
                    vector = new Vector<GOSpriteLibContainer>();
                    vector.push(tlib);
                }
            }
            if (vector == null)
            {
                vector = new Vector<GOSpriteLibContainer>();
                vector.push(this.mGOListDictionary["NotFound"] as GOSpriteLibContainer);
            }
            return vector;
        }

        public virtual void updateBuildingVariation(string _metaName, int _variation)
        {
            this.mLastVariationNr[_metaName] = _variation;
        }

        /// <summary>
        /// Returns the resource name to place for _metaName. Unless a variation is stored, the
        /// first variation is used. A stored value above the highest variation wraps to the first.
        /// </summary>
        public virtual string getVariationAndDirectionFromMetaName(string _metaName, bool _increaseVariationAfter, bool _increaseRotateBefore)
        {
            string gfxResourceListName_string = _metaName;
            Vector<GOSpriteLibContainer> vector = this.createVariationList(gfxResourceListName_string);
            int mVariation = vector[0].mVariation;
            if (this.mLastVariationNr[_metaName] != null)
            {
                mVariation = flash.Object.@int(this.mLastVariationNr[_metaName]);
            }
            if (vector.Length > 1)
            {
                if (mVariation > vector[vector.Length - 1].mVariation)
                {
                    mVariation = vector[0].mVariation;
                }
                List<GOSpriteLibContainer>.Enumerator enumerator = GetForEachEnumerator<GOSpriteLibContainer>(vector);
                GOSpriteLibContainer container2 = null;
                while (GetValueFromEnumerator(ref enumerator, ref container2))
                {
                    if (container2.mVariation == mVariation)
                    {
                        gfxResourceListName_string = container2.mGfxResourceListName_string;
                    }
                }
                // A new random variation is stored for the next call. The name returned by this
                // call was already chosen above.
                if (_increaseVariationAfter)
                {
                    mVariation = Misc.GetRandomMinMaxInt(vector[0].mVariation, vector[vector.Length - 1].mVariation);
                    this.mLastVariationNr[_metaName] = mVariation;
                }
            }
            Vector<GOSpriteLibContainer> list = new Vector<GOSpriteLibContainer>();
            Vector<GOSpriteLibContainer> vector3 = this.getMetaNameList(_metaName);
            List<GOSpriteLibContainer>.Enumerator enumerator2 = GetForEachEnumerator<GOSpriteLibContainer>(vector3);
            GOSpriteLibContainer container = null;
            while (GetValueFromEnumerator(ref enumerator2, ref container))
            {
                if (container.mVariation == mVariation)
                {
                    list.push(container);
                }
            }
            // With one rotation or none, the variation's name is returned and the rotation counter
            // is left alone.
            if (list.Length <= 1)
            {
                return gfxResourceListName_string;
            }
            int num2 = 0;
            if (this.mLastRotationNr[_metaName] != null)
            {
                num2 = flash.Object.@int(this.mLastRotationNr[_metaName]);
            }
            // The rotation advances before the lookup and wraps to 0. For example, with 4
            // rotations, a stored 3 becomes 0.
            if (_increaseRotateBefore)
            {
                num2++;
                if (num2 >= list.Length)
                {
                    num2 = 0;
                }
                this.mLastRotationNr[_metaName] = num2;
            }
            if (num2 >= list.Length)
            {
                num2 = 0;
            }
            return list[num2].mGfxResourceListName_string;
        }

        /// <summary>
        /// Unknown names fall back to the "NotFound" entry.
        /// </summary>
        public virtual SpriteLib getSpriteLibFromNameGOList(string _typ_string)
        {
            GOSpriteLibContainer container = this.mGOListDictionary[_typ_string] as GOSpriteLibContainer;
            if (container == null)
            {
                container = this.mGOListDictionary["NotFound"] as GOSpriteLibContainer;
            }
            return container.CreateObject();
        }

        /// <summary>
        /// A null or empty list gives null, and so does a null slot such as a work-anim
        /// placeholder.
        /// </summary>
        public virtual SpriteLib getSpriteLibFromNr(Vector<GOSpriteLibContainer> _lst_vector, int _nr)
        {
            if ((_lst_vector == null) || (_lst_vector.Length == 0))
            {
                return null;
            }
            GOSpriteLibContainer container = _lst_vector[_nr];
            if (container != null)
            {
                return container.CreateObject();
            }
            return null;
        }

        public virtual SpriteLib getSpriteLibFromNrExtened(Vector<GOSpriteLibContainer> _lst_vector, int _nr)
        {
            if ((_lst_vector == null) || (_lst_vector.Length == 0))
            {
                return null;
            }
            GOSpriteLibContainer container = _lst_vector[_nr];
            if (container != null)
            {
                return container.CreateObjectExtended();
            }
            return null;
        }

        public virtual void setGfxXML(string _name, CustomXML _xmlNode)
        {
            this.mGfxListNode = _xmlNode;
            this.mGfxListName = _name;
        }

        /// <summary>
        /// Setting the game list name is what enables the noGui/type pass in createContainer.
        /// </summary>
        public virtual void setGameAndGfxXML(string _name, CustomXML _xmlNode)
        {
            this.setGfxXML(_name, _xmlNode);
            this.setGameXML(_name);
        }

        public virtual void setGameXML(string _name)
        {
            this.mGameListName = _name;
        }

        public void setRescaleDirtyFlag()
        {
        }

        public virtual GOSpriteLibContainer getSpriteLibContainerFomName(string _typ)
        {
            GOSpriteLibContainer mXML = this.mGOListDictionary[_typ] as GOSpriteLibContainer;
            if (mXML != null)
            {
                return mXML;
            }
            return null;
        }

        /// <summary>
        /// Tries the exact name, then its lower-case form, then "NotFound". It returns -1 only when
        /// all three are absent.
        /// </summary>
        public virtual int getNrFromName(string _typ)
        {
            GOSpriteLibContainer mXML = this.mGOListDictionary[_typ] as GOSpriteLibContainer;
            if (mXML != null)
            {
                return mXML.mGfxResourceListNr;
            }
            mXML = this.mGOListDictionary[flash.String.toLocaleLowerCase(_typ)] as GOSpriteLibContainer;
            if (mXML != null)
            {
                return mXML.mGfxResourceListNr;
            }
            mXML = this.mGOListDictionary["NotFound"] as GOSpriteLibContainer;
            if (mXML != null)
            {
                return mXML.mGfxResourceListNr;
            }
            return -1;
        }
    }
}

/*
 * Builds, indexes and looks up sprite-library containers for one group of game objects (streets,
 * buildings, landscapes or any other named list), taking entries from a gfx XML node or, when
 * there is none, from the game-settings definitions. setGfxXML or setGameAndGfxXML must run before
 * createContainer. createContainer picks a section from the list name, calls init for fresh lists
 * and fills them through the add helpers. It then activates each non-null container's dispatcher
 * event. Name and number lookups fall back to an entry named "NotFound". For buildings, per-name
 * variation and rotation memory lets getVariationAndDirectionFromMetaName cycle rotations and pick
 * random variations, and reset clears all of it.
 */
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

    public class GOGroup : flash.Object
    {
        /// <summary>
        /// Maps a building name to the Vector of all its containers, one per variation or merge
        /// entry, in creation order; written by createGOBuilding and read first by getMetaNameList.
        /// </summary>
        public Dictionary mMetaGOListDictionary = new Dictionary();
        /// <summary>
        /// Same per-building lists for work-animation containers; a slot is null where the building
        /// has no work-animation file, so slot k matches slot k of the building's entry in
        /// mMetaGOListDictionary.
        /// </summary>
        public Dictionary mMetaGOWorkAnimListDictionary = new Dictionary();
        public const int STREAM_IDLE_DELAY = 5;
        /// <summary>
        /// Section codes chosen in createContainer from mGfxListName: "Streets" gives 1,
        /// "Buildings" 2, "Landscapes" 3; any other name leaves 0 and takes the generic XML branch.
        /// </summary>
        public const int STREET_SECTION = 1;
        public const int BUILDING_SECTION = 2;
        public const int LANDSCAPE_SECTION = 3;
        /// <summary>
        /// All containers in creation order; each container's mGfxResourceListNr is its index here,
        /// which getNrFromName returns and getSpriteLibFromNr indexes by. The generic branch can
        /// push null to keep positions in step with the XML children.
        /// </summary>
        public Vector<GOSpriteLibContainer> mGOList_vector;
        public Dictionary mGOListDictionary;
        /// <summary>
        /// For buildings, every push to mGOList_vector is matched by exactly one push here, a
        /// container or null, so the same index addresses a building variant in both vectors.
        /// </summary>
        public Vector<GOSpriteLibContainer> mGOWorkAnimList_vector;
        public Dictionary mGOWorkAnimListDictionary;
        /// <summary>
        /// Meta name to the variation number last chosen or set; a missing key reads as null and
        /// means "use the first variation".
        /// </summary>
        public Dictionary mLastVariationNr = new Dictionary();
        /// <summary>
        /// Meta name to the index, within the current variation's containers, of the rotation last
        /// chosen.
        /// </summary>
        public Dictionary mLastRotationNr = new Dictionary();
        public int mCurrentStreams;
        public int mLastCurrentStreams = -1;
        public int mStreamedDelay = 5;
        public bool mStreamIsIdle;
        public string mGfxListName;
        /// <summary>
        /// Its children are the entries to build; when it is null, createContainer reads the
        /// GameSettingsVO definitions for streets, buildings and landscapes instead.
        /// </summary>
        public CustomXML mGfxListNode;
        /// <summary>
        /// When set (and the section is not streets), the last pass of createContainer copies noGui
        /// and type from each container's mXML.
        /// </summary>
        public string mGameListName;
        /// <summary>
        /// Direction and transition names are read from the gfx settings once, on the first street
        /// createContainer, and kept until reset sets them back to null.
        /// </summary>
        private Vector<string> mStreetDirections;
        private Vector<string> mStreetTransitions;

        public GOGroup()
        {
        }

        /// <summary>
        /// mGOListDictionary and the meta and last-number dictionaries are cleared in place, while
        /// both vectors and the work-animation dictionary become null; createContainer recreates
        /// all four through init before anything is added again.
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
        /// Creates one building variant: the file path is directory plus fileName, the list number
        /// is the current length of _goList, which is the index it occupies after the push below,
        /// and the container is stored in the given dictionary under _gfxResourceListName. A
        /// non-empty anim set name gets the same suffix as the file, e.g. set "MillAnim" with
        /// "_1_ab" becomes "MillAnim_1_ab"; an empty or null name stays empty.
        /// </summary>
        private GOSpriteLibContainer addBuildingSpriteLibContainerToList(Dictionary _GoListDictionary, string _metaName, string _buildingAnimGoSetName, double _animationSpeed, bool _oversize, int _tag, string _gfxResourceListName, string fileName, string _addOnName, string _directoryName, CustomXML _xml, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream, int _id, int _variation, int _autoMerge, int _buildingType)
        {
            GOSpriteLibContainer container = new GOSpriteLibContainer(this, _directoryName + fileName, _completeFunction, _deltaCompression, _stream);
            container.mId = _id;
            container.mGfxResourceListName_string = _gfxResourceListName;
            container.mMetaName_string = _metaName;
            container.mGfxResourceListNr = _goList.Length;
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
                _GoListDictionary[container.mGfxResourceListName_string] = container;
            }
            // With the streamImmediately bit in the tag, the container starts with its use counter
            // raised by one at creation.
            if ((_tag & TagBits.streamImmediately.mBit) != 0)
            {
                container.mUsedCntr++;
            }
            return container;
        }

        /// <summary>
        /// Generic-section add: one container per XML child whose named attribute is non-empty,
        /// with name, anim set, behaviour, speed and oversize read from the child, after which the
        /// callback may adjust it. Returns true when a container was made or the node is null.
        /// </summary>
        private bool autoAddSpriteLibContainerToList(Dictionary _GoListDictionary, string _attributeName, string _directoryName, CustomXML _xml, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream, int _id, int _section)
        {
            if (_xml == null)
            {
                // A null node takes no list slot at all.
                return true;
            }
            bool containerAdded = false;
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
                containerAdded = true;
            }
            // container is still null when the attribute was empty, and the null is pushed anyway
            // so later entries keep list numbers equal to their child position; only real
            // containers enter the dictionary.
            _goList.push(container);
            if (container != null)
            {
                _GoListDictionary[container.mGfxResourceListName_string] = container;
            }
            return containerAdded;
        }

        /// <summary>
        /// For one street resource, adds one container per entry of mStreetDirections in that
        /// order, so mStreetDirections must already be loaded (createContainer does this first).
        /// With resource "Road" and directions "n","e", the names are "Road_n" and "Road_e", and
        /// the files are the directory plus the lower-cased resource name, "_" and the direction.
        /// id is the street level index.
        /// </summary>
        private void addStreetSpriteLibContainerToList(Dictionary _GoListDictionary, string _directoryName, CustomXML _xml, int id, string resourceName, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream)
        {
            string fileNamePrefix = StringUtil.camelCaseToLowerCase(resourceName) + "_";
            List<string>.Enumerator enumerator = GetForEachEnumerator<string>(this.mStreetDirections);
            string direction = null;
            while (GetValueFromEnumerator(ref enumerator, ref direction))
            {
                GOSpriteLibContainer container = null;
                container = new GOSpriteLibContainer(this, _directoryName + fileNamePrefix + direction, _completeFunction, _deltaCompression, _stream);
                container.mId = id;
                container.mGfxResourceListName_string = resourceName + "_" + direction;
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
        /// Same expansion over mStreetTransitions; _resourceName is the "lower_upper" pair built in
        /// createContainer, so pair "Dirt_Paved" with transition "t1" gives the name
        /// "Dirt_Paved_t1".
        /// </summary>
        private void addStreetTransitionsSpriteLibContainerToList(Dictionary _GoListDictionary, string _directoryName, string _resourceName, CustomXML _xml, int _id, Vector<GOSpriteLibContainer> _goList, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream)
        {
            string fileNamePrefix = StringUtil.camelCaseToLowerCase(_resourceName) + "_";
            List<string>.Enumerator enumerator = GetForEachEnumerator<string>(this.mStreetTransitions);
            string transition = null;
            while (GetValueFromEnumerator(ref enumerator, ref transition))
            {
                GOSpriteLibContainer container = null;
                container = new GOSpriteLibContainer(this, _directoryName + fileNamePrefix + transition, _completeFunction, _deltaCompression, _stream);
                container.mId = _id;
                container.mGfxResourceListName_string = _resourceName + "_" + transition;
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
        /// Inverse of parseAutoMerge: codes 1 to 6 give the two-letter pairs, 7 to 10 the single
        /// letters, and any other value, including 0, the empty string; e.g. parseAutoMerge("bd")
        /// is 5 and autoMergeToString(5) is "bd".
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
        /// Entry point that builds the whole group. The base directory is the gfx folder plus the
        /// given subdirectory, and every add helper prefixes file names with it. Each section fills
        /// the lists, then all containers are activated, and finally game-list data is applied.
        /// </summary>
        public virtual void createContainer(string DirectoryName_string, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream)
        {
            string gfxFolder = GfxResource.gfxFolder();
            string directoryName = gfxFolder + DirectoryName_string;
            int section = 0;
            if (this.mGfxListName == "Buildings")
            {
                section = BUILDING_SECTION;
            }
            else if (this.mGfxListName == "Streets")
            {
                section = STREET_SECTION;
            }
            else if (this.mGfxListName == "Landscapes")
            {
                section = LANDSCAPE_SECTION;
            }
            // init runs before any add, so each call starts from empty vectors and main
            // dictionaries; the meta dictionaries are not cleared here, and a building entry from
            // an earlier call stays unless the same building name is written again.
            this.init();
            Vector<CustomXML> list = null;
            // list stays null without a gfx node, which sends each section to its game-settings
            // fallback.
            if (this.mGfxListNode != null)
            {
                list = this.mGfxListNode.createChildrenArray();
            }
            List<CustomXML>.Enumerator enumerator;
            if (section == STREET_SECTION)
            {
                // A missing StreetDirections or StreetTransitions section shows the message and
                // throws, ending the call before any street container exists (init has already
                // emptied the lists).
                if (this.mStreetDirections == null)
                {
                    CustomXML rootXML = @global.gfxSettingsRootXML.moveToSubNode("GameObjects");
                    if (!rootXML.HasSubNode("StreetDirections"))
                    {
                        string errorMessage = "gfx_settings.xml -> Error in XML: Section <StreetDirections> is missing!";
                        ErrorMessages.showErrorMessage(errorMessage);
                        throw new Error(errorMessage, 0);
                    }
                    this.mStreetDirections = new Vector<string>();
                    Vector<CustomXML> directionNodes = rootXML.moveToSubNode("StreetDirections").createChildrenArray();
                    enumerator = GetForEachEnumerator<CustomXML>(directionNodes);
                    CustomXML directionXml = null;
                    while (GetValueFromEnumerator(ref enumerator, ref directionXml))
                    {
                        this.mStreetDirections.push(directionXml.getAttributeString("name"));
                    }
                    if (!rootXML.HasSubNode("StreetTransitions"))
                    {
                        string errorMessage = "gfx_settings.xml -> Error in XML: Section <StreetTransitions> is missing!";
                        ErrorMessages.showErrorMessage(errorMessage);
                        throw new Error(errorMessage, 0);
                    }
                    this.mStreetTransitions = new Vector<string>();
                    Vector<CustomXML> transitionNodes = rootXML.moveToSubNode("StreetTransitions").createChildrenArray();
                    enumerator = GetForEachEnumerator<CustomXML>(transitionNodes);
                    CustomXML transitionXml = null;
                    while (GetValueFromEnumerator(ref enumerator, ref transitionXml))
                    {
                        this.mStreetTransitions.push(transitionXml.getAttributeString("name"));
                    }
                }
                // With no directions loaded, the street section adds nothing.
                if ((this.mStreetDirections != null) && (this.mStreetDirections.Length > 0))
                {
                    // Outer index is street id minus one (the level); each inner Vector holds the
                    // street names at that level, used below to build transitions between
                    // neighbouring levels.
                    Vector<Vector<string>> streetNamesByLevel = new Vector<Vector<string>>();
                    CustomXML streetXml = null;
                    if (list != null)
                    {
                        List<CustomXML>.Enumerator streetXmlEnumerator = GetForEachEnumerator<CustomXML>(list);
                        while (GetValueFromEnumerator(ref streetXmlEnumerator, ref streetXml))
                        {
                            int index = streetXml.getAttributeInt("id") - 1;
                            string streetName = streetXml.getAttributeString("name");
                            // An inner Vector is created the first time a level index is not yet
                            // covered. Ids arriving as 1,1,2 for A,B,C give [[A,B],[C]].
                            if (index >= streetNamesByLevel.Length)
                            {
                                streetNamesByLevel[index] = new Vector<string>();
                            }
                            streetNamesByLevel[index].push(streetName);
                            this.addStreetSpriteLibContainerToList(this.mGOListDictionary, directoryName, streetXml, index, streetName, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream);
                        }
                    }
                    else
                    {
                        ValuesEnumerator<object> streetDefinitionEnumerator = GetForEachEnumerator(GameSettingsVO.map_StreetLevel_StreetDefinition);
                        StreetDefinitionVO tvo = null;
                        while (GetValueFromEnumerator(ref streetDefinitionEnumerator, ref tvo))
                        {
                            int index = tvo.id - 1;
                            string name = tvo.name;
                            if (index >= streetNamesByLevel.Length)
                            {
                                streetNamesByLevel[index] = new Vector<string>();
                            }
                            streetNamesByLevel[index].push(name);
                            this.addStreetSpriteLibContainerToList(this.mGOListDictionary, directoryName, null, index, name, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream);
                        }
                    }
                    // Every name at level i is paired with every name at level i+1, and the top
                    // level has no partner. Level 0 {Dirt} and level 1 {Paved,Stone} give
                    // resources "Dirt_Paved" and "Dirt_Stone", each expanded over all transitions
                    // with id i.
                    for (int i = 0; i < streetNamesByLevel.Length; i++)
                    {
                        List<string>.Enumerator lowerNameEnumerator = GetForEachEnumerator<string>(streetNamesByLevel[i]);
                        string lowerLevelName = null;
                        while (GetValueFromEnumerator(ref lowerNameEnumerator, ref lowerLevelName))
                        {
                            if (streetNamesByLevel.Length > (i + 1))
                            {
                                List<string>.Enumerator upperNameEnumerator = GetForEachEnumerator<string>(streetNamesByLevel[i + 1]);
                                string upperLevelName = null;
                                while (GetValueFromEnumerator(ref upperNameEnumerator, ref upperLevelName))
                                {
                                    // streetXml is whatever node the XML loop last visited. In the
                                    // settings branch it stays null, so the callback receives null
                                    // there.
                                    this.addStreetTransitionsSpriteLibContainerToList(this.mGOListDictionary, directoryName, lowerLevelName + "_" + upperLevelName, streetXml, i, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream);
                                }
                            }
                        }
                    }
                }
            }
            else if (section == BUILDING_SECTION)
            {
                if (list != null)
                {
                    List<CustomXML>.Enumerator buildingXmlEnumerator = GetForEachEnumerator<CustomXML>(list);
                    CustomXML buildingXml = null;
                    while (GetValueFromEnumerator(ref buildingXmlEnumerator, ref buildingXml))
                    {
                        int buildingId = buildingXml.getAttributeInt("id");
                        string buildingName = buildingXml.getAttributeString("name");
                        string uiPanel = buildingXml.getAttributeString("ui");
                        string fileName = buildingXml.getAttributeString("filename");
                        string workAnimFileName = buildingXml.getAttributeString("workanimfilename");
                        string typeName = buildingXml.getAttributeString("type");
                        // An empty type attribute leaves BuildingType.None; the tag attribute is a
                        // comma-separated list turned into bits, and an empty one leaves 0.
                        BuildingType buildingType = BuildingType.None;
                        if (typeName.Length > 0)
                        {
                            buildingType = BuildingType.byName(typeName);
                        }
                        string variation = buildingXml.getAttributeString("variation");
                        string buildingAnimGOSetName = buildingXml.getAttributeString("buildingAnimGoSetName");
                        double animationSpeed = buildingXml.GetAttributeFloatingPoint("animationSpeed");
                        bool oversize = buildingXml.GetAttributeBool("oversize");
                        int tag = 0;
                        string tagList = buildingXml.getAttributeString("tag");
                        if (tagList != string.Empty)
                        {
                            tag = TagBits.getBitsFromCommaSeparatedStringList(tagList);
                        }
                        this.createGOBuilding(directoryName, buildingAnimGOSetName, animationSpeed, oversize, tag, buildingXml, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, buildingName, uiPanel, fileName, workAnimFileName, buildingType, variation);
                    }
                }
                else
                {
                    // The settings fallback passes null as the XML node and skips null
                    // definitions.
                    List<BuildingDefinitionVO>.Enumerator buildingDefinitionEnumerator = GetForEachEnumerator<BuildingDefinitionVO>(GameSettingsVO.mBuildingDefinitions);
                    BuildingDefinitionVO buildingDefinition = null;
                    while (GetValueFromEnumerator(ref buildingDefinitionEnumerator, ref buildingDefinition))
                    {
                        if (buildingDefinition != null)
                        {
                            this.createGOBuilding(directoryName, buildingDefinition.buildingAnimGoSetName, buildingDefinition.animationSpeed, buildingDefinition.oversize, buildingDefinition.tag, null, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingDefinition.id, buildingDefinition.name, buildingDefinition.panel, buildingDefinition.filename, buildingDefinition.workanimFilename, buildingDefinition.type, buildingDefinition.variation);
                        }
                    }
                }
            }
            else if (section == LANDSCAPE_SECTION)
            {
                // Landscapes use the name as both meta and resource name, set no id and push no
                // null placeholders, and the callback is not called for them; a repeated name
                // replaces the dictionary entry while both containers stay in the vector.
                if (list != null)
                {
                    List<CustomXML>.Enumerator landscapeXmlEnumerator = GetForEachEnumerator<CustomXML>(list);
                    CustomXML landscapeXml = null;
                    while (GetValueFromEnumerator(ref landscapeXmlEnumerator, ref landscapeXml))
                    {
                        GOSpriteLibContainer container;
                        string attributeValue = landscapeXml.getAttributeString("filename");
                        container = new GOSpriteLibContainer(this, directoryName + attributeValue, _completeFunction, _deltaCompression, _stream);
                        container.mMetaName_string = container.mGfxResourceListName_string = landscapeXml.getAttributeString("name");
                        container.mAnimationSpeed = landscapeXml.GetAttributeFloatingPoint("animationSpeed");
                        attributeValue = landscapeXml.getAttributeString("tag");
                        if (attributeValue != string.Empty)
                        {
                            container.mTag = TagBits.getBitsFromCommaSeparatedStringList(attributeValue);
                        }
                        container.mGfxResourceListNr = this.mGOList_vector.Length;
                        this.mGOList_vector.push(container);
                        this.mGOListDictionary[container.mGfxResourceListName_string] = container;
                    }
                }
                else
                {
                    List<LandscapeDefinitionVO>.Enumerator landscapeDefinitionEnumerator = GetForEachEnumerator<LandscapeDefinitionVO>(GameSettingsVO.map_LandscapeDefinitions);
                    LandscapeDefinitionVO landscapeDefinition = null;
                    while (GetValueFromEnumerator(ref landscapeDefinitionEnumerator, ref landscapeDefinition))
                    {
                        GOSpriteLibContainer container;
                        string filename = landscapeDefinition.filename;
                        container = new GOSpriteLibContainer(this, directoryName + filename, _completeFunction, _deltaCompression, _stream);
                        container.mMetaName_string = container.mGfxResourceListName_string = landscapeDefinition.name;
                        container.mAnimationSpeed = landscapeDefinition.animationSpeed;
                        container.mTag = landscapeDefinition.tag;
                        container.mGfxResourceListNr = this.mGOList_vector.Length;
                        this.mGOList_vector.push(container);
                        this.mGOListDictionary[container.mGfxResourceListName_string] = container;
                    }
                }
            }
            else
            {
                // Generic branch: each child goes through autoAddSpriteLibContainerToList with the
                // "filename" attribute.
                List<CustomXML>.Enumerator childXmlEnumerator = GetForEachEnumerator<CustomXML>(list);
                CustomXML childXml = null;
                while (GetValueFromEnumerator(ref childXmlEnumerator, ref childXml))
                {
                    int id = childXml.getAttributeInt("id");
                    this.autoAddSpriteLibContainerToList(this.mGOListDictionary, "filename", directoryName, childXml, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, id, section);
                }
            }
            // Activation waits until every container is created and numbered; null placeholders in
            // either vector are skipped.
            List<GOSpriteLibContainer>.Enumerator goEnumerator = GetForEachEnumerator<GOSpriteLibContainer>(this.mGOList_vector);
            GOSpriteLibContainer goContainer = null;
            while (GetValueFromEnumerator(ref goEnumerator, ref goContainer))
            {
                if (goContainer != null)
                {
                    goContainer.ActivateDispatcherEvent();
                }
            }
            List<GOSpriteLibContainer>.Enumerator workAnimEnumerator = GetForEachEnumerator<GOSpriteLibContainer>(this.mGOWorkAnimList_vector);
            GOSpriteLibContainer workAnimContainer = null;
            while (GetValueFromEnumerator(ref workAnimEnumerator, ref workAnimContainer))
            {
                if (workAnimContainer != null)
                {
                    workAnimContainer.ActivateDispatcherEvent();
                }
            }
            // For each container still holding XML, mShowInGui becomes 1 minus noGui (noGui 1
            // gives 0, noGui 0 gives 1). Buildings also get mBuildingTyp overwritten from the XML
            // type. mXML is cleared after use, so a container is handled here once.
            if ((this.mGameListName != null) && (section != STREET_SECTION))
            {
                List<GOSpriteLibContainer>.Enumerator xmlContainerEnumerator = GetForEachEnumerator<GOSpriteLibContainer>(this.mGOList_vector);
                GOSpriteLibContainer xmlContainer = null;
                while (GetValueFromEnumerator(ref xmlContainerEnumerator, ref xmlContainer))
                {
                    if (xmlContainer != null)
                    {
                        CustomXML mXML = xmlContainer.mXML;
                        if (mXML != null)
                        {
                            xmlContainer.mShowInGui = 1 - mXML.getAttributeInt("noGui");
                            if (section == BUILDING_SECTION)
                            {
                                xmlContainer.mBuildingTyp = BuildingType.byName(mXML.getAttributeString("type")).ordinal;
                            }
                            xmlContainer.mXML = null;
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
        /// Takes the meta list and the variation to test, which is the first entry's variation or
        /// the one stored in mLastVariationNr. It counts that variation's containers, dropping only
        /// a repeat of the name just accepted, and answers true for more than one. Meta list
        /// Mill_1_ab, Mill_1_cd, Mill_2 with variation 1 gives two containers and true.
        /// </summary>
        public virtual bool isBuildingRotatable(string _metaName)
        {
            int variationNr = 0;
            Vector<GOSpriteLibContainer> distinctContainers = null;
            Vector<GOSpriteLibContainer> metaNameList = null;
            GOSpriteLibContainer container = null;
            metaNameList = this.getMetaNameList(_metaName);
            variationNr = metaNameList[0].mVariation;
            if (this.mLastVariationNr[_metaName] != null)
            {
                variationNr = flash.Object.@int(this.mLastVariationNr[_metaName]);
            }
            string previousResourceName = string.Empty;
            distinctContainers = new Vector<GOSpriteLibContainer>();
            List<GOSpriteLibContainer>.Enumerator enumerator = GetForEachEnumerator<GOSpriteLibContainer>(metaNameList);
            while (GetValueFromEnumerator(ref enumerator, ref container))
            {
                if ((container.mVariation == variationNr) && (container.mGfxResourceListName_string != previousResourceName))
                {
                    distinctContainers.push(container);
                    previousResourceName = container.mGfxResourceListName_string;
                }
            }
            return (distinctContainers.Length > 1);
        }

        /// <summary>
        /// An unknown string gives 0, the same code used for entries without a merge suffix.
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

        /// <summary>
        /// Replaces the four main collections with new empty ones; the meta and last-number
        /// dictionaries are left as they are.
        /// </summary>
        public virtual void init()
        {
            this.mGOList_vector = new Vector<GOSpriteLibContainer>();
            this.mGOListDictionary = new Dictionary();
            this.mGOWorkAnimList_vector = new Vector<GOSpriteLibContainer>();
            this.mGOWorkAnimListDictionary = new Dictionary();
        }

        /// <summary>
        /// Keeps the first container of each distinct variation number, in meta-list order;
        /// variations 1,1,2,2,3 give the containers at positions 0, 2 and 4.
        /// </summary>
        public virtual Vector<GOSpriteLibContainer> createVariationList(string _metaName)
        {
            Vector<GOSpriteLibContainer> result = new Vector<GOSpriteLibContainer>();
            List<GOSpriteLibContainer>.Enumerator enumerator = GetForEachEnumerator<GOSpriteLibContainer>(this.getMetaNameList(_metaName));
            GOSpriteLibContainer container = null;
            while (GetValueFromEnumerator(ref enumerator, ref container))
            {
                bool isKnownVariation = false;
                List<GOSpriteLibContainer>.Enumerator variationEnumerator = GetForEachEnumerator<GOSpriteLibContainer>(result);
                GOSpriteLibContainer variationContainer = null;
                while (GetValueFromEnumerator(ref variationEnumerator, ref variationContainer))
                {
                    if (variationContainer.mVariation == container.mVariation)
                    {
                        isKnownVariation = true;
                        break;
                    }
                }
                if (!isKnownVariation)
                {
                    result.push(container);
                }
            }
            return result;
        }

        /// <summary>
        /// Turns a building's variation string into containers. An empty string gives one entry
        /// named buildingName with file fileName. "1,2" gives suffixes "_1" and "_2". "1|ab|cd,2"
        /// gives "_1_ab" (merge 1), "_1_cd" (merge 6) and "_2" (merge 0). Each entry gets a
        /// work-animation container or a null, and both lists are stored under the building name.
        /// </summary>
        public virtual void createGOBuilding(string directory_string, string _buildingAnimGOSetName, double _animationSpeed, bool _oversize, int _tag, CustomXML buildingXml, EventWithDataFunction _completeFunction, CustomXmlSpriteLibContainerFunction _objectCallBack, bool _deltaCompression, bool _stream, int buildingId, string buildingName, string uiPanel, string fileName, string workAnimFileName, BuildingType buildingType, string variation)
        {
            // Despite its name, autoMerge ends up holding the building type's ordinal and is
            // passed as the buildingType argument; the per-entry merge code is mAutoMerge.
            int autoMerge = BuildingType.None.ordinal;
            @global.registerInfoPanel(buildingName, uiPanel);
            autoMerge = buildingType.ordinal;
            int mVariation = 0;
            int mAutoMerge = 0;
            Vector<GOSpriteLibContainer> metaList = new Vector<GOSpriteLibContainer>();
            Vector<GOSpriteLibContainer> workAnimList = new Vector<GOSpriteLibContainer>();
            if ((variation != null) && (variation != string.Empty))
            {
                flash.Array array = flash.String.split(variation, ",");
                List<object>.Enumerator enumerator = GetForEachEnumerator(array);
                string entry = null;
                while (GetValueFromEnumerator(ref enumerator, ref entry))
                {
                    string variationNumber;
                    // An entry with "|" is a variation number followed by one or more merge codes,
                    // and each code becomes its own container; an entry without "|" is a plain
                    // variation number.
                    flash.Array parts = flash.String.split(entry, "|");
                    if (parts.Length > 1)
                    {
                        variationNumber = flash.Object.@string(parts[0]);
                        mVariation = Misc.ParseInt(variationNumber);
                        int mergeIndex = 1;
                        while (mergeIndex < parts.Length)
                        {
                            // E.g. building "Mill", entry "1|ab": suffix "_1_ab", resource name
                            // "Mill_1_ab", file fileName + "_1_ab", variation 1, merge code 1.
                            string suffix = "_" + variationNumber + "_" + parts[mergeIndex];
                            mAutoMerge = parseAutoMerge(flash.Object.@string(parts[mergeIndex]));
                            metaList.push(this.addBuildingSpriteLibContainerToList(this.mGOListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + suffix, fileName + suffix, suffix, directory_string, buildingXml, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                            if ((workAnimFileName != null) && (workAnimFileName != string.Empty))
                            {
                                workAnimList.push(this.addBuildingSpriteLibContainerToList(this.mGOWorkAnimListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + suffix, workAnimFileName + suffix, suffix, directory_string, buildingXml, this.mGOWorkAnimList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                            }
                            else
                            {
                                // The null keeps mGOWorkAnimList_vector and the per-building work
                                // list the same length as mGOList_vector and metaList, so indices
                                // and mGfxResourceListNr stay aligned.
                                this.mGOWorkAnimList_vector.push(null);
                                workAnimList.push(null);
                            }
                            mergeIndex++;
                        }
                    }
                    else
                    {
                        string suffix = "_" + entry;
                        mVariation = Misc.ParseInt(entry);
                        mAutoMerge = 0;
                        metaList.push(this.addBuildingSpriteLibContainerToList(this.mGOListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + suffix, fileName + suffix, suffix, directory_string, buildingXml, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                        if ((workAnimFileName != null) && (workAnimFileName != string.Empty))
                        {
                            workAnimList.push(this.addBuildingSpriteLibContainerToList(this.mGOWorkAnimListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName + suffix, workAnimFileName + suffix, suffix, directory_string, buildingXml, this.mGOWorkAnimList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                        }
                        else
                        {
                            this.mGOWorkAnimList_vector.push(null);
                            workAnimList.push(null);
                        }
                    }
                }
            }
            else
            {
                mVariation = 0;
                mAutoMerge = 0;
                metaList.push(this.addBuildingSpriteLibContainerToList(this.mGOListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName, fileName, string.Empty, directory_string, buildingXml, this.mGOList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                if ((workAnimFileName != null) && (workAnimFileName != string.Empty))
                {
                    workAnimList.push(this.addBuildingSpriteLibContainerToList(this.mGOWorkAnimListDictionary, buildingName, _buildingAnimGOSetName, _animationSpeed, _oversize, _tag, buildingName, workAnimFileName, string.Empty, directory_string, buildingXml, this.mGOWorkAnimList_vector, _completeFunction, _objectCallBack, _deltaCompression, _stream, buildingId, mVariation, mAutoMerge, autoMerge));
                }
                else
                {
                    this.mGOWorkAnimList_vector.push(null);
                    workAnimList.push(null);
                }
            }
            // Overwrites any earlier lists for this building name; getMetaNameList reads these
            // before trying single resource names.
            this.mMetaGOListDictionary[buildingName] = metaList;
            this.mMetaGOWorkAnimListDictionary[buildingName] = workAnimList;
        }

        /// <summary>
        /// Reverse of getNrFromName: takes a list number and returns the resource name at that
        /// index of mGOList_vector.
        /// </summary>
        public virtual string getNameFromNrGOList(int _nr)
        {
            return this.mGOList_vector[_nr].mGfxResourceListName_string;
        }

        /// <summary>
        /// Lookup order: a building's meta list by building name, then a one-entry list holding the
        /// container stored under that resource name (streets, landscapes, generic entries or one
        /// building variant), then a one-entry list with whatever is stored under "NotFound".
        /// </summary>
        public virtual Vector<GOSpriteLibContainer> getMetaNameList(string _metaName)
        {
            Vector<GOSpriteLibContainer> metaNameList = this.mMetaGOListDictionary[_metaName] as Vector<GOSpriteLibContainer>;
            if (metaNameList == null)
            {
                GOSpriteLibContainer container = this.mGOListDictionary[_metaName] as GOSpriteLibContainer;
                if (container != null)
                {
                    metaNameList = new Vector<GOSpriteLibContainer>();
                    metaNameList.push(container);
                }
            }
            if (metaNameList == null)
            {
                metaNameList = new Vector<GOSpriteLibContainer>();
                metaNameList.push(this.mGOListDictionary["NotFound"] as GOSpriteLibContainer);
            }
            return metaNameList;
        }

        /// <summary>
        /// The next getVariationAndDirectionFromMetaName call uses this variation, wrapping to the
        /// first one if the number is above the last.
        /// </summary>
        public virtual void updateBuildingVariation(string _metaName, int _variation)
        {
            this.mLastVariationNr[_metaName] = _variation;
        }

        /// <summary>
        /// Chooses a resource name for a meta name from the stored variation and rotation.
        /// Variations 1 to 3 with 5 stored wrap to 1, and the name of variation 1 is picked. Next,
        /// the containers of the chosen variation are collected; if there is more than one, the
        /// stored rotation index, advanced first when asked, selects among them. With four entries
        /// and stored rotation 3, advancing gives 4, which wraps to 0 and returns the first entry.
        /// </summary>
        public virtual string getVariationAndDirectionFromMetaName(string _metaName, bool _increaseVariationAfter, bool _increaseRotateBefore)
        {
            string gfxResourceListName_string = _metaName;
            Vector<GOSpriteLibContainer> variationList = this.createVariationList(gfxResourceListName_string);
            int variationNr = variationList[0].mVariation;
            if (this.mLastVariationNr[_metaName] != null)
            {
                variationNr = flash.Object.@int(this.mLastVariationNr[_metaName]);
            }
            // With a single variation there is nothing to wrap or randomise, and the meta name
            // itself stays the fallback result.
            if (variationList.Length > 1)
            {
                if (variationNr > variationList[variationList.Length - 1].mVariation)
                {
                    variationNr = variationList[0].mVariation;
                }
                List<GOSpriteLibContainer>.Enumerator enumerator = GetForEachEnumerator<GOSpriteLibContainer>(variationList);
                GOSpriteLibContainer variationContainer = null;
                while (GetValueFromEnumerator(ref enumerator, ref variationContainer))
                {
                    if (variationContainer.mVariation == variationNr)
                    {
                        gfxResourceListName_string = variationContainer.mGfxResourceListName_string;
                    }
                }
                if (_increaseVariationAfter)
                {
                    // The random pick lands between the first and last variation numbers and is
                    // stored for later calls; it also replaces variationNr, so the rotation
                    // candidates below come from the newly picked variation.
                    variationNr = Misc.GetRandomMinMaxInt(variationList[0].mVariation, variationList[variationList.Length - 1].mVariation);
                    this.mLastVariationNr[_metaName] = variationNr;
                }
            }
            Vector<GOSpriteLibContainer> list = new Vector<GOSpriteLibContainer>();
            Vector<GOSpriteLibContainer> metaNameList = this.getMetaNameList(_metaName);
            List<GOSpriteLibContainer>.Enumerator containerEnumerator = GetForEachEnumerator<GOSpriteLibContainer>(metaNameList);
            GOSpriteLibContainer container = null;
            while (GetValueFromEnumerator(ref containerEnumerator, ref container))
            {
                if (container.mVariation == variationNr)
                {
                    list.push(container);
                }
            }
            // Zero or one candidate means no rotation choice: the name found in the variation
            // step, or the meta name, is returned.
            if (list.Length <= 1)
            {
                return gfxResourceListName_string;
            }
            int rotationNr = 0;
            if (this.mLastRotationNr[_metaName] != null)
            {
                rotationNr = flash.Object.@int(this.mLastRotationNr[_metaName]);
            }
            if (_increaseRotateBefore)
            {
                rotationNr++;
                if (rotationNr >= list.Length)
                {
                    rotationNr = 0;
                }
                this.mLastRotationNr[_metaName] = rotationNr;
            }
            // Guards a stored index left over from a longer list, e.g. index 3 while this
            // variation has only two entries, by falling back to 0 without storing it.
            if (rotationNr >= list.Length)
            {
                rotationNr = 0;
            }
            return list[rotationNr].mGfxResourceListName_string;
        }

        /// <summary>
        /// An unknown name uses the "NotFound" entry; the result is whatever that container's
        /// CreateObject returns.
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
        /// A null or empty list gives null, and so does a null slot, such as a building without a
        /// work-animation file in the work-animation vector.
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

        /// <summary>
        /// Same checks as getSpriteLibFromNr, but the object comes from CreateObjectExtended.
        /// </summary>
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

        /// <summary>
        /// Must run before createContainer: the name picks the section and the node supplies the
        /// entries.
        /// </summary>
        public virtual void setGfxXML(string _name, CustomXML _xmlNode)
        {
            this.mGfxListNode = _xmlNode;
            this.mGfxListName = _name;
        }

        /// <summary>
        /// Sets the gfx and game names to the same value, which also turns on the game-list pass at
        /// the end of createContainer.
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

        /// <summary>
        /// Exact-name lookup that returns null when absent, with no "NotFound" fallback, unlike the
        /// other lookups.
        /// </summary>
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
        /// Tries the exact name, then its locale lower-case form, then "NotFound"; -1 only when all
        /// three are missing. If "Mill" is absent but "mill" exists, the number of "mill" is
        /// returned.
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

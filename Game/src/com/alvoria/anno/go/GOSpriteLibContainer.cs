/*
 * Sprite-library container that adds per-graphic metadata: the merge type, building type,
 * variation, GUI visibility, movement type, snapping, the owning group and an XML node. The
 * constructor forwards the file name, completion callback, delta-compression flag and stream flag
 * to SpriteLibContainer and remembers the group. MapUnit reads mUnitMovementType from it to pick a
 * movement strategy.
 */
namespace com.alvoria.anno.go
{
    using System.Runtime.CompilerServices;
    using com.alvoria.anno.nlib;
    using com.alvoria.anno.clientlogic.enums;

    public class GOSpriteLibContainer : SpriteLibContainer
    {
        /// <summary>
        /// AUTOMERGE_TYPE_* values for mAutoMerge: 0 means none, 1 to 6 the pairs AB to CD, and 7
        /// to 10 the single letters A to D.
        /// </summary>
        public const int AUTOMERGE_TYPE_NONE = 0;
        public const int AUTOMERGE_TYPE_AB = 1;
        public const int AUTOMERGE_TYPE_AC = 2;
        public const int AUTOMERGE_TYPE_AD = 3;
        public const int AUTOMERGE_TYPE_BC = 4;
        public const int AUTOMERGE_TYPE_BD = 5;
        public const int AUTOMERGE_TYPE_CD = 6;
        public const int AUTOMERGE_TYPE_A = 7;
        public const int AUTOMERGE_TYPE_B = 8;
        public const int AUTOMERGE_TYPE_C = 9;
        public const int AUTOMERGE_TYPE_D = 10;
        public int mGfxResourceListNr;
        public string mGfxResourceListName_string = "";
        public int mAutoMerge;
        public string mMetaName_string = "";
        /// <summary>
        /// -1 marks no building type assigned.
        /// </summary>
        public int mBuildingTyp = -1;
        public int mVariation;
        /// <summary>
        /// Defaults to 1; stored as an int rather than a bool.
        /// </summary>
        public int mShowInGui = 1;
        public string mBuildingAnimGoSetName_string;
        public bool mOverSize;
        /// <summary>
        /// Starts as UNSET. MapUnit.postInit passes this to setMovementType, where any value not
        /// handled there, UNSET included, gives an idle movement.
        /// </summary>
        public int mUnitMovementType = UNIT_MOVEMENT_TYPE.UNSET;
        public double mGlobalSnapping;
        public GOGroup mGoGroup;
        public CustomXML mXML;

        public GOSpriteLibContainer(GOGroup _goGroup, string _fileName_string, flash.EventWithDataFunction _completeFunction, bool _deltaCompression, bool _stream) : base(_fileName_string, _completeFunction, _deltaCompression, _stream)
        {
            // The group is set after the base constructor has run.
            this.mGoGroup = _goGroup;
        }
    }
}

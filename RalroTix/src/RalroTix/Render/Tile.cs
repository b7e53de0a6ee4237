using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// One square of the island: the sprites and animations that touch it, and the render target
    /// its sprites are drawn into. A tile is dirty until its sprites have been rendered again;
    /// showIfDirty shows the change at once instead of fading it in.
    /// The sprites are sorted by sort key whenever the grid finishes an update. The sprites of
    /// the grid's relevant layer are the ones others are sorted against: the n-th of them has the
    /// sort index n + 2 (0 means empty, 1 is kept for what lies on top).
    /// </summary>
    public struct Tile : IGridElement
    {
        public uint id;
        public Rect mScreenBounds;
        public DynamicArray<DrawElementSprite, PersistCopy, GrowDouble, ShrinkNever> mSprites;
        public DynamicArray<DrawElementAnimation, PersistCopy, GrowDouble, ShrinkNever> mAnimations;
        public bool dirty;
        public bool showIfDirty;
        public TileTarget tile_;

        private int mRelevantStart;
        private int mRelevantEnd;

        private const int FIRST_SORT_INDEX = 2;

        public float x
        {
            get { return mScreenBounds.x; }
            set { mScreenBounds.x = value; }
        }

        public float y
        {
            get { return mScreenBounds.y; }
            set { mScreenBounds.y = value; }
        }

        public float width
        {
            get { return mScreenBounds.width; }
            set { mScreenBounds.width = value; }
        }

        public float height
        {
            get { return mScreenBounds.height; }
            set { mScreenBounds.height = value; }
        }

        public void initialize(float x, float y, float width, float height, uint elementId)
        {
            id = elementId;
            mScreenBounds = new Rect(x, y, width, height);
            dirty = true;
            showIfDirty = true;
        }

        /// <summary>
        /// Sorts the sprites by sort key (stable for equal keys) and finds those of relevantLayer.
        /// </summary>
        internal void sortSprites(int relevantLayer)
        {
            var array = mSprites.array;
            int length = mSprites.Length;
            for (int i = 1; i < length; ++i)
            {
                var item = array[i];
                int j = i - 1;
                while (j >= 0 && DrawElementSprite.Compare(ref array[j], ref item) > 0)
                {
                    array[j + 1] = array[j];
                    --j;
                }
                array[j + 1] = item;
            }
            mRelevantStart = 0;
            while (mRelevantStart < length && array[mRelevantStart].drawElement.layer < relevantLayer)
            {
                ++mRelevantStart;
            }
            mRelevantEnd = mRelevantStart;
            while (mRelevantEnd < length && array[mRelevantEnd].drawElement.layer == relevantLayer)
            {
                ++mRelevantEnd;
            }
        }

        public int numSpritesRelevant()
        {
            return mRelevantEnd - mRelevantStart;
        }

        public int getStartIndex()
        {
            return mRelevantStart;
        }

        public int getEndIndex()
        {
            return mRelevantEnd;
        }

        public int getNextIndex(int index)
        {
            return index + 1;
        }

        public int getRefID(int index)
        {
            return mSprites.array[index].drawElement.refId;
        }

        /// <summary>
        /// The sort index an element with this key gets among the relevant sprites: one more than
        /// that of the last relevant sprite with a smaller key. index is the first relevant sprite
        /// whose key is not smaller, or -1 if there is none.
        /// </summary>
        public int calculateSortIndexWithSpriteIndex(ulong key, out int index)
        {
            int i = mRelevantStart;
            while (i < mRelevantEnd && mSprites.array[i].drawElement.getSortKey() < key)
            {
                ++i;
            }
            index = i < mRelevantEnd ? i : -1;
            return FIRST_SORT_INDEX + (i - mRelevantStart);
        }

        /// <summary>
        /// Like calculateSortIndexWithSpriteIndex, over the relevant sprites between first and last
        /// (both included); an element in front of all of them gets the index after the last.
        /// </summary>
        public int calculateSortIndex(ulong key, int first, int last)
        {
            int begin = Mathf.Max(first, mRelevantStart);
            int end = Mathf.Min(last + 1, mRelevantEnd);
            int i = begin;
            while (i < end && mSprites.array[i].drawElement.getSortKey() < key)
            {
                ++i;
            }
            return FIRST_SORT_INDEX + (i - mRelevantStart);
        }
    }
}

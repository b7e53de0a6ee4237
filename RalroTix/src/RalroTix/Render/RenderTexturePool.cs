using System.Collections.Generic;

using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// Render textures cut into a grid of equal slots, handed out one slot at a time. A texture
    /// is made when every slot of the others is taken and dropped when its last slot is given
    /// back. Each texture has an id, by which the layers draw all tiles of one texture together.
    /// </summary>
    public class RenderTexturePool
    {
        public class Page
        {
            public int id;
            public RenderTexture texture;
            internal bool[] used;
            internal int usedCount;
        }

        /// <summary>
        /// One slot: its texture and where it lies on it (uv, 0..1).
        /// </summary>
        public struct Slot
        {
            public Page entry;
            public Rect uv;
            internal int index;
        }

        private readonly int mTextureWidth;
        private readonly int mTextureHeight;
        private readonly int mSlotsX;
        private readonly int mSlotsY;
        private readonly List<Page> mPages = new List<Page>();
        private int mNextId = 1;

        public RenderTexturePool(int textureWidth, int textureHeight, int slotsX, int slotsY)
        {
            mTextureWidth = textureWidth;
            mTextureHeight = textureHeight;
            mSlotsX = slotsX;
            mSlotsY = slotsY;
        }

        public int getNumUsedEntries()
        {
            return mPages.Count;
        }

        /// <summary>
        /// The slots not taken on the textures made so far.
        /// </summary>
        public int getNumFreeEntries()
        {
            int free = 0;
            foreach (Page page in mPages)
            {
                free += page.used.Length - page.usedCount;
            }
            return free;
        }

        /// <summary>
        /// The id of the i-th texture in use.
        /// </summary>
        public int getUsedId(int i)
        {
            return mPages[i].id;
        }

        /// <summary>
        /// The texture with that id; null if none is in use under it.
        /// </summary>
        public RenderTexture getUsedEntry(int id)
        {
            foreach (Page page in mPages)
            {
                if (page.id == id)
                {
                    return page.texture;
                }
            }
            return null;
        }

        public Slot allocate()
        {
            Page page = null;
            foreach (Page each in mPages)
            {
                if (each.usedCount < each.used.Length)
                {
                    page = each;
                    break;
                }
            }
            if (page == null)
            {
                page = new Page
                {
                    id = mNextId++,
                    texture = new RenderTexture(mTextureWidth, mTextureHeight, 0),
                    used = new bool[mSlotsX * mSlotsY]
                };
                mPages.Add(page);
            }
            int index = System.Array.IndexOf(page.used, false);
            page.used[index] = true;
            ++page.usedCount;
            float w = 1f / mSlotsX;
            float h = 1f / mSlotsY;
            return new Slot
            {
                entry = page,
                index = index,
                uv = new Rect((index % mSlotsX) * w, (index / mSlotsX) * h, w, h)
            };
        }

        public void release(ref Slot slot)
        {
            Page page = slot.entry;
            if (page == null || !page.used[slot.index])
            {
                return;
            }
            page.used[slot.index] = false;
            slot.entry = null;
            if (--page.usedCount == 0)
            {
                mPages.Remove(page);
                page.texture.Release();
            }
        }

        public void clear()
        {
            foreach (Page page in mPages)
            {
                page.texture.Release();
            }
            mPages.Clear();
        }
    }
}

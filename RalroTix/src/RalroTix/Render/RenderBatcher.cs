using System.Collections.Generic;

using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// Collects the quads of one layer, grouped into batches of the same material and texture,
    /// and hands them to the engine on endRendering, which starts the next batch list.
    /// </summary>
    public class RenderBatcher
    {
        /// <summary>
        /// One quad: screen rectangle, texture coordinates, colour and depth.
        /// </summary>
        public struct Quad
        {
            public Rect screen;
            public UvRect uv;
            public Color color;
            public float depth;
        }

        public class Batch
        {
            public Material material;
            public Texture texture;
            public readonly List<Quad> quads = new List<Quad>();
        }

        private readonly List<Batch> mBatches = new List<Batch>();
        public void add(Material material, Texture texture, ref Quad quad)
        {
            Batch batch = mBatches.Count > 0 ? mBatches[mBatches.Count - 1] : null;
            if (batch == null || batch.material != material || batch.texture != texture)
            {
                batch = new Batch { material = material, texture = texture };
                mBatches.Add(batch);
            }
            batch.quads.Add(quad);
        }

        public void endRendering()
        {
            foreach (Batch batch in mBatches)
            {
                RalroTix.Render.Render.drawBatch(batch);
            }
            mBatches.Clear();
        }
    }
}

/*
 * Holds an ordered set of non-null layers with per-layer switches for update and rendering. update
 * and draw walk the layers in array order, so earlier layers are updated and drawn first. Each
 * layer is skipped when its switch is off or its own hide flag is set.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public class Layers : IRenderable
    {
        private readonly ILayer[] mLayers;
        private readonly bool[] mEnableUpdate;
        private readonly bool[] mEnableRender;

        public Layers(ILayer[] layers)
        {
            // A null array leaves every field null.
            if (layers == null)
                return;

            // Null entries are dropped, so the indices used by hide and the enable methods count
            // only the layers that remain.
            mLayers = F.toArray(F.where(layers, layer => layer != null));

            mEnableUpdate = new bool[layers.Length];
            mEnableRender = new bool[layers.Length];

            // Every remaining layer starts with both update and render enabled.
            for (int i = 0; i < mLayers.Length; ++i)
            {
                mEnableUpdate[i] = true;
                mEnableRender[i] = true;
            }
        }

        public void hide(int layerIndex, bool enable)
        {
            // This sets the layer's own flag, which both update and draw honour, so a hidden layer
            // is neither updated nor drawn.
            mLayers[layerIndex].hide = enable;
        }

        public void enableUpdate(int layerIndex, bool enable)
        {
            mEnableUpdate[layerIndex] = enable;
        }

        public void enableRender(int layerIndex, bool enable)
        {
            mEnableRender[layerIndex] = enable;
        }

        public void update(float zoom, float offsetX, float offsetY, ref Rect screen)
        {
            for (int i = 0; i < mLayers.Length; ++i)
            {
                if (mEnableUpdate[i])
                {
                    var layer = mLayers[i];
                    if (layer != null && layer.hide == false)
                        layer.update(zoom, offsetX, offsetY, ref screen);
                }
            }
        }

        public void draw(float zoom, float offsetX, float offsetY, ref Rect screen)
        {
            for (int i = 0; i < mLayers.Length; ++i)
            {
                if (mEnableRender[i])
                {
                    var layer = mLayers[i];
                    if (layer != null && layer.hide == false)
                        layer.draw(zoom, offsetX, offsetY, ref screen);
                }
            }
        }
    }
}

/*
 * Keeps a file name, with its http prefix stripped, plus a few per-container settings, and creates
 * SpriteLib or SpriteLibExtended objects linked back to it through setContainer. The streaming
 * check always reports false, while rescale and ActivateDispatcherEvent do nothing. The filter
 * settings and the Zoom object are static, so every container shares them.
 */
using flash.display;
using flash.geom;
using System;
using flash.net;
using flash.events;
using flash.utils;
using mx.controls;
using FluorineFx.AMF3;
using flash.filters;

namespace com.alvoria.anno.nlib
{
    public class SpriteLibContainer
    {
        public static bool mApplyFilter;
        public static flash.filters.ShaderFilter mApplyFilterType = new flash.filters.ShaderFilter();

        /// <summary>
        /// Starts at -1; nothing in this class sets it.
        /// </summary>
        public int mId = -1;
        public bool mStream;
        public int mUsedCntr;
        public static Zoom mZoom = new Zoom();

        public string mBehaviour;
        public int mTag;
        /// <summary>
        /// Stored as float, so a double set through mAnimationSpeed is rounded to the nearest float
        /// when read back.
        /// </summary>
        private float mAnimationSpeedInternal = 1.0f;

        public double mAnimationSpeed
        {
            get
            {
                return this.mAnimationSpeedInternal;
            }
            set
            {
                this.mAnimationSpeedInternal = (float)value;
            }
        }
     
        public string mFileNameOriginal_string;

        /// <summary>
        /// Only the file name is kept; the callback, compression and stream flags are ignored.
        /// </summary>
        public SpriteLibContainer(String _fileName_string, flash.EventWithDataFunction _completeFunction, bool _deltaCompression, bool _stream)
        {
            createFileNameAndFormat(_fileName_string);
        }

        public SpriteLib CreateObject()
        {
            SpriteLib sprite = new SpriteLib();
            // Each call returns a new sprite, and all sprites made here share this one container.
            sprite.setContainer(this);
            return sprite;
        }

        public SpriteLib CreateObjectExtended()
        {
            SpriteLibExtended sprite = new SpriteLibExtended();
            sprite.setContainer(this);
            return sprite;
        }

        public bool isStreamingActiveIfNotActivate(int _subType, int _frame)
        {
            // Always false whatever subtype and frame are given, so no streaming is started.
            return false;
        }

        public void rescale(int _subType, int _frame)
        {
        }

        public void createFileNameAndFormat(String _fileName_string)
        {
            // Strips the http prefix so the name can serve as a resource key.
            mFileNameOriginal_string = RalroTix.Resources.ResourceDatabase.stripHttpPrefix(_fileName_string);
        }

        public void ActivateDispatcherEvent()
        {
        }
    }
}

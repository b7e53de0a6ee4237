/*
 * Tracks the iso map's zoom factor and scroll position and converts coordinates between map and
 * screen space. Factors are in thousandths, with 1000 as the default zoom. Each change sets
 * mFactorDivDefaultZoom to factor/1000 and mDefaultZoomDivFactor to 1000/factor, notifies
 * global.ui, and refreshes the cached screen-space scroll offsets that the conversion methods
 * subtract. The factor comes from mVecZoomFactor by index or is set directly, and init must run
 * first because the factor starts at -1.
 */
using System;
using flash.geom;
using flash.display;
using com.alvoria.anno.trigger;
using com.alvoria.anno.userTrigger;
using UnityEngine;

namespace com.alvoria.anno.nlib
{
    public class Zoom
    {
        // is smoothing used?
        public bool mSmoothing = true;

        // scroll position
        public double mScrollPosX;
        public double mScrollPosY;
        public double mScrollPosXMax;
        public double mScrollPosYMax;

        public bool mScrollTo;
        public double mScrollToX;
        public double mScrollToY;

        /// <summary>
        /// Scroll position in screen pixels at the current zoom, rebuilt by updateScrollCacheValues
        /// after every scroll or zoom change.
        /// </summary>
        public int mCachedScrollPosX;
        public int mCachedScrollPosY;

        // current zoom
        private double mFactor = -1;
        /// <summary>
        /// Index into mVecZoomFactor; it is -1 when unset, and setScaleFactorDirect leaves it
        /// unchanged.
        /// </summary>
        private int mCurrentZoomValue;

        // zoom cache
        public double mFactorDivDefaultZoom = -1;
        public double mDefaultZoomDivFactor = -1;

        // zoom possibilities
        private flash.Vector<double> mVecZoomFactor = new flash.Vector<double>();

        // scroll borders
        private Rectangle mScrollBorders;

        public bool isInitialized
        {
            get
            {
                // Checks the zoom held by global.ui rather than this instance, and the two
                // GameInput methods act on that global one.
                return global.ui != null && global.ui.mZoom != null;
            }
        }

        public void updateScaleFactorFromGameInputZoom(float zoom)
        {
            if (this.isInitialized)
            {
                // An input zoom of 1.5 becomes factor 1500, applied without clamping.
                global.ui.mZoom.setScaleFactorDirect(1000.0f * zoom, false);
            }
        }

        public virtual void resetFactorAndPos()
        {
            // Center the view on the map bounds, then clear the factor and index so
            // setScaleIndex(4) is not rejected as unchanged; with fewer than five zoom factors it
            // returns false and the factor stays -1.
            this.mScrollPosX = flash.Object.@double(0.5 * (global.ui.mIsoDataMap.mMapPos.minX + global.ui.mIsoDataMap.mMapPos.maxX));
            this.mScrollPosY = flash.Object.@double(0.5 * (global.ui.mIsoDataMap.mMapPos.minY + global.ui.mIsoDataMap.mMapPos.maxY));
            this.mFactor = flash.Object.@double(-1);
            this.mCurrentZoomValue = flash.Object.@int(-1);
            this.setScaleIndex(4);
        }

        public void setScrollPosFromGameInputCameraPos(float camPosX, float camPosY)
        {
            if (this.isInitialized)
            {
                // Camera offset plus screen size, divided by the display scale, gives map units:
                // minX 0, camPosX 200, width 1280 and scale 2 give x 740.
                UnityEngine.Vector2 farPoint = new UnityEngine.Vector2(
                            global.ui.mIsoDataMap.mMapPos.minX + (camPosX + UnityEngine.Screen.width) / RalroTix.Render.Configuration.render.displayScale,
                            global.ui.mIsoDataMap.mMapPos.minY + (camPosY + UnityEngine.Screen.height) / RalroTix.Render.Configuration.render.displayScale);

                this.setScrollPos(farPoint.x, farPoint.y);
            }
        }

        // method should be overridden
        public virtual void restrictScrollPos()
        {
        }

        // method should be overridden
        public virtual void updateScrollCacheValues()
        {
            // At factor 1500 a scroll of 100 caches 150.
            this.mCachedScrollPosX = flash.Object.@int(mFactorDivDefaultZoom * this.mScrollPosX);
            this.mCachedScrollPosY = flash.Object.@int(mFactorDivDefaultZoom * this.mScrollPosY);
        }

        public virtual void init(flash.Vector<double> _vecZoomFactor)
        {
            this.mVecZoomFactor = _vecZoomFactor;
            this.resetFactorAndPos();
        }

        public virtual void setScrollBorders(Rectangle _rect)
        {
            this.mScrollBorders = _rect;
        }

        public virtual Rectangle getScrollBorders()
        {
            return this.mScrollBorders;
        }

        public virtual void reset()
        {
            this.mFactor = -1;
            this.mCurrentZoomValue = -1;
        }

        public virtual double getScaleFactor()
        {
            return mFactor;
        }

        public virtual double getInvScaleFactor()
        {
            return this.mDefaultZoomDivFactor;
        }

        public virtual int getScaleIndex()
        {
            return this.mCurrentZoomValue;
        }

        public virtual bool setScaleIndex(int _index)
        {
            // An out-of-range or unchanged index returns false without firing the zoom trigger.
            if (_index >= this.mVecZoomFactor.Length || _index < 0)
            {
                return false;
            }

            if (_index == this.mCurrentZoomValue)
            {
                return false;
            }

            // game trigger
            UserTriggerController.fireTrigger(TriggerType.USER_ZOOM, string.Empty, 1, -1);

            this.mCurrentZoomValue = _index;
            // Factor 2000 gives the ratios 2 and 0.5; zoomHasChanged runs before the cache
            // refresh.
            this.mFactor = this.mVecZoomFactor[this.mCurrentZoomValue];
            this.mFactorDivDefaultZoom = this.mFactor * 0.001;
            this.mDefaultZoomDivFactor = 1000.0 / this.mFactor;
            global.ui.zoomHasChanged();
            this.updateScrollCacheValues();
            return true;
        }

        public virtual void updatePositions()
        {
        }

        // sets scale factor directly (no index)
        public virtual void setScaleFactorDirect(double _factor, bool _restrict)
        {
            if (_restrict)
            {
                if (_factor > global.maxZoom)
                {
                    _factor = global.maxZoom;
                }
                if (_factor < global.minZoom)
                {
                    _factor = global.minZoom;
                }
            }


            // Only a change of the whole-number part counts: going from 1000.4 to 1000.9 is
            // ignored and the old factor is kept.
            if (flash.Math.floor(mFactor) != flash.Math.floor(_factor))
            {
                this.mFactor = _factor;
                this.mFactorDivDefaultZoom = this.mFactor * 0.001;
                this.mDefaultZoomDivFactor = 1000.0 / this.mFactor;
                global.ui.zoomHasChanged();
                this.updateScrollCacheValues();
            }
        }

        public virtual double scale(double _pos)
        {
            // Converts a screen length to a map length: at factor 2000, scale(10) is 5 and
            // invScale(10) is 20.
            return _pos * mDefaultZoomDivFactor;
        }

        public virtual double invScale(double _pos)
        {
            return _pos * this.mFactorDivDefaultZoom;
        }

        public virtual int scaleInt(double _pos)
        {
            return flash.Object.@int(_pos * mDefaultZoomDivFactor);
        }

        public virtual int invScaleInt(double _pos)
        {
            return flash.Object.@int(_pos * this.mFactorDivDefaultZoom);
        }

        public virtual double calculateScrollPosX(double _x)
        {
            // Map to screen: at factor 2000 with scroll 100 (cached as 200), map x 150 gives 300 -
            // 200 = 100.
            return _x * this.mFactorDivDefaultZoom - this.mCachedScrollPosX;
        }

        public virtual double calculateScrollPosY(double _y)
        {
            return _y * this.mFactorDivDefaultZoom - this.mCachedScrollPosY;
        }

        public virtual void calculateScrollPos(ref PosInt _point)
        {
            Double isoX = 0;
            Double isoY = 0;

            isoX = _point.x;
            isoY = _point.y;

            isoX *= this.mFactorDivDefaultZoom;
            isoY *= this.mFactorDivDefaultZoom;

            isoX -= this.mCachedScrollPosX;
            isoY -= this.mCachedScrollPosY;

            _point.x = flash.Object.@int(isoX);
            _point.y = flash.Object.@int(isoY);
        }

        public virtual void invCalculateScrollPos(ref PosInt _point)
        {
            Double isoX = 0;
            Double isoY = 0;

            isoX = _point.x;
            isoY = _point.y;

            // Inverse of calculateScrollPos: screen 100 at factor 2000 with scroll 100 gives 100 *
            // 0.5 + 100 = 150.
            isoX *= this.mDefaultZoomDivFactor;
            isoY *= this.mDefaultZoomDivFactor;

            isoX += this.mScrollPosX;
            isoY += this.mScrollPosY;

            _point.x = flash.Object.@int(isoX);
            _point.y = flash.Object.@int(isoY);
        }

        // just return scroll position
        public virtual double getScrollPosX()
        {
            return this.mScrollPosX;
        }

        // just return scroll position
        public virtual double getScrollPosY()
        {
            return this.mScrollPosY;
        }

        public virtual int getScrollPosXInt()
        {
            return flash.Object.@int(this.mScrollPosX);
        }

        public virtual int getScrollPosYInt()
        {
            return flash.Object.@int(this.mScrollPosY);
        }

        public virtual void setScrollTo(double _x, double _y)
        {
            // Only records the target and raises mScrollTo; the scroll position itself does not
            // change here.
            this.mScrollToX = _x;
            this.mScrollToY = _y;
            this.mScrollTo = true;
        }

        public virtual void setScrollPos(double _x, double _y)
        {
            this.mScrollPosX = _x;
            this.mScrollPosY = _y;
            // Clamp before caching so the cached offsets match the restricted position.
            this.restrictScrollPos();
            this.updateScrollCacheValues();
        }
    }
}

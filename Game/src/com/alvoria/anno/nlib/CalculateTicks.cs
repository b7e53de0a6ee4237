/*
 * Turns the time between frames into game ticks, where one tick is 1/16 second.
 * calculateDeltaTicks uses the raw frame time and averages the frame rate over 30 calls.
 * CalculateDeltaTicksSmooth clamps each frame to between 1/60 and 1/10 second and averages the
 * last ten. Both write mLastTicks, mDeltaTicksOne and mLastFps, so calling both in one frame
 * leaves the second with an almost zero delta.
 */
using flash;

namespace com.alvoria.anno.nlib
{
   public class CalculateTicks
   {
      private const int MAX_SMOOTH_FPS = 10;
      
      private const double LOWEST_FRAME_RATE = 0.1;
      
      private const double HIGHEST_FRAME_RATE = 0.016666666666666666;
      
      private const double SCALE_GAME_FRAMERATE = 16;
      
      public double mDeltaTicksMs;
      
      public double mDeltaTicksOne;
      
      public double mCurrentTicksSmoothed;
      
      private Vector<double> mSmoothFpsTicks_vector = new Vector<double>(10);
      
      private double mLastTicks;
      
      private double mCurrentFpsCntr;
      
      private int mCurrentFpsNof;
      
      private double mLastGetFpsTicks;
      
      private double mLastFps;
      
      public CalculateTicks()
      {
      }
      
      public virtual void initFpsCounter()
      {
         int index = 0;
         // -1 marks that no frame has been timed yet, so the next delta computed is 0.
         this.mLastTicks = -1;
         index = 0;
         while (index < MAX_SMOOTH_FPS)
         {
            this.mSmoothFpsTicks_vector.push(0);
            index++;
         }
      }
      
      public virtual void calculateDeltaTicks()
      {
         double now = 0;
         double deltaMs = 0;
         double fps = 0;
         now = Misc.GetTimeSinceStartup();
         if (this.mLastTicks != -1)
         {
            deltaMs = now - this.mLastTicks;
         }
         else
         {
            deltaMs = 0;
         }
         this.mLastTicks = now;
         this.mDeltaTicksMs = deltaMs;
         fps = 1000 / this.mDeltaTicksMs;
         this.mCurrentFpsCntr += fps;
         this.mCurrentFpsNof++;
         // Every 30 calls the summed rates are averaged: 30 frames of 20 ms each give 50 apiece
         // and mLastFps 50.
         if (this.mCurrentFpsNof >= 30)
         {
            this.mLastFps = this.mCurrentFpsCntr / this.mCurrentFpsNof;
            this.mCurrentFpsCntr = 0;
            this.mCurrentFpsNof = 0;
         }
         // Milliseconds become seconds, then are multiplied by 16, so a 20 ms frame gives 0.32
         // ticks and a 62.5 ms frame gives exactly 1.
         this.mDeltaTicksOne = deltaMs / 1000 * SCALE_GAME_FRAMERATE;
      }
      
      public virtual void CalculateDeltaTicksSmooth()
      {
         double now = 0;
         int index = 0;
         double average = 0;
         int slot = 0;
         now = Misc.GetTimeSinceStartup();
         if (this.mLastTicks != -1)
         {
            this.mCurrentTicksSmoothed = (now - this.mLastTicks) / 1000;
         }
         else
         {
            this.mCurrentTicksSmoothed = 0;
         }
         this.mLastTicks = now;
         // Clamping limits one frame's effect: a 250 ms hitch counts as 0.1 s (1.6 ticks), and a 5
         // ms frame counts as 1/60 s.
         if (this.mCurrentTicksSmoothed > LOWEST_FRAME_RATE)
         {
            this.mCurrentTicksSmoothed = LOWEST_FRAME_RATE;
         }
         if (this.mCurrentTicksSmoothed < HIGHEST_FRAME_RATE)
         {
            this.mCurrentTicksSmoothed = HIGHEST_FRAME_RATE;
         }
         // Moves the history one slot toward the end and drops index 9, so index 0 holds the
         // newest frame.
         index = 9;
         while (index >= 1)
         {
            this.mSmoothFpsTicks_vector[index] = this.mSmoothFpsTicks_vector[index - 1];
            index--;
         }
         this.mSmoothFpsTicks_vector[0] = this.mCurrentTicksSmoothed;
         average = 0;
         slot = 0;
         while (slot < MAX_SMOOTH_FPS)
         {
            average += this.mSmoothFpsTicks_vector[slot];
            slot++;
         }
         // Divides by all ten slots even while unfilled zeros remain, so the first frames average
         // low; one 1/60 s sample gives about 0.0017 s.
         average /= MAX_SMOOTH_FPS;
         this.mDeltaTicksOne = average * SCALE_GAME_FRAMERATE;
         if (now - this.mLastGetFpsTicks > 500)
         {
            this.mLastGetFpsTicks = now;
            // Updated at most every 500 ms; ten slots of 0.02 s give 50.
            this.mLastFps = 1 / average;
         }
      }
      
      public virtual double GetFps()
      {
         return this.mLastFps;
      }
      
      public virtual double GetLastTick()
      {
         return this.mLastTicks;
      }
   }
}

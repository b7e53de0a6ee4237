namespace RalroTix.Render
{
    /// <summary>
    /// An animation at (x, y): its frames and the current one. animationSpeed is in frames per
    /// second; 0 stops the animation (and the layers then do not draw it). The current frame is
    /// a float, so slow animations advance over several ticks; it wraps round at the end.
    /// </summary>
    public struct SpriteAnimation<T>
    {
        public float x;
        public float y;
        public float animationSpeed;
        public float mCurrentFrame;
        public T[] mFrames;

        public void initialize(float x, float y, float animationSpeed, T[] frames)
        {
            initialize(x, y, animationSpeed, 0f, frames);
        }

        /// <summary>
        /// startFrame out of range wraps round, so any number picks a frame.
        /// </summary>
        public void initialize(float x, float y, float animationSpeed, float startFrame, T[] frames)
        {
            this.x = x;
            this.y = y;
            this.animationSpeed = animationSpeed;
            mFrames = frames;
            mCurrentFrame = 0f;
            setFrame(startFrame);
        }

        public void advanceFrame(float seconds)
        {
            setFrame(mCurrentFrame + seconds * animationSpeed);
        }

        private void setFrame(float frame)
        {
            int count = mFrames == null ? 0 : mFrames.Length;
            if (count == 0)
            {
                mCurrentFrame = 0f;
                return;
            }
            frame %= count;
            mCurrentFrame = frame < 0f ? frame + count : frame;
        }

        private int currentIndex
        {
            get { return (int)mCurrentFrame; }
        }

        public void applyToCurrentSprite<A, B, C, D>(RefAction<T, A, B, C, D> action, A a, B b, C c, D d)
        {
            action(ref mFrames[currentIndex], a, b, c, d);
        }

        public void applyToCurrentSprite<A, B, C, D, E, F>(RefAction<T, A, B, C, D, E, F> action, A a, B b, C c, D d, E e, F f)
        {
            action(ref mFrames[currentIndex], a, b, c, d, e, f);
        }

        public void applyToCurrentSprite<A, B, C, D, E>(RefRefAction<T, A, B, C, D, E> action, ref A a, B b, C c, D d, E e)
        {
            action(ref mFrames[currentIndex], ref a, b, c, d, e);
        }
    }

    /// <summary>
    /// A SpriteAnimation with several subtypes (e.g. directions) of frames; currentSubtype picks
    /// the frames played, and may be changed while it runs.
    /// </summary>
    public struct SpriteVariantAnimation<T>
    {
        public float x;
        public float y;
        public float animationSpeed;
        public int currentSubtype;
        public float mCurrentFrame;
        public T[][] mSubtypes;

        public void initialize(float x, float y, float animationSpeed, int subtype, float startFrame, T[][] subtypes)
        {
            this.x = x;
            this.y = y;
            this.animationSpeed = animationSpeed;
            mSubtypes = subtypes;
            currentSubtype = subtype;
            mCurrentFrame = 0f;
            setFrame(startFrame);
        }

        public void advanceFrame(float seconds)
        {
            setFrame(mCurrentFrame + seconds * animationSpeed);
        }

        /// <summary>
        /// The frames of the current subtype; the first subtype when it is out of range.
        /// </summary>
        private T[] frames
        {
            get
            {
                if (mSubtypes == null || mSubtypes.Length == 0)
                {
                    return null;
                }
                int subtype = currentSubtype >= 0 && currentSubtype < mSubtypes.Length ? currentSubtype : 0;
                return mSubtypes[subtype];
            }
        }

        private void setFrame(float frame)
        {
            T[] current = frames;
            int count = current == null ? 0 : current.Length;
            if (count == 0)
            {
                mCurrentFrame = 0f;
                return;
            }
            frame %= count;
            mCurrentFrame = frame < 0f ? frame + count : frame;
        }

        public void applyToCurrentSprite<A, B, C, D, E>(RefRefAction<T, A, B, C, D, E> action, ref A a, B b, C c, D d, E e)
        {
            T[] current = frames;
            // A subtype with fewer frames than the last one played starts over.
            int index = (int)mCurrentFrame < current.Length ? (int)mCurrentFrame : 0;
            action(ref current[index], ref a, b, c, d, e);
        }
    }
}

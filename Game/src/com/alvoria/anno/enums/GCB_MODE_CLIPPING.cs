/*
 * Numbers four clipping modes in declaration order. NO_CLIPPING=0, CLIP_TO_SCREEN_BACKGROUND=1,
 * CLIP_TO_SCREEN_FOREGROUND=2 and CLIP_TO_SEGMENT_BUFFER=3, all assigned by the static
 * constructor.
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public sealed class GCB_MODE_CLIPPING
    {
        private static int nr;
        public static readonly int NO_CLIPPING;
        public static readonly int CLIP_TO_SCREEN_BACKGROUND;
        public static readonly int CLIP_TO_SCREEN_FOREGROUND;
        public static readonly int CLIP_TO_SEGMENT_BUFFER;

        static GCB_MODE_CLIPPING()
        {
            NO_CLIPPING = nr++;
            CLIP_TO_SCREEN_BACKGROUND = nr++;
            CLIP_TO_SCREEN_FOREGROUND = nr++;
            CLIP_TO_SEGMENT_BUFFER = nr++;
        }
    }
}

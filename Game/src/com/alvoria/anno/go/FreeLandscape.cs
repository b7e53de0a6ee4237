/*
 * Free-standing landscape object built from a level name in a given group and tagged type 2,
 * OBJECTTYPE.FREELANDSCAPE. It carries a z depth and draws itself at a fixed subtype and frame.
 */
namespace com.alvoria.anno.go
{
    using System.Runtime.CompilerServices;

    public class FreeLandscape : GO
    {
        /// <summary>
        /// Depth value kept for whatever code sorts or draws landscape objects; nothing here reads
        /// it.
        /// </summary>
        public int mZDepth;

        public static FreeLandscape createFromString(GOGroup _goGroup, string _levelObject_string)
        {
            int nr = _goGroup.getNrFromName(_levelObject_string);
            FreeLandscape landscape = new FreeLandscape();
            landscape.initFromNr(_goGroup, nr);
            landscape.setLevelEnumObjectType(2);
            landscape.setAnimation();
            return landscape;
        }

        /// <summary>
        /// C# is case-sensitive, so Render is a separate virtual method from the base render that
        /// Deposit overrides. It always draws subtype 0, frame 0 at mX/mY.
        /// </summary>
        public virtual void Render()
        {
            this.mSprite.renderSubTypeAndFrameCopyPixel(this.mX, this.mY, 0, 0d);
        }
    }
}

using UnityEngine;

namespace RalroTix
{
    /// <summary>
    /// A source of random numbers that Rand draws from; UnityRng is the default one.
    /// </summary>
    public interface IRandomNumberGenerator
    {
        void setSeed(int seed);
        float drawFloat();
        float drawFloat(float min, float max);
        int drawInt(int min, int max);
        bool drawBool();
        void drawColor(out Color color);
    }
}

using System;
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // Small math helpers shared by the framework and the game.
    //================================================================
    public static class M
    {
        public static int clamp(int value, int min, int max) {
            return value < min ? min : (value > max ? max : value);
        }

        public static long clamp(long value, long min, long max) {
            return value < min ? min : (value > max ? max : value);
        }

        public static float clamp(float value, float min, float max) {
            return value < min ? min : (value > max ? max : value);
        }

        public static double clamp(double value, double min, double max) {
            return value < min ? min : (value > max ? max : value);
        }

        /// <summary>
        /// Rounds to the nearest integer; halves go to the even neighbour, as the engine's
        /// RoundToInt does.
        /// </summary>
        public static int round(float value) {
            return (int)Math.Round(value);
        }

        public static int round(double value) {
            return (int)Math.Round(value);
        }

        /// <summary>
        /// Where value lies between min and max: 0 at min, 1 at max, outside that range beyond
        /// 0..1. A range of zero width gives NaN or infinity.
        /// </summary>
        public static double scaleToUnitRange(double value, double min, double max) {
            return (value - min) / (max - min);
        }

        /// <summary>
        /// The smallest power of two that is at least value; 1 for values below 2.
        /// </summary>
        public static int nextPowerOfTwo(int value) {
            int result = 1;
            while (result < value) {
                result <<= 1;
            }
            return result;
        }

        public static int hash(int a, int b) {
            unchecked {
                return (a * 397) ^ b;
            }
        }

        public static int hash(int a, int b, int c) {
            unchecked {
                return (((a * 397) ^ b) * 397) ^ c;
            }
        }

        /// <summary>
        /// Fills result (cleared first) with every iso coordinate of the rectangle that has a and
        /// b as opposite corners, both included, row by row. Returns result.
        /// </summary>
        public static List<Coordinate> getGridCoordsForIsoRectangle(Coordinate a, Coordinate b, List<Coordinate> result) {
            result.Clear();
            int minX = Math.Min(a.x, b.x);
            int maxX = Math.Max(a.x, b.x);
            int minY = Math.Min(a.y, b.y);
            int maxY = Math.Max(a.y, b.y);
            for (int y = minY; y <= maxY; ++y) {
                for (int x = minX; x <= maxX; ++x) {
                    result.Add(new Coordinate(x, y));
                }
            }
            return result;
        }
    }
}

using System;
using Microsoft.Xna.Framework;

namespace Zombominous
{
    /// <summary>
    /// One shared random source for the whole game.
    /// </summary>
    public static class RandomVarClass
    {
        static Random random = new Random();

        /// <summary>
        /// A whole number from min up to, but not including, maxExclusive. For example,
        /// GetRandomInt(0, 4) gives 0, 1, 2 or 3, so it can index an array of four.
        /// </summary>
        public static int GetRandomInt(int min, int maxExclusive)
        {
            return random.Next(min, maxExclusive);
        }

        /// <summary>
        /// A value from 0 up to, but not including, 1.
        /// </summary>
        public static float GetRandomFloat()
        {
            return (float)random.NextDouble();
        }

        /// <summary>
        /// A point inside the box spanned by min and max, each axis drawn on its own.
        /// </summary>
        public static Vector3 GetRandomVector3(Vector3 min, Vector3 max)
        {
            return new Vector3(MathHelper.Lerp(min.X, max.X, GetRandomFloat()),
                               MathHelper.Lerp(min.Y, max.Y, GetRandomFloat()),
                               MathHelper.Lerp(min.Z, max.Z, GetRandomFloat()));
        }
    }
}

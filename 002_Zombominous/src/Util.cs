using System;
using Microsoft.Xna.Framework;

namespace Zombominous
{
    /// <summary>
    /// Angle helpers.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The same angle in -pi..pi; for example 4 becomes 4 - 2pi, about -2.28.
        /// </summary>
        public static float WrapAngle(float radians)
        {
            return MathHelper.WrapAngle(radians);
        }

        /// <summary>
        /// The rotation that turns something at from to face target: X the pitch up, Y the yaw.
        /// Forward is -Z, as for the hero, so CreateRotationY(Y) turns -Z toward target; for
        /// example a target straight along +X gives a Y of -pi/2.
        /// </summary>
        public static Vector3 AngleTo(Vector3 target, Vector3 from)
        {
            Vector3 direction = target - from;
            if (direction == Vector3.Zero)
                return Vector3.Zero;
            direction.Normalize();
            return new Vector3((float)Math.Asin(direction.Y), (float)Math.Atan2(-direction.X, -direction.Z), 0f);
        }
    }
}

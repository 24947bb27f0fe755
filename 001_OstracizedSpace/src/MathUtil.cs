using Microsoft.Xna.Framework;

namespace OstracizedSpace
{
    /// <summary>
    /// A static class library of typical Math functions
    /// </summary>
    public static class MathUtil
    {
        /// <summary>
        /// Create a world matrix from just a translation
        /// </summary>
        /// <param name="Translation">The world position to translate the matrix to</param>
        /// <returns>A translation only world matrix</returns>
        public static Matrix CreateWorldMatrix(Vector3 Translation)
        {
            return CreateWorldMatrix(Translation, Vector3.Zero);
        }

        /// <summary>
        /// Create a world matrix
        /// </summary>
        /// <param name="Translation">The world position to translate the matrix to</param>
        /// <param name="Rotation">The world rotation to rotate the matrix to</param>
        /// <returns>A world matrix that's been rotated and translated in world space</returns>
        public static Matrix CreateWorldMatrix(Vector3 Translation, Vector3 Rotation)
        {
            return CreateWorldMatrix(Translation, Rotation, Vector3.One);
        }

        /// <summary>
        /// Create a world matrix
        /// </summary>
        /// <param name="Translation">The world position to translate the matrix to</param>
        /// <param name="Rotation">The world rotation (Euler angles) to rotate the matrix to</param>
        /// <param name="Scale">The world scale to scale the matrix to, one being unchanged in scale</param>
        public static Matrix CreateWorldMatrix(Vector3 Translation, Vector3 Rotation, Vector3 Scale)
        {
            // XNA uses row vectors, so this scales first, then rotates, then translates. Rotation
            // holds pitch in X, yaw in Y and roll in Z.
            return Matrix.CreateScale(Scale) *
                Matrix.CreateFromYawPitchRoll(Rotation.Y, Rotation.X, Rotation.Z) *
                Matrix.CreateTranslation(Translation);
        }

        /// <summary>
        /// Convert a Vector3 rotation in Euler angles to a Matrix
        /// </summary>
        /// <param name="Rotation">A Vector3 rotation in Euler angles</param>
        /// <returns>A Matrix representing the rotation</returns>
        public static Matrix Vector3ToMatrix(Vector3 Rotation)
        {
            return Matrix.CreateFromYawPitchRoll(Rotation.Y, Rotation.X, Rotation.Z);
        }

        /// <summary>
        /// Converts a Rotation Matrix into the X, Y and Z parts of its quaternion
        /// </summary>
        /// <param name="Rotation">A Rotation Matrix</param>
        /// <returns>The X, Y and Z parts of the rotation quaternion</returns>
        public static Vector3 MatrixToVector3(Matrix Rotation)
        {
            Quaternion rot = Quaternion.CreateFromRotationMatrix(Rotation);
            // W is dropped, so the result is not Euler angles. Passing it to Vector3ToMatrix does
            // not restore the rotation.
            return new Vector3(rot.X, rot.Y, rot.Z);
        }

        public static Vector3 NewPositionOnCurve(Vector3 pos1, Vector3 pos2, Vector3 pos3, float t)
        {
            // Quadratic Bezier: t = 0 gives pos1 and t = 1 gives pos3. At t = 0.5 the result is
            // 0.25·pos1 + 0.5·pos2 + 0.25·pos3.
            return ((1 - t) * (1 - t) * pos1) + (2 * t * (1 - t) * pos2) + (t * t * pos3);
        }

        public static Vector3 NewPositionOnLine(Vector3 pos1, Vector3 pos2, float t)
        {
            // t is a distance, not a fraction, so the point lies t units from pos1 toward pos2 and
            // can pass beyond pos2.
            return pos1 + (Vector3.Normalize((pos2 - pos1)) * t);
        }

        public static Vector3 NewPositionInDirection(Vector3 originalPos, Vector3 direction, float t)
        {
            // direction is a target point, not a direction vector.
            return originalPos + (Vector3.Normalize((direction - originalPos)) * t);
        }


        public static float NewRotationOnCurve(Vector3 pos1, Vector3 pos2, Vector3 pos3, Vector3 currentPos, float t)
        {
            float rotation;
            Vector3 startPoint = NewPositionOnLine(pos1, pos2, t);
            Vector3 endPoint = NewPositionOnLine(pos2, pos3, t);


            // currentPos is dropped to pos1's height so that only the horizontal offset counts.
            float triY = Vector3.Distance(startPoint, new Vector3(currentPos.X, pos1.Y, currentPos.Z));
            float triX = Vector3.Distance(endPoint, new Vector3(currentPos.X, pos1.Y, currentPos.Z));
            rotation = (float)System.Math.Atan2(triY, triX);
            // The result works out to atan2 + (3.14 − 3π/4). Equal distances give atan2 = π/4 and
            // a result of about 1.57.
            rotation = -(MathHelper.Pi - MathHelper.PiOver4 - rotation);

            return 3.14f + rotation;
        }

    }
}

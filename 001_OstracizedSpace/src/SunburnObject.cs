namespace OstracizedSpace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using SynapseGaming.LightingSystem.Core;
    using SynapseGaming.LightingSystem.Rendering;

    /// <summary>
    /// Wraps a SunBurn SceneObject with position, rotation and scale fields; callers set those
    /// fields and then call UpdateWorld to rebuild the world matrix.
    /// </summary>
    public class SunburnObject
    {
        //The body of this object
        public SceneObject body;
        //CTOR
        public SunburnObject(Model model)
        {
            body = new SceneObject(model);
        }
        //Position
        public Vector3 position;
        /// <summary>
        /// Defaults to zero, so a caller that sets IsScaleAVector must also fill this in, or the
        /// world matrix collapses to a point.
        /// </summary>
        public Vector3 scales = Vector3.Zero;
        //Rotation
        public Vector3 rotation;
        public float scale = 1.0f;
        //Attributes for the BB updating
        public BoundingBox boundiBox;
        public BoundingBox BoundBox
        {
            get { return boundiBox; }
            set { boundiBox = value; }
        }
        public Vector3 bbSize;
        public bool IsScaleAVector;
        public bool inverseWorld;
        //Get the position
        public Vector3 GetPosition()
        {
            return body.World.Translation;
        }

        //Get the rotation
        public Vector3 GetRotation()
        {
            // Always zero; the rotation is not recovered from the world matrix, so use the
            // rotation field instead.
            return Vector3.Zero;
        }
        //Get The current BB
        public BoundingBox GetTheCurrentBB()
        {
            // Callers move the object (position += ...), ask for the box, and only then call
            // UpdateWorld, so the box is built from the position field as it stands and the
            // position is not read back from the world matrix.
            // The box is axis-aligned and centred on the position, and ignores rotation and
            // scale. For example, a bbSize of (2,4,2) at (10,0,5) gives a min of (9,-2,4) and a
            // max of (11,2,6).
            boundiBox = new BoundingBox(Vector3.Subtract(position, Vector3.Divide(bbSize, 2.0f)), Vector3.Add(position, Vector3.Divide(bbSize, 2.0f)));
            return boundiBox;
        }
        //Update The world
        public virtual void UpdateWorld()
        {
            // IsScaleAVector chooses between per-axis scales and the uniform scale.
            if (IsScaleAVector)
            {
                // inverseWorld reverses the rotation order to Z, X, Y, which gives a different
                // orientation whenever more than one axis is rotated.
                if (inverseWorld)
                {
                    body.World = Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateRotationX(rotation.X) * Matrix.CreateRotationY(rotation.Y) * Matrix.CreateScale(scales) *
                    Matrix.CreateTranslation(position);
                }
                else
                {
                    body.World = Matrix.CreateRotationY(rotation.Y) * Matrix.CreateRotationX(rotation.X) * Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateScale(scales) *
                    Matrix.CreateTranslation(position);
                }
            }
            else
            {
                if (inverseWorld)
                {
                    body.World = Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateRotationX(rotation.X) * Matrix.CreateRotationY(rotation.Y) * Matrix.CreateScale(scale) *
                    Matrix.CreateTranslation(position);
                }
                else
                {
                    body.World = Matrix.CreateRotationY(rotation.Y) * Matrix.CreateRotationX(rotation.X) * Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateScale(scale) *
                    Matrix.CreateTranslation(position);
                }
            }
        }
    }
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombominous
{
    /// <summary>
    /// A cube drawn from the inside with a cube texture, through its own effect. The effect takes
    /// World, View, Projection, CameraPosition and SkyBoxTexture.
    /// </summary>
    public class SkyBox
    {
        Model skyBoxModel;
        Effect skyBoxEffect;
        TextureCube skyBoxTexture;

        //Centre of the box and its edge length
        public Vector3 position;
        public float Size = 1.0f;

        public SkyBox(Model model, Effect effect, TextureCube texture, Vector3 pos)
        {
            skyBoxModel = model;
            skyBoxEffect = effect;
            skyBoxTexture = texture;
            position = pos;
        }

        /// <summary>
        /// Draws the box with the current camera. The caller sets the cull mode, since the faces
        /// are seen from inside.
        /// </summary>
        public void Draw()
        {
            Matrix world = Matrix.CreateScale(Size) * Matrix.CreateTranslation(position);

            foreach (ModelMesh mesh in skyBoxModel.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    part.Effect = skyBoxEffect;
                    part.Effect.Parameters["World"].SetValue(world);
                    part.Effect.Parameters["View"].SetValue(Camera.view);
                    part.Effect.Parameters["Projection"].SetValue(Camera.projection);
                    part.Effect.Parameters["CameraPosition"].SetValue(Camera.viewPosition);
                    part.Effect.Parameters["SkyBoxTexture"].SetValue(skyBoxTexture);
                }
                mesh.Draw();
            }
        }
    }
}

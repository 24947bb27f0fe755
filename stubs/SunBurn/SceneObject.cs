// Stand-in for the SunBurn engine's SceneObject (SynapseGaming.LightingSystem.Rendering):
// keeps what is set and reads it back exactly, draws nothing.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SynapseGaming.LightingSystem.Core;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class SceneObject
    {
        public Model Model;
        public ObjectVisibility Visibility = ObjectVisibility.RenderedAndCastShadows;
        public UpdateType UpdateType = UpdateType.Automatic;
        public Matrix World = Matrix.Identity;

        public SceneObject(Model model)
        {
            Model = model;
        }
    }
}

// Stand-in for the SunBurn engine's Avatar (SynapseGaming.LightingSystem.Rendering): an Xbox avatar as a
// scene object. Keeps what is set, draws nothing.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using SynapseGaming.LightingSystem.Core;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class Avatar
    {
        public Avatar(AvatarRenderer renderer, AvatarDescription description)
        {
            Renderer = renderer;
            Description = description;
            World = Matrix.Identity;
        }

        public AvatarRenderer Renderer { get; private set; }

        public AvatarDescription Description { get; private set; }

        public Matrix World { get; set; }

        public ObjectVisibility Visibility { get; set; }

        // The animation last applied; it is not played here (the caller updates it).
        public IAvatarAnimation Animation { get; private set; }

        public void ApplyAnimation(IAvatarAnimation animation)
        {
            Animation = animation;
        }
    }
}

// Stand-in for the SunBurn engine's SceneState (SynapseGaming.LightingSystem.Core):
// frame timing for the renderer; nothing is drawn, so the frame calls do nothing.
using Microsoft.Xna.Framework;
using SynapseGaming.LightingSystem.Rendering;

namespace SynapseGaming.LightingSystem.Core
{
    public class SceneState
    {
        public void BeginFrameRendering(Matrix view, Matrix projection, GameTime gameTime,
            SceneEnvironment environment, FrameBuffers frameBuffers, bool renderingToScreen)
        {
        }

        public void EndFrameRendering()
        {
        }
    }
}

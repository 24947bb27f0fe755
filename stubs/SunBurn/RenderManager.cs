// Stand-in for the SunBurn engine's render manager (SynapseGaming.LightingSystem.Rendering): draws no scene,
// but covers the frame where the real renderer would: Render clears the back buffer to one plain colour,
// through the graphics device of the services that SunBurnCoreSystem is given.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SynapseGaming.LightingSystem.Core;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class RenderManager
    {
        public void Render()
        {
            IGraphicsDeviceService graphics = (IGraphicsDeviceService)SunBurnCoreSystem.Instance.Services.GetService(typeof(IGraphicsDeviceService));
            graphics.GraphicsDevice.Clear(Color.Gray);
        }
    }
}

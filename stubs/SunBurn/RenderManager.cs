// Stand-in for the SunBurn engine's render manager (SynapseGaming.LightingSystem.Rendering): draws nothing.
namespace SynapseGaming.LightingSystem.Rendering
{
    public class RenderManager
    {
        public void Render()
        {
        }
    }
}

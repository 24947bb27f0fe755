// Stand-in for the SunBurn engine's Scene (SynapseGaming.LightingSystem.Rendering):
// an editor scene; the placeholder scenes are empty.
namespace SynapseGaming.LightingSystem.Rendering
{
    public class Scene
    {
    }
}

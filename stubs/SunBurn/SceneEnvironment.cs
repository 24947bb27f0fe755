// Stand-in for the SunBurn engine's SceneEnvironment (SynapseGaming.LightingSystem.Rendering):
// plain settings; only the visible distance (the far plane) is used.
namespace SynapseGaming.LightingSystem.Rendering
{
    public class SceneEnvironment
    {
        public float VisibleDistance;
    }
}

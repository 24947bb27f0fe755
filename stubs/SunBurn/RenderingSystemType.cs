// Stand-in for the SunBurn engine's RenderingSystemType (SynapseGaming.LightingSystem.Rendering).
namespace SynapseGaming.LightingSystem.Rendering
{
    public enum RenderingSystemType
    {
        Default
    }
}

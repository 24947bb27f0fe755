// Stand-in for the SunBurn engine's CollisionSystemType (SynapseGaming.LightingSystem.Core).
namespace SynapseGaming.LightingSystem.Core
{
    public enum CollisionSystemType
    {
        Default
    }
}

// Stand-in for the SunBurn engine's UpdateType (SynapseGaming.LightingSystem.Core).
namespace SynapseGaming.LightingSystem.Core
{
    public enum UpdateType
    {
        Automatic,
        Dynamic,
        Static
    }
}

// Stand-in for the SunBurn engine's DetailPreference (SynapseGaming.LightingSystem.Core).
namespace SynapseGaming.LightingSystem.Core
{
    public enum DetailPreference
    {
        Highest,
        High
    }
}

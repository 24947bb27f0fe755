// Stand-in for the SunBurn engine's ContentRepository (SynapseGaming.LightingSystem.Core): empty.
namespace SynapseGaming.LightingSystem.Core
{
    public class ContentRepository
    {
    }
}

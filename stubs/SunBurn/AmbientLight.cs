// Stand-in for the SunBurn engine's AmbientLight (SynapseGaming.LightingSystem.Lights): keeps what is set.
namespace SynapseGaming.LightingSystem.Lights
{
    public class AmbientLight : BaseLight
    {
    }
}

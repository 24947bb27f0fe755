// Stand-in for the SunBurn engine's DirectionalLight (SynapseGaming.LightingSystem.Lights): keeps what is set.
namespace SynapseGaming.LightingSystem.Lights
{
    public class DirectionalLight : BaseLight
    {
    }
}

// Stand-in for the SunBurn engine's PointLight (SynapseGaming.LightingSystem.Lights): keeps what is set.
using Microsoft.Xna.Framework;

namespace SynapseGaming.LightingSystem.Lights
{
    public class PointLight : BaseLight
    {
        public Vector3 Position;
        public float Radius;
    }
}

// Stand-in for the SunBurn engine's SpotLight (SynapseGaming.LightingSystem.Lights): a PointLight
// (callers cast it to one) with a direction and a cone angle; keeps what is set.
using Microsoft.Xna.Framework;

namespace SynapseGaming.LightingSystem.Lights
{
    public class SpotLight : PointLight
    {
        public Vector3 Direction;
        public float Angle;
    }
}

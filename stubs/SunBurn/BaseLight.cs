// Stand-in for what the SunBurn engine's lights share (SynapseGaming.LightingSystem.Lights):
// keeps what is set and reads it back, lights nothing.
using Microsoft.Xna.Framework;
using SynapseGaming.LightingSystem.Core;

namespace SynapseGaming.LightingSystem.Lights
{
    public abstract class BaseLight
    {
        public string Name;
        public Vector3 DiffuseColor = Vector3.One;
        public float Intensity = 1.0f;
        public bool Enabled = true;
        public UpdateType UpdateType = UpdateType.Automatic;
    }
}

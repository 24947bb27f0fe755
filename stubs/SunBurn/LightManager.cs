// Stand-in for the SunBurn engine's light manager (SynapseGaming.LightingSystem.Rendering):
// keeps the submitted lights and light rigs.
using System.Collections.Generic;
using SynapseGaming.LightingSystem.Lights;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class LightManager
    {
        public List<BaseLight> Lights = new List<BaseLight>();
        public List<Scene> LightRigs = new List<Scene>();

        public void Submit(BaseLight light)
        {
            Lights.Add(light);
        }

        public void Submit(Scene lightRig)
        {
            LightRigs.Add(lightRig);
        }
    }
}

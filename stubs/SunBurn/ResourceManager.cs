// Stand-in for the SunBurn engine's resource manager (SynapseGaming.LightingSystem.Rendering):
// keeps the objects whose ownership it is given.
using System.Collections.Generic;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class ResourceManager
    {
        public List<object> OwnedResources = new List<object>();

        public void AssignOwnership(object resource)
        {
            OwnedResources.Add(resource);
        }
    }
}

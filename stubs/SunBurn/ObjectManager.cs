// Stand-in for the SunBurn engine's object manager (SynapseGaming.LightingSystem.Rendering):
// keeps the submitted scene objects.
using System.Collections.Generic;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class ObjectManager
    {
        public List<SceneObject> Objects = new List<SceneObject>();

        public void Submit(SceneObject sceneObject)
        {
            Objects.Add(sceneObject);
        }
    }
}

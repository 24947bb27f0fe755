// Stand-in reader for the SunBurn engine's Scene content: the placeholder xnb body is empty.
using Microsoft.Xna.Framework.Content;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class SceneReader : ContentTypeReader<Scene>
    {
        protected override Scene Read(ContentReader input, Scene existingInstance)
        {
            return new Scene();
        }
    }
}

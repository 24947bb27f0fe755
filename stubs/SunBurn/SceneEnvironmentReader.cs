// Stand-in reader for the SunBurn engine's SceneEnvironment content: body is Single VisibleDistance.
using Microsoft.Xna.Framework.Content;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class SceneEnvironmentReader : ContentTypeReader<SceneEnvironment>
    {
        protected override SceneEnvironment Read(ContentReader input, SceneEnvironment existingInstance)
        {
            SceneEnvironment environment = existingInstance ?? new SceneEnvironment();
            environment.VisibleDistance = input.ReadSingle();
            return environment;
        }
    }
}

// Stand-in reader for the SunBurn engine's ContentRepository content: the placeholder xnb body is empty.
using Microsoft.Xna.Framework.Content;

namespace SynapseGaming.LightingSystem.Core
{
    public class ContentRepositoryReader : ContentTypeReader<ContentRepository>
    {
        protected override ContentRepository Read(ContentReader input, ContentRepository existingInstance)
        {
            return new ContentRepository();
        }
    }
}

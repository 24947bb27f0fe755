// Stand-in for the SunBurn engine's avatar manager (SynapseGaming.LightingSystem.Rendering):
// keeps the submitted avatars until they are removed.
using System.Collections.Generic;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class AvatarManager
    {
        public List<Avatar> Avatars = new List<Avatar>();

        public void Submit(Avatar avatar)
        {
            Avatars.Add(avatar);
        }

        public void Remove(Avatar avatar)
        {
            Avatars.Remove(avatar);
        }
    }
}

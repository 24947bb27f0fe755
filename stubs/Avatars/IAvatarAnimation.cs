// Stand-in for XNA's IAvatarAnimation (Microsoft.Xna.Framework.GamerServices): an avatar animation
// with a play position and a pose of AvatarRenderer.BoneCount bone transforms.
using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public interface IAvatarAnimation
    {
        ReadOnlyCollection<Matrix> BoneTransforms { get; }

        TimeSpan CurrentPosition { get; set; }

        TimeSpan Length { get; }

        void Update(TimeSpan elapsedAnimationTime, bool loop);
    }
}

// Stand-in for the custom avatar animation sample's Keyframe (AvatarCustomAnimation): one bone's
// transform at one time. The placeholder clips hold none.
using System;
using Microsoft.Xna.Framework;

namespace AvatarCustomAnimation
{
    public class Keyframe
    {
        public int Bone;
        public TimeSpan Time;
        public Matrix Transform;
    }
}

// Stand-in for the custom avatar animation sample's CustomAvatarAnimationData (AvatarCustomAnimation):
// a clip loaded from content, with its name, length and keyframes.
using System;
using System.Collections.Generic;

namespace AvatarCustomAnimation
{
    public class CustomAvatarAnimationData
    {
        public string Name { get; set; }

        public TimeSpan Length { get; set; }

        public List<Keyframe> Keyframes { get; set; }

        public List<ExpressionKeyframe> ExpressionKeyframes { get; set; }
    }
}

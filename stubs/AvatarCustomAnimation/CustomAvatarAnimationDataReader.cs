// Stand-in for the custom avatar animation sample's content reader (AvatarCustomAnimation). Reads the
// placeholder xnb body: String name, Int64 length in ticks. Placeholders hold no keyframes.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;

namespace AvatarCustomAnimation
{
    public class CustomAvatarAnimationDataReader : ContentTypeReader<CustomAvatarAnimationData>
    {
        protected override CustomAvatarAnimationData Read(ContentReader input, CustomAvatarAnimationData existingInstance)
        {
            CustomAvatarAnimationData data = new CustomAvatarAnimationData();
            data.Name = input.ReadString();
            data.Length = new TimeSpan(input.ReadInt64());
            data.Keyframes = new List<Keyframe>();
            data.ExpressionKeyframes = new List<ExpressionKeyframe>();
            return data;
        }
    }
}

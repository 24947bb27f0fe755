// Stand-in reader for SgMotion's SkinnedModel content: Int32 clip count, then per clip
// a String name and a Double duration in seconds.
using System;
using Microsoft.Xna.Framework.Content;
using XNAnimation;

namespace SgMotion
{
    public class SkinnedModelReader : ContentTypeReader<SkinnedModel>
    {
        protected override SkinnedModel Read(ContentReader input, SkinnedModel existingInstance)
        {
            SkinnedModel model = new SkinnedModel();
            int count = input.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string name = input.ReadString();
                double seconds = input.ReadDouble();
                model.AnimationClips[name] = new AnimationClip(name, TimeSpan.FromSeconds(seconds));
            }
            return model;
        }
    }
}

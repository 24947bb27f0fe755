// Stand-in for SgMotion's SkinnedModel: the model's animation clips by name.
using System.Collections.Generic;
using XNAnimation;

namespace SgMotion
{
    public class SkinnedModel
    {
        public Dictionary<string, AnimationClip> AnimationClips = new Dictionary<string, AnimationClip>();
    }
}

// Stand-in for XNAnimation's AnimationClip: a named clip with a duration, no keyframes.
using System;

namespace XNAnimation
{
    public class AnimationClip
    {
        public string Name { get; private set; }
        public TimeSpan Duration { get; private set; }

        public AnimationClip(string name, TimeSpan duration)
        {
            Name = name;
            Duration = duration;
        }
    }
}

// Stand-in for XNAnimation's AnimationController: plays one clip of a SkinnedModel, advancing
// its time on Update and looping or holding at the end. The clips have no keyframes, so
// there are no bone transforms to compute.
using System;
using Microsoft.Xna.Framework;
using SgMotion;

namespace XNAnimation.Controllers
{
    public class AnimationController
    {
        private AnimationClip animationClip;
        private TimeSpan time;
        private bool hasFinished;

        public AnimationController(SkinnedModel model)
        {
            LoopEnabled = true;
        }

        public bool LoopEnabled { get; set; }

        public AnimationClip AnimationClip
        {
            get { return animationClip; }
        }

        public TimeSpan Time
        {
            get { return time; }
        }

        public void StartClip(AnimationClip clip)
        {
            animationClip = clip;
            time = TimeSpan.Zero;
            hasFinished = false;
        }

        public void CrossFade(AnimationClip clip, TimeSpan fadeTime)
        {
            StartClip(clip);
        }

        public void Update(TimeSpan elapsedTime, Matrix parent)
        {
            if (animationClip == null || hasFinished)
            {
                return;
            }

            time += elapsedTime;
            TimeSpan duration = animationClip.Duration;
            if (time < duration)
            {
                return;
            }

            if (LoopEnabled)
            {
                time = duration > TimeSpan.Zero ? TimeSpan.FromTicks(time.Ticks % duration.Ticks) : TimeSpan.Zero;
            }
            else
            {
                time = duration;
                hasFinished = true;
            }
        }
    }
}

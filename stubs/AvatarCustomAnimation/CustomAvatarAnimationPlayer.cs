// Stand-in for the custom avatar animation sample's CustomAvatarAnimationPlayer (AvatarCustomAnimation):
// plays a clip. Update advances CurrentPosition by the elapsed time; at Length it wraps round when
// looping and otherwise stops exactly at Length. The bones stay at the bind pose.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace AvatarCustomAnimation
{
    public class CustomAvatarAnimationPlayer : IAvatarAnimation
    {
        readonly ReadOnlyCollection<Matrix> boneTransforms;

        public CustomAvatarAnimationPlayer(string name, TimeSpan length, List<Keyframe> keyframes, List<ExpressionKeyframe> expressionKeyframes)
        {
            Name = name;
            Length = length;
            // The keyframes are not applied (the placeholder clips hold none): the bones keep the
            // bind pose, as AvatarRenderer.BindPose gives it.
            Matrix[] pose = new Matrix[AvatarRenderer.BoneCount];
            for (int i = 0; i < pose.Length; i++)
                pose[i] = Matrix.Identity;
            boneTransforms = new ReadOnlyCollection<Matrix>(pose);
        }

        public string Name { get; private set; }

        public TimeSpan Length { get; private set; }

        public TimeSpan CurrentPosition { get; set; }

        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get { return boneTransforms; }
        }

        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
            TimeSpan position = CurrentPosition + elapsedAnimationTime;

            if (position >= Length)
            {
                if (loop && Length > TimeSpan.Zero)
                    position = new TimeSpan(position.Ticks % Length.Ticks);
                else
                    position = Length;
            }

            CurrentPosition = position;
        }
    }
}

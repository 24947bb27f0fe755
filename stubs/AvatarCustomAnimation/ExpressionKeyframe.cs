// Stand-in for the custom avatar animation sample's ExpressionKeyframe (AvatarCustomAnimation): a
// facial expression change at one time. The placeholder clips hold none, so it keeps only the time.
using System;

namespace AvatarCustomAnimation
{
    public class ExpressionKeyframe
    {
        public TimeSpan Time;
    }
}

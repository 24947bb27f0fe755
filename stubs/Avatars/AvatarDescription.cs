// Stand-in for XNA's AvatarDescription (Microsoft.Xna.Framework.GamerServices): an Xbox avatar's looks.
// It holds no looks; a random one is valid, and so is a signed-in gamer's.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class AvatarDescription
    {
        public bool IsValid { get; private set; }

        public static AvatarDescription CreateRandom()
        {
            AvatarDescription description = new AvatarDescription();
            description.IsValid = true;
            return description;
        }

        // Answers at once: the callback runs before this returns.
        public static IAsyncResult BeginGetFromGamer(Gamer gamer, AsyncCallback callback, object state)
        {
            AvatarDescription description = new AvatarDescription();
            description.IsValid = gamer != null;

            GuideAsyncResult result = new GuideAsyncResult(state, description);
            if (callback != null)
                callback(result);
            return result;
        }

        public static AvatarDescription EndGetFromGamer(IAsyncResult result)
        {
            return (AvatarDescription)((GuideAsyncResult)result).Result;
        }
    }
}

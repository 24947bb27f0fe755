// Stand-in for XNA's SignedInGamer (Microsoft.Xna.Framework.GamerServices): a profile signed in on a
// pad. None is ever created, since nobody signs in.
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class SignedInGamer : Gamer
    {
        internal SignedInGamer()
        {
            GameDefaults = new GameDefaults();
        }

        public PlayerIndex PlayerIndex { get; internal set; }

        public GameDefaults GameDefaults { get; internal set; }
    }
}

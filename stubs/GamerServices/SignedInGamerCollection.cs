// Stand-in for XNA's SignedInGamerCollection (Microsoft.Xna.Framework.GamerServices): the profile on
// each pad. Every slot is empty (null), since nobody signs in.
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        internal SignedInGamerCollection()
        {
        }

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
        }
    }
}

// Stand-in for XNA's Gamer (Microsoft.Xna.Framework.GamerServices): a profile. Nobody is signed in.
namespace Microsoft.Xna.Framework.GamerServices
{
    public abstract class Gamer
    {
        static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        public string Gamertag { get; internal set; }
    }
}

// Stand-in for XNA's GameDefaults (Microsoft.Xna.Framework.GamerServices): a profile's game settings.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GameDefaults
    {
        public bool InvertYAxis { get; internal set; }
    }
}

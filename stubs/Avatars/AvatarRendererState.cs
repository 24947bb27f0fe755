// Stand-in for XNA's AvatarRendererState (Microsoft.Xna.Framework.GamerServices).
namespace Microsoft.Xna.Framework.GamerServices
{
    public enum AvatarRendererState
    {
        Loading,
        Ready,
        Unavailable
    }
}

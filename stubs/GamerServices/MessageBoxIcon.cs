// Stand-in for XNA's MessageBoxIcon (Microsoft.Xna.Framework.GamerServices).
namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        None,
        Error,
        Warning,
        Alert
    }
}

using Microsoft.Xna.Framework;

namespace Zombominous
{
    /// <summary>
    /// An area of a floor, the box between its lower and upper corners. A struct, since it is
    /// filled field by field without new.
    /// </summary>
    public struct AreaPair
    {
        public Vector3 lowerVec;
        public Vector3 upperVec;
    }
}

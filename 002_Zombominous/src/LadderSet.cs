using Microsoft.Xna.Framework;

namespace Zombominous
{
    /// <summary>
    /// One ladder: it runs from ladderStart at the floor below to ladderEnd at the floor above.
    /// IsItFrontOne marks the ladders that start on the low-z side and run toward +z. A struct,
    /// since the ladder arrays are filled field by field without new.
    /// </summary>
    public struct LadderSet
    {
        public Vector3 ladderStart;
        public Vector3 ladderEnd;
        public bool IsItFrontOne;
    }
}

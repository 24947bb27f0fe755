// Stand-in for DPSF's Position3D: the emitter's position, kept as set.
using Microsoft.Xna.Framework;

namespace DPSF
{
    public class Position3D
    {
        public Vector3 Position;
    }
}

// Stand-in for the DPSF demo SmokeParticleSystem: keeps what callers set, draws nothing.
using Microsoft.Xna.Framework;

namespace DPSF.ParticleSystems
{
    public class SmokeParticleSystem : DefaultParticleSystem
    {
        public SmokeParticleSystem(Game game) : base(game)
        {
        }
    }
}

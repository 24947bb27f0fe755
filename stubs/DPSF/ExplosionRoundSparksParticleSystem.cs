// Stand-in for the DPSF demo ExplosionRoundSparksParticleSystem: keeps what callers set, draws nothing.
using Microsoft.Xna.Framework;

namespace DPSF.ParticleSystems
{
    public class ExplosionRoundSparksParticleSystem : DefaultParticleSystem
    {
        public ExplosionRoundSparksParticleSystem(Game game) : base(game)
        {
        }
    }
}

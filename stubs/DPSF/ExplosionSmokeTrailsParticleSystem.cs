// Stand-in for the DPSF demo ExplosionSmokeTrailsParticleSystem: keeps what callers set, draws nothing.
using Microsoft.Xna.Framework;

namespace DPSF.ParticleSystems
{
    public class ExplosionSmokeTrailsParticleSystem : DefaultParticleSystem
    {
        public ExplosionSmokeTrailsParticleSystem(Game game) : base(game)
        {
        }
    }
}

// Stand-in for the DPSF demo ExplosionFlashParticleSystem: keeps what callers set, draws nothing.
using Microsoft.Xna.Framework;

namespace DPSF.ParticleSystems
{
    public class ExplosionFlashParticleSystem : DefaultParticleSystem
    {
        public ExplosionFlashParticleSystem(Game game) : base(game)
        {
        }
    }
}

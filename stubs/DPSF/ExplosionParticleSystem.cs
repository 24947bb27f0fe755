// Stand-in for the DPSF demo ExplosionParticleSystem: keeps its explosion settings, draws nothing.
using Microsoft.Xna.Framework;

namespace DPSF.ParticleSystems
{
    public class ExplosionParticleSystem : DefaultParticleSystem
    {
        public Color ExplosionColor;
        public int ExplosionParticleSize;
        public float AutoExplodeInterval;

        public ExplosionParticleSystem(Game game) : base(game)
        {
        }

        public void SetupToAutoExplodeEveryInterval(float intervalInSeconds)
        {
            AutoExplodeInterval = intervalInSeconds;
        }
    }
}

// Stand-in for the DPSF demo ExplosionDebrisParticleSystem: keeps its colour and intensity, draws nothing.
using Microsoft.Xna.Framework;

namespace DPSF.ParticleSystems
{
    public class ExplosionDebrisParticleSystem : DefaultParticleSystem
    {
        public Color ExplosionColor;
        public int ExplosionIntensity;

        public ExplosionDebrisParticleSystem(Game game) : base(game)
        {
        }

        public void ChangeExplosionColor(Color color)
        {
            ExplosionColor = color;
        }
    }
}

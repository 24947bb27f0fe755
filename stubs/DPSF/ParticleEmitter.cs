// Stand-in for DPSF's ParticleEmitter: keeps the emission settings callers set, emits nothing.
namespace DPSF
{
    public class ParticleEmitter
    {
        public Position3D PositionData = new Position3D();
        public int BurstParticles;
        public bool EmitParticlesAutomatically = true;
    }
}

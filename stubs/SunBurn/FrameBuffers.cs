// Stand-in for the SunBurn engine's FrameBuffers (SynapseGaming.LightingSystem.Rendering):
// keeps the detail settings it is made with, allocates nothing.
using SynapseGaming.LightingSystem.Core;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class FrameBuffers
    {
        public DetailPreference PreferredTargetFormat;
        public DetailPreference PreferredTargetMultiSampling;

        public FrameBuffers(DetailPreference targetFormat, DetailPreference multiSampling)
        {
            PreferredTargetFormat = targetFormat;
            PreferredTargetMultiSampling = multiSampling;
        }
    }
}

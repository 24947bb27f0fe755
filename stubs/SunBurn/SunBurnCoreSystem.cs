// Stand-in for the SunBurn engine's SunBurnCoreSystem (SynapseGaming.LightingSystem.Core):
// keeps the services and content it is given, loads nothing. The one made last is Instance, where the
// render manager finds the graphics device.
using System;
using Microsoft.Xna.Framework.Content;

namespace SynapseGaming.LightingSystem.Core
{
    public class SunBurnCoreSystem
    {
        public IServiceProvider Services;
        public ContentManager Content;
        public static SunBurnCoreSystem Instance;

        public SunBurnCoreSystem(IServiceProvider services, ContentManager content)
        {
            Services = services;
            Content = content;
            Instance = this;
        }

        public void Unload()
        {
        }
    }
}

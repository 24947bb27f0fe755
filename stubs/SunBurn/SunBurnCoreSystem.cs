// Stand-in for the SunBurn engine's SunBurnCoreSystem (SynapseGaming.LightingSystem.Core):
// keeps the services and content it is given, loads nothing.
using System;
using Microsoft.Xna.Framework.Content;

namespace SynapseGaming.LightingSystem.Core
{
    public class SunBurnCoreSystem
    {
        public IServiceProvider Services;
        public ContentManager Content;

        public SunBurnCoreSystem(IServiceProvider services, ContentManager content)
        {
            Services = services;
            Content = content;
        }

        public void Unload()
        {
        }
    }
}

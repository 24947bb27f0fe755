// Stand-in for the SunBurn engine's ObjectVisibility flags (SynapseGaming.LightingSystem.Core).
// Every value the games name; Hidden is None and the two "casts shadows" spellings are one value.
using System;

namespace SynapseGaming.LightingSystem.Core
{
    [Flags]
    public enum ObjectVisibility
    {
        None = 0,
        Hidden = None,
        Rendered = 1,
        CastShadows = 2,
        RenderedAndCastShadows = Rendered | CastShadows,
        RenderedAndCastsShadows = RenderedAndCastShadows,
        RenderedOnly = 4,
        LitOnly = 8,
        CastShadowsOnly = 16,
        Bounding = 32,
        Auto = 64,
        Visible = 128,
        MainCamera = 256,
        RenderedByCamera = 512,
        RenderShadowMap = 1024,
        Occluder = 2048
    }
}

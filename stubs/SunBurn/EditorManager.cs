// Stand-in for the SunBurn engine's in-game editor (SynapseGaming.LightingSystem.Rendering): never attached.
namespace SynapseGaming.LightingSystem.Rendering
{
    public class EditorManager
    {
        public bool EditorAttached;
    }
}

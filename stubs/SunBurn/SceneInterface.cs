// Stand-in for the SunBurn engine's SceneInterface (SynapseGaming.LightingSystem.Rendering):
// holds the managers and the submitted scenes; nothing is rendered.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SynapseGaming.LightingSystem.Core;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class SceneInterface
    {
        public ObjectManager ObjectManager;
        public LightManager LightManager;
        public AvatarManager AvatarManager;
        public ResourceManager ResourceManager;
        public RenderManager RenderManager;
        public EditorManager Editor;
        public bool ShowConsole;
        public List<Scene> Scenes = new List<Scene>();

        public void CreateDefaultManagers(RenderingSystemType renderingSystem, CollisionSystemType collisionSystem, bool useEditor)
        {
            ObjectManager = new ObjectManager();
            LightManager = new LightManager();
            AvatarManager = new AvatarManager();
            ResourceManager = new ResourceManager();
            RenderManager = new RenderManager();
            Editor = new EditorManager();
        }

        public void Submit(Scene scene)
        {
            Scenes.Add(scene);
        }

        /// <summary>
        /// Update, the frame calls and Unload do nothing in this stub, unlike SunBurn's
        /// SceneInterface, which updates and renders through its managers.
        /// </summary>
        public void Update(GameTime gameTime)
        {
        }

        public void BeginFrameRendering(SceneState state)
        {
        }

        public void EndFrameRendering()
        {
        }

        public void Unload()
        {
        }
    }
}

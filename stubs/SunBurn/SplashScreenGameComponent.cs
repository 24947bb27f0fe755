// Stand-in for the SunBurn engine's SplashScreenGameComponent (SynapseGaming.LightingSystem.Rendering):
// shows no splash; DisplayComplete becomes true once the component has updated.
using Microsoft.Xna.Framework;

namespace SynapseGaming.LightingSystem.Rendering
{
    public class SplashScreenGameComponent : GameComponent
    {
        public static bool DisplayComplete { get; private set; }

        public SplashScreenGameComponent(Game game) : base(game)
        {
            DisplayComplete = false;
        }

        public override void Update(GameTime gameTime)
        {
            DisplayComplete = true;
            base.Update(gameTime);
        }
    }
}

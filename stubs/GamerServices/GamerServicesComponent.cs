// Stand-in for XNA's GamerServicesComponent (Microsoft.Xna.Framework.GamerServices): each update
// closes the Guide's open message box and calls its callback.
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }

        public override void Update(GameTime gameTime)
        {
            Guide.Update();
            base.Update(gameTime);
        }
    }
}

using Microsoft.Xna.Framework.Graphics;

namespace Zombominous
{
    /// <summary>
    /// A zombie trap (a Z-bomb): its scene object, made from the model, and its own timer.
    /// </summary>
    public class ZombieTrap
    {
        public SunburnObject zTrap;
        public CheckTime localCheckTime;

        public ZombieTrap(Model model)
        {
            zTrap = new SunburnObject(model);
        }
    }
}

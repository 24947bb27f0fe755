/*
 * Describes one item in the shop: its picture and screen position, its selected and bought flags,
 * its bullet count, and its base and ammo prices. The constructor sets only the index, so every
 * other field keeps its default of null, zero or false until a caller fills it in.
 */
using XNAnimation;
using XNAnimation.Controllers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Lights;
using SynapseGaming.LightingSystem.Rendering;

namespace Zombominous
{
    public class ShoppingItem
    {
        public Texture2D shoppingScreenTex;
        public int IndexNumber;
        public int attackingZIndex;
        public bool IsSelected;
        public bool IsBought;
        public int totalBullets;
        public float BasePrice;
        public float AmmoPrice;
        public Vector2 position;

        public ShoppingItem(int Idex)
        {
            IndexNumber = Idex;
        }
    }
}

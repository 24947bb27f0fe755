/*
 * Holds the player's gun: its scene object, a bullet count that starts at 200, and a list of
 * bullets. The constructor sets nothing, so gun stays null until a caller assigns it.
 */
using System.Collections.Generic;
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
    public class PlayerGun
    {
        public SunburnObject gun;
        public int totalBullets = 200;
        public List<Bullet> lstBullets = new List<Bullet>();

        public PlayerGun()
        {

        }
    }
}

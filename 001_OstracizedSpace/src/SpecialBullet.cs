/*
 * Holds one special bullet. The constructor wraps the given model as the bullet's body, and the
 * list of Bullet objects starts empty. Its fields match UmbrellaBullet exactly; only the
 * constructor's parameter name differs.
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

namespace OstracizedSpace
{
    public class SpecialBullet
    {
        public bool IsActive;
        public Vector3 startPos;
        /// <summary>
        /// IsActive, startPos, distanceFromStart and bulletDirection are not set here, so they
        /// start false or zero.
        /// </summary>
        public float distanceFromStart;
        public Vector3 bulletDirection;
        public List<Bullet> lstSubBullets = new List<Bullet>();
        public SunburnObject bulletBody;

        public SpecialBullet(Model MainBulletBodyModel)
        {
            bulletBody = new SunburnObject(MainBulletBodyModel);
        }
    }
}

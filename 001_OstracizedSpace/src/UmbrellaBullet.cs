/*
 * Holds one umbrella bullet, with the same fields as SpecialBullet. The constructor wraps the
 * given model as its body, and the sub-bullet list starts empty.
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
    public class UmbrellaBullet
    {
        /// <summary>
        /// The remaining fields start false or zero, since nothing here sets them.
        /// </summary>
        public bool IsActive;
        public Vector3 startPos;
        public float distanceFromStart;
        public Vector3 bulletDirection;
        /// <summary>
        /// Created with the object, so code can add to it right away without a null check.
        /// </summary>
        public List<Bullet> lstSubBullets = new List<Bullet>();
        public SunburnObject bulletBody;

        public UmbrellaBullet(Model UmbBulletBodyModel)
        {
            bulletBody = new SunburnObject(UmbBulletBodyModel);
        }
    }
}

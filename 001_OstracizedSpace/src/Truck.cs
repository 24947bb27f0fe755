/*
 * Holds one truck's state. The constructor wraps the truck model and a fire effect model in
 * SunburnObjects. The CheckTime and the bullet list are created inline, so neither is null on a
 * new instance.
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
    public class Truck
    {
        public SunburnObject realTruck;
        public SunburnObject fireEffect;
        /// <summary>
        /// Health, the flags, distanceFromPrincess and mainPrincessTargetPosition are not set by
        /// the constructor. A new truck starts with 0 health, IsAlive false and a zero target
        /// position.
        /// </summary>
        public float Health;
        public bool IsAlive;
        public bool IsStartedFromLeft;
        public bool IsReachedNearPrincess;
        public float distanceFromPrincess;
        public CheckTime FireCT = new CheckTime();
        public bool IsItBurning;
        public Vector3 mainPrincessTargetPosition;
        public List<Bullet> truckBullets = new List<Bullet>();

        public Truck(Model truckModel, Model fireEffectModel)
        {
            realTruck = new SunburnObject(truckModel);
            fireEffect = new SunburnObject(fireEffectModel);
        }
    }
}

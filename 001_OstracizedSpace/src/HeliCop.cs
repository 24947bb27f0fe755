/*
 * Holds the state of a regular helicopter as public fields, with no behaviour of its own. The
 * constructor wraps the body, the two propeller models and the fire effect model in
 * SunburnObjects, and outside code sets and reads every other field. Its fields match BossHeliCop,
 * minus the protection effects and super-protection fields. Its front propeller offset is 21.5 on
 * Z rather than 40.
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
    public class HeliCop
    {
        public SunburnObject hCop;
        public SunburnObject topPropeller;
        public SunburnObject frontPropeller;
        public SunburnObject fireEff;
        public int MaxFuel = 3;
        public int Fuel = 300;
        public int Ammunition;
        public bool CanFireBullet;
        public CheckTime ammoCT = new CheckTime();
        public Vector3 startPosition;
        public Vector3 targetPosition;
        public Vector3 forwardDirection;
        public Vector3 reverseDirection;
        public Vector3 frontPropOffset = new Vector3(0, 0, 21.5f);
        public Vector3 speed = new Vector3(0, 0.2f, 0);
        public Vector3 heliRot = new Vector3(0, 0.1f, 0f);
        public Vector3 topPropRotSpeed = new Vector3(0, 0.2f, 0);
        public Vector3 frontPropRotSpeed = new Vector3(0, 0.1f, 0);
        /// <summary>
        /// Health, IsAlive and the other flags are not set in the constructor, so a new helicopter
        /// starts with 0 health and IsAlive false.
        /// </summary>
        public float Health;
        public bool IsAlive;
        public bool IsItMovingForward;
        public bool IsItCollapsing;
        public bool IsItRotatingLeft;
        public bool IsCvlPickupDone;
        public CheckTime hCopCT = new CheckTime();
        public CheckTime hCopBulletCT = new CheckTime();
        public Vector3 collapsingStartVec;
        public int randomCollapseRot;
        /// <summary>
        /// Starts empty with each instance and is not null unless outside code replaces it.
        /// </summary>
        public List<Bullet> ammoBullets = new List<Bullet>();

        public HeliCop(Model localH, Model localTP, Model localFP, Model localFEM)
        {
            hCop = new SunburnObject(localH);
            topPropeller = new SunburnObject(localTP);
            frontPropeller = new SunburnObject(localFP);
            fireEff = new SunburnObject(localFEM);
        }
    }
}

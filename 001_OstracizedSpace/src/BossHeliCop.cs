/*
 * Holds the state of a boss helicopter as public fields, with no behaviour of its own. The
 * constructor wraps each of six models in its own SunburnObject, and outside code reads and writes
 * every other field. It carries the same fields as HeliCop, plus two protection-effect objects and
 * a super-protection flag and counter. Its front propeller offset is 40 on Z, where HeliCop uses
 * 21.5.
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
    public class BossHeliCop
    {
        public SunburnObject hCop;
        public SunburnObject topPropeller;
        public SunburnObject frontPropeller;
        public SunburnObject fireEff;
        public SunburnObject protectEff1;
        public SunburnObject protectEff2;
        public int MaxFuel = 3;
        public int Fuel = 300;
        /// <summary>
        /// Ammunition, Health and the flags below are not set here. A new instance starts with 0
        /// ammunition, 0 health and IsAlive false until outside code sets them.
        /// </summary>
        public int Ammunition;
        public bool CanFireBullet;
        public CheckTime ammoCT = new CheckTime();
        public Vector3 startPosition;
        public Vector3 targetPosition;
        public Vector3 forwardDirection;
        public Vector3 reverseDirection;
        public Vector3 frontPropOffset = new Vector3(0, 0, 40f);
        /// <summary>
        /// Only the Y component of each of these four vectors is non-zero.
        /// </summary>
        public Vector3 speed = new Vector3(0, 0.2f, 0);
        public Vector3 heliRot = new Vector3(0, 0.1f, 0f);
        public Vector3 topPropRotSpeed = new Vector3(0, 0.2f, 0);
        public Vector3 frontPropRotSpeed = new Vector3(0, 0.1f, 0);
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
        /// Created empty along with the object, so it is not null unless outside code replaces it.
        /// </summary>
        public List<Bullet> ammoBullets = new List<Bullet>();
        public bool IsSuperProtectionOn;
        public int SuperProtectionCounter;

        public BossHeliCop(Model localH, Model localTP, Model localFP, Model localFEM, Model localProtModel1, Model localProtModel2)
        {
            hCop = new SunburnObject(localH);
            topPropeller = new SunburnObject(localTP);
            frontPropeller = new SunburnObject(localFP);
            fireEff = new SunburnObject(localFEM);
            protectEff1 = new SunburnObject(localProtModel1);
            protectEff2 = new SunburnObject(localProtModel2);
        }
    }
}

/*
 * Plain data for one shot: an active flag, start and end points, a distance, a ray, a body and a
 * box; it has no behaviour of its own, so whatever fires, moves or tests a bullet sets these
 * fields.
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
    public class Bullet
    {
        public bool IsActive;
        public Vector3 startPos;
        public Vector3 endingPos;
        public int attackingZIndex;
        public float distanceFromStart;
        public Ray bulletRay;
        public SunburnObject bulletBody;
        public BoundingBox boundBB;
    }
}

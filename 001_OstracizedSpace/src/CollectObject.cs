/*
 * Wraps one model in a SunburnObject for a collectable item, alongside a CheckTime reference.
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

namespace OstracizedSpace
{
    public class CollectObject
    {
        public SunburnObject collectItem;
        /// <summary>
        /// Unlike the CheckTime fields in the other classes here, this one is not created inline or
        /// by the constructor, so it is null until assigned.
        /// </summary>
        public CheckTime coolectCT;

        public CollectObject(Model localModel)
        {
            collectItem = new SunburnObject(localModel);
        }
    }
}

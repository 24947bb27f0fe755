/*
 * Groups eight building models in one object. The constructor wraps each model in its own
 * SunburnObject in argument order, so RealBuilding1 comes from buildingModel1 and RealBuilding8
 * from buildingModel8. No method here picks between them.
 */
using System;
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
    public class Building
    {
        /// <summary>
        /// Not set by the constructor, so it starts at 0 until outside code assigns it.
        /// </summary>
        public int Type;
        public SunburnObject RealBuilding1;
        public SunburnObject RealBuilding2;
        public SunburnObject RealBuilding3;
        public SunburnObject RealBuilding4;
        public SunburnObject RealBuilding5;
        public SunburnObject RealBuilding6;
        public SunburnObject RealBuilding7;
        public SunburnObject RealBuilding8;

        /// <summary>
        /// All eight models must be supplied at once. After construction, the only way to swap one
        /// is to assign the public field directly.
        /// </summary>
        public Building(Model buildingModel1, Model buildingModel2, Model buildingModel3, Model buildingModel4, Model buildingModel5, Model buildingModel6, Model buildingModel7, Model buildingModel8)
        {
            RealBuilding1 = new SunburnObject(buildingModel1);
            RealBuilding2 = new SunburnObject(buildingModel2);
            RealBuilding3 = new SunburnObject(buildingModel3);
            RealBuilding4 = new SunburnObject(buildingModel4);
            RealBuilding5 = new SunburnObject(buildingModel5);
            RealBuilding6 = new SunburnObject(buildingModel6);
            RealBuilding7 = new SunburnObject(buildingModel7);
            RealBuilding8 = new SunburnObject(buildingModel8);
        }
    }
}

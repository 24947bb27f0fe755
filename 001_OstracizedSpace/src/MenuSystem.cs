/*
 * Holds a list of menu screens and a default background texture. Screens are added in call order,
 * using either that shared texture or one passed in with each call. The list and SelectionSound
 * are public, so other code reads them directly.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;
using Microsoft.Xna.Framework.GamerServices;


namespace OstracizedSpace
{
    public class MenuSystem
    {
        Texture2D GameBackGroundImage;
        /// <summary>
        /// Empty until set from outside.
        /// </summary>
        public string SelectionSound = string.Empty;

        public MenuSystem(Texture2D backGrndImg)
        {
            GameBackGroundImage = backGrndImg; 
        }

        /// <summary>
        /// Entries keep the order of AddMenuScreen calls. A screen's ScreenNumber is stored in the
        /// screen itself and does not have to match its list index.
        /// </summary>
        public List<MenuScreene> MenuScreenList = new List<MenuScreene>(); // list of MenuScreene objects

        /// <summary>
        /// Uses the background given to the constructor.
        /// </summary>
        public void AddMenuScreen(int ScreenNumber, int NumScrnItems)
        {
            MenuScreenList.Add(new MenuScreene(GameBackGroundImage, ScreenNumber, NumScrnItems));
        }

        //method to add another screen with options
        public void AddMenuScreen(Texture2D backGrndImage, int ScreenNum, int NumberOfScrItems)
        {
            MenuScreenList.Add(new MenuScreene(backGrndImage, ScreenNum, NumberOfScrItems));
        }

        internal void MenuInput()
        {
           
        }

        public void UpdateMenu()
        {
           
        }
    }
}

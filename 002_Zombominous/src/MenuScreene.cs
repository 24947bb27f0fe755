using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Zombominous
{
    /// <summary>
    /// One menu screen: a background and its buttons in the order they were added. The
    /// constructor takes (background, screen number, number of items), the order
    /// MenuSystem.AddMenuScreen(Texture2D, int, int) passes them in; the number of items is only
    /// the expected count, the list grows with AddMenuItem.
    /// </summary>
    public class MenuScreene
    {
        public Texture2D backgroundImage;
        public int ScreenNumber;
        public int NumberOfItems;

        public List<MenuItem> lstMenuItems = new List<MenuItem>();

        //A screen with no next screen can only go back, to PreviousScreenNumber
        public bool NoNextScreenPresent;
        public int PreviousScreenNumber;

        public MenuScreene(Texture2D background, int screenNumber, int numberOfItems)
        {
            backgroundImage = background;
            ScreenNumber = screenNumber;
            NumberOfItems = numberOfItems;
        }

        /// <summary>
        /// Appends a button; it is reached as lstMenuItems[n], n being the order of the calls.
        /// </summary>
        public void AddMenuItem(string label, int nextScreen, int prevScreen)
        {
            lstMenuItems.Add(new MenuItem(label, nextScreen, prevScreen));
        }

        /// <summary>
        /// Removes the button at the index when there is one; an index past the end removes
        /// nothing.
        /// </summary>
        public void RemoveMenuItem(int index)
        {
            if (index >= 0 && index < lstMenuItems.Count)
                lstMenuItems.RemoveAt(index);
        }
    }
}

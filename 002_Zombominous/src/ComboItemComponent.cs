/*
 * Holds the list of items in a combo menu and the current choice, which SelectNext and
 * SelectPrevious step through in a loop. Both the index and the selected item are kept in step
 * only by these two methods.
 */
namespace Zombominous
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class ComboItemComponent
    {
        #region COMBO MENU ITEM DATAMEMBERS
        private MenuItem selectedComboItem;  //The current index of the item at display
        public int selectedComboItemIndex;
        internal List<MenuItem> comboItems = new List<MenuItem>();  //List item for the combo menu items.
        
        public Texture2D backTexture;       //Background texture for the combo item 
        public float horizontalOffset;      //Horizontal Offset
        public float verticalOffset;        //Vertical Offset
        #endregion
        #region PROPERTIES
        public MenuItem SelectedComboItem
        {
            get
            {
                return selectedComboItem;
            }
            set
            {
                // Setting the item directly does not change selectedComboItemIndex, so the next
                // step starts from the old index.
                selectedComboItem = value;
            }
        }

        public List<MenuItem> ComboItems
        {
            get
            {
                return comboItems;
            }
            set
            {
                comboItems = value;
            }
        }
        #endregion
        #region PUBLIC METHOD
        internal void SelectNext()
        {
            // The index wraps around: with 3 items, index 2 becomes 3 and is reset to 0. With an
            // empty list the new index is out of range and the indexer throws.
            selectedComboItemIndex++;
            if (selectedComboItemIndex == ComboItems.Count)
            {
                selectedComboItemIndex = 0;
            }
            selectedComboItem = ComboItems[selectedComboItemIndex];
        }

        internal void SelectPrevious()
        {
            // Stepping back from index 0 gives -1, which wraps to Count - 1. For example, with 3
            // items the index becomes 2.
            selectedComboItemIndex--;
            if (selectedComboItemIndex == -1)
            {
                selectedComboItemIndex = ComboItems.Count - 1;
            }
            selectedComboItem = ComboItems[selectedComboItemIndex];
        }
        #endregion
    }
}

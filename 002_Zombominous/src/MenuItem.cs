using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombominous
{
    /// <summary>
    /// One button of a menu screen. NextScreenNumber is the screen A leads to and
    /// PrevScreenNumber the screen B leads back to; 100 and 200 respectively mean "stay".
    /// </summary>
    public class MenuItem
    {
        public string Label;
        public int NextScreenNumber;
        public int PrevScreenNumber;

        //Plain and selected textures, and where they are drawn
        public Texture2D ItemTexure;
        public Texture2D ItemTextureSel;
        public Vector2 position;

        public bool IsLocked;

        //An on/off sub-item drawn beside the button
        public bool IsHavingSubItem;
        public bool IsSubItemOn;
        public Texture2D SubItemOnTex;
        public Texture2D SubItemOffTex;

        public MenuItem(string label, int nextScreenNumber, int prevScreenNumber)
        {
            Label = label;
            NextScreenNumber = nextScreenNumber;
            PrevScreenNumber = prevScreenNumber;
        }
    }
}

/*
 * Draw counts the frames drawn, and Update turns that count into frames per second.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombominous
{
    /// <summary>
    /// A FrameRateCounter class to display the current FPS
    /// </summary>
    public class FrameRateCounter
    {
       public int frameRate = 0;
        int frameCounter = 0;
        TimeSpan elapsedTime = TimeSpan.Zero;
        public FrameRateCounter()
        {
        }

        public void Update()
        {
            elapsedTime += Engine.globalUpdateTime.ElapsedGameTime;

            // Only the whole second is taken off, so the remainder carries over. For example, at
            // 1.016s frameRate takes the count and 0.016s is kept.
            if (elapsedTime > TimeSpan.FromSeconds(1))
            {
                elapsedTime -= TimeSpan.FromSeconds(1);
                frameRate = frameCounter;
                frameCounter = 0;
            }
        }

        public void Draw()
        {
            frameCounter++;
        }
    }
}

/*
 * Draws the on-screen text, markers and shop screen for this game through the shared
 * globalSpriteBatch, and also holds the avatar bone-to-world conversion, one-time asset
 * positioning, particle drawing and the camera view-matrix builders. The hint and level-start
 * methods are meant to be called repeatedly: each advances its own counter field and, when the
 * counter passes its limit, resets it and sets a flag on SceneEnv, which is the only signal that
 * the hint or effect has finished. The two level-start effects are chained: EffectCivilianInfoTex
 * sets IsLvlStartCvlTexEffectDisplayed when its slide ends, and only then does
 * EffectCivilianLocationTex run its two phases and clear that flag. The shop screen reads
 * selectedIndex, blinkEnabled and scale, which persist between calls.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Design;

#endregion

namespace Zombominous
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Game locations are shown as flashing texts.
        /// </summary>
        private void DrawCivilianLocAndTex()
        {
            // With one civilian only lstCivilians[0] is read, but the two-civilian branch also
            // indexes lstCivilians[1], so the list must hold at least two entries whenever
            // TwoCiviliansPresent is true.
            if (!SceneEnv.TwoCiviliansPresent)
            {
                if (SceneEnv.lstCivilians[0].IsHavingShield)
                {
                    // The int cast truncates health toward zero, so 57.9 is drawn as "57"; green
                    // marks a civilian with a shield, white one without.
                    globalSpriteBatch.DrawString(menuFont, "" + (int)SceneEnv.lstCivilians[0].Health, SceneEnv.civilianHealthVec2, Color.Green);
                }

                else
                {
                    globalSpriteBatch.DrawString(menuFont, "" + (int)SceneEnv.lstCivilians[0].Health, SceneEnv.civilianHealthVec2, Color.White);
                }

                // ZombieCheckBuildingNumberForLevel is indexed by currentLevel, so it needs an
                // entry for every level; a value of 1 picks texture A and any other value picks
                // texture B.
                if (SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel] == 1)
                {
                    globalSpriteBatch.Draw(SceneEnv.civilianLocationTextureA, SceneEnv.civilianLocVec, Color.White);
                }

                else
                {
                    globalSpriteBatch.Draw(SceneEnv.civilianLocationTextureB, SceneEnv.civilianLocVec, Color.White);
                }
                // Floor numbers are stored zero-based and drawn one-based: a stored 0 is shown as
                // "1".
                globalSpriteBatch.DrawString(menuFont, (SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel] + 1).ToString(), SceneEnv.civilianLocFloorVec, Color.White);

            }

            else
            {
                // Civilian 0 is drawn exactly as in the single-civilian case; the second civilian
                // only differs in using its own civilian1 position vectors.
                if (SceneEnv.lstCivilians[0].IsHavingShield)
                {
                    globalSpriteBatch.DrawString(menuFont, "" + (int)SceneEnv.lstCivilians[0].Health, SceneEnv.civilianHealthVec2, Color.Green);
                }

                else
                {
                    globalSpriteBatch.DrawString(menuFont, "" + (int)SceneEnv.lstCivilians[0].Health, SceneEnv.civilianHealthVec2, Color.White);
                }

                /// Second Civilian.
                if (SceneEnv.lstCivilians[1].IsHavingShield)
                {
                    globalSpriteBatch.DrawString(menuFont, "" + (int)SceneEnv.lstCivilians[1].Health, SceneEnv.civilian1HealthVec2, Color.Green);
                }

                else
                {
                    globalSpriteBatch.DrawString(menuFont, "" + (int)SceneEnv.lstCivilians[1].Health, SceneEnv.civilian1HealthVec2, Color.White);
                }

                /// Draw Building locations.
                if (SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel] == 1)
                {
                    // Both civilians read the same per-level building entry, so both markers
                    // always show the same texture, only at civilianLocVec and civilian1LocVec.
                    globalSpriteBatch.Draw(SceneEnv.civilianLocationTextureA, SceneEnv.civilianLocVec, Color.White);
                }

                else
                {
                    globalSpriteBatch.Draw(SceneEnv.civilianLocationTextureB, SceneEnv.civilianLocVec, Color.White);
                }

                /// Second Civilian.
                if (SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel] == 1)
                {
                    globalSpriteBatch.Draw(SceneEnv.civilianLocationTextureA, SceneEnv.civilian1LocVec, Color.White);
                }

                else
                {
                    globalSpriteBatch.Draw(SceneEnv.civilianLocationTextureB, SceneEnv.civilian1LocVec, Color.White);
                }


                /// Draw Floor numbers also w.r.t buildings for game main state.
                globalSpriteBatch.DrawString(menuFont, (SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel] + 1).ToString(), SceneEnv.civilianLocFloorVec, Color.White);
                // The second civilian also shows the level's single floor entry, so both floor
                // labels always show the same number.
                globalSpriteBatch.DrawString(menuFont, (SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel] + 1).ToString(), SceneEnv.civilian1LocFloorVec, Color.White);

            }
        }

        /// <summary>
        /// Civilian info is shown in the beginning of the level.
        /// </summary>
        private void DrawLvlStCivilianInfo()
        {
            /// Locations of Civilian in the Beginning for A and B.
            if (!SceneEnv.TwoCiviliansPresent)
            {
                // The block letter comes from the same building entry as the markers: 1 gives "A
                // Block", anything else "B Block".
                if (SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel] == 1)
                {
                    /// A Block.
                    globalSpriteBatch.DrawString(menuFont, "Civilian Location :", SceneEnv.civilMsgStartVec, Color.Yellow);
                    // A stored floor of 2 gives "A Block :  3 Floor"; it is drawn at
                    // civilMsgStartVecT, which EffectCivilianInfoTex moves on every call.
                    globalSpriteBatch.DrawString(menuFont, "A Block :  " + (SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel] + 1).ToString() + " Floor", SceneEnv.civilMsgStartVecT, Color.Yellow);

                }

                else
                {
                    globalSpriteBatch.DrawString(menuFont, "Civilian Location :", SceneEnv.civilMsgStartVec, Color.Yellow);
                    /// B Block.
                    globalSpriteBatch.DrawString(menuFont, "B Block :  " + (SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel] + 1).ToString() + " Floor", SceneEnv.civilMsgStartVecT, Color.Yellow);
                }
            }

            else
            {
                // The two-civilian branch differs from the one above only in the plural label
                // "Civilians Location :"; it still shows a single block and floor.
                if (SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel] == 1)
                {
                    /// A Block.
                    globalSpriteBatch.DrawString(menuFont, "Civilians Location :", SceneEnv.civilMsgStartVec, Color.Yellow);
                    globalSpriteBatch.DrawString(menuFont, "A Block :  " + (SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel] + 1).ToString() + " Floor", SceneEnv.civilMsgStartVecT, Color.Yellow);

                }

                else
                {
                    globalSpriteBatch.DrawString(menuFont, "Civilians Location :", SceneEnv.civilMsgStartVec, Color.Yellow);
                    /// B Block.
                    globalSpriteBatch.DrawString(menuFont, "B Block :  " + (SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel] + 1).ToString() + " Floor", SceneEnv.civilMsgStartVecT, Color.Yellow);
                }

            }
            
        }

        /// <summary>
        /// Hint education on extended climbing.
        /// </summary>
        private void DrawCraneClimbHint()
        {
            // Drawn once per call, so the hint stays on screen only as long as the caller keeps
            // calling this method.
            globalSpriteBatch.DrawString(menuFont, "Jump onto Crane and Climp Up", SceneEnv.craneMsgStartVec1, Color.HotPink);
            globalSpriteBatch.DrawString(menuFont, "To reach the top floors in time", SceneEnv.craneMsgStartVec2, Color.HotPink);
            // craneMsgCounter counts calls: starting from 0 it reaches 201 on the 201st call, so
            // the hint is drawn 201 times before the flag is set.
            craneMsgCounter++;

            // Resetting to 0 together with setting IsCraneHintDisplayed leaves the counter ready
            // if the flag is later cleared and the hint shown again.
            if (craneMsgCounter > 200)
            {
                craneMsgCounter = 0;
                SceneEnv.IsCraneHintDisplayed = true;
            }
        }

        /// <summary>
        /// Hint education. Pressing a left-right trigger - punch.
        /// </summary>
        private void DrawLTRTHint()
        {
            // Three lines are drawn at three separate vectors, so moving the block means changing
            // all of ltrtMsgStartVec0 to ltrtMsgStartVec2.
            globalSpriteBatch.DrawString(menuFont, "Stand next to zombies", SceneEnv.ltrtMsgStartVec0, Color.HotPink);
            globalSpriteBatch.DrawString(menuFont, "Press LT to charge up swing-power", SceneEnv.ltrtMsgStartVec1, Color.HotPink);
            globalSpriteBatch.DrawString(menuFont, "and press RT to hit with bat", SceneEnv.ltrtMsgStartVec2, Color.HotPink);
            ltrtMsgCounter++;

            // This hint lasts longer than the crane and jump hints: the counter reaches 301 on the
            // 301st call before IsLTRTHintDisplayed is set.
            if (ltrtMsgCounter > 300)
            {
                ltrtMsgCounter = 0;
                SceneEnv.IsLTRTHintDisplayed = true;
            }
        }

        /// <summary>
        /// Hint education on extended jumping.
        /// </summary>
        private void DrawJumpHint()
        {
            globalSpriteBatch.DrawString(menuFont, "Turn towards tower B and press", SceneEnv.jumpMsgStartVec1, Color.HotPink);
            globalSpriteBatch.DrawString(menuFont, "A for the Super-Jump", SceneEnv.jumpMsgStartVec2, Color.HotPink);
            jumpMsgCounter++;

            // As with the crane hint, the text is drawn 201 times; the flag name
            // IsJumpHintDispalyed must be used with that spelling.
            if (jumpMsgCounter > 200)
            {
                jumpMsgCounter = 0;
                SceneEnv.IsJumpHintDispalyed = true;
            }
        }
        
        /// <summary>
        /// Civilian texts. Doesnot make sense to put locations in the beginning.
        /// Useful real-time.
        /// </summary>
        private void EffectCivilianLocationTex()
        {
            /// Texts appear first.
            /// 4 coordinates form a rectangle and at each increment the rectangles shrink.
            if (SceneEnv.IsLvlStartCvlTexEffectDisplayed)
            {
                // The effect has two phases, switched by effectShrinking. The first phase offsets
                // civilianFirstVec outward, and the second offsets civilianLastVec inward.
                if (!effectShrinking)
                {
                    // Expanding phase: the counter goes 2, 4, ... 12 and the marker is
                    // civilianFirstVec shifted and grown by that amount; at 12 the phase ends, so
                    // each phase lasts six calls.
                    effectCounter1 += 2;
                    // This overwrites SceneEnv.civilianLocVec, the same rectangle
                    // DrawCivilianLocAndTex draws the marker into, so the effect shows on the HUD
                    // marker.
                    SceneEnv.civilianLocVec = GiveARectangleCoursePoints(civilianFirstVec, effectCounter1);
                    if (effectCounter1 > 10)
                    {
                        effectCounter1 = 0;
                        // Switching phase here means the first shrinking call starts again from 2,
                        // not from 12.
                        effectShrinking = true;
                    }
                }

                else
                {
                    effectCounter1 += 2;
                    // Negating the counter subtracts it from all four fields of civilianLastVec:
                    // with a counter of 4 a rectangle (200, 100, 64, 64) becomes (196, 96, 60,
                    // 60).
                    SceneEnv.civilianLocVec = GiveARectangleCoursePoints(civilianLastVec, -effectCounter1);
                    if (effectCounter1 > 10)
                    {
                        effectCounter1 = 0;
                        effectShrinking = false;
                        // Clearing this flag stops the effect until EffectCivilianInfoTex sets it
                        // again at the end of its next slide.
                        SceneEnv.IsLvlStartCvlTexEffectDisplayed = false;

                        /// Reset and play sound.
                        Engine.GameSound.SoundName = "merge_1";
                        // The sound plays once, on the call that ends the shrinking phase.
                        Engine.GameSound.PlaySound();

                    }
                }
            }
        }

        /// <summary>
        /// Civialians info related to civilians and their whereabouts in the Level start.
        /// </summary>
        private void EffectCivilianInfoTex()
        {

            // The sound name works as a guard so the beep starts only once: while SoundName is
            // still "beep_beep_1" PlaySound is skipped, and any other name set meanwhile, such as
            // "merge_1", lets it start again.
            if (Engine.GameSound.SoundName != "beep_beep_1")
            {
                Engine.GameSound.SoundName = "beep_beep_1";
                // The beep is started before the texts move, so it starts on the first call of the
                // slide.
                Engine.GameSound.PlaySound();
            }

            /// Texts move from left to right.
            SceneEnv.civilMsgStartVec += Vector2.Normalize(SceneEnv.civilMsgEndVec1 - SceneEnv.civilMsgStartVec1) * 4.0f;
            // The step direction comes from the fixed start and end vectors, not from the current
            // positions, so each call moves both texts exactly 4 units along their own fixed
            // directions.
            SceneEnv.civilMsgStartVecT += Vector2.Normalize(SceneEnv.civilMsgEndVec2 - SceneEnv.civilMsgStartVec2) * 4.0f;

            /// Texts move for 80 iterations.
            effectCounter2++;
            // The texts move before this check, so they move 81 times, 324 units in all, before
            // the reset.
            if (effectCounter2 > 80)
            {
                // Setting IsLvlStartCvlTexEffectDisplayed here is what starts
                // EffectCivilianLocationTex.
                SceneEnv.IsLvlStartCivilianLocDisplayed = true;
                SceneEnv.IsLvlStartCvlTexEffectDisplayed = true;
                // Restoring the start positions lets the next level start slide the message from
                // the beginning again.
                SceneEnv.civilMsgStartVec = SceneEnv.civilMsgStartVec1;     ///Reset Civilian message block used for Level Start.
                SceneEnv.civilMsgStartVecT = SceneEnv.civilMsgStartVec2;
                // The counter is reset last, after the positions, so the next call starts a fresh
                // 81-step slide.
                effectCounter2 = 0;
            }
        }

        /// <summary>
        /// Rectangle render modifier for level start special effects.
        /// </summary>
        /// <param name="inputRec"></param>
        /// <param name="Incr"></param>
        /// <returns></returns>
        Rectangle GiveARectangleCoursePoints(Rectangle inputRec, int Incr)
        {
            // The same amount is added to position and size, so the rectangle moves diagonally
            // while it grows rather than growing about its centre: (100, 50, 64, 32) with 4 gives
            // (104, 54, 68, 36).
            return new Rectangle(inputRec.X + Incr, inputRec.Y + Incr, inputRec.Width + Incr, inputRec.Height + Incr);
        }
        
        /// <summary>
        /// Draws the shopping screens.
        /// </summary>
        private void DrawShoppingScreens()
        {
            // Nothing in this method draws unless the sub-state is Shop.
            if (gameSubState == GameMainGameSubState.Shop)
            {
                // The background fills screenRectangle and is drawn before the arrows, item
                // texture and labels.
                globalSpriteBatch.Draw(gameBackground, screenRectangle, Color.White);

                /// Shopping arrows are drawn.
                if (!blinkEnabled)
                {
                    // The arrows pulse: scale rises by 0.01 per call until it exceeds 1.0, then
                    // blinkEnabled flips and it falls by 0.01 until it is below 0.75; on each call
                    // that flips the flag no arrow is drawn.
                    if (scale <= 1.0f)
                    {
                        scale += 0.01f;
                        // The right arrow appears only when a further screen exists and the left
                        // only when selectedIndex is above 0; with 5 screens, index 4 shows only
                        // the left arrow.
                        if (selectedIndex < SceneEnv.NoShoppingScreensPresent - 1)
                        {
                            globalSpriteBatch.Draw(rightArrow, rightArrowVec, null, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 1.0f);
                        }

                        if (selectedIndex > 0)
                        {
                            globalSpriteBatch.Draw(leftArrow, leftArrowVec, null, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 1.0f);
                        }
                    }

                    else
                    {
                        // Only the flag changes here; scale keeps its value above 1.0 and starts
                        // falling on the next call.
                        blinkEnabled = true;
                    }

                }


                else
                {
                    if (scale >= 0.75f)
                    {
                        scale -= 0.01f;

                        if (selectedIndex < SceneEnv.NoShoppingScreensPresent - 1)
                        {
                            globalSpriteBatch.Draw(rightArrow, rightArrowVec, null, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 1.0f);
                        }

                        if (selectedIndex > 0)
                        {
                            globalSpriteBatch.Draw(leftArrow, leftArrowVec, null, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 1.0f);
                        }
                    }

                    else
                    {
                        // The mirror of the flip above: scale is left just under 0.75 and starts
                        // rising on the next call.
                        blinkEnabled = false;
                    }

                }

                // DrawShoppingItemScreen picks the screen by each item's IsSelected flag, not by
                // selectedIndex, so the two must be kept in step by whatever changes the
                // selection.
                DrawShoppingItemScreen();
                
                // BloodSplatterCount is shown as the amount the player has to spend.
                globalSpriteBatch.DrawString(menuFont, "To Spend : " + SceneEnv.BloodSplatterCount, bloodCountVec, Color.Black);

                /// Show Buttons to indicate a shopping state.
                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 - 55;
                // The button layout is measured from the bottom centre of the viewport: the A
                // button 55 px left of centre, the X button 205 px right, "DONE" 255 px right, all
                // 125 px above the bottom edge.
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                rect.Width = 40;
                rect.Height = 40;
                // rect and pos are reused fields, overwritten before each draw, so every value
                // they need is set again here.
                globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);

                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 205;
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_X, rect, Color.White);

                pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
                pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                globalSpriteBatch.DrawString(menuFont, "DONE", pos, Color.White);

                // Both guards keep selectedIndex inside the screen count, and lstShoppingItems is
                // indexed by it, so the list must hold at least NoShoppingScreensPresent items.
                if (SceneEnv.NoShoppingScreensPresent > 0)
                {
                    if (selectedIndex < SceneEnv.NoShoppingScreensPresent)
                    {
                        /// Item is not bought.
                        if (!SceneEnv.lstShoppingItems[selectedIndex].IsBought)
                        {
                            /// Price for item.
                            globalSpriteBatch.DrawString(menuFont, "Price: " + (int)SceneEnv.lstShoppingItems[selectedIndex].BasePrice, new Vector2(700, 400), Color.White);

                            // An unbought item shows its BasePrice at a fixed (700, 400) and a
                            // "BUY" label 10 px right of centre.
                            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 10;
                            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                            globalSpriteBatch.DrawString(menuFont, "BUY", pos, Color.White);

                        }

                        /// If bought, change names depending on the item bought.
                        else
                        {
                            // After purchase the list position decides the item: 0 ammo, 1 player
                            // health, 2 Z-bombs, 3 bat power, 4 civilian shield; any higher index
                            // draws only the common parts above. Every case shows AmmoPrice, not
                            // BasePrice.
                            switch (selectedIndex)
                            {
                                case 0:
                                    /// Ammo.
                                    globalSpriteBatch.DrawString(menuFont, "Ammo Stock: " + SceneEnv.pistolGun.totalBullets, ammoStockVec1, Color.White);

                                    /// Price for item.
                                    globalSpriteBatch.DrawString(menuFont, "Price: " + (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice, ammoStockVec2, Color.White);

                                    // Unlike the unbought "BUY" label, the labels after purchase
                                    // start exactly at the horizontal centre.
                                    pos.X = graphics.GraphicsDevice.Viewport.Width / 2;
                                    pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                                    globalSpriteBatch.DrawString(menuFont, "BUY AMMO", pos, Color.White);

                                    break;

                                // Player health is truncated by the int cast like the civilian
                                // health values.
                                case 1:
                                    /// Health.
                                    globalSpriteBatch.DrawString(menuFont, "Player Health : " + (int)SceneEnv.PlayerHealth, playerHealthVec1, Color.White);

                                    /// Price for item.
                                    globalSpriteBatch.DrawString(menuFont, "Price: " + (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice, playerHealthVec2, Color.White);

                                    pos.X = graphics.GraphicsDevice.Viewport.Width / 2;
                                    pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                                    globalSpriteBatch.DrawString(menuFont, "BUY", pos, Color.White);

                                    break;

                                // The Z-bomb count is read from NoOfZombieTrapsPresent.
                                case 2:
                                    /// Z-BOMBS.
                                    globalSpriteBatch.DrawString(menuFont, "Z-Bombs : " + SceneEnv.NoOfZombieTrapsPresent, zBombsVec1, Color.White);

                                    /// Price for item.
                                    globalSpriteBatch.DrawString(menuFont, "Price: " + (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice, zBombsVec2, Color.White);

                                    pos.X = graphics.GraphicsDevice.Viewport.Width / 2;
                                    pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                                    globalSpriteBatch.DrawString(menuFont, "BUY", pos, Color.White);

                                    break;

                                // Bat power is shown as OverAllBatPower with no cast.
                                case 3:

                                    /// POWER BAT
                                    globalSpriteBatch.DrawString(menuFont, "Power : " + SceneEnv.OverAllBatPower, powerBatVec1, Color.White);

                                    /// Price for item.
                                    globalSpriteBatch.DrawString(menuFont, "Price: " + (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice, powerBatVec2, Color.White);

                                    pos.X = graphics.GraphicsDevice.Viewport.Width / 2;
                                    pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                                    globalSpriteBatch.DrawString(menuFont, "BUY", pos, Color.White);

                                    break;

                                case 4:

                                    /// CIVILIAN SHIELD
                                    if (SceneEnv.IsBoughtTheCivilianShields)
                                    {
                                        // This text follows IsBoughtTheCivilianShields, a separate
                                        // flag from the item's IsBought that led into this branch.
                                        globalSpriteBatch.DrawString(menuFont, "Shiled Purchased", cShieldVec1, Color.White);
                                    }

                                    else
                                    {
                                        globalSpriteBatch.DrawString(menuFont, "No Shield Present", cShieldVec1, Color.White);
                                    }

                                    // The two description lines use smallFont1, unlike every other
                                    // text in this method.
                                    globalSpriteBatch.DrawString(smallFont1, "Shield protects for", cShieldVec3, Color.White);
                                    globalSpriteBatch.DrawString(smallFont1, "30 seconds", cShieldVec4, Color.White);

                                    /// Price for item.
                                    globalSpriteBatch.DrawString(menuFont, "Price: " + (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice, cShieldVec2, Color.White);

                                    pos.X = graphics.GraphicsDevice.Viewport.Width / 2;
                                    pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                                    globalSpriteBatch.DrawString(menuFont, "BUY", pos, Color.White);
                                    break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Some arbitrary mod needed to make shopping screens fit into the 1.6 MB limit.
        /// </summary>
        private void DrawShoppingItemScreen()
        {
            // Every item whose IsSelected is set draws its own texture at its own position at
            // scale 1, and each one also draws selectedIndex at (100, 140), so with several
            // selected items the number is drawn several times over itself.
            for (int i = 0; i < SceneEnv.lstShoppingItems.Count; i++)
            {
                if (SceneEnv.lstShoppingItems[i].IsSelected)
                {
                    globalSpriteBatch.Draw(SceneEnv.lstShoppingItems[i].shoppingScreenTex, SceneEnv.lstShoppingItems[i].position, null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
                    globalSpriteBatch.DrawString(menuFont, selectedIndex.ToString(), new Vector2(100.0f, 140.0f), Color.White);
                }
            }
        }
        
        /// <summary>
        /// Based on the frame rate counter.
        /// Display and pass the display.
        /// </summary>
        private void DrawFrameRateCounter()
        {
            /// Real Time frame rate counter.
            fpsValue = string.Format("fps: {0}", fps.frameRate);
            // The text is rebuilt from fps.frameRate on every call and drawn at a fixed (950,
            // 400), independent of viewport size.
            globalSpriteBatch.DrawString(menuFont, fpsValue, new Vector2(950, 400), Color.White);
        }

        /// <summary>
        /// Converts bone position to World Space Position based on renderer and animation.
        /// Function works on the list of 71 bones and animation data.
        /// A function from Avatar-Custom-Animator walk-through.
        /// Avatar works on skinned animation based on this function.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="animationPose"></param>
        /// <param name="boneToUpdate"></param>
        public static void BonesToWorldSpace(AvatarRenderer renderer, IList<Matrix> animationPose, List<Matrix> boneToUpdate)
        {
            /// 71 avatar bones.
            int BoneCount = 71;

            /// Bind posing and parent positioning.
            IList<Matrix> bindpose = renderer.BindPose;
            // ParentBones holds each bone's parent index, with -1 marking the root, which takes
            // renderer.World as its parent.
            IList<int> parentBones = renderer.ParentBones;

            // The loop reads boneToUpdate[parent] values written earlier in the same pass, so
            // every parent must have a lower index than its children. boneToUpdate is assigned by
            // index, so it, animationPose, BindPose and ParentBones must each already hold at
            // least 71 entries. Each result is the animation pose, then the bind pose, then the
            // parent's world matrix, which is the order XNA's row-vector Matrix.Multiply applies
            // them.
            for (int i = 0; i < BoneCount; i++)
            {

                /// Get World of parent so it sets the parent position of child.
                Matrix parent = (parentBones[i] == -1) ? renderer.World : boneToUpdate[parentBones[i]];

                /// Inverse Binding pose.
                boneToUpdate[i] = Matrix.Multiply(Matrix.Multiply(animationPose[i], bindpose[i]), parent);

            }

        }
        
        /// <summary>
        /// Not in use.
        /// </summary>
        private void DrawTestVariables()
        {
        }

        /// <summary>
        /// To load all game assets.
        /// Always draw from lists.
        /// </summary>
        private void InitializeAssetsForMenu()
        {
            // The positioning calls run once, in this order, and later calls do nothing while
            // IsGameAssetsLoadingDone stays true.
            if (IsGameAssetsLoadingDone == false)
            {
                SceneEnv.PositionAssets();
                SceneEnv.PositionBuildings();
                SceneEnv.PositionMiddleCrane();

                /// Floor number loading.
                SceneEnv.PositionBlocksAndFloorNumbers();
                SceneEnv.PositionLights();
                SceneEnv.PositionAvatar();
                // The flag is set only after every positioning call has run.
                IsGameAssetsLoadingDone = true;
            }
        }
        
        /// <summary>
        /// Level assets loaded for the game in the battle arena.
        /// </summary>
        private void InitializeAssetsForGame()
        {
            /// Some Initializations.
            if (IsLevelAssetsLoadingDone == false)
            {
                /// Set level assets.

                /// Only if in the special assets.
                if (SceneEnv.currentLevel > 12)
                {
                    // The extra light setup runs only from level 13 upward; civilians are
                    // positioned for every level.
                    SceneEnv.Position15LevelLights();
                    SceneEnv.PositionGradLightsPerLevel();
                }
                SceneEnv.PositionCivilianPerLevel();

                // Until IsLevelAssetsLoadingDone is cleared, later calls skip the per-level setup,
                // including civilian positioning.
                IsLevelAssetsLoadingDone = true;
            }
        }

        /// <summary>
        /// DPSF. Working great.
        /// </summary>
        private void DrawParticleSystems()
        {
            /// Schedule Particle Engine Procedures.
            SceneEnv.mcExplosionParticleSystem.Draw();
            // The explosion system is drawn without setting matrices here; the other three get an
            // identity world and the current Camera view and projection before each draw, so they
            // follow every camera move.
            SceneEnv.FlashParticleSystem.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.FlashParticleSystem.Draw();
            SceneEnv.BloodGunFireParticleSystem.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.BloodGunFireParticleSystem.Draw();
            SceneEnv.DebrisParticleSystem.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.DebrisParticleSystem.Draw();
        }
        
        /// <summary>
        /// DEPRECATED.
        /// Not used.
        /// </summary>
        private void BlastExplosion()
        {
            /// Blast explosion.
            if (Engine.gamePadDevice.WasButtonReleased(Buttons.B))
            {
                // A released B button places the explosion at (0, 5, 0), colours it red and sets
                // it to explode again and again with an interval of 1.
                SceneEnv.mcExplosionParticleSystem.World = Matrix.CreateTranslation(new Vector3(0, 5f, 0));
                SceneEnv.mcExplosionParticleSystem.ExplosionColor = Color.Red;
                SceneEnv.mcExplosionParticleSystem.SetupToAutoExplodeEveryInterval(1f);
            }
        }
        
        /// <summary>
        /// Method to calculate the view direction, lookAt and viewport of the camera
        /// based on the gamepad input from the user. 
        /// </summary>
        /// <returns></returns>
        public Matrix ProcessCameraInput()
        {
            // Third-person view: the reference offset is turned by the player's rotation minus
            // rotationOffset and added to the player position, and the camera looks back at the
            // player.
            if (!Engine.fpsCamOn)
            {
                rotationMatrix = MathUtil.Vector3ToMatrix(Engine.playerRotation - rotationOffset);
                transformedReference = Vector3.Transform(Engine.thirdPersonReference, rotationMatrix);
                // Camera.viewPosition is written as well as used, so the eye position is kept on
                // Camera after the call.
                Camera.viewPosition = transformedReference + Engine.playerPosition;
                // Create the new viewing matrix.
                return Matrix.CreateLookAt(Camera.viewPosition, Engine.playerPosition, Vector3.Up);
            }

            else
            {
                rotationMatrix = MathUtil.Vector3ToMatrix(Engine.playerRotation - rotationOffset);
                headOffset = Vector3.Transform(Engine.avatarHeadOffset, rotationMatrix);

                // First-person view: the eye sits 2.5 units above the player position and looks
                // one unit along the rotated +Z axis.
                Camera.viewPosition = Engine.playerPosition + new Vector3(0, 2.5f, 0);
                transformedReference = Vector3.Transform(new Vector3(0, 0, 1), rotationMatrix);

                // The look-at point is stored on Camera as well as used for the returned matrix.
                Camera.viewLookAt = Camera.viewPosition + transformedReference;

                return Matrix.CreateLookAt(Camera.viewPosition, Camera.viewLookAt, Vector3.Up);
            }
        }
        
        /// <summary>
        /// DEPRECATED.
        /// This is a back up for the Camera method in use >> ProcessCameraInput()
        /// </summary>
        /// <param name="gameTime"></param>
        /// <returns></returns>
        public Matrix ProcessCameraInputBackup(GameTime gameTime)
        {
            /// Updating camera based on Avatar head Offset.
            if (base.IsActive)/// Don't move the camera when mouse is off screen for windows.
            {
                // Apply previously calculated values to create the world matrix.
                Rotation = MathUtil.Vector3ToMatrix(Engine.playerRotation - rotationOffset);

                // Only runs while the game window is active; otherwise the camera fields keep
                // their old values and only GetViewMatrix is called.
                translation = Vector3.Transform(Camera.CamLookOffset, Rotation);
                
                if (Engine.fpsCamOn)
                {
                    // The backup raises the first-person eye 2.0 units, less than the 2.5 used in
                    // ProcessCameraInput.
                    camPos = Engine.playerPosition + new Vector3(0.0f, 2.0f, 0.0f);
                }
                else
                {
                    camPos = Engine.playerPosition + new Vector3(0.0f, 0.5f, 0.0f);
                }

                if (!Engine.fpsCamOn)
                {
                    // Only the third-person view adds the rotated CamLookOffset to the eye; first
                    // person uses camPos unchanged.
                    Camera.viewPosition = camPos + translation;
                }
                else
                {
                    Camera.viewPosition = camPos;
                }

                // The view rotation is the player rotation minus rotationOffset with 0.1 added to
                // Y.
                Camera.viewRotation = Engine.playerRotation - rotationOffset + new Vector3(0.0f, 0.1f, 0.0f);
            }
            // The returned matrix comes from GetViewMatrix, not from a look-at built in this
            // method.
            return GetViewMatrix();
        }
    }
}

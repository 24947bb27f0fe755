/*
 * Draws the game's 2D screens and HUD through a shared sprite batch, and holds helpers for the
 * camera, avatar bone transforms, debug bounding boxes, particle drawing and staged asset setup.
 * DrawMenuSystem picks a screen by ActiveScreenNumber and hands off to a screen-specific drawer;
 * the menu and pause drawers mark the item at SelectedItemOnScreen by swapping in its selected
 * texture and shifting it by selectMenuOffset. Many drawers reuse the shared rect and pos fields
 * as scratch space, overwriting them before each button icon and its label. None of the sprite
 * drawers call Begin or End, so globalSpriteBatch must already be begun by the caller. Some
 * drawers also change state as they draw: the loading spinner angle, the boss banner counter and
 * blink flag, and the player's health value.
 */
#region Using Statements
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;

using XNAnimation;
using XNAnimation.Controllers;

using Microsoft.Xna.Framework.Input.Touch;
using DPSF;
#endregion

namespace OstracizedSpace
{
    #region StarterGame Class

    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        #region OtherMethods

        /// <summary>
        /// Places a prop model on an avatar bone. boneNumber must be a valid index into
        /// bonesWorldSpace, and every effect on the model must be a BasicEffect, since the foreach
        /// casts each one.
        /// </summary>
        public void DrawAimForFPS(Model propModel, int boneNumber, Vector3 posOffset, Vector3 rotation)
        {
            // With XNA's row-vector order the leftmost matrix applies first: the prop turns about
            // its own origin (Y, then X, then Z), is scaled by 2, then moved by posOffset. Because
            // scaling comes before translation, posOffset is not scaled.
            Matrix propWorldSpaceMat = Matrix.CreateRotationY(rotation.Y) * Matrix.CreateRotationX(rotation.X) *
                                        Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateScale(2.0f) * Matrix.CreateTranslation(posOffset);

            prevPropPosition = currentPropPosition;
            foreach (ModelMesh mesh in propModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {                    
                    // The bone's world matrix is applied last, so the prop's local transform is
                    // expressed in that bone's space and follows the bone as it animates.
                    effect.World = propWorldSpaceMat * bonesWorldSpace[boneNumber];
                    effect.View = Camera.view;
                    effect.Projection = Camera.projection;

                    // prevPropPosition is kept once per draw, above, so it stays last frame's
                    // whatever the number of effects.
                    currentPropPosition = effect.World.Translation;
                }

                // Drawn only after every effect of this mesh has the new matrices.
                mesh.Draw();
            }
        }

        /// <summary>
        /// Screen 0 is the start screen, 4 the how-to-play text and 5 the credits; every other
        /// number, including 3 with its volume readouts, goes to the generic list drawer.
        /// </summary>
        private void DrawMenuSystem()
        {
            if (ActiveScreenNumber == 0)
            {
                DrawStartScreen(ActiveScreenNumber);
            }
            else if (ActiveScreenNumber == 4)
            {
                DrawHowToPlayScreen(ActiveScreenNumber);
            }
            else if (ActiveScreenNumber == 5)
            {
                DrawCreditsScreen(ActiveScreenNumber);
            }
            else
            {
                DrawMenuSystemScreen(ActiveScreenNumber);
            }
        }

        /// <summary>
        /// Draws the screen's background stretched to screenRectangle, the A/B button hints, then
        /// each menu item at scale 0.9 with its top-left corner as origin. Only screen 3 draws
        /// extra sub-item values; on other screens IsHavingSubItem adds nothing.
        /// </summary>
        private void DrawMenuSystemScreen(int screenNumber)
        {
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].backgroundImage, screenRectangle, Color.White);
            DrawANDBTextures();

            for (int i = 0; i < MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems.Count; i++)
            {
                if (i == SelectedItemOnScreen)
                {
                    globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].ItemTextureSel, MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position + selectMenuOffset,
                                            null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), 0.9f, SpriteEffects.None, 1.0f);
                }
                else
                {
                    globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].ItemTexure,
                        MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position, null, Color.White, 0.0f,
                        new Vector2(0.0f, 0.0f), 0.9f, SpriteEffects.None, 1.0f);
                }

                if (MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].IsHavingSubItem)
                {
                    switch (screenNumber)
                    {
                        case 3:
                            switch (i)
                            {
                                case 0:
                                    // Shows the music volume as a multiple of ten: 0.47 gives 4.7,
                                    // rounds to 5 and shows 50. Math.Round rounds halves to even,
                                    // so 0.25 gives 2.5, rounds to 2 and shows 20.
                                    globalSpriteBatch.DrawString(howToPlayFont, (Math.Round(MediaPlayer.Volume * 10) * 10).ToString(), SubMenuItemVecOffset1, Color.Yellow);
                                    break;

                                case 1:
                                    // Same scale-round-scale step as above, applied to the game
                                    // sound volume.
                                    globalSpriteBatch.DrawString(howToPlayFont, (Math.Round(Engine.GameSound.Volume * 10) * 10).ToString(), SubMenuItemVecOffset2, Color.Yellow);
                                    break;

                                case 2:
                                    // The toggle item shows its on or off texture at the item
                                    // position plus SubMenuItemVecOffset, tinted gold at full
                                    // scale.
                                    if (MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].IsSubItemOn)
                                    {
                                        globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].SubItemOnTex, MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position +
                                                               SubMenuItemVecOffset, null, Color.Gold, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 1.0f);
                                    }
                                    else
                                    {
                                        globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].SubItemOffTex, MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position +
                                                               SubMenuItemVecOffset, null, Color.Gold, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 1.0f);
                                    }
                                    break;

                                //Otherwise don'nt draw
                            }
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Draws the A "Select" and B "Back" hints as 40x40 icons with labels, placed from the
        /// viewport centre and bottom edge. On a 1280x720 viewport the A icon sits at (695, 595),
        /// its label at x 745, the B icon at x 895 and its label at x 945.
        /// </summary>
        private void DrawANDBTextures()
        {
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 55;
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 105;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "Select", pos, Color.White);
            //--------to toggle the currently selected menu--------\\

            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 305;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "Back", pos, Color.White);
            //---------to set the previously selected menu-----------\\
        }

        /// <summary>
        /// The first story line sits at HTPVec1; the rest step down from HTPbaseVec by multiples of
        /// HTPoffset (0 to 9). The empty string at step 4 leaves a blank line between paragraphs.
        /// Only a B "Back" hint is drawn, 50 pixels left of where the menu hint puts it.
        /// </summary>
        private void DrawHowToPlayScreen(int scrNumber)
        {
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[scrNumber].backgroundImage, screenRectangle, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "The Giant Annunaki Pricess wanted to experience", HTPVec1, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "the life life of mankind. She left her jungly abode and", HTPbaseVec, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "entered the cities. But the citizens are not in a position", HTPbaseVec + HTPoffset, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "to welcome the Giant Princess. They got scared and lodged", HTPbaseVec + 2 * HTPoffset, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "a severe onslaught on her.", HTPbaseVec + 3 * HTPoffset, Color.Yellow);
            //--------------Paragraph1-------------\\

            globalSpriteBatch.DrawString(howToPlayFont, "", HTPbaseVec + 4 * HTPoffset, Color.Yellow);
            //---------------Empty Line--------------\\

            globalSpriteBatch.DrawString(howToPlayFont, "You play as the Giant Annunaki Princess who is trying", HTPbaseVec + 5 * HTPoffset, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "to survive the citizens' attacks. Use your magical weapons", HTPbaseVec + 6 * HTPoffset, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "for your defence and fight the mean citizens. Will the", HTPbaseVec + 7 * HTPoffset, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "foolish humankind ever learn to understand and respect", HTPbaseVec + 8 * HTPoffset, Color.Yellow);
            globalSpriteBatch.DrawString(howToPlayFont, "something beyond their comprehension?", HTPbaseVec + 9 * HTPoffset, Color.Yellow);
            //---------------Paragraph2---------------\\

            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 205;
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "Back", pos, Color.White);
        }

        /// <summary>
        /// The title is placed at a fixed (700, 120), whatever the viewport size.
        /// </summary>
        private void DrawHighScoreScreen(int scrNumber)
        {
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[scrNumber].backgroundImage, screenRectangle, Color.White);
            globalSpriteBatch.DrawString(menuFont, "HighScores", new Vector2(700, 120), Color.Black);
        }

        /// <summary>
        /// Uses the separate creditsScreen texture rather than a background from the menu screen
        /// list, with the same B hint layout as the how-to-play screen.
        /// </summary>
        private void DrawCreditsScreen(int scrNumber)
        {
            globalSpriteBatch.Draw(creditsScreen, screenRectangle, Color.White);

            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 205;
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "Back", pos, Color.White);
        }

        /// <summary>
        /// Only the background is drawn; this screen has no item list or button hints.
        /// </summary>
        private void DrawStartScreen(int scrNumber)
        {
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[scrNumber].backgroundImage, screenRectangle, Color.White);
        }

        /// <summary>
        /// Works like the menu list drawer, but items are drawn at full scale, the selected one
        /// tinted gold, and no button hints are drawn.
        /// </summary>
        private void DrawPauseScreen()
        {
            globalSpriteBatch.Draw(PauseScreen.backgroundImage, screenRectangle, Color.White);

            for (int i = 0; i < PauseScreen.lstMenuItems.Count; i++)
            {
                if (i == SelectedItemOnScreen)
                {
                    globalSpriteBatch.Draw(PauseScreen.lstMenuItems[i].ItemTextureSel, PauseScreen.lstMenuItems[i].position + selectMenuOffset,
                                            null, Color.Gold, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 1.0f);
                }
                else
                {
                    globalSpriteBatch.Draw(PauseScreen.lstMenuItems[i].ItemTexure,
                        PauseScreen.lstMenuItems[i].position, null, Color.White, 0.0f,
                        new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 1.0f);
                }
            }
        }

        /// <summary>
        /// Same hint layout as the credits screen, with the label in capitals.
        /// </summary>
        private void DrawControlScreen()
        {
            globalSpriteBatch.Draw(controlScreen, screenRectangle, Color.White);
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 205;
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "BACK", pos, Color.White);
        }

        /// <summary>
        /// Shows threadMessage over the game background with a spinning icon. The spinner turns
        /// about pixel (128, 128) of loadingTex at 0.3 scale, and its angle in radians is
        /// rotationAngle times 0.01.
        /// </summary>
        private void DrawLoadingScreen()
        {
            globalSpriteBatch.Draw(gameBackground, screenRectangle, Color.White);
            globalSpriteBatch.DrawString(loadingFont, threadMessage, loadingTextVec, Color.Gold);

            globalSpriteBatch.Draw(loadingTex, loadingTexVector1, null, Color.WhiteSmoke, (rotationAngle * 0.01f), new Vector2(128.0f, 128.0f),
                                   0.3f, SpriteEffects.None, 0.0f);
            // Raising the angle by 5 each call gives 0.05 radians per draw, so spin speed follows
            // the draw rate: at 60 draws a second that is 3 radians a second, about one turn every
            // 2.1 seconds.
            rotationAngle += 5;
        }

        
        /// <summary>
        /// Draws the level end screen: an A "Continue" hint, a message chosen from the forced-end
        /// state, the ending string and the current level, and a game-over line on top when the
        /// game has ended.
        /// </summary>
        private void DrawLevelEndScreen()
        {
            globalSpriteBatch.Draw(gameBackground, screenRectangle, Color.White);
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 245;
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 300;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "Continue", pos, Color.White);

            // A forced end picks its message by exact string match, so the strings set elsewhere
            // must match these literals character for character to reach the first two branches.
            if (SceneEnv.IsLevelForcedToEnd)
            {
                if (SceneEnv.LevelForceEndingString == "You Died!")
                {
                    // On a death, level 0 shows the ending string itself; level 1 shows "You
                    // Survived 1 Level"; level 3, for example, shows "You Survived 3 Levels".
                    if (SceneEnv.currentLevel == 0)
                        globalSpriteBatch.DrawString(levelEndFont, SceneEnv.LevelForceEndingString, levelEndMsgVec1, Color.White);
                    else if (SceneEnv.currentLevel == 1)
                        globalSpriteBatch.DrawString(menuFont, "You Survived " + SceneEnv.currentLevel.ToString() + " Level", levelEndMsgVec0, Color.White);
                    else
                        globalSpriteBatch.DrawString(menuFont, "You Survived " + SceneEnv.currentLevel.ToString() + " Levels", levelEndMsgVec0, Color.White);
                }
                else if (SceneEnv.LevelForceEndingString == "Congratulations!!!")
                    globalSpriteBatch.DrawString(levelEndFont, SceneEnv.LevelForceEndingString, levelEndMsgVec2, Color.White);
                else
                    globalSpriteBatch.DrawString(levelEndFont, SceneEnv.LevelForceEndingString, levelEndMsgVec3, Color.White);
            }
            else
            {
                // A normal, unforced end always shows the same completion text.
                globalSpriteBatch.DrawString(levelEndFont, "Level Completed", levelEndMsgVec00, Color.White);
            }

            // The game-over line depends on how the level ended: a forced end shows "Game Over", a
            // normal end shows "Congratulations".
            if (SceneEnv.IsGameOver)
            {
                if (SceneEnv.IsLevelForcedToEnd)
                    globalSpriteBatch.DrawString(levelEndingFont, "Game Over", levelEndMsgVec6, Color.White);
                else
                    globalSpriteBatch.DrawString(levelEndingFont, "Congratulations", levelEndMsgVec7, Color.White);
            }
        }

        /// <summary>
        /// Shows the current tutorial image, which needs currentScriptSceneTexIndex to be a valid
        /// index into scriptSceneTextures. Both branches put the A "Next" and X "Skip" hints in the
        /// same places; only the label colour differs, black on image 0 and white on the others.
        /// </summary>
        private void DrawTutorialScreens()
        {
            globalSpriteBatch.Draw(SceneEnv.scriptSceneTextures[SceneEnv.currentScriptSceneTexIndex], screenRectangle, Color.White);

            if (SceneEnv.currentScriptSceneTexIndex == 0)
            {
                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 290;
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 300;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);
                pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 345;
                pos.Y = graphics.GraphicsDevice.Viewport.Height - 300;
                globalSpriteBatch.DrawString(menuFont, "Next", pos, Color.Black);

                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 290;
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 250;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_X, rect, Color.White);
                pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 345;
                pos.Y = graphics.GraphicsDevice.Viewport.Height - 250;
                globalSpriteBatch.DrawString(menuFont, "Skip", pos, Color.Black);
            }
            else
            {
                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 290;
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 300;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);
                pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 345;
                pos.Y = graphics.GraphicsDevice.Viewport.Height - 300;
                globalSpriteBatch.DrawString(menuFont, "Next", pos, Color.White);

                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + 290;
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 250;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_X, rect, Color.White);
                pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 345;
                pos.Y = graphics.GraphicsDevice.Viewport.Height - 250;
                globalSpriteBatch.DrawString(menuFont, "Skip", pos, Color.White);
            }
        }

        /// <summary>
        /// A value of 1 in NoOfBossPresencePerLevel for the current level marks a boss level. Boss
        /// levels draw the boss banner and boss health; any other value draws the ammo bar and the
        /// three special bullet counts. Player health is drawn on every level.
        /// </summary>
        private void DrawHudTextures()
        {
            if (SceneEnv.NoOfBossPresencePerLevel[SceneEnv.currentLevel] == 1)
            {
                DrawBossTexture();
            }

            globalSpriteBatch.Draw(SceneEnv.healthTexture, SceneEnv.healthTexVec, Color.White);
            // This writes back into SceneEnv, so drawing changes game state: any health at or
            // below 0.9, negatives included, becomes 0, so -3.2 shows "0" rather than "-3". Values
            // above 0.9 are truncated by the int cast, so 57.8 shows "57".
            if (SceneEnv.PlayerHealth <= 0.9f)
                SceneEnv.PlayerHealth = 0.0f;
            globalSpriteBatch.DrawString(menuFont, ((int)SceneEnv.PlayerHealth).ToString(), SceneEnv.healthDrawingVec2, Color.White);

            if (SceneEnv.NoOfBossPresencePerLevel[SceneEnv.currentLevel] != 1)
            {
                globalSpriteBatch.Draw(SceneEnv.ammoBar, SceneEnv.ammobarRect, Color.White);
                globalSpriteBatch.DrawString(smallFont1, SceneEnv.NoOfSplBullets.ToString(), SceneEnv.splBulletNoVec2, Color.White);
                globalSpriteBatch.DrawString(smallFont1, SceneEnv.NoOfUmbSplBullets.ToString(), SceneEnv.umbSplBulletNoVec2, Color.White);
                globalSpriteBatch.DrawString(smallFont1, SceneEnv.NoOfVerySplBullets.ToString(), SceneEnv.verysplBulletNoVec2, Color.White);
            }
        }

        /// <summary>
        /// bossTexCounter rises once per call. The banner shows only while IsBossTexInterOffNOn is
        /// false, and that flag flips on every 30th call, so the banner blinks in 30-call phases.
        /// Once the counter passes 500 (the 501st call from zero), IsBossTexDrawn stays set and the
        /// banner stops; the boss health readout is drawn on every call.
        /// </summary>
        private void DrawBossTexture()
        {
            if (!SceneEnv.IsBossTexDrawn)
            {
                if (!SceneEnv.IsBossTexInterOffNOn)
                {
                    globalSpriteBatch.Draw(SceneEnv.bossTexBar, SceneEnv.bossTexBarRect, Color.White);
                }
            }

            bossTexCounter++;
            if (bossTexCounter % 30 == 0)
            {
                if (!SceneEnv.IsBossTexInterOffNOn)
                {
                    SceneEnv.IsBossTexInterOffNOn = true;
                }
                else
                {
                    SceneEnv.IsBossTexInterOffNOn = false;
                }
            }

            if (bossTexCounter > 500)
            {
                SceneEnv.IsBossTexDrawn = true;
            }

            globalSpriteBatch.Draw(SceneEnv.heliHealthTexure, SceneEnv.helihealthTexVec, Color.White);
            globalSpriteBatch.DrawString(menuFont, ((int)SceneEnv.BossHeli.Health).ToString(), SceneEnv.helihealthDrawingVec2, Color.White);
        }

        /// <summary>
        /// Shifts the corner and grows the size by the same amount: (10, 20, 100, 50) with Incr 5
        /// gives (15, 25, 105, 55), so the right and bottom edges move by twice Incr. A negative
        /// Incr shrinks the rectangle and moves it up and left.
        /// </summary>
        private Rectangle GiveARectangleCoursePoints(Rectangle inputRec, int Incr)
        {
            return new Rectangle(inputRec.X + Incr, inputRec.Y + Incr, inputRec.Width + Incr, inputRec.Height + Incr);
        }

        /// <summary>
        /// The string is rebuilt from fps.frameRate on each call and drawn at a fixed (950, 400).
        /// </summary>
        private void DrawFrameRateCounter()
        {
            fpsValue = string.Format("fps: {0}", fps.frameRate);
            globalSpriteBatch.DrawString(menuFont, fpsValue, new Vector2(950, 400), Color.White);
        }

        #region Testing Code

        /// <summary>
        /// Builds each avatar bone's world matrix as the animation pose times the bind pose times
        /// the parent's world, with renderer.World for root bones (parent -1). boneToUpdate must
        /// hold at least BoneCount entries. A parent's entry holds this call's value only when its
        /// index is lower than i; otherwise its previous contents are used.
        /// </summary>
        public static void BonesToWorldSpace(AvatarRenderer renderer, IList<Matrix> animationPose, List<Matrix> boneToUpdate)
        {
            IList<Matrix> bindPose = renderer.BindPose;
            IList<int> parentBones = renderer.ParentBones;

            for (int i = 0; i < AvatarRenderer.BoneCount; ++i)
            {
                Matrix parentWorld = (parentBones[i] == -1) ? renderer.World : boneToUpdate[parentBones[i]];

                // Matrix.Multiply(a, b) is a * b, so the pose is applied first, then the bind
                // pose, then the parent's transform.
                boneToUpdate[i] = Matrix.Multiply(Matrix.Multiply(animationPose[i], bindPose[i]), parentWorld);
            }
        }

        private void DrawTestVariables()
        {
        }

        /// <summary>
        /// Created on the first DrawBoundingBox call and reused afterwards.
        /// </summary>
        private BasicEffect boxEffect;

        /// <summary>
        /// A reusable buffer for the box's eight corners, refilled on every draw.
        /// </summary>
        private VertexPositionColor[] vertices = new VertexPositionColor[8];

        /// <summary>
        /// World is never set on boxEffect, so it keeps the BasicEffect default of identity and the
        /// box corners are drawn as world coordinates. The indices array must pair up positions in
        /// the GetCorners order; its length divided by 2 gives the number of lines drawn.
        /// </summary>
        private void DrawBoundingBox(BoundingBox box, Color color)
        {
            if (boxEffect == null)
            {
                boxEffect = new BasicEffect(graphics.GraphicsDevice);
                boxEffect.VertexColorEnabled = true;
                boxEffect.LightingEnabled = false;
            }

            // get the corners of the box
            Vector3[] corners = box.GetCorners();

            // turn these corners into an array of vertices for the line list.
            for (int i = 0; i < 8; i++)
            {
                // Every corner gets the same colour, so the whole box is drawn in one flat colour
                // with lighting off.
                vertices[i].Position = corners[i];
                vertices[i].Color = color;
            }

            // Assign the effect the matrices we want to use. Note that this is
            // done every time we are going to draw the primitive.
            boxEffect.View = Camera.view;
            boxEffect.Projection = Camera.projection;

            // Begin our effect.
            for (int j = 0; j < boxEffect.CurrentTechnique.Passes.Count; j++)
            {
                // Each pass must be applied before its draw call so the device uses this effect's
                // state.
                boxEffect.CurrentTechnique.Passes[j].Apply();
                // draw the primitives.
                graphics.GraphicsDevice.DrawUserIndexedPrimitives<VertexPositionColor>(PrimitiveType.LineList,
                    vertices, 0, 8, indices, 0, indices.Length / 2);
            }
        }

        /// <summary>
        /// Runs the one-time scene placement as soon as IsLoadingVariousAssetsDone is set; before
        /// that, each call does nothing. Setting IsGameAssetsLoadingDone afterwards keeps it from
        /// running again.
        /// </summary>
        private void InitializeAssetsForMenu()
        {
            if (!SceneEnv.IsGameAssetsLoadingDone)
            {
                if (SceneEnv.IsLoadingVariousAssetsDone)
                {
                    SceneEnv.PositionAssets();
                    SceneEnv.PositionBuildingFirstTime();
                    SceneEnv.PositionLights();
                    SceneEnv.PositionAvatar();
                    SceneEnv.IsGameAssetsLoadingDone = true;
                }
            }
        }

        /// <summary>
        /// Needs both the loading flag and the finished menu setup, so level placement always
        /// follows InitializeAssetsForMenu. Building types and backgrounds are changed before the
        /// buildings are positioned, and the done flag makes it run once per reset of
        /// IsLevelAssetsLoadingDone.
        /// </summary>
        private void InitializeAssetsForGame()
        {
            if (!SceneEnv.IsLevelAssetsLoadingDone)
            {
                if (SceneEnv.IsLoadingVariousAssetsDone && SceneEnv.IsGameAssetsLoadingDone)
                {
                    SceneEnv.ChangeBuildingTypesNBackgrounds();
                    SceneEnv.PositionBuildings();
                    SceneEnv.PositionBackGroundBuildings();
                    SceneEnv.IsLevelAssetsLoadingDone = true;
                }
            }
        }

        /// <summary>
        /// The explosion system is drawn with whatever matrices it already has. Each of the other
        /// systems gets an identity world plus the current camera view and projection before it
        /// draws, so particles stay in world space as the camera moves.
        /// </summary>
        private void DrawParticleSystems()
        {
            SceneEnv.mcExplosionParticleSystem.Draw();

            // Draw flash particle system.
            SceneEnv.FlashParticleSystem.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.FlashParticleSystem.Draw();

            // Draw blood gun fire particle system.
            SceneEnv.BloodGunFireParticleSystem.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.BloodGunFireParticleSystem.Draw();

            // Draw debris particle systems
            SceneEnv.DebrisParticleSystem.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.DebrisParticleSystem.Draw();

            SceneEnv.smokeParticleSys1.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.smokeParticleSys1.Draw();
            
            SceneEnv.smokeParticleSys2.SetWorldViewProjectionMatrices(Matrix.Identity, Camera.view, Camera.projection);
            SceneEnv.smokeParticleSys2.Draw();      

        }


        /// <summary>
        /// On release of the B button, moves the explosion to (0, 5, 0), colours it red and sets it
        /// to explode again at an interval of 1.0. Each release repeats this setup.
        /// </summary>
        private void BlastExplosion()
        {
            if (Engine.gamePadDevice.WasButtonReleased(Buttons.B))
            {
                // Move the position of the DPSF explosion world matrix
                SceneEnv.mcExplosionParticleSystem.World = Matrix.CreateTranslation(new Vector3(0.0f, 5.0f, 0.0f));

                SceneEnv.mcExplosionParticleSystem.ExplosionColor = Color.Red;
                SceneEnv.mcExplosionParticleSystem.SetupToAutoExplodeEveryInterval(1.0f);
            }
        }

        /// <summary>
        /// While the effect flag is set, the third-person camera offset switches between
        /// thirdPersonRef1 and thirdPersonRef2 on every call. Once the bullet effect reports done
        /// the flag clears, and the camera keeps whichever offset was set last.
        /// </summary>
        private void UpdateTheVerySplCameraEffect()
        {
            if (SceneEnv.IsVerySplCameraEffectCanStart)
            {
                if (!IsThirdPartyRef1Set)
                {
                    Engine.thirdPersonReference = thirdPersonRef1;
                    IsThirdPartyRef1Set = true;
                }
                else
                {
                    Engine.thirdPersonReference = thirdPersonRef2;
                    IsThirdPartyRef1Set = false;
                }

                if (SceneEnv.IsVerySplBulletEffectDone)
                {
                    SceneEnv.IsVerySplCameraEffectCanStart = false;
                }
            }
        }

        /// <summary>
        /// Returns the view matrix and also stores the eye and target in Camera. Both modes rotate
        /// by the player's rotation minus rotationOffset.
        /// </summary>
        public Matrix ProcessCameraInput()
        {
            // Third person: the reference offset is rotated with the player and added to
            // cameraPlayerPosition, and the camera looks at that position plus headOffset.
            if (!Engine.fpsCamOn)
            {
                rotationMatrix = MathUtil.Vector3ToMatrix(Engine.playerRotation - rotationOffset);

                transformedReference = Vector3.Transform(Engine.thirdPersonReference, rotationMatrix);

                Camera.viewPosition = transformedReference + cameraPlayerPosition;
                Camera.viewLookAt = cameraPlayerPosition + headOffset;

                return Matrix.CreateLookAt(Camera.viewPosition, Camera.viewLookAt, Vector3.Up);
            }
            else
            {
                rotationMatrix = MathUtil.Vector3ToMatrix(Engine.playerRotation - rotationOffset);
                // The rotated head offset is kept apart from headOffset, which the third-person
                // look-at uses.
                Vector3 rotatedHeadOffset = Vector3.Transform(Engine.avatarHeadOffset, rotationMatrix);

                Camera.viewPosition = Engine.playerPosition + rotatedHeadOffset;
                // First person looks one unit along the rotated +Z axis. CreateLookAt uses only
                // the direction, so the length of this step does not matter. With an identity
                // rotation the eye is playerPosition + avatarHeadOffset and the target is the eye
                // plus (0, 0, 1).
                transformedReference = Vector3.Transform(new Vector3(0, 0, 1), rotationMatrix);
                Camera.viewLookAt = Camera.viewPosition + transformedReference;

                return Matrix.CreateLookAt(Camera.viewPosition, Camera.viewLookAt, Vector3.Up);
            }
        }

        #endregion

        #endregion
    }

    #endregion
}

/*
 * Draws the game's 2D screens and HUD through the shared globalSpriteBatch, and renders prop
 * models attached to bones of an animated character. DrawMenuSystem picks a screen by
 * ActiveScreenNumber and hands it to one of the screen drawers, which read their items from
 * MainMenuSystem, PauseScreen and SceneEnv. The sprite methods only issue draws, so they must run
 * between Begin and End on globalSpriteBatch. The rect and pos fields are shared and overwritten
 * on each use, so every button block sets them fully before drawing. Several drawers also advance
 * state on every call (the loading spinner angle, the practice hint counter, the score pulse), so
 * calling them more than once per frame speeds those animations up.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DPSF;
using DPSF.ParticleSystems;

namespace Zombominous
{
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        //draw props on panadol model
        public void DrawProp(Model propModel, int boneNumber, Vector3 posOffset, Vector3 rotation)
        {
            // Builds the prop's transform in bone space. In XNA's row-vector order the mesh is
            // rotated about Y, then X, then Z, scaled to 0.8 and moved by posOffset. The result is
            // then multiplied by the bone's world matrix so the prop follows the animated bone.
            // For example, posOffset (0, 0, 5) moves the prop 5 units along the bone's own Z axis,
            // not along world Z.
            Matrix modelTransforms = Matrix.CreateRotationY(rotation.Y) * Matrix.CreateRotationX(rotation.X)
                                 * Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateScale(.8f)
                                 * Matrix.CreateTranslation(posOffset);

            // Every effect of a mesh gets the same matrices. The foreach cast requires each effect
            // to be a BasicEffect; any other effect type throws InvalidCastException.
            foreach (ModelMesh mesh in propModel.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    // boneNumber must be a valid index into bonesWorldSpace, which supplies the
                    // bone's world matrix.
                    be.World = modelTransforms * bonesWorldSpace[boneNumber];
                    be.View = Camera.view;
                    be.Projection = Camera.projection;
                    // The previous/current pair shifts once per effect. After the loops,
                    // currentPropPosition is this prop's world position and prevPropPosition is
                    // the value from the effect handled just before it. With one mesh and one
                    // effect, that is the position from the prior call to this method or to
                    // DrawAimForFPS, which writes the same fields.
                    prevPropPosition = currentPropPosition;
                    currentPropPosition = be.World.Translation;
                }

                // Each mesh is drawn once, after all of its effects have been given the matrices.
                mesh.Draw();
            }
        }
        
        //draws the props associated with aim for FPS
        public void DrawAimForFPS(Model propModel, int boneNumber, Vector3 posOffset, Vector3 rotation)
        {
            // Uses the same transform order as DrawProp but a scale of 2.0, so a given model
            // appears two and a half times as large as it does through DrawProp.
            Matrix modelTransforms = Matrix.CreateRotationY(rotation.Y) * Matrix.CreateRotationX(rotation.X)
                               * Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateScale(2.0f)
                               * Matrix.CreateTranslation(posOffset);
           
            foreach (ModelMesh mesh in propModel.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.World = modelTransforms * bonesWorldSpace[boneNumber];
                    be.View = Camera.view;
                    be.Projection = Camera.projection;
                    // Writes the same prevPropPosition and currentPropPosition fields as DrawProp,
                    // so whichever of the two runs last decides the tracked position.
                    prevPropPosition = currentPropPosition;
                    currentPropPosition = be.World.Translation;
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// This method is responsible for displaying the main menu screen and its submenu screens
        /// This method also displays the particular submenu screen which is highlighted or selected 
        /// It draws basic fonts to for the submenu render screens as well (such as volume level, c
        /// credits, highscores and how to play)
        /// </summary>
        private void DrawMenuSystem()
        {
            // Screens 0, 4 and 5 have fixed layouts and get their own drawers. Every other number
            // is drawn as a list of selectable items from MainMenuSystem.MenuScreenList, so it
            // must be a valid index there.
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

        //Draws the menu screen stack
        private void DrawMenuSystemScreen(int screenNumber)
        {
            // The background stretches to screenRectangle and the A/B button hints are drawn
            // before the items, so an item placed in the same area covers a hint.
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].backgroundImage, screenRectangle, Color.White);
            DrawANDBTextures();

            // Each index is compared against SelectedItemOnScreen; if that value lies outside 0 to
            // Count-1, no item is highlighted.
            for (int i = 0; i < MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems.Count; i++)
            {
                if (i == SelectedItemOnScreen)
                {
                    // The selected item is tinted gold and scaled by 1.2 with a top-left origin.
                    // It therefore grows right and down from its position rather than around its
                    // centre: a 200-pixel-wide texture becomes 240 pixels wide.
                    globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].ItemTexure, MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position, null,
                        Color.Gold, 0, new Vector2(0f, 0f), 1.2f,
                        SpriteEffects.None, 1);
                }
                else
                {
                    globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].ItemTexure, MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position, null,
                        Color.White, 0, new Vector2(0f, 0f), 1f,
                        SpriteEffects.None, 1);
                }

                // Only screen 3 draws anything for sub-items; an item flagged as having sub-items
                // on any other screen draws nothing extra.
                if (MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].IsHavingSubItem)
                {//options screen, here we draw the music volume, sound volume and the on/off statuses

                    switch (screenNumber)
                    {
                        case 3:
                            // Item indices 0 to 3 on screen 3 are tied to fixed settings, so
                            // reordering that screen's item list changes which value appears
                            // beside which label.
                            switch (i)
                            {
                                // Volume runs from 0 to 1 and is shown as a multiple of ten: 0.73
                                // gives 7.3, which rounds to 7 and prints 70. Math.Round rounds
                                // halves to even by default, so 0.25 gives 2.5, rounds to 2 and
                                // prints 20. The text goes at the fixed SubMenuItemVecOffset1
                                // position, not relative to the item's position.
                                case 0:
                                    //draw text music volume
                                    this.globalSpriteBatch.DrawString(menuFont, (Math.Round(MediaPlayer.Volume * 10) * 10).ToString(), SubMenuItemVecOffset1, Color.White);
                                    break;

                                // Sound volume uses the same rounding, reading
                                // Engine.GameSound.Volume and placing the text at
                                // SubMenuItemVecOffset2.
                                case 1:
                                    //draw text sound volume
                                    this.globalSpriteBatch.DrawString(menuFont, (Math.Round(Engine.GameSound.Volume * 10) * 10).ToString(), SubMenuItemVecOffset2, Color.White);
                                    break;

                                // Toggle items draw their on or off texture at the item position
                                // plus SubMenuItemVecOffset. Both states use gold at scale 1.2,
                                // whether or not the item is selected.
                                case 2:
                                    //draw texture status of calibrating method
                                    if (MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].IsSubItemOn)
                                    {
                                        globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].SubItemOnTex,
                                                                MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position + SubMenuItemVecOffset, null,
                                                                Color.Gold, 0, new Vector2(0f, 0f), 1.2f,
                                                                SpriteEffects.None, 1);
                                    }
                                    else
                                    {
                                        globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].SubItemOffTex,
                                                                MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position + SubMenuItemVecOffset, null,
                                                                Color.Gold, 0, new Vector2(0f, 0f), 1.2f,
                                                                SpriteEffects.None, 1);
                                    }
                                    break;

                                // Drawn the same way as index 2, with an extra fixed label at
                                // SceneEnv.optionsInvertYStrPos.
                                case 3:
                                    //invert mouse controls, true or false
                                    if (MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].IsSubItemOn)
                                    {
                                        globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].SubItemOnTex,
                                                                MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position + SubMenuItemVecOffset, null,
                                                                Color.Gold, 0, new Vector2(0f, 0f), 1.2f,
                                                                SpriteEffects.None, 1);
                                    }
                                    else
                                    {
                                        globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].SubItemOffTex,
                                                                MainMenuSystem.MenuScreenList[screenNumber].lstMenuItems[i].position + SubMenuItemVecOffset, null,
                                                                Color.Gold, 0, new Vector2(0f, 0f), 1.2f,
                                                                SpriteEffects.None, 1);
                                    }
                                    //(STATUS ONLY)
                                    globalSpriteBatch.DrawString(menuFont, "(STATUS ONLY)", SceneEnv.optionsInvertYStrPos, Color.LightGoldenrodYellow);
                                    break;


                            }
                            break;
                    }
                }
            }
        }

        //This button is shared amoung the credits, controls and how to play 
        private void DrawANDBTextures()
        {
            
            //A Button Texture
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 - (50 + 5);
            // The A icon sits 55 pixels left of centre and its label 5 pixels left of centre, both
            // 125 pixels above the bottom. On a 1280x720 viewport the icon's rect starts at (585,
            // 595) and SELECT at (635, 595). The 40x40 size is reassigned because rect is shared
            // with other drawers.
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 - 5;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "SELECT", pos, Color.White);

            //B Button Texture
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (200 + 5);
            // The B icon sits 205 pixels right of centre and BACK 255 pixels right of centre, so
            // on a 1280-wide viewport they start at x = 845 and x = 895. The how-to-play, credits
            // and controls screens repeat this same B block.
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "BACK", pos, Color.White);
        }

        private void DrawHowToPlayScreen(int scrNumber)
        {
            // Text lines are laid out from HTPbaseVec in steps of HTPoffset, with line k at
            // HTPbaseVec + k * HTPoffset. The opening line uses its own HTPVec1 position instead.
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[scrNumber].backgroundImage, screenRectangle, Color.White);

            globalSpriteBatch.DrawString(howToPlayFont, "Zombominous happens in post-zombocalyptic future, ", HTPVec1, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "where the mutated zombies tookover the cities. Few stranded", HTPbaseVec, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "civilians are looking for rescue in the two towers A and B.", HTPbaseVec + HTPoffset, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "Your weapon is the classic baseball bat. Batter the zombies, ", HTPbaseVec + 2 * HTPoffset, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "spill their blood and collect the bloody points.", HTPbaseVec + 3 * HTPoffset, Color.White);
            // The empty string leaves a blank row at step 4, separating the two paragraphs.
            globalSpriteBatch.DrawString(howToPlayFont, "", HTPbaseVec + 4 * HTPoffset, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "You are gifted with the Super-Jump, which will help you to", HTPbaseVec + 5 * HTPoffset, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "keep up with jumping across the floors where the civilians got", HTPbaseVec + 6 * HTPoffset, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "trapped. Master Super-Shot and Super-Jump with upgrades", HTPbaseVec + 7 * HTPoffset, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "to keep up with the pressure and progress in the game. Are", HTPbaseVec + 8 * HTPoffset, Color.White);
            globalSpriteBatch.DrawString(howToPlayFont, "you up for this Zombatic Challenge?", HTPbaseVec + 9 * HTPoffset, Color.White);

            //B Button texture
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (200 + 5);
            // Only the B hint is drawn here, at the same place as in DrawANDBTextures; this screen
            // draws no A/SELECT hint.
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "BACK", pos, Color.White);
        }

        //draws high score info
        private void DrawHighScoreScreen(int scrNumber)
        {
            // Draws only the background and a black heading at the fixed point (700, 120);
            // scrNumber must index MenuScreenList.
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[scrNumber].backgroundImage, screenRectangle, Color.White);
            globalSpriteBatch.DrawString(menuFont, "HighScores", new Vector2(700, 120), Color.Black);
        }

        private void DrawCreditsScreen(int scrNumber)
        {
            // Uses the separate creditsScreen texture rather than a menu screen's background, so
            // scrNumber is not read.
            globalSpriteBatch.Draw(creditsScreen, screenRectangle, Color.White);

            //B Button texture
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (200 + 5);
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "BACK", pos, Color.White);
        }

        //Draws the starting of first screen
        private void DrawStartScreen(int scrNumber)
        {
            // The start screen shows only its background, with no items and no button hints.
            globalSpriteBatch.Draw(MainMenuSystem.MenuScreenList[scrNumber].backgroundImage, screenRectangle, Color.White);
        }

        //Draws the pause Screen with resume, adjust settings, restart game and back to game menu
        private void DrawPauseScreen()
        {
            // Uses the same highlight rule as the main menu lists: the item at
            // SelectedItemOnScreen is drawn gold and 1.2 times larger, growing from its top-left
            // corner. No sub-items or button hints are drawn.
            globalSpriteBatch.Draw(PauseScreen.backgroundImage, screenRectangle, Color.White);

            for (int i = 0; i < PauseScreen.lstMenuItems.Count; i++)
            {
                if (i == SelectedItemOnScreen)
                {
                    globalSpriteBatch.Draw(PauseScreen.lstMenuItems[i].ItemTexure, PauseScreen.lstMenuItems[i].position, null,
                        Color.Gold, 0, new Vector2(0f, 0f), 1.2f,
                        SpriteEffects.None, 1);
                }
                else
                {
                    globalSpriteBatch.Draw(PauseScreen.lstMenuItems[i].ItemTexure, PauseScreen.lstMenuItems[i].position, null,
                        Color.White, 0, new Vector2(0f, 0f), 1f,
                        SpriteEffects.None, 1);
                }
            }
        }

        //Draw the controls 360 Scheme
        private void DrawControlScreen()
        {

            // Shows the fixed controls image stretched to the screen, followed by the B hint.
            globalSpriteBatch.Draw(controlScreen, screenRectangle, Color.White);

            //B Button texture
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (200 + 5);
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 255;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "BACK", pos, Color.White);
        }

        //Draws the Loading screen
        private void DrawLoadingScreen()
        {
            // threadMessage is read on every draw, so the screen shows whatever text it holds at
            // that moment.
            globalSpriteBatch.Draw(gameBackground, screenRectangle, Color.White);
            globalSpriteBatch.DrawString(loadingFont, threadMessage, loadingTextVec, Color.Gold);
            // The spinner pivots on (128, 128) in texture space, is drawn at (725, 340) scaled to
            // 0.3, and rotates by rotationAngle * 0.01 radians. Adding 5 per call turns it 0.05
            // radians (about 2.9 degrees) per draw, so one full turn takes roughly 126 draws.
            this.globalSpriteBatch.Draw(loadingTex, new Vector2(725, 340), null, Color.WhiteSmoke, rotationAngle * .01f, new Vector2(128f, 128f), .3f,
                SpriteEffects.None, 0f);
            rotationAngle += 5;
        }

        //Draws level end miniscreen
        private void DrawLevelEndScreen()
        {
            // The A/CONTINUE hint is always shown. Its icon sits 20 pixels left of centre, so on a
            // 1280-wide viewport it spans x 620 to 660, with the label at x 675.
            globalSpriteBatch.Draw(gameBackground, screenRectangle, Color.White);

            //draw buttons A and X on miniscreen
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 - (20);
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 35;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "CONTINUE", pos, Color.White);

            //Shall be drawn iff current level ends lineraly
            if (!SceneEnv.IsGameOver)
            {
                //X Button Texture : SHOP
                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (220 + 25);
                // The X/SHOP hint appears only while the game is not over, with the icon 245
                // pixels right of centre and the label 300 pixels right of centre.
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 125;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_X, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 300;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 125;
            globalSpriteBatch.DrawString(menuFont, "SHOP", pos, Color.White);
            }
            // A forced ending picks its text position by exact string match: "You Died!" goes at
            // (530, 250), "Lost One Civilian" at (400, 340), and any other string at (320, 340).
            if(SceneEnv.IsLevelForcedToEnd)
            {
                //Draw the Checks
                if (SceneEnv.LevelForceEndingString == "You Died!")
                {
                    globalSpriteBatch.DrawString(levelEndFont, SceneEnv.LevelForceEndingString, new Vector2(530, 250), Color.White);
                }
                else  if (SceneEnv.LevelForceEndingString == "Lost One Civilian")
                {
                    globalSpriteBatch.DrawString(levelEndFont, SceneEnv.LevelForceEndingString, new Vector2(400, 340), Color.White);
                }
                else
                {
                    globalSpriteBatch.DrawString(levelEndFont, SceneEnv.LevelForceEndingString, new Vector2(320, 340), Color.White);
                }

                // Saved is shown as NoOfCiviliansGotSaved minus NoOfCiviliansDied, so values of 5
                // and 2 display as Died 2 and Saved 3.
                globalSpriteBatch.DrawString(menuFont, "Civilians Died  : " + SceneEnv.NoOfCiviliansDied, new Vector2(700, 180), Color.White);
                globalSpriteBatch.DrawString(menuFont, "Civilians Saved : " +
                    (SceneEnv.NoOfCiviliansGotSaved - SceneEnv.NoOfCiviliansDied), new Vector2(700, 210), Color.White);
           }
            // When the game is over, a forced end shows Game Over and a normal end shows
            // Congratulations, both in levelEndingFont.
            if(SceneEnv.IsGameOver)
            {
                if(SceneEnv.IsLevelForcedToEnd)
                {
                    globalSpriteBatch.DrawString(levelEndingFont, "Game Over", new Vector2(475, 420), Color.White);
                }
                else
                {
                    globalSpriteBatch.DrawString(levelEndingFont, "Congratulations", new Vector2(300, 420), Color.White);
                }
            }
        }

        //Draws the scripted scenes like introduction, level how it has to be played
        private void DrawTutorialScreens()
        {
            // currentScriptSceneTexIndex must index scriptSceneTextures. The page image fills the
            // screen, and the NEXT hint is shown on every page.
            globalSpriteBatch.Draw(SceneEnv.scriptSceneTextures[SceneEnv.currentScriptSceneTexIndex], screenRectangle, Color.White);

            //draw buttons A and X on miniscreen
            rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (20);
            rect.Y = graphics.GraphicsDevice.Viewport.Height - 140;
            rect.Width = 40;
            rect.Height = 40;
            globalSpriteBatch.Draw(buttonTexture_A, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 75;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 140;
            globalSpriteBatch.DrawString(menuFont, "NEXT", pos, Color.White);

            //B Button Texture : BACK
            if (SceneEnv.currentScriptSceneTexIndex != 0)
            {
                // BACK is hidden on page 0, so the first page offers no way back.
                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (220 + 25);
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 140;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_B, rect, Color.White);
            pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 300;
            pos.Y = graphics.GraphicsDevice.Viewport.Height - 140;
            globalSpriteBatch.DrawString(menuFont, "BACK", pos, Color.White);
            }

            //X Button Texture : SKIP
            if (SceneEnv.currentScriptSceneTexIndex == 0 || SceneEnv.currentScriptSceneTexIndex == 4)
            {
                // On pages 0 and 4, SKIP sits high on the right, 400 pixels above the bottom and
                // in the same column as BACK. On all other pages it moves to the lower left, 425
                // pixels left of centre and 250 pixels above the bottom.
                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 + (220 + 25);
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 400;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_X, rect, Color.White);
                pos.X = graphics.GraphicsDevice.Viewport.Width / 2 + 300;
                pos.Y = graphics.GraphicsDevice.Viewport.Height - 400;
                globalSpriteBatch.DrawString(menuFont, "SKIP", pos, Color.White);
            }
            else
            {
                rect.X = graphics.GraphicsDevice.Viewport.Width / 2 - (360 + 65);
                rect.Y = graphics.GraphicsDevice.Viewport.Height - 250;
                rect.Width = 40;
                rect.Height = 40;
                globalSpriteBatch.Draw(buttonTexture_X, rect, Color.White);
                pos.X = graphics.GraphicsDevice.Viewport.Width / 2 - 375;
                pos.Y = graphics.GraphicsDevice.Viewport.Height - 250;
                globalSpriteBatch.DrawString(menuFont, "SKIP", pos, Color.White);
            }
        }

        //Draws the textures emplaced as part of HUD Heads-up Display
        private void DrawHudTextures()
        {
            // Until the practice round is done, the HUD shows only the practice panels and timed
            // hints. The bomb, health, ammo, location and blood counters are drawn only in the
            // else branch.
            if(!SceneEnv.IsPracticeModelDone)
            {
                //draw practice model rect
                globalSpriteBatch.Draw(SceneEnv.practiceModelHeadingTex, SceneEnv.practiceModelTexRect, Color.White);
                globalSpriteBatch.Draw(SceneEnv.masterThisShotTex, SceneEnv.masterThisShotTexRect , Color.White);
                globalSpriteBatch.Draw(SceneEnv.skipTex, SceneEnv.skipTexRec, Color.White);

                // pracCounter goes up once per call, and the hints stack: the first appears after
                // 25 calls, the second after 75 and the third after 125. At 176 all three are
                // drawn once more, then the counter and sound flags reset. The sequence therefore
                // repeats every 176 calls, with the chime replaying for each hint.
                pracCounter++;
                if (pracCounter > 25)
                {
                    globalSpriteBatch.Draw(SceneEnv.shotTuotTex1, SceneEnv.shotTTexRec1, Color.White);

                    // Each flag makes the change_weapon sound play once, when its hint first
                    // appears in a cycle, rather than on every frame the hint stays visible.
                    if (!firstMsgSoundPlayed)
                    {
                        Engine.GameSound.SoundName = "change_weapon";
                        Engine.GameSound.PlaySound();
                        firstMsgSoundPlayed = true;
                    }
                }
                if (pracCounter > 75)
                {
                    globalSpriteBatch.Draw(SceneEnv.shotTuotTex2, SceneEnv.shotTTexRec2, Color.White);

                    if (!secondMsgSoundPlayed)
                    {
                        Engine.GameSound.SoundName = "change_weapon";
                        Engine.GameSound.PlaySound();
                        secondMsgSoundPlayed = true;
                    }

                }
                if (pracCounter > 125)
                {
                    globalSpriteBatch.Draw(SceneEnv.shotTuotTex3, SceneEnv.shotTTexRec3, Color.White);

                    if (!thirdMsgSoundPlayed)
                    {
                        Engine.GameSound.SoundName = "change_weapon";
                        Engine.GameSound.PlaySound();
                        thirdMsgSoundPlayed = true;
                    }

                }
                if (pracCounter > 175)
                {
                    pracCounter = 0;
                    firstMsgSoundPlayed = false;
                    secondMsgSoundPlayed = false;
                    thirdMsgSoundPlayed = false;
                }

            }
            else
            {
                // The civilian location info is drawn until IsLvlStartCivilianLocDisplayed is set.
                // The level 1 and level 2 hints wait for that flag, while the level 6 crane hint
                // does not.
                if(!SceneEnv.IsLvlStartCivilianLocDisplayed)
                {
                    DrawLvlStCivilianInfo();
                }
                if(SceneEnv.currentLevel == 1 && SceneEnv.IsLvlStartCivilianLocDisplayed)
                {
                    if (!SceneEnv.IsLTRTHintDisplayed)
                    {
                        DrawLTRTHint();
                    }
                }
                if (SceneEnv.currentLevel == 2 && SceneEnv.IsLvlStartCivilianLocDisplayed)
                {
                    if (!SceneEnv.IsJumpHintDispalyed)
                    {
                        DrawJumpHint();
                    }
                }
                if (SceneEnv.currentLevel == 6)
                {
                    if (!SceneEnv.IsCraneHintDisplayed)
                    {
                        DrawCraneClimbHint();
                    }
                }
            /*********************** DRAW BOMBS TEXT (2D) ***************************/
            /************draw BOMBS TEXTURE in corener********************/
            globalSpriteBatch.Draw(SceneEnv.bombsTex, SceneEnv.bombsTexRect, Color.White);
            globalSpriteBatch.DrawString(menuFont, SceneEnv.NoOfZombieTrapsPresent.ToString(), SceneEnv.bombsNumVec2, Color.White);
            
            /************draw HEALTH TEXTURE in corener********************/
            globalSpriteBatch.Draw(SceneEnv.healthTexture, SceneEnv.healthTexVec, Color.White);
            // Health is cast to int before printing, which truncates, so a health of 47.9 would
            // show as 47.
            globalSpriteBatch.DrawString(menuFont, ((int)SceneEnv.PlayerHealth).ToString() , SceneEnv.heroHealthVec2, Color.White);
            /***********************************************************/
          
            /*********************** DRAW CIVILIANS TEXT (2D) ***************************/
            /************draw CIVILIANS AND LOCATION TEXTURE in corener********************/
            DrawCivilianLocAndTex();
            /***********************************************************/

            /*********************** DRAW AMMUNITION TEXT (2D) ***************************/
            /************draw AMMUNITION TEXTURE in corener********************/
            if (SceneEnv.IsAvatarGotGun)
            {
                // With a gun, the slot at ammoTexVec shows the pistol's bullet count; without one,
                // the same slot shows bat power with one of three icons.
                globalSpriteBatch.Draw(SceneEnv.ammunitionTexture, SceneEnv.ammoTexVec, Color.White);
                globalSpriteBatch.DrawString(menuFont, SceneEnv.pistolGun.totalBullets.ToString(), SceneEnv.gunAmmoVec2, Color.White);
              }
              else
              {
                  // Bat power of 50 or more uses the full icon, 0 or less uses the out icon, and
                  // anything in between uses the weak icon. The number is printed in every case,
                  // so a value of 30 shows the weak icon and 30.
                  if (SceneEnv.OverAllBatPower >= 50)
                  {
                  //Draw Bat texture
                     globalSpriteBatch.Draw(SceneEnv.powerBatTexture, SceneEnv.ammoTexVec, Color.White);
                      globalSpriteBatch.DrawString(menuFont, SceneEnv.OverAllBatPower.ToString(), SceneEnv.overAllBatVec2, Color.White);
                  }
                  else
                  {
                      if (SceneEnv.OverAllBatPower <= 0)
                      {
                    //Draw Bat-power-out texture
                          globalSpriteBatch.Draw(SceneEnv.powerBatOutTexture, SceneEnv.ammoTexVec, Color.White);
                          globalSpriteBatch.DrawString(menuFont, SceneEnv.OverAllBatPower.ToString(), SceneEnv.overAllBatVec2, Color.White);
                      }
                      else
                      {
                      //Draw Bat-power-Weak texture
                          globalSpriteBatch.Draw(SceneEnv.powerBatWeakTexture, SceneEnv.ammoTexVec, Color.White);
                          globalSpriteBatch.DrawString(menuFont, SceneEnv.OverAllBatPower.ToString(), SceneEnv.overAllBatVec2, Color.White);
                      }
                  }
              }
          
            /***********************************************************/
            /*********************** DRAW HERO LOCATION  TEXTURE (2D) ***************************/
            /************draw HERO LOCATION TEXTURE in corener********************/
              if(SceneEnv.BuildingNumber == 0)
              {
            // Buildings 0, 1 and 2 each have their own location icon; any other value draws no
            // icon, but the floor number is still drawn.
            globalSpriteBatch.Draw(SceneEnv.heroLocationTexture0, SceneEnv.heroLocVec, Color.White);
              }
              else if(SceneEnv.BuildingNumber == 1)
              {
                  globalSpriteBatch.Draw(SceneEnv.heroLocationTextureA, SceneEnv.heroLocVec, Color.White);
              }
              else if(SceneEnv.BuildingNumber == 2)
              {
                  globalSpriteBatch.Draw(SceneEnv.heroLocationTextureB, SceneEnv.heroLocVec, Color.White);
              }
              
            // PlayerFloorNo is zero-based and shown one-based, so floor 0 reads 1.
            globalSpriteBatch.DrawString(menuFont,(SceneEnv.PlayerFloorNo + 1).ToString(),SceneEnv.heroLocFloorVec,Color.White);
            /***********************************************************/
            /*********************** DRAW BLOOD TEXTURE (2D) ***************************/
            /************draw BLOOD TEXTURE in corener********************/
            globalSpriteBatch.Draw(SceneEnv.bloodSplatterTex, SceneEnv.bloodSplRect, Color.White);
            // The blood counter is the last item inside the practice-done branch; everything after
            // this runs in both branches.
            globalSpriteBatch.DrawString(menuFont, SceneEnv.BloodSplatterCount.ToString(), SceneEnv.bloodCountVec2, Color.White);
            
            /***********************************************************/
            }
            /***********************************************************/
            if (!SceneEnv.IsAvatarGotGun)
            {
                //powerbak texture
                globalSpriteBatch.Draw(SceneEnv.powerBak, SceneEnv.powerBakRect, Color.White);
                // The power bar background and fill are drawn whenever the avatar has no gun,
                // including during practice, because this block sits outside the else branch.
                globalSpriteBatch.Draw(SceneEnv.powerTex, SceneEnv.powerRect, Color.White);
            }

            // The score pop grows by 0.1 per call until its scale passes 1.0, then shrinks by 0.05
            // per call until it reaches 0.5 or less, at which point it hides. Starting from 0.5,
            // that takes about 6 calls up to roughly 1.1 and about 12 calls back down. The scale
            // is not reset here, so the next pop starts from wherever this one stopped.
            if (SceneEnv.showScore)
            {
                if (!SceneEnv.showScoreUp)
                {
                    SceneEnv.showScoreScale += 0.1f;
                    if (SceneEnv.showScoreScale > 1.0f)
                    {
                        SceneEnv.showScoreUp = true;
                    }
                }
                else
                {
                    SceneEnv.showScoreScale -= 0.05f;
                    if(SceneEnv.showScoreScale <= .5f)
                    {
                        SceneEnv.showScoreUp = false;
                        SceneEnv.showScore = false;
                    }
                }

                // The score text is drawn in gold at scoreDrawVec with a top-left origin, so it
                // grows right and down from that point as the scale changes.
                globalSpriteBatch.DrawString(menuFont, SceneEnv.scoreString, SceneEnv.scoreDrawVec,  Color.Gold,0, Vector2.Zero, SceneEnv.showScoreScale, SpriteEffects.None, 1);
            }

            if(SceneEnv.IsBlastedCivilianAlso)
            {
                // CivilianHurtNumber must index lstCivilians. The marker is drawn at the
                // civilian's body position plus civilianHurtMarkerOffset, projected to the screen
                // with the icon's top-left there.
                globalSpriteBatch.Draw(SceneEnv.NoHurtTex, Convert3DTo2D(SceneEnv.lstCivilians[SceneEnv.CivilianHurtNumber].body.
                    position + SceneEnv.civilianHurtMarkerOffset), Color.White);
            }
        }
    }
}

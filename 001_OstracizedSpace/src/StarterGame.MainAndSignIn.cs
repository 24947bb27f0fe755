/*
 * Defines the game's state enums and its entry point, and handles events that end or interrupt
 * play. BackToMenuConditions sets gameState to Menu and returns the shared Engine and SceneEnv
 * state, plus all civilians, helicopters, trucks and pickups, to their starting values. The
 * message-box callback and the sign-out handler both end by calling it. The two Check methods
 * switch to PauseGame, pause MediaPlayer and flag the cause when the active gamepad disconnects or
 * its Big Button is pressed.
 */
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
using SynapseGaming.LightingSystem.Lights;
using Microsoft.Xna.Framework.Graphics.PackedVector;

using System.IO.IsolatedStorage;

namespace OstracizedSpace
{
    public partial class StarterGame : Microsoft.Xna.Framework.Game
   {
        /// <summary>
        /// Top-level states held in gameState; this file assigns Menu and PauseGame.
        /// </summary>
        public enum GamePlayState
        {
            None, Menu, MainGame, PauseGame
        }

        public enum GameTheme
        {
            Normal, Expert
        }

        public enum GameMainGameSubState
        {
            LevelStart, InGame, LevelEnded, Shop
        }

        #region Main 
        /// <summary>
        /// Nested entry point; the using block disposes the game once Run returns after the game
        /// exits.
        /// </summary>
        static class Program
        {
            /// <summary>
            /// The main entry point for the application.
            /// </summary>
            [STAThread]
            static void Main(string[] args)
            {
                using (StarterGame game = new StarterGame())
                {
                    game.Run();
                }
            }
        }
        #endregion

        /// <summary>
        /// Leaves play and returns to the menu, resetting flags to false, spawn and shot counters
        /// to 0, the player to full health and the level to 0. Each scene object is hidden, and its
        /// world is updated after the visibility change. Called from promptCallBack and from every
        /// sign-out.
        /// </summary>
        void BackToMenuConditions()
        {
            gameState = GamePlayState.Menu;
                 // Clears the gamepad lock so control is not tied to the previous device.
                 Engine.LockGamePaddevice = false;
                gameHasControl = false;

                IsMusicVolumeReachedPeak = false;
                

                //set all scene global vars to default values
                SceneEnv.SettingCurrentScriptSceneIndex = false;
                SceneEnv.IsLevelForcedToEnd = false;
                SceneEnv.IsPrincessDieAnimationDone = false;
                SceneEnv.NoOfSplBulletsGenerated = 0;
                SceneEnv.NoOfUmbBulletsGenerated = 0;
                SceneEnv.NoOfVerySplBulletsGenerated = 0;
                SceneEnv.NoOfHealthCollectsGenerated = 0;
                SceneEnv.NoOfCiviliansDied = 0;
                SceneEnv.NoOfCiviliansGenerated = 0;
                SceneEnv.NoofHelisGenerated = 0;
                SceneEnv.NoOfHelisShot = 0;
                SceneEnv.NoofTrucksGenerated = 0;
                SceneEnv.NoofTrucksShot = 0;

                 SceneEnv.NoOfSplBullets = 0;
                SceneEnv.NoOfUmbSplBullets = 0;
                SceneEnv.NoOfVerySplBullets = 0;

                bossTexCounter = 0;

                SceneEnv.IsBossTexDrawn = false;
                SceneEnv.IsBossTexInterOffNOn = false ;

                // Keeps the player's X and Z position and sets only the height to 0.
                Engine.playerPosition = new Vector3(Engine.playerPosition.X, 0, Engine.playerPosition.Z);
                // Clearing this flag makes that CheckTime record a new start time on its next
                // call.
                SceneEnv.LevelPlayerHealthCheckCT.timeFlagStart = false;
                SceneEnv.CanCheckPlayerNCvlsHealth = false;

                // 1.57 is about π/2 radians, a quarter turn about the Y axis.
                SceneEnv.directionalObjectRotation = new Vector3(0, 1.57f, 0);
                rotationValueToChange = 0;
                Engine.fpsCamOn = false;

                SceneEnv.IsControlScreenToBeDrawn = false;

               //reset vars to default values
                    SceneEnv.PlayerHealth = fullHealth; 
          
            // Each civilian is given full health, marked as not yet born and not dead, reset, and
            // hidden.
            for (int j = 0; j < SceneEnv.lstCivilians.Count; j++)
                    {
                        SceneEnv.lstCivilians[j].Health = fullHealth;
                        SceneEnv.lstCivilians[j].HasTookBirth = false;
                        SceneEnv.lstCivilians[j].HasDied = false;
                        SceneEnv.lstCivilians[j].ResetAllCivilianParameters();
                        SceneEnv.lstCivilians[j].civilBody.body.Visibility = ObjectVisibility.None;
                    }
          
                    SceneEnv.IsGameOver = false;
                    SceneEnv.IsLevelForcedToEnd = false;
                    SceneEnv.LevelScriptSceneDone = false;
                    SceneEnv.IsGameAssetsLoadingDone = false;
                    SceneEnv.IsLevelAssetsLoadingDone = false;
                    IsAvatarLoaded = false;
                    // The menu opens on screen 0 with its first item selected.
                    ActiveScreenNumber = 0;
                    SelectedItemOnScreen = 0;

                    SceneEnv.currentLevel = 0;
                    for (int j = 0; j < SceneEnv.lstCivilians.Count; j++)
                    {
                        SceneEnv.lstCivilians[j].Health = fullHealth;
                        SceneEnv.lstCivilians[j].HasTookBirth = false;
                        SceneEnv.lstCivilians[j].HasDied = false;
                        SceneEnv.lstCivilians[j].ResetAllCivilianParameters();
                        SceneEnv.lstCivilians[j].civilBody.body.Visibility = ObjectVisibility.None;
                    }
                    // Each regular helicopter is marked dead with no ammunition, and its body,
                    // propellers and fire effect are hidden. Only ammoBullets[0] is hidden, so
                    // every helicopter needs at least one entry in that list.
                    for (int j = 0; j < SceneEnv.lstHelis.Count; j++)
                    {
                        SceneEnv.lstHelis[j].IsAlive = false;
                        SceneEnv.lstHelis[j].Ammunition = 0;
                        SceneEnv.lstHelis[j].hCop.body.Visibility = ObjectVisibility.None;
                        SceneEnv.lstHelis[j].frontPropeller.body.Visibility = ObjectVisibility.None;
                        SceneEnv.lstHelis[j].topPropeller.body.Visibility = ObjectVisibility.None;
                        SceneEnv.lstHelis[j].fireEff.body.Visibility = ObjectVisibility.None;

                        SceneEnv.lstHelis[j].fireEff.UpdateWorld();
                        SceneEnv.lstHelis[j].hCop.UpdateWorld();
                        SceneEnv.lstHelis[j].frontPropeller.UpdateWorld();
                        SceneEnv.lstHelis[j].topPropeller.UpdateWorld();

                        //making the bullets invisible
                        SceneEnv.lstHelis[j].ammoBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                        SceneEnv.lstHelis[j].ammoBullets[0].bulletBody.UpdateWorld();
                    }

                    //these steps are done for the boss helicopter
                    if (SceneEnv.BossHeli != null)
                    {
                        SceneEnv.BossHeli.IsAlive = false;
                        SceneEnv.BossHeli.IsSuperProtectionOn = false;
                        SceneEnv.BossHeli.hCop.body.Visibility = ObjectVisibility.None;
                        SceneEnv.BossHeli.frontPropeller.body.Visibility = ObjectVisibility.None;
                        SceneEnv.BossHeli.topPropeller.body.Visibility = ObjectVisibility.None;
                        SceneEnv.BossHeli.fireEff.body.Visibility = ObjectVisibility.None;
                        SceneEnv.BossHeli.protectEff1.body.Visibility = ObjectVisibility.None;
                        SceneEnv.BossHeli.protectEff2.body.Visibility = ObjectVisibility.None;

                        SceneEnv.BossHeli.protectEff1.UpdateWorld();
                        SceneEnv.BossHeli.protectEff2.UpdateWorld();
                        SceneEnv.BossHeli.fireEff.UpdateWorld();
                        SceneEnv.BossHeli.hCop.UpdateWorld();
                        SceneEnv.BossHeli.frontPropeller.UpdateWorld();
                        SceneEnv.BossHeli.topPropeller.UpdateWorld();

                        for (int i = 0; i < SceneEnv.BossHeli.ammoBullets.Count; i++)
                        {
                            SceneEnv.BossHeli.ammoBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                            SceneEnv.BossHeli.ammoBullets[i].bulletBody.UpdateWorld();
                        }
                    }

                    // Each truck is set to dead with 0 health, not burning and not near the
                    // princess. Only truckBullets[0] is hidden, so every truck needs at least one
                    // bullet entry.
                    for (int j = 0; j < SceneEnv.lstTrucks.Count; j++)
                    {
                        SceneEnv.lstTrucks[j].IsAlive = false;
                        SceneEnv.lstTrucks[j].Health =0;
                        
                        SceneEnv.lstTrucks[j].IsItBurning =false;
                        SceneEnv.lstTrucks[j].IsReachedNearPrincess = false;
                        SceneEnv.lstTrucks[j].IsStartedFromLeft = false;

                        SceneEnv.lstTrucks[j].realTruck.body.Visibility =ObjectVisibility.None;
                        SceneEnv.lstTrucks[j].fireEffect.body.Visibility = ObjectVisibility.None;
                        SceneEnv.lstTrucks[j].realTruck.UpdateWorld();
                        SceneEnv.lstTrucks[j].fireEffect.UpdateWorld();
                        SceneEnv.lstTrucks[j].truckBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                        SceneEnv.lstTrucks[j].truckBullets[0].bulletBody.UpdateWorld();
                    }

                    // Each pickup is checked for null separately and hidden only if it exists.
                    if (SceneEnv.HealthCollect != null)
                    {
                        SceneEnv.HealthCollect.collectItem.body.Visibility = ObjectVisibility.None;
                        SceneEnv.HealthCollect.collectItem.UpdateWorld();
                    }

                    if (SceneEnv.SplBulletCollect != null)
                    {
                        SceneEnv.SplBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
                        SceneEnv.SplBulletCollect.collectItem.UpdateWorld();
                    }

                    if (SceneEnv.UmbBulletCollect != null)
                    {
                        SceneEnv.UmbBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
                        SceneEnv.UmbBulletCollect.collectItem.UpdateWorld();
                    }

                    if (SceneEnv.VerySplBulletCollect != null)
                    {
                        SceneEnv.VerySplBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
                        SceneEnv.VerySplBulletCollect.collectItem.UpdateWorld();
                    }
        }
   
        /// <summary>
        /// Runs when the message box started through Guide completes. EndShowMessageBox gives the
        /// chosen button index, or null if the box was dismissed. The game returns to the menu
        /// whatever the choice.
        /// </summary>
        private void promptCallBack(IAsyncResult result)
      {
            int? choice = Guide.EndShowMessageBox(result);
            BackToMenuConditions();
            
      }

        /// <summary>
        /// The avatar is torn down only when one was submitted and the signed-out gamer's
        /// PlayerIndex matches the active gamepad. The renderer is disposed, the avatar is removed
        /// from the scene's AvatarManager, and both references are cleared. Any sign-out, including
        /// another player's, still returns to the menu.
        /// </summary>
        private void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
            if (IsAvatarSubmittedToScenemgr)
            {
                if (e.Gamer.PlayerIndex == Engine.gamePadDevice.PlayerIndex)
                {
                    if (avatarRenderer != null)
                    {
                        avatarRenderer.Dispose();
                        avatarRenderer = null;
                    }
                    sceneInterface.AvatarManager.Remove(avatarObject);
                    IsAvatarSubmittedToScenemgr = false;
                    avatarObject = null;
                }
            }
            BackToMenuConditions();
        }

        private void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
        }

        /// <summary>
        /// A disconnected active gamepad pauses the game and the music and sets
        /// pausedForConnectionLost. If the game is already paused for that reason and the pad is
        /// connected or null, only the flag is cleared and gameState stays PauseGame.
        /// </summary>
        private void CheckControllerConnected()
        {
            if (Engine.gamePadDevice != null && Engine.gamePadDevice.IsConnected == false)
            {
                gameState = GamePlayState.PauseGame;
                MediaPlayer.Pause();
                pausedForConnectionLost = true;
            }
            else if (gameState == GamePlayState.PauseGame && pausedForConnectionLost == true)
            {
                gameState = GamePlayState.PauseGame;
                pausedForConnectionLost = false;
            }
        }

        /// <summary>
        /// Pressing the Big Button on gamePlayerIndex pauses the game and the music and sets
        /// pausedForBigButtonPress. While paused, releasing the button clears that flag and leaves
        /// gameState as PauseGame.
        /// </summary>
        private void CheckBigButtonPressed()
        {
            if (Engine.gamePadDevice != null && input.IsAButtonGotPressed(Buttons.BigButton, gamePlayerIndex))
            {
                gameState = GamePlayState.PauseGame;
                MediaPlayer.Pause();
                pausedForBigButtonPress = true;
            }
            else if (gameState == GamePlayState.PauseGame && input.IsPressedButtonUp(Buttons.BigButton, gamePlayerIndex))
            {
                gameState = GamePlayState.PauseGame;
                pausedForBigButtonPress = false;
            }
        }
   }
}

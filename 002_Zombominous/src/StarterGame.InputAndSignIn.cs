/*
 * Turns gamepad presses into changes of shared game state: menu navigation, the options screen,
 * tutorial and practice-mode steps, pausing, and the hero's collision-checked movement. Each
 * per-screen method reads the input helper and writes fields such as ActiveScreenNumber,
 * SelectedItemOnScreen, gameState and gameSubState, which the rest of the partial class reads to
 * decide what runs and draws. On the title screen a select press calls SelectGamePadDevice and
 * CheckForSignedInProfile before moving to screen 1, and later screens read input only from
 * gamePlayerIndex. Going back to the menu from the pause menu, a sign-out or the message-box
 * callback goes through BackToMenuConditions, which removes the avatar and puts level, player,
 * civilian, zombie and trap state back to start values.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Lights;
using SynapseGaming.LightingSystem.Rendering;
using XNAnimation;
using AvatarCustomAnimation;
#endregion

namespace Zombominous
{
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {

        #region Game State Enumerations
          /// <summary>
          /// Phases inside MainGame; both new-game items on screen 2 set InGame directly, and
          /// quitting practice mode sets LevelEnded.
          /// </summary>
          public enum GameMainGameSubState
          {
              LevelStart = 0,
              InGame,
              LevelEnded,
              Shop
          }

          /// <summary>
          /// Top-level mode; the title and new-game menus, InGameCheckForPause, the pause menu and
          /// the controller checks move the game between Menu, MainGame and PauseGame.
          /// </summary>
          public enum GamePlayState
        {
            None = 0,
            Menu,
            MainGame,
            PauseGame
        }

          /// <summary>
          /// Only Normal is assigned in this file; both new-game menu items set it.
          /// </summary>
          public enum GameTheme
          {
              Normal=0,
              Expert
          }
  
        #endregion

    /// <summary>
    /// Entry point nested in the game class; the using block disposes the game once Run returns,
    /// which happens when the game loop ends.
    /// </summary>
    private static class Program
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
      #region Processing Of GameInput Methods
      //FOR MENU INPUT PROCESSING
        /// <summary>
        ////This method is responsible for processing inputs within menu screens.
        /// </summary> 
        public void ProcessMenuInput()
        {
            #region Main Menu Selection
            // Screen 0 checks all four pads, since no controlling pad has been chosen yet; every
            // other screen reads input only from gamePlayerIndex.
            if (ActiveScreenNumber == 0)
            {
                // Get all players' device.
                for (int i = 0; i < 4; i++)
                {
                    // Maps the loop counter 0 to 3 onto PlayerIndex One to Four, so the select and
                    // cancel checks below look at each pad in turn.
                    switch (i)
                    {
                        case 0: localPlayerIndex = PlayerIndex.One;
                            break;
                        case 1: localPlayerIndex = PlayerIndex.Two;
                            break;
                        case 2: localPlayerIndex = PlayerIndex.Three;
                            break;
                        case 3: localPlayerIndex = PlayerIndex.Four;
                            break;
                    }
                    // If any controller has pressed Start, Exit the Main Menu.
                    if (input.IsMenuSelect(localPlayerIndex, out playerIndex))
                    {
                        // For game to realize which controller is the one to control the game.
                        SelectGamePadDevice();
                        // for checking whether avatar has to be loaded. 
                        CheckForSignedInProfile();
                        // Once ActiveScreenNumber is no longer 0, later calls skip this branch and
                        // go to the per-screen handling below.
                        ActiveScreenNumber = 1;
                    }
                    // if any controller has pressed Escape, quit the game.
                    if (input.IsMenuCancel(localPlayerIndex, out playerIndex))
                    {
                        // Only raises a flag; ending the game is left to code that reads
                        // IsExitRequested.
                        IsExitRequested = true;
                    }
                }
            }
            #endregion
            #region Sub Main Menu Selection
            else
            {
                // If a player pressed down, Go to the next menu item in the list.
                if (input.IsMenuDown(gamePlayerIndex))
                {
                    // Wraps around at the end of the list: with 4 items, pressing down on index 3
                    // goes back to 0. The count is read from the active screen's own list each
                    // time, so screens with different item counts work.
                    if (SelectedItemOnScreen < MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems.Count - 1)
                    {
                        SelectedItemOnScreen++;
                    }
                    else
                    {
                        SelectedItemOnScreen = 0;
                    }
                    // The cue name is set first and then played; up and down use the same cue.
                    Engine.GameSound.SoundName = "select_2";
                    Engine.GameSound.PlaySound();
                }
                // if a player pressed up, Go to the previous menu item in the list.
                if (input.IsMenuUp(gamePlayerIndex))
                {
                    // Pressing up on index 0 wraps to the last item, so a list of 5 items gives
                    // index 4.
                    if (SelectedItemOnScreen >= 1)
                    {
                        SelectedItemOnScreen--;
                    }
                    else
                    {
                        SelectedItemOnScreen = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems.Count - 1;
                    }
                    Engine.GameSound.SoundName = "select_2";
                    Engine.GameSound.PlaySound();
                }
             #region Select A Menu Item
                // if A Button Pressed when on a specific main menu item.
                if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
                {
                    #region Select A Main Menu Item
                    // Title menu: items 0 to 3 follow the selected item's NextScreenNumber unless
                    // that value is 100, in which case the screen stays as it is; in both cases
                    // the highlight returns to the top item.
                    if (ActiveScreenNumber == 1)
                    {

                        //For Menu Pane 1(i.e.Title Menu) Main Menu Selection Condition
                        switch (SelectedItemOnScreen)
                        {
                            //If First Item in Menu Selected
                            case 0: if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    {
                                        ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;    
                                    }
                                // Reset even when the screen did not change, so the highlight
                                // never points past the end of a shorter list on the new screen.
                                SelectedItemOnScreen = 0;
                                break;
                            //If Second Item in Menu Selected
                            case 1: if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    {
                                        ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;
                                    }
                                SelectedItemOnScreen = 0;
                                break;
                            //If Third Item in Menu Selected
                            case 2: if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    {
                                        ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;
                                    }
                                SelectedItemOnScreen = 0;
                                break;
                            //If Fourth Item in Menu Selected
                            case 3: if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    {
                                        ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;
                                    }
                                SelectedItemOnScreen = 0;
                                break;
                            //If Fifth Item in Menu Selected
                            case 4: try
                                    {
                                        // Item 4 opens the marketplace for the controlling pad; if
                                        // that call throws, a message box is shown instead, and
                                        // its callback promptCallBack runs BackToMenuConditions
                                        // once the box closes.
                                        Guide.ShowMarketplace(gamePlayerIndex);
                                    }
                                    catch
                                    {
                                        Guide.BeginShowMessageBox(gamePlayerIndex, "XBOX Live Membership Required", "Please login with a valid XBOX Live Account with purchase privileges.", new string[] { "Ok" }, 0, MessageBoxIcon.None, promptCallBack, null);
                                    }
                                
                                break;
                        }
                    }
                    #endregion

                     #region Select A Main Menu Item of New Game
                    // Only when the title menu did not take the press, so a screen change made
                    // above waits for the next press on the new screen.
                    else if (ActiveScreenNumber == 2)
                    {

                        //For Menu Pane 1 and Item 1
                        switch (SelectedItemOnScreen)
                        {
                            // Both items start straight into InGame, whatever sub state an earlier
                            // game left.
                            case 0: gameState = GamePlayState.MainGame;
                                gameSubState = GameMainGameSubState.InGame;
                                gameTheme = GameTheme.Normal;
                                // Screen 0 is the title screen, so the next call goes back to the
                                // four-pad check.
                                ActiveScreenNumber = 0;
                                SelectedItemOnScreen = 0;
                                break;
                            // Same effect as item 0: same state, sub state and theme.
                            case 1: gameState = GamePlayState.MainGame;
                                gameSubState = GameMainGameSubState.InGame;
                                gameTheme = GameTheme.Normal;
                                ActiveScreenNumber = 0;
                                SelectedItemOnScreen = 0;
                                break;
                        }
                    }
                     #endregion
                     #region Sound Control Screen Control Item Selection
                    else if (ActiveScreenNumber == 3)
                    {
                        // Options screen: item 0 steps the music volume, item 1 the sound-effect
                        // volume, item 2 switches vibration, and item 3 only plays the change cue.
                        // Items 0 to 2 act only when the item has a sub item.
                        switch (SelectedItemOnScreen)
                        {
                            // Music volume goes up by 0.1 per press until it is at 1.0 or more, at
                            // which point the peak flag is set; the next press with the volume at
                            // 1.0 and the flag set drops it to 0 and clears the flag, and the
                            // press after that gives 0.1.
                            case 0: if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsHavingSubItem)
                                    {
                                        if (MediaPlayer.Volume >= 1.0f)
                                        {
                                            // The wrap to 0 needs the flag as well as the full
                                            // volume. If the volume sits at 1.0 without the flag,
                                            // a press leaves it at 1.0 and the check below sets
                                            // the flag, so the following press wraps.
                                            if (IsMusicVolumeReachedPeak)
                                            {
                                                MediaPlayer.Volume = 0f;
                                                IsMusicVolumeReachedPeak = false;
                                            }
                                        }
                                        else
                                        {
                                            MediaPlayer.Volume += 0.1f;
                                        }
                                        if (MediaPlayer.Volume >= 1.0f)
                                        {
                                            IsMusicVolumeReachedPeak = true;
                                        }

                                      Engine.GameSound.SoundName = "some_change";
                                      Engine.GameSound.PlaySound();  
                                    }
                                break;
                            case 1: if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsHavingSubItem)
                                    {
                                        if (Engine.GameSound.Volume >= 1.0f)
                                        {
                                            if (IsSFXVolumeReachedPeak)
                                            {
                                                Engine.GameSound.Volume = 0f;
                                                IsSFXVolumeReachedPeak = false;
                                            }
                                        }
                                        else
                                        {
                                            // Unlike the music step, the effect volume is clamped
                                            // to 0..1 here, so a press from 0.95 stops at 1.0
                                            // instead of going past it.
                                            Engine.GameSound.Volume = MathHelper.Clamp(Engine.GameSound.Volume + 0.1f, 0f, 1f);
                                        }

                                        if (Engine.GameSound.Volume >= 1.0f)
                                        {
                                            IsSFXVolumeReachedPeak = true;
                                        }
                                    }

                                    // This cue plays on every A press on item 1, also when the
                                    // item has no sub item, unlike item 0 where it sits inside the
                                    // check.
                                    Engine.GameSound.SoundName = "some_change";
                                    Engine.GameSound.PlaySound();
                                break;
                            case 2: if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsHavingSubItem)
                                    {
                                        // Flips the item's IsSubItemOn flag and
                                        // Engine.IsVibrationOn together, so both always hold the
                                        // same value after a press.
                                        if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsSubItemOn)
                                        {
                                            MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsSubItemOn = false;

                                            Engine.IsVibrationOn = false;
                                        }
                                        else
                                        {
                                            MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsSubItemOn = true;

                                            Engine.IsVibrationOn = true;
                                        }
                                     }

                                      Engine.GameSound.SoundName = "some_change";
                                      Engine.GameSound.PlaySound();
                                break;
                            case 3: Engine.GameSound.SoundName = "some_change";
                                Engine.GameSound.PlaySound();
                                break;
                        }
                    }
                    #endregion
                }
            #endregion

             #region Select Previous Menu
                // if B Button Pressed when on a specific main menu item.
                if (input.IsNewButtonPress(Buttons.B, gamePlayerIndex, out playerIndex))
                {

                    #region Select Previous Menu from advanced screen(from level 2 screen)
                    // B goes back one screen. When NoNextScreenPresent is false, screens 1 to 5
                    // follow the selected item's PrevScreenNumber; otherwise screen 3 still uses
                    // the item's value while screens 4 and 5 use the screen's own
                    // PreviousScreenNumber. A value of 200 leaves the screen unchanged, and the
                    // highlight always returns to 0.
                    if (!MainMenuSystem.MenuScreenList[ActiveScreenNumber].NoNextScreenPresent)
                    {
                        // Selected the desired previous menu(from level 2 screen)
                        if (ActiveScreenNumber == 1)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                            // Only going back from screen 1 clears Engine.LockGamePaddevice; the
                            // other back moves leave it as it is.
                            Engine.LockGamePaddevice = false;
                        }
                        // Selected the desired previous menu(from level 3 screen)
                        else if (ActiveScreenNumber == 2)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                        }
                        // Selected the desired previous menu(from control screen)
                        else if (ActiveScreenNumber == 3)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                        }
                        // Selected the desired previous menu(from scores screen)
                        else if (ActiveScreenNumber == 4)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                        }
                        // Selected the desired previous menu(from credits screen)
                        else if (ActiveScreenNumber == 5)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                        }
                    }
                    #endregion
                    #region Select Previous Menu from simpler screens
                    else
                    {
                        // Selected the desired previous menu(from control screen)
                        if (ActiveScreenNumber == 3)
                        {

                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                        }
                        // Selected the desired previous menu(from scores screen)
                        else if (ActiveScreenNumber == 4)
                        {

                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                        }
                        // Selected the desired previous menu(from credits screen)
                        else if (ActiveScreenNumber == 5)
                        {

                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber != 200)
                            {
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber;
                            }
                            SelectedItemOnScreen = 0;
                        }
                    }
                    #endregion
                }
             #endregion
            }
            #endregion
        }

      //FOR INPUTS RELATED TO PRACTICE MODE
        public void ProcessPracticeModeInput()
        {
             #region Practice Mode Quit Control
            // B quits practice only while it is still running; it marks practice done, clears the
            // blood splatter count and moves the level to LevelEnded, so a second B press does
            // nothing here.
            if (!SceneEnv.IsPracticeModelDone)
            {
                // if B Button Pressed when on a specific main menu item.
                if (input.IsNewButtonPress(Buttons.B, gamePlayerIndex, out playerIndex))
                {
                    SceneEnv.IsPracticeModelDone = true;
                    SceneEnv.BloodSplatterCount = 0;
                    gameSubState = GameMainGameSubState.LevelEnded;
                }
            }
             #endregion
        }

      //FOR INPUTS RELATED TO TUTORIAL
        public void ProcessTutorialInput()
        {
            #region Tutorial Screens Controls
            // While the tutorial is not done, A and B page through the tutorial pictures by index,
            // from 0 to 4; B stops at 0.
            if (!SceneEnv.LevelTutorialDone)
            {
                if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
                {
                    // From index 3, A gives 4; another A then leaves the index at 4 and marks the
                    // script scene done.
                    if (SceneEnv.currentScriptSceneTexIndex < 4)
                    {
                        SceneEnv.currentScriptSceneTexIndex++;
                    }
                    else
                    {
                        SceneEnv.LevelScriptSceneDone = true;
                    }
                }

                if (input.IsNewButtonPress(Buttons.B, gamePlayerIndex, out playerIndex))
                {
                    if (SceneEnv.currentScriptSceneTexIndex > 0)
                    {
                        SceneEnv.currentScriptSceneTexIndex--;
                    }
                }
            }

            // X ends the script scene at any time, even after LevelTutorialDone is set, because it
            // is checked outside that condition.
            if (input.IsNewButtonPress(Buttons.X, gamePlayerIndex, out playerIndex))
            {
                SceneEnv.LevelScriptSceneDone = true;
            }
            #endregion
        }

      //FOR INPUTS RELATED TO PAUSE MENU INPUTS
        public void ProcessPauseMenuInput()
        {
            // If a player pressed Down, Go to the next menu item in the list.
            if (input.IsMenuDown(gamePlayerIndex))
            {
                // Same wrap-around as the main menu, counted on the pause screen's own list; no
                // cue plays here.
                if (SelectedItemOnScreen < PauseScreen.lstMenuItems.Count - 1)
                {
                    SelectedItemOnScreen++;
                }
                else
                {
                    SelectedItemOnScreen = 0;
                }
            }
            // if a player pressed up, Go to the previous menu item in the list.
            if (input.IsMenuUp(gamePlayerIndex))
            {
                if (SelectedItemOnScreen >= 1)
                {
                    SelectedItemOnScreen--;
                }
                else
                {
                    SelectedItemOnScreen = PauseScreen.lstMenuItems.Count - 1;
                }
            }

            // if A Button Pressed when on a specific main menu item.
            if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
            {

                // Item 0 resumes the music and the game, item 1 raises the controls overlay, and
                // item 2 resets the session through BackToMenuConditions and returns to the title
                // screen.
                switch (SelectedItemOnScreen)
                {
                    case 0: MediaPlayer.Resume();
                        gameState = GamePlayState.MainGame;
                        break;
                    case 1: SceneEnv.IsControlScreenToBeDrawn = true;
                        break;
                    // BackToMenuConditions sets gameState, ActiveScreenNumber and
                    // SelectedItemOnScreen to these same values as well.
                    case 2: BackToMenuConditions();
                        gameState = GamePlayState.Menu;
                        ActiveScreenNumber = 0;
                        SelectedItemOnScreen = 0;
                        break;
                }
            }

            // If B Button Pressed when on a specific main menu item.
            if (input.IsNewButtonPress(Buttons.B, gamePlayerIndex, out playerIndex))
            {
                // B only closes the controls overlay; the game stays paused until item 0 is
                // chosen.
                if (SceneEnv.IsControlScreenToBeDrawn)
                {
                    SceneEnv.IsControlScreenToBeDrawn = false;
                }
            }
        }

      #region Processing Of GameInput Methods In Other Conditions
      //IMPORTANT--for resuming the game's music while playing resumed the bg score 
        public void InGameResumeMusicAfterCustomSound()
        {
            // Runs only when media playback has stopped and the game does not hold media control
            // (MediaPlayer.GameHasControl false); it then clears the gameHasControl field and
            // changes nothing else.
            if ((MediaPlayer.State == MediaState.Stopped) && !MediaPlayer.GameHasControl)
            {
                if (gameHasControl)
                {
                    gameHasControl = false;
                }
            }
        }

      //IMPORTANT--for checking whether the player has pressed pause while playing
        public void InGameCheckForPause()
        {
            // Start switches to PauseGame, pauses the music, which pause item 0 resumes, and puts
            // the highlight on the first pause item.
            if (input.IsStartPressed(gamePlayerIndex, out playerIndex))
            {
                gameState = GamePlayState.PauseGame;
                MediaPlayer.Pause();
                SelectedItemOnScreen = 0;
            }
        }

      //IMPORTANT--for moving the hero only when the new position collides with nothing
        public void CheckCollisionForHero(Vector3 step)
        {
            // With BuildingNumber 0 or less the outdoor checks apply: all three must return true
            // for the step to be taken, so true means the new spot is free. Inside a building the
            // floor check comes first; failing it sets IsAvatarFallingFromTop and the position
            // stays, and passing it still needs the pillar check before the step is applied.
            if (SceneEnv.BuildingNumber <= 0)
            {
                if (SceneEnv.CheckCollwidOuterBoundaryBB(Engine.playerPosition + step) &&
                SceneEnv.CheckCollisionWithPillars(Engine.playerPosition + step) &&
                SceneEnv.CheckCollisionWithBuildingBaseBlocks(Engine.playerPosition + step))
                {
                    // The position before the move is kept in positionBeforeMove. It is written only
                    // when the move is accepted.
                    positionBeforeMove = Engine.playerPosition;
                    Engine.playerPosition += step;
                }
            }
            else
            {
                if (SceneEnv.CheckCollAccordingToBuildingAndFloor(Engine.playerPosition + step))
                {
                    if (SceneEnv.CheckCollisionWithPillars(Engine.playerPosition + step))
                    {
                        positionBeforeMove = Engine.playerPosition;
                        Engine.playerPosition += step;
                    }
                }
                else
                {
                    SceneEnv.IsAvatarFallingFromTop = true;
                }
            }
        }

        /// <summary>
        /// Builds the view from the camera's position; Y is used as yaw, X as pitch and Z as roll.
        /// In first-person mode the target is a point 10 units along the rotated Backward vector
        /// from the player, otherwise the player itself. With zero rotation the target is
        /// playerPosition plus (0, 0, 10), since XNA's Backward is +Z. The target is also stored in
        /// this.target.
        /// </summary>
        private Matrix GetViewMatrix()
        {
            Matrix cameraRotation = Matrix.CreateFromYawPitchRoll(Camera.viewRotation.Y, Camera.viewRotation.X,
                Camera.viewRotation.Z);

            if (Engine.fpsCamOn)
            {
                this.target = Engine.playerPosition + Vector3.Transform(10 * Vector3.Backward, cameraRotation);
            }
            else
            {
                this.target = Engine.playerPosition;
            }
            return Matrix.CreateLookAt(Camera.viewPosition, this.target, Vector3.Up);
        }
        #endregion

        /// <summary>
        /// Puts the whole session back to start values. The avatar is disposed and removed only
        /// while it is marked as submitted, so calling this twice, as a sign-out does, touches the
        /// scene manager only once.
        /// </summary>
        void BackToMenuConditions()
        {

            if (IsAvatarSubmittedToScenemgr)
            {
                if (avatarRenderer != null)
                {
                    avatarRenderer.Dispose();
                    avatarRenderer = null;
                }

                // The renderer is disposed before the avatar leaves the scene manager, and the
                // flag and reference are cleared afterwards so they agree with each other.
                sceneInterface.AvatarManager.Remove(avatarObject);
                IsAvatarSubmittedToScenemgr = false;
                avatarObject = null;
                
            }
            gameState = GamePlayState.Menu;
            Engine.LockGamePaddevice = false;

            // Only the music peak flag is reset; the music volume, the effect volume and the
            // effect peak flag keep their values across games.
            IsMusicVolumeReachedPeak = false;
            #region When Level is forced to end by player (by qutting the level)
            SceneEnv.IsLvlStartCivilianLocDisplayed = false;
            SceneEnv.SettingCurrentScriptSceneIndex = false;
            #region LEVEL START CIVILIAN HELP TEXT EFFECT RESET
            // Moves the civilian help text back to its two stored start positions so the
            // level-start text effect can run again.
            SceneEnv.civilMsgStartVec = SceneEnv.civilMsgStartVec1;
            SceneEnv.civilMsgStartVecT = SceneEnv.civilMsgStartVec2;
            SceneEnv.IsLvlStartCvlTexEffectDisplayed = false;
            #endregion
            #region Reset variables for Practice Mode
            SceneEnv.IsPracticeModelDone = false;
            pracCounter = 0;
            firstMsgSoundPlayed = false;
            secondMsgSoundPlayed = false;
            thirdMsgSoundPlayed = false;

            effectCounter1 = 0;
            effectCounter2 = 0;
            SceneEnv.IsAvatarGotGun = false;
            Engine.fpsCamOn = false;
            #endregion
            #region Resetting hint displays
            SceneEnv.IsCraneHintDisplayed = false;
            SceneEnv.IsLTRTHintDisplayed = false;
            SceneEnv.IsJumpHintDispalyed = false;
            craneMsgCounter = 0;
            ltrtMsgCounter = 0;
            jumpMsgCounter = 0;
            #endregion
            #region Resetting shop parameters
            SceneEnv.IsBoughtTheCivilianShields = false;
            #endregion
       
            #region Resetting Benin Parameters
            SceneEnv.IsControlScreenToBeDrawn = false;

            // Health is reset to fullHealth, the same value the civilians get below, so the player
            // and the civilians start equal.
            SceneEnv.PlayerHealth = fullHealth;
            // The trap count of 3, the pistol's 200 bullets and the target of 20 zombies further
            // down are fixed start values set here.
            SceneEnv.NoOfZombieTrapsPresent = 3;

            SceneEnv.BloodSplatterCount = 0;
            SceneEnv.OverAllBatPower = 0;
            #endregion

            SceneEnv.IsAvatarFallingFromTop = false;
            SceneEnv.IsAvatarJumping = false;
            SceneEnv.IsAvatarLadderVerificationDone = false;
            SceneEnv.IsAvatarOnLadder = false;
            SceneEnv.IsAvatarOnPole = false;
            SceneEnv.IsAvatarOnPoleClimbing = false;
            SceneEnv.IsAvatarVertPoleVerificationDone = false;
            SceneEnv.IsToPlaceTheZombieTrap = false;
            SceneEnv.IsToBlastTheTrap = false;

            // Only shopping item 0 is marked as not bought; civilian shields are cleared through
            // IsBoughtTheCivilianShields above.
            SceneEnv.lstShoppingItems[0].IsBought = false;
            SceneEnv.pistolGun.totalBullets = 200;
            SceneEnv.TwoCiviliansPresent = false;
            // Each civilian gets fullHealth with previousHealth set to the same value, a zero
            // help-cry counter, and its shield hidden and taken away.
            for (int i = 0; i < SceneEnv.lstCivilians.Count; i++)
            {
                SceneEnv.lstCivilians[i].Health = fullHealth;
                SceneEnv.lstCivilians[i].HelpCryCounter = 0;
                SceneEnv.lstCivilians[i].previousHealth = fullHealth;

                SceneEnv.lstCivilians[i].CShieldObject.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstCivilians[i].IsHavingShield = false;
                SceneEnv.lstCivilians[i].CanPutTheShield = false;
            }
            SceneEnv.NoOfCiviliansDied = 0;
            SceneEnv.NoOfCiviliansGotSaved = 0;

            SceneEnv.IsGameOver = false;
            SceneEnv.IsLevelForcedToEnd = false;
            SceneEnv.LevelScriptSceneDone = false;
            // Clearing these flags means code that checks them sees game assets, level assets and
            // the avatar as not loaded.
            IsGameAssetsLoadingDone = false;
            IsLevelAssetsLoadingDone = false;
            IsAvatarLoaded = false;
            ActiveScreenNumber = 0;
            SelectedItemOnScreen = 0;


            SceneEnv.currentLevel = 0;

            // Each zombie is reset, hidden and set to ZombieState.None, so none of them stays
            // active or visible in the menu.
            for (int i = 0; i < SceneEnv.lstZombies.Count; i++)
            {
                SceneEnv.lstZombies[i].ResetAllZombieParameters();
                SceneEnv.lstZombies[i].body.AnimationSceneObject.Visibility = ObjectVisibility.None;
                SceneEnv.lstZombies[i].state = ZombieState.None;
            }

            for (int i = 0; i < SceneEnv.lstZombieTraps.Count; i++)
            {
                // Each trap is hidden and then UpdateWorld is called on it after its visibility
                // changes.
                SceneEnv.lstZombieTraps[i].zTrap.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstZombieTraps[i].zTrap.UpdateWorld();
            }
            SceneEnv.totalZombiesToBeShot = 20;
            SceneEnv.totalZombiesGenerated = 0;
            SceneEnv.NoofZombiesShot = 0;
            #endregion
        }


        /// <summary>
        /// This method is being provide by the IAsyn class upon completion of the popup action of when the player was not
        /// able to select any device controller, the default controller will be set.
        /// </summary>
        /// <param name="result"></param>
        void promptCallBack(IAsyncResult result)
        {
            // EndShowMessageBox completes the asynchronous box; the chosen button index is not
            // used, and the session is reset whichever button was picked.
            int? choice = Guide.EndShowMessageBox(result);
            BackToMenuConditions();
        } 

        /// <summary>
        /// Any sign-out returns the game to the menu. The avatar is removed here when the gamer who
        /// left is on the controlling pad; if another gamer left, the flag is still set and
        /// BackToMenuConditions removes it instead.
        /// </summary>
        void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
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

        /// <summary>
        /// Signing in changes no state here.
        /// </summary>
        void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
        }

        /// <summary>
        /// When the controlling pad disconnects, the game is forced to PauseGame, the music pauses
        /// and the pause is marked as caused by the lost connection. Once the pad is connected
        /// again while paused, the mark is cleared but the state stays PauseGame, so play continues
        /// only through the pause menu.
        /// </summary>
        void CheckControllerConnected()
        {
            if (Engine.gamePadDevice != null && !Engine.gamePadDevice.IsConnected)
            {
                gameState = GamePlayState.PauseGame;
                MediaPlayer.Pause();
                pausedForConnectionLost = true;
            }
            else if (gameState == GamePlayState.PauseGame && pausedForConnectionLost)
            {
                gameState = GamePlayState.PauseGame;
                pausedForConnectionLost = false;
            }
        }

        /// <summary>
        /// Pressing the Big Button on the controlling pad pauses the same way. Once that button is
        /// up while paused, the mark is cleared and the game stays in PauseGame; this branch does
        /// not check the mark first.
        /// </summary>
        void CheckBigButtonPressed()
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
        #endregion
    }
}

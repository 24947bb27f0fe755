/*
 * Reads gamepad input for the menu screens, the tutorial pages, the pause and map screens and live
 * play, and also drives rumble decay, builds the camera view matrix and projects world points to
 * screen pixels. Menu and pause code share the ActiveScreenNumber and SelectedItemOnScreen fields
 * and move the game between states by setting gameState. In-game code reads and writes the shared
 * Engine, SceneEnv and Camera members, so the order of calls within a frame matters.
 * UpdateHeroMovement replaces Engine.gamePadDevice on every call, and the rumble methods do
 * nothing while it is still null. After the start screen, every method reads gamePlayerIndex
 * instead of polling all four controllers.
 */
#region Using Statements




using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Lights;
using SynapseGaming.LightingSystem.Rendering;
using XNAnimation;
using XNAnimation.Controllers;
using DPSF;
using DPSF.ParticleSystems;

#endregion Using Statements

namespace OstracizedSpace
{
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        
        /// <summary>
        /// Places the camera from the player's position and rotation, then builds the view matrix
        /// from the Camera fields it has just set.
        /// </summary>
        public Matrix ProcessCameraInputBackup(GameTime gameTime)
        {
            // When the window is inactive the Camera fields stay as they are, so the returned
            // matrix repeats the last active frame's view.
            if (this.IsActive)
            {
                // The rotation keeps the player's rotation minus rotationOffset, and CamLookOffset
                // is turned by it to give the third-person offset from the player.
                Rotation = MathUtil.Vector3ToMatrix(Engine.playerRotation - rotationOffset);
                translation = Vector3.Transform(Camera.CamLookOffset, Rotation);

                // First-person places the eye 2 units above the player's position, while
                // third-person starts 0.5 units above it and then adds the rotated offset.
                if (Engine.fpsCamOn)
                    camPos = Engine.playerPosition + new Vector3(0f, 2f, 0f);
                else
                    camPos = Engine.playerPosition + new Vector3(0f, 0.5f, 0f);

                // Only third-person adds the rotated offset, so in first-person the camera sits
                // exactly at camPos.
                if (!Engine.fpsCamOn)
                    Camera.viewPosition = camPos + translation;
                else
                    Camera.viewPosition = camPos;

                // The 0.1 added to Y becomes extra yaw, because GetViewMatrix reads viewRotation.Y
                // as yaw.
                Camera.viewRotation = (Engine.playerRotation - rotationOffset) + new Vector3(0f, 0.1f, 0f);
            }

            // In first-person GetViewMatrix aims from playerPosition, not from the raised camPos.
            return GetViewMatrix();
        }

        #region Player Movements
        
        /// <summary>
        /// Turns the left stick into sideways movement and jump flags, the right stick into aim and
        /// throw flags, and X, Y and B presses into special shots.
        /// </summary>
        public void UpdateHeroMovement()
        {
            // The pad state and a new device object are fetched on every call, and
            // UpdateTheVibration later reads this same Engine.gamePadDevice.
            Engine.gamePadState = GamePad.GetState(gamePlayerIndex);

            Engine.gamePadDevice = new GamepadDevice(gamePlayerIndex);            

            // Only the X axis moves the player here. The movement flags are set but never cleared
            // in this method.
            if (Engine.gamePadDevice.LeftStickPosition.X != 0)
            {
                // delta is reset to 0.75 only when neither direction flag is set yet, so later
                // frames keep whatever value delta holds by then.
                if (!SceneEnv.IsPrincessMovingLeft && !SceneEnv.IsPrincessMovingRight)
                {
                    delta = 0.75f; //Speed Toggle 1

                    // Inside the non-zero check, X <= 0 can only mean a negative deflection, so
                    // this branch is a push to the left.
                    if (Engine.gamePadDevice.LeftStickPosition.X <= 0)
                    {
                        SceneEnv.IsPrincessMovingLeft = true;
                    }
                    else
                    {
                        SceneEnv.IsPrincessMovingRight = true;
                    }

                }
                
                // Movement scales with stick deflection: a full push at X = 1 with delta 0.75
                // moves 0.75 units per call.
                tempX = Engine.gamePadDevice.LeftStickPosition.X * delta;
                tempPosition = new Vector3(tempX, 0f, 0f);

                Engine.playerPosition += tempPosition;
                // X is kept within [-120, 120]. For example, 119.5 + 0.75 = 120.25 is clamped to
                // 120, while Y and Z pass through unchanged.
                Engine.playerPosition = new Vector3(MathHelper.Clamp(Engine.playerPosition.X, -120f, 120f),
                                                    Engine.playerPosition.Y, 
                                                    Engine.playerPosition.Z);

            }
            // Any vertical deflection raises the jump flag, and the first time it also resets
            // delta to 0.75.
            if (Engine.gamePadDevice.LeftStickPosition.Y != 0)
            {
                if (!SceneEnv.IsPrincessJumping)
                {
                    delta = 0.75f; //Speed Toggle 1
                    SceneEnv.IsPrincessJumping = true;
                }
                tempZ = Engine.gamePadDevice.LeftStickPosition.Y * delta;
                tempPosition = new Vector3(0, 0f, 0f);

                Engine.playerPosition += tempPosition;
                
            }

            // Any right-stick deflection sets the gun-fired flag. The angle works out to the stick
            // direction, with right at 0 and up at about 1.57.
            if (Engine.gamePadDevice.RightStickPosition.X != 0 || Engine.gamePadDevice.RightStickPosition.Y != 0)
            {
                SceneEnv.IsGunFired = true;
                // Example: stick straight up (0, 1) gives -atan2(-1, 0) = 1.571, which lies in the
                // throwing band.
                rotationValueToChange = -(float)Math.Atan2(-Engine.gamePadDevice.RightStickPosition.Y, Engine.gamePadDevice.RightStickPosition.X);

                // Angles below -0.45 are wrapped up by about one turn. Stick straight down gives
                // -1.571, which becomes 4.709.
                if (rotationValueToChange < -0.45f)
                    rotationValueToChange = rotationValueToChange + 6.28f;

                // Wrapped angles above 3.59 are pinned there, so straight down ends at 3.59 and
                // falls outside the throwing band.
                rotationValueToChange = MathHelper.Clamp(rotationValueToChange, -0.45f, 3.59f);

                // Throwing starts only in the inner band [-0.3, 3.44], which is narrower than the
                // clamp range on both sides.
                if (rotationValueToChange >= -0.3f && rotationValueToChange <= 3.44f)
                {
                    SceneEnv.IsPrincessThrowing = true;
                }
            }


            // Special shots are allowed only when this level's boss-presence count is not 1.
            if (SceneEnv.NoOfBossPresencePerLevel[SceneEnv.currentLevel] != 1)
            {

                if (input.IsNewButtonPress(Buttons.X, gamePlayerIndex, out playerIndex))
                {
                    // A shot is armed only while its bullet body is hidden and the player has
                    // stock left. Decrementing the stock happens wherever these flags are
                    // consumed.
                    if (SceneEnv.SplBullet1.bulletBody.body.Visibility == ObjectVisibility.None)
                    {
                        if (SceneEnv.NoOfSplBullets > 0)
                            SceneEnv.IsSplBullet1Fired = true;
                    }
                }
                // The umbrella shot checks the SplBullet1 body's visibility, so it is also refused
                // while that bullet is showing.
                if (input.IsNewButtonPress(Buttons.Y, gamePlayerIndex, out playerIndex))
                {
                    if (SceneEnv.SplBullet1.bulletBody.body.Visibility == ObjectVisibility.None)
                    {
                        if (SceneEnv.NoOfUmbSplBullets > 0)
                            SceneEnv.IsUmbBullet1Fired = true;
                    }
                }
                // B sets both very-special flags together when VerySplBullet1 is hidden and stock
                // remains.
                if (input.IsNewButtonPress(Buttons.B, gamePlayerIndex, out playerIndex))
                {
                    if (SceneEnv.VerySplBullet1.body.Visibility == ObjectVisibility.None)
                    {
                        if (SceneEnv.NoOfVerySplBullets > 0)
                        {
                            SceneEnv.IsVerySplBulletFired = true;
                            SceneEnv.IsVerySplBulletEvenHappened = true;
                        }
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Fades rumble over time and re-sends the current motor values to the pad on every call.
        /// </summary>
        public void UpdateTheVibration()
        {
            // The counter cycles from 1 to 51 and then resets to 0, so the decay step below fires
            // on every third call without a break.
            vibrationCounter++;
            if (vibrationCounter % 3 == 0)
            {
                if (Engine.gamePadDevice != null)
                {
                    // Both motors drop by 0.01 while either one is above zero. A motor at 0.03
                    // reaches about zero after 3 steps, which is 9 calls. Once neither is
                    // positive, both are set to exactly 0.
                    if (Engine.LeftMotorVal > 0 || Engine.RightMotorVal > 0)
                    {
                        Engine.LeftMotorVal -= 0.01f;
                        Engine.RightMotorVal -= 0.01f;
                    }
                    else
                    {
                        Engine.LeftMotorVal = 0.0f;
                        Engine.RightMotorVal = 0.0f;
                    }
                    
                }
            }
            // Sending happens on every call, not only on decay steps, so any value written to the
            // motor fields takes effect on the next call.
            if (Engine.gamePadDevice != null)
                Engine.gamePadDevice.SetVibration(gamePlayerIndex, Engine.LeftMotorVal, Engine.RightMotorVal);

            if (vibrationCounter > 50)
                vibrationCounter = 0;
        }

        /// <summary>
        /// Silences the pad without touching LeftMotorVal or RightMotorVal, so the next
        /// UpdateTheVibration call sends the stored values again.
        /// </summary>
        public void MakeTheZeroVibration()
        {
            if (Engine.gamePadDevice != null)
                Engine.gamePadDevice.SetVibration(gamePlayerIndex, 0f, 0f);
        }

        /// <summary>
        /// Projects a world point into a 1280 by 720 pixel space and returns (0, 0) for points that
        /// fail the depth test.
        /// </summary>
        public Vector2 Convert3DTo2D(Vector3 vector3D)
        {
            Vector2 screenPosition ;
            screenPosition = new Vector2(0,0);
            // Multiplying view by projection gives clip coordinates in one transform. Dividing by
            // W below turns them into -1..1 device coordinates.
            Vector4 vector = Vector4.Transform(vector3D, Camera.view * Camera.projection);
            // Points with clip Z of zero or less are skipped, which leaves the (0, 0) default.
            // That result looks the same as a real top-left point.
            if (vector.Z > 0.0f)
            {
                // A W of zero is replaced by a tiny value so the divide cannot produce infinity.
                if (vector.W == 0.0f) vector.W = 0.000001f;
                Vector3 screenCoord = new Vector3((vector.X / vector.W), (vector.Y / vector.W), vector.Z / vector.W);
                // Device x from -1 to 1 maps to 0 to 1280, so the centre 0 lands at 640 and the
                // right edge 1 lands at 1280.
                screenPosition.X = (screenCoord.X * 640f) + 640f;
                // Y is flipped because screen rows grow downward: device y = 1 maps to 0 (top) and
                // y = -1 maps to 720.
                screenPosition.Y = -(screenCoord.Y * 360f) + 360f;
            }
            return screenPosition;
        }

        /// <summary>
        /// Despite the name, this reads a gamepad trigger, and always on PlayerIndex.One rather
        /// than gamePlayerIndex.
        /// </summary>
        public void TestVariousKeyBoardInputs()
        {
            if (input.IsNewButtonPress(Buttons.LeftTrigger, PlayerIndex.One, out playerIndex))
            {
                // The explosion is placed 0.5 units above the player, coloured red and set to go
                // off again every 1.0 interval until it is reconfigured.
                SceneEnv.mcExplosionParticleSystem.World = Matrix.CreateTranslation(Engine.playerPosition+new Vector3(0,0.5f,0f));
                SceneEnv.mcExplosionParticleSystem.ExplosionColor = Color.Red;
                SceneEnv.mcExplosionParticleSystem.SetupToAutoExplodeEveryInterval(1.00f);
            }
        }

        

        #region ProcessInputs
        /// <summary>
        /// Screen 0 accepts any of the four controllers. Every other screen listens only to
        /// gamePlayerIndex and reads menu items by ActiveScreenNumber.
        /// </summary>
        public void ProcessMenuInput()
        {
            if (ActiveScreenNumber == 0) //Start game screen
            {
                // The switch maps the loop counter to the PlayerIndex enum so each pad is polled
                // in turn.
                for (int i = 0; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            localPlayerIndex = PlayerIndex.One;
                            break;
                        case 1:
                            localPlayerIndex = PlayerIndex.Two;
                            break;
                        case 2:
                            localPlayerIndex = PlayerIndex.Three;
                            break;
                        case 3:
                            localPlayerIndex = PlayerIndex.Four;
                            break;
                    }
                    // A select on any pad calls SelectGamePadDevice and opens screen 1. Later pads
                    // in the same loop are still polled in this frame.
                    if (input.IsMenuSelect(localPlayerIndex, out playerIndex))
                    {
                        SelectGamePadDevice();
                        ActiveScreenNumber = 1;                        
                    }
                    // Cancel on any pad only raises IsExitRequested. This method does not close
                    // anything itself.
                    if (input.IsMenuCancel(localPlayerIndex, out playerIndex))
                    {
                        IsExitRequested = true;
                    }
                }
            }
            else
            {
                // Down and up wrap around: with 4 items, down from index 3 goes to 0 and up from 0
                // goes to 3. Each move plays "select_2".
                if (input.IsMenuDown(gamePlayerIndex))
                {
                    if ((SelectedItemOnScreen) < MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems.Count - 1)
                        SelectedItemOnScreen++;
                    else
                        SelectedItemOnScreen = 0;

                    Engine.GameSound.SoundName = "select_2";
                    Engine.GameSound.PlaySound();
                }
                if (input.IsMenuUp(gamePlayerIndex))
                {
                    if ((SelectedItemOnScreen) > 0)
                        SelectedItemOnScreen--;
                    else
                        SelectedItemOnScreen = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems.Count - 1;

                    Engine.GameSound.SoundName = "select_2";
                    Engine.GameSound.PlaySound();
                }
                // The if/else-if chain lets exactly one screen handle a given A press.
                if (input.IsNewButtonPress((Buttons.A), gamePlayerIndex, out playerIndex))
                {
                    if (ActiveScreenNumber == 1)
                    {
                        switch (SelectedItemOnScreen)
                        {
                            case 0:
                                // Items 0 to 3 follow their own NextScreenNumber, except that a
                                // value of 100 keeps the current screen. The selection returns to
                                // the top in either case.
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;

                                SelectedItemOnScreen = 0;
                                break;
                            case 1:
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;

                                SelectedItemOnScreen = 0;
                                break;
                            case 2:
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;

                                SelectedItemOnScreen = 0;
                                break;
                            case 3:
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber != 100)
                                    ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].NextScreenNumber;

                                SelectedItemOnScreen = 0;
                                break;
                            // Item 4 opens the marketplace for the active pad. If that call
                            // throws, a one-button message box is shown, and promptCallBack
                            // receives its result.
                            case 4:
                                try
                                {
                                    Guide.ShowMarketplace(gamePlayerIndex);
                                }
                                catch
                                {
                                    Guide.BeginShowMessageBox(gamePlayerIndex, "XBOX Live Membership Required", "Please login with a valid XBOX Live Account with purchase privileges.", new string[] { "Ok" }, 0, MessageBoxIcon.None, new AsyncCallback(promptCallBack), null);                                  
                                }

                                break;
                        }
                    }
                    // Only when screen 1 did not take the press, so an A press that just moved to
                    // screen 2 or 3 waits there for the next press.
                    else if (ActiveScreenNumber == 2) //level selection screen
                    {
                        switch (SelectedItemOnScreen)
                        {
                            // Both entries set the in-game sub-state and return the menu to
                            // screen 0 for the next visit.
                            case 0: //Level 1
                                #region Level1Settings
                                // This starts play immediately: setting gameState to MainGame
                                // moves input handling to the in-game methods.
                                gameState = GamePlayState.MainGame;
                                gameSubState = GameMainGameSubState.InGame;

                                gameTheme = GameTheme.Normal;

                                ActiveScreenNumber = 0;
                                SelectedItemOnScreen = 0;
                                #endregion
                                break;
                            case 1: //Level 1 Easy
                                #region Level1EasySettings
                                gameState = GamePlayState.MainGame;
                                gameSubState = GameMainGameSubState.InGame;

                                gameTheme = GameTheme.Normal;

                                ActiveScreenNumber = 0;
                                SelectedItemOnScreen = 0;
                                #endregion
                                break;
                        }
                    }
                    else if (ActiveScreenNumber == 3)
                    {
                        switch (SelectedItemOnScreen)
                        {
                            // Each press raises music volume by 0.1. At 0.9 a press gives 1.0 and
                            // sets the peak flag, and the next press wraps the volume to 0 and
                            // clears it.
                            case 0:
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsHavingSubItem)
                                {
                                    // If the volume is already 1.0 while the flag is still false,
                                    // the first press only sets the flag, so it takes a second
                                    // press to wrap to 0.
                                    if (MediaPlayer.Volume >= 1.0f)
                                    {
                                        if (IsMusicVolumeReachedPeak)
                                        {
                                            MediaPlayer.Volume = 0;
                                            IsMusicVolumeReachedPeak = false;
                                        }
                                    }
                                    else
                                        MediaPlayer.Volume += 0.1f;

                                    if (MediaPlayer.Volume >= 1.0f)
                                        IsMusicVolumeReachedPeak = true;

                                    Engine.GameSound.SoundName = "some_change";
                                    Engine.GameSound.PlaySound();
                                }
                                break;
                            // Sound-effect volume follows the same cycle, clamped to [0, 1].
                            // Unlike the music item, the change sound plays even when the item has
                            // no sub-item.
                            case 1:
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsHavingSubItem)
                                {
                                    if (Engine.GameSound.Volume >= 1.0f)
                                    {
                                        if(IsSFXVolumeReachedPeak)
                                        {
                                            Engine.GameSound.Volume = 0;
                                            IsSFXVolumeReachedPeak = false;
                                        }
                                    }
                                    else
                                        Engine.GameSound.Volume = MathHelper.Clamp(Engine.GameSound.Volume + 0.1f, 0.0f, 1.0f);

                                    if (Engine.GameSound.Volume >= 1.0f)
                                        IsSFXVolumeReachedPeak = true;                                    
                                }
                                Engine.GameSound.SoundName = "some_change";
                                Engine.GameSound.PlaySound();
                                break;
                            // Vibration and invert-Y are on/off toggles that keep the item's
                            // IsSubItemOn in step with the matching Engine flag.
                            case 2:
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsHavingSubItem)
                                {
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
                            case 3:
                                if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsHavingSubItem)
                                {
                                    if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsSubItemOn)
                                    {
                                        MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsSubItemOn = false;
                                        Engine.InvertY = false;
                                    }
                                    else
                                    {
                                        MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].IsSubItemOn = true;
                                        Engine.InvertY = true;
                                    }
                                }
                                Engine.GameSound.SoundName = "some_change";
                                Engine.GameSound.PlaySound();
                                break;
                        }
                    }
                }
                // B goes back only from screens 1 to 5, and screen 0 ignores it. A
                // PrevScreenNumber or PreviousScreenNumber of 200 keeps the current screen, but
                // the selection still resets.
                if (input.IsNewButtonPress((Buttons.B), gamePlayerIndex, out playerIndex))
                {
                    // Screens that have a next screen read the back target from the selected item.
                    // In the other branch, screens 4 and 5 read it from the screen itself.
                    if (!MainMenuSystem.MenuScreenList[ActiveScreenNumber].NoNextScreenPresent)
                    {
                        if (ActiveScreenNumber == 1)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;

                            SelectedItemOnScreen = 0;
                            // Going back from screen 1 also clears Engine.LockGamePaddevice.
                            Engine.LockGamePaddevice = false;
                        }
                        else if (ActiveScreenNumber == 2)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;

                            SelectedItemOnScreen = 0;
                        }
                        else if (ActiveScreenNumber == 3)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;

                            SelectedItemOnScreen = 0;
                        }
                        else if (ActiveScreenNumber == 4)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;

                            SelectedItemOnScreen = 0;
                        }
                        else if (ActiveScreenNumber == 5)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;

                            SelectedItemOnScreen = 0;
                        }
                    }
                    else
                    {
                        if (ActiveScreenNumber == 3)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].lstMenuItems[SelectedItemOnScreen].PrevScreenNumber;

                            SelectedItemOnScreen = 0;
                        }
                        else if (ActiveScreenNumber == 4)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber;

                            SelectedItemOnScreen = 0;
                        }
                        else if (ActiveScreenNumber == 5)
                        {
                            if (MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber != 200)
                                ActiveScreenNumber = MainMenuSystem.MenuScreenList[ActiveScreenNumber].PreviousScreenNumber;

                            SelectedItemOnScreen = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Steps through the script pages with A and B. X ends the script at any time, even after
        /// the tutorial is marked done.
        /// </summary>
        public void ProcessTutorialInput()
        {
            if (!SceneEnv.LevelTutorialDone)
            {
                if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
                {
                    // The index only moves up while it is 1 or less, so its highest value is 2.
                    // From 0, the third A press sets LevelScriptSceneDone instead of advancing.
                    if (SceneEnv.currentScriptSceneTexIndex <= 1)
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
                    // B stops at index 0, so paging back never goes negative.
                    if (SceneEnv.currentScriptSceneTexIndex >= 1)
                    {
                        SceneEnv.currentScriptSceneTexIndex--;
                    }
                }
            }
            if (input.IsNewButtonPress(Buttons.X, gamePlayerIndex, out playerIndex))
            {
                SceneEnv.LevelScriptSceneDone = true;
            }
        }

        /// <summary>
        /// Handles the pause list with wrapping navigation. These moves play no sound, unlike the
        /// main menu.
        /// </summary>
        public void ProcessPauseMenuInput()
        {
            if (input.IsMenuDown(gamePlayerIndex))
            {
                if ((SelectedItemOnScreen) < PauseScreen.lstMenuItems.Count - 1)
                    SelectedItemOnScreen++;
                else
                    SelectedItemOnScreen = 0;

            }
            if (input.IsMenuUp(gamePlayerIndex))
            {
                if ((SelectedItemOnScreen) > 0)
                    SelectedItemOnScreen--;
                else
                    SelectedItemOnScreen = PauseScreen.lstMenuItems.Count - 1;
            }
            if (input.IsNewButtonPress((Buttons.A), gamePlayerIndex, out playerIndex))
            {
                switch (SelectedItemOnScreen)
                {
                    // Resume undoes what InGameCheckForPause did: it restarts the music and
                    // returns to MainGame.
                    case 0:
                        MediaPlayer.Resume();
                        gameState = GamePlayState.MainGame;
                        break;
                    case 1:

                        // Item 1 only raises a flag for drawing the controls screen, and B below
                        // clears it.
                        SceneEnv.IsControlScreenToBeDrawn = true;
                        
                        break;
                    case 2:

                        // BackToMenuConditions runs before the state switch, and the menu then
                        // reopens on screen 0 with the top item selected.
                        BackToMenuConditions();
                        gameState = GamePlayState.Menu;

                        ActiveScreenNumber = 0;
                        SelectedItemOnScreen = 0; 

                        break;
                }
            }
            if (input.IsNewButtonPress((Buttons.B), gamePlayerIndex, out playerIndex))
            {
                if (SceneEnv.IsControlScreenToBeDrawn)
                {
                    SceneEnv.IsControlScreenToBeDrawn = false;

                }
            }
        }
        /// <summary>
        /// Y leaves the map, resuming the music that the pause step stops.
        /// </summary>
        public void ProcessMapInput()
        {
            if (input.IsNewButtonPress(Buttons.Y, gamePlayerIndex, out playerIndex))
            {
                MediaPlayer.Resume();
                gameState = GamePlayState.MainGame;
            }
        }
        public void InGameCheckForMap()
        {
        }
        public void InGameResumeMusicAfterCustomSound()
        {
            // gameHasControl is cleared only when all three hold: the player has stopped, the game
            // no longer controls the MediaPlayer, and the flag was set.
            if (MediaPlayer.State == MediaState.Stopped && !MediaPlayer.GameHasControl && gameHasControl)
            {
                gameHasControl = false;
            }
        }
        /// <summary>
        /// Start pauses the game and the music and puts the pause-menu cursor on the first item.
        /// </summary>
        public void InGameCheckForPause()
        {
            if (input.IsStartPressed(gamePlayerIndex, out playerIndex))
            {
                gameState = GamePlayState.PauseGame;
                MediaPlayer.Pause();

                SelectedItemOnScreen = 0;
                
            }
        }
        #endregion

        #region (Methods..)
        /// <summary>
        /// Builds the view matrix from Camera.viewPosition, reading viewRotation as yaw = Y, pitch
        /// = X and roll = Z.
        /// </summary>
        private Matrix GetViewMatrix()
        {
            //compute camera matrices.
            Matrix rotation = Matrix.CreateFromYawPitchRoll(Camera.viewRotation.Y,
                Camera.viewRotation.X, Camera.viewRotation.Z);
            // In first-person the target is 10 units along the rotated Backward vector from the
            // player's position. In third-person the camera looks straight at the player.
            if (Engine.fpsCamOn)
                target = Engine.playerPosition + Vector3.Transform(10 * Vector3.Backward, rotation);
            else
                target = Engine.playerPosition;
            // Vector3.Up stays the up vector, so the roll from viewRotation.Z does not tilt the
            // result.
            return Matrix.CreateLookAt(Camera.viewPosition, target, Vector3.Up);            
        }       

        #endregion       
    }
}

/*
 * Runs the per-frame game loop: the Update override first handles exit, trial-mode menu layout,
 * lazy sprite batch setup and music, then routes control by gameState to menu, pause or main-game
 * handling. In MainGame, UpdatePerGameSubStates drives a LevelStart → InGame → LevelEnded cycle,
 * and LevelEnded either restarts at LevelStart or returns to the menu. The InGame branch has a
 * fixed order: input, then end-of-level checks, camera, Sunburn scene, bullets, the scene
 * environment, vibration, and finally the hero, civilians, princess and particles. Nearly all
 * state lives on SceneEnv, and the methods here use flags on it to signal one another; for
 * example, the princess movement flags are consumed and cleared once per frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
//Sun Burn
using SynapseGaming.LightingSystem.Core;
//User Classes
//Additional xna audio input etc.
using SynapseGaming.LightingSystem.Lights;
using SynapseGaming.LightingSystem.Rendering;
using Microsoft.Xna.Framework.Input;
//DPS Engine
using DPSF;
using DPSF.ParticleSystems;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
//Additional Sun Burn

namespace OstracizedSpace
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class StarterGame : Game
    {
        #region Update

        protected override void Update(GameTime gameTime)
        {
            #region Game is requesting Exit
            if (IsExitRequested)
            {
                this.Exit();
            }
            #endregion
            #region Trial Mode test

            // Guide.IsVisible turns true once the message box opens, so the box is not requested
            // again while it is on screen. It reopens on a later frame if the player is still in
            // trial mode and past level 3.
            if (!Guide.IsVisible && Guide.IsTrialMode && SceneEnv.currentLevel > 3)
            {
                Guide.BeginShowMessageBox (gamePlayerIndex, "Trial period expired", "Unlock to play full game.", new string[] { "Ok" }, 0, MessageBoxIcon.None, promptCallBack, null);
            }

            // In trial mode the main menu screen (index 1) gets five items spaced 60 apart (Y 180,
            // 240, 300, 360, 420), and the fifth is an unlocked "Unlock" button. executeOne makes
            // this run once.
            if (Guide.IsTrialMode && !executeOne)
            {
                MainMenuSystem.MenuScreenList[1].lstMenuItems[0].position = new Vector2(510, 180);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[1].position = new Vector2(510, 240);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[2].position = new Vector2(510, 300);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[3].position = new Vector2(510, 360);
                MainMenuSystem.MenuScreenList[1].AddMenuItem("Unlock", 100, 0);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[4].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/unlock game_G");
                MainMenuSystem.MenuScreenList[1].lstMenuItems[4].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/unlock game_R");
                MainMenuSystem.MenuScreenList[1].lstMenuItems[4].position = new Vector2(510, 420);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[4].IsLocked = false;
                executeOne = true;
            }

            // Without trial mode the four remaining items are spaced 70 apart (Y 180, 250, 320,
            // 390) and item 4 is removed. The selection is reset to 0 so it cannot point at the
            // removed slot. executeTwo makes this run once, including after a trial is unlocked
            // mid-session.
            if (!Guide.IsTrialMode && !executeTwo)
            {
                MainMenuSystem.MenuScreenList[1].lstMenuItems[0].position = new Vector2(510, 180);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[1].position = new Vector2(510, 250);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[2].position = new Vector2(510, 320);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[3].position = new Vector2(510, 390);
                MainMenuSystem.MenuScreenList[1].RemoveMenuItem(4);
                SelectedItemOnScreen = 0;
                executeTwo = true;
            }
            #endregion
            //*********************
            //Work on global stuffs
            //*********************
            #region Global Updates
            Engine.globalUpdateTime = gameTime;
            #endregion

            // The renderer's disposed state is copied every frame. IsAvatarRendererDisposed
            // follows it for as long as the renderer exists.
            if (avatarRenderer != null)
            {
                IsAvatarRendererDisposed = avatarRenderer.IsDisposed;
            }

            // The sprite batch and the full-viewport screenRectangle are created on the first
            // Update, not at load time. Touch gestures are switched off at the same moment.
            if (!IsSpriteBatchLoaded)
            {
                globalSpriteBatch = new SpriteBatch(graphics.GraphicsDevice);
                screenRectangle = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
                IsSpriteBatchLoaded = true;
                TouchPanel.EnabledGestures = GestureType.None;
            }

            // While in MainGame these initializers are called on every frame, always before the
            // sub-state update below, so whatever they prepare is available to it.
            if (gameState == GamePlayState.MainGame)
            {
                InitializeAssetsForGame();
                InitializeAssetsForMenu();
            }

            #region Menu User Controls

            // input.Update must run before the menu handlers so that they compare this frame's
            // buttons with the last frame's.
            if (gameState == GamePlayState.Menu)
            {
                input.Update();
                ProcessMenuInput();
            }

            if (gameState == GamePlayState.PauseGame)
            {
                // Pausing stops controller vibration, so rumble started in game does not continue
                // on the pause menu.
                MakeTheZeroVibration();
                input.Update();
                ProcessPauseMenuInput();
            }
            #endregion

            // Background music is started once, and only after game assets are loaded and the
            // player is not playing their own media. gameHasControl latches the start so
            // MediaPlayer.Play is not called again each frame.
            if (gameState == GamePlayState.MainGame & MediaPlayer.GameHasControl && !gameHasControl)
            {
                if (IsAsset1Loaded)
                {
                    MediaPlayer.IsRepeating = Engine.GameSound.PlayBackgroundInLoop;
                    MediaPlayer.Play(Engine.GameSound.mBackgroundMusic);
                    gameHasControl = true;
                }
            }

            #region New Game State test

            if (gameState == GamePlayState.MainGame)
            {
                UpdatePerGameSubStates(gameTime);
            }
            #endregion
            // Lets the base Game update any registered game components after this frame's game
            // logic.
            base.Update(gameTime);
        }

        /// <summary>
        /// Runs one step of the main-game state machine. Transitions happen only by assigning
        /// gameSubState here or in the check methods it calls, and the new state takes effect on
        /// the next frame.
        /// </summary>
        private void UpdatePerGameSubStates(GameTime gameTime)
        {
            switch (gameSubState)
            {
                #region LevelStart

                case GameMainGameSubState.LevelStart:
                    // Holds LevelStart until levelStartCT reports a count of 3, then switches to
                    // InGame. Nothing else is updated during this wait.
                    if (levelStartCT.CheckTimeCounter(3))
                    {
                        gameSubState = GameMainGameSubState.InGame;
                    }
                    break;

                #endregion

                #region In Game

                case GameMainGameSubState.InGame:
                    #region Store Trigger Area For Script Texture

                    // The script-scene texture index is set once per level, guarded by
                    // SettingCurrentScriptSceneIndex. Both branches currently pick index 0.
                    if (!SceneEnv.SettingCurrentScriptSceneIndex)
                    {
                        if (SceneEnv.LevelTutorialDone)
                        {
                            SceneEnv.currentScriptSceneTexIndex = 0;
                        }
                        else
                        {
                            SceneEnv.currentScriptSceneTexIndex = 0;
                        }
                        SceneEnv.SettingCurrentScriptSceneIndex = true;
                    }
                    #endregion

                    // Until the script scene is done, the frame only feeds the tutorial. After
                    // that, gameplay updates also wait for IsLoadingVariousAssetsDone; until then
                    // the InGame frame does nothing.
                    if (SceneEnv.LevelScriptSceneDone)
                    {
                        if (SceneEnv.IsLoadingVariousAssetsDone)
                        {
                            fps.Update();
                            input.Update();

                            //**********************
                            //Input Keys Management
                            //**********************
                            #region Key Management
                            CheckControllerConnected();
                            // The pause and music checks run after input.Update, so they see this
                            // frame's button state.
                            CheckBigButtonPressed();
                            InGameCheckForPause();
                            InGameResumeMusicAfterCustomSound();

                            //Player and civilian health is checked only after two seconds of the level have passed
                            if (SceneEnv.LevelPlayerHealthCheckCT.CheckTimeCounter(2))
                            {
                                // After the delay the flag stays true for the rest of the level;
                                // only LevelStartParametersSet clears it.
                                SceneEnv.CanCheckPlayerNCvlsHealth = true;
                            }


                            // The end-of-game check runs before the health check. Both may set
                            // LevelEnded on the same frame; they assign the same state, so the
                            // order does not change the result.
                            CheckGameIsFinishedOrNot();
                            if (SceneEnv.CanCheckPlayerNCvlsHealth)
                            {
                                CheckPlayerHealthAndCivilians();
                            }
                            #endregion

                            //*************************
                            //Process Camera Controls
                            //*************************
                            #region Main Camera Controls

                            if (!sceneInterface.Editor.EditorAttached)
                            {
                                // While the Sunburn editor is attached, the game does not process
                                // camera input and leaves the view matrix alone.
                                UpdateTheVerySplCameraEffect();
                                Camera.view = ProcessCameraInput();
                            }

                            #endregion

                            //*******************
                            //Update Main Camera
                            //*******************
                            #region Main Camera Update

                            Camera.projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(70),
                                GraphicsDevice.Viewport.AspectRatio, 0.1f, environment.VisibleDistance);

                            #endregion

                            //*********************
                            //UpdateSceneInterface
                            //*********************
                            #region Update Sunburn
                            sceneInterface.Update(gameTime);
                            // Runs after sceneInterface.Update within the same frame.
                            UpdateTheDirectionalObject();
                            #endregion

                            //*********************
                            //Firing Set of Bullets
                            //*********************
                            #region Bullets Processing
                            //Fire Bullet, Move Bullets
                            Fire();
                            // Each bullet type is fired before it is moved, so a bullet fired on
                            // this frame also gets its first move on this frame.
                            MoveBullet();

                            //Fire SpecialBullet, Move SpecialBullet, SpecialSubBullet
                            FireSplBullet1();
                            MoveSpecialBullet1();
                            MoveSpecialSubBullets1();

                            //Fire UmbrellaBullet, Move UmbrellaBullet, MoveUmbSubBullets
                            FireUmbBullet1();
                            MoveUmbBullet1();
                            MoveUmbSubBullets1();

                            //Fire VerySpecialBullet, Move VerySpecialBullet
                            FireVerySpecialBullet1();
                            MoveVerySpecialBullet1();

                            #endregion

                            //********************************
                            //Update Data in Scene Environment
                            //********************************
                            #region Scene Updates
                            SceneEnv.Update();
                            #endregion

                            //******************
                            //Update Vibrations
                            //******************
                            #region Vibrations
                            UpdateTheVibration();
                            #endregion

                            //*******************************
                            //Worked on Game External Updates
                            //*******************************
                            #region Game Updates
                            UpdateHeroMovement();

                            for (int index = 0; index < SceneEnv.lstCivilians.Count; index++)
                            {
                                // Civilians are updated by index after the hero moves.
                                SceneEnv.lstCivilians[index].Update();
                            }
                            // UpdateMainPrincess turns this frame's movement flags into a princess
                            // state before MainPrincess.Update runs, so the princess's own update
                            // sees the new state and position on the same frame.
                            UpdateMainPrincess();
                            SceneEnv.MainPrincess.Update();
                            ParticleSystemUpdate();
                            #endregion
                        }
                    }
                    else
                    {
                        //Controls the tutorial shown before the level starts
                        input.Update();
                        // The tutorial has its own input handler, and input.Update runs first so
                        // new presses can be detected.
                        ProcessTutorialInput();
                    }
                    break;
                #endregion

                #region Level Ended

                case GameMainGameSubState.LevelEnded:
                    // Stops vibration on the end screen, as the pause state does.
                    MakeTheZeroVibration();
                    input.Update();
                    // Only a new press of A on gamePlayerIndex leaves the end screen. A held
                    // button does not count.
                    if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
                    {
                        if (SceneEnv.IsGameOver)
                        {
                            // Game over, whether from death or from finishing every level, goes
                            // back to the first menu screen with its first item selected.
                            BackToMenuConditions();
                            gameState = GamePlayState.Menu;
                            ActiveScreenNumber = 0;
                            SelectedItemOnScreen = 0;
                        }
                        else
                        {
                            // Otherwise the next level's parameters are set and
                            // levelStartCT.timeFlagStart is cleared before re-entering LevelStart,
                            // so the wait of 3 starts again.
                            LevelChangeParametersSet();
                            levelStartCT.timeFlagStart = false;
                            gameSubState = GameMainGameSubState.LevelStart;
                        }
                    }
                    break;
                #endregion
            }
        }
        /// <summary>
        /// Maps the princess input flags to an animation state and a facing, then snaps her body to
        /// Engine.playerPosition. The left and right flags are cleared on every call that reads
        /// them, so input must set them again each frame to keep her running.
        /// </summary>
        void UpdateMainPrincess()
        {
            // At zero or less health she enters Die only once: the state check and
            // IsPrincessDieAnimationDone stop the cry sound from replaying every frame.
            if (SceneEnv.PlayerHealth <= 0)
            {
                if (SceneEnv.MainPrincess.state != PrincessState.Die)
                {
                    if (!SceneEnv.IsPrincessDieAnimationDone)
                    {
                        SceneEnv.MainPrincess.state = PrincessState.Die;
                        SceneEnv.MainPrincess.RunToIdleCounter = 0;
                        // Picks one of the PrincessCrySounds by a random index from
                        // GetRandomInt(0, 4).
                        randomDieSoundNumber =
                            RandomVarClass.GetRandomInt(0, 4);
                        Engine.GameSound.SoundName = SceneEnv.PrincessCrySounds[randomDieSoundNumber];
                        Engine.GameSound.PlaySound();
                    }
                }
            }
            else
            {
                if (SceneEnv.IsPrincessMovingLeft)
                {
                    // -1.57 radians is about -90° about the Y axis and faces her left; the right
                    // branch uses +1.57, and no movement resets the rotation to zero.
                    SceneEnv.MainPrincess.body.Rotation = new Vector3(0, -1.57f, 0);
                    if (SceneEnv.IsPrincessJumping)
                    {
                        // Jump is entered only from a non-Jump state. IsPrincessJumping is cleared
                        // only when that happens, so the flag stays set if she is already jumping.
                        if (SceneEnv.MainPrincess.state != PrincessState.Jump)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.Jump;
                            SceneEnv.MainPrincess.IsGoneUp = false;
                            SceneEnv.IsPrincessJumping = false;
                            Engine.GameSound.SoundName = "swosh1";
                            Engine.GameSound.PlaySound();
                        }
                    }
                    else
                    {
                        // A throw while moving is consumed without a throw animation: the flag is
                        // cleared and the running state is kept.
                        if (SceneEnv.IsPrincessThrowing)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.RunLeft;
                            SceneEnv.IsPrincessThrowing = false;
                        }
                        else
                        {
                            SceneEnv.MainPrincess.state = PrincessState.RunLeft;
                        }
                    }
                    SceneEnv.IsPrincessMovingLeft = false;
                }
                else if (SceneEnv.IsPrincessMovingRight)
                {
                    // The right branch mirrors the left one with the opposite rotation. It also
                    // assigns PrincessState.RunLeft, the same state used when moving left.
                    SceneEnv.MainPrincess.body.Rotation = new Vector3(0, 1.57f, 0);
                    if (SceneEnv.IsPrincessJumping)
                    {
                        if (SceneEnv.MainPrincess.state != PrincessState.Jump)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.Jump;
                            SceneEnv.MainPrincess.IsGoneUp = false;
                            SceneEnv.IsPrincessJumping = false;
                            Engine.GameSound.SoundName = "swosh1";
                            Engine.GameSound.PlaySound();
                        }
                    }
                    else
                    {
                        if (SceneEnv.IsPrincessThrowing)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.RunLeft;
                            SceneEnv.IsPrincessThrowing = false;
                        }
                        else
                        {
                            SceneEnv.MainPrincess.state = PrincessState.RunLeft;
                        }
                    }
                    SceneEnv.IsPrincessMovingRight = false;
                }
                else
                {
                    SceneEnv.MainPrincess.body.Rotation = Vector3.Zero;
                    if (SceneEnv.IsPrincessJumping)
                    {
                        if (SceneEnv.MainPrincess.state != PrincessState.Jump)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.Jump;
                            SceneEnv.MainPrincess.IsGoneUp = false;
                            SceneEnv.IsPrincessJumping = false;
                            Engine.GameSound.SoundName = "swosh1";
                            Engine.GameSound.PlaySound();
                        }
                    }
                    else
                    {
                        // Standing still and throwing gives RunLeftThrow. If she is neither
                        // jumping nor throwing here, her state is left as it was.
                        if (SceneEnv.IsPrincessThrowing)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.RunLeftThrow;
                            SceneEnv.IsPrincessThrowing = false;
                        }
                    }
                }
            }
            // Runs on every call, including while dying, so the body always follows the player's
            // position.
            SceneEnv.MainPrincess.body.position = Engine.playerPosition;
        }
        /// <summary>
        /// An alternative mapping with priority moving-left, then throwing, then jumping, then idle
        /// (None). Each transition is guarded by a state-inequality check and resets
        /// RunToIdleCounter. The flags are cleared only inside those guarded blocks, so they
        /// persist while she is already in the target state.
        /// </summary>
        void UpdateMainPrincessOld()
        {
            if (SceneEnv.IsPrincessMovingLeft)
            {
                if (!SceneEnv.IsPrincessThrowing)
                {
                    if (SceneEnv.IsPrincessJumping)
                    {
                        if (SceneEnv.MainPrincess.state != PrincessState.Jump)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.Jump;
                            SceneEnv.MainPrincess.body.Rotation = Vector3.Zero;
                            SceneEnv.MainPrincess.IsGoneUp = false;
                            SceneEnv.MainPrincess.RunToIdleCounter = 0;
                            SceneEnv.IsPrincessJumping = false;
                            SceneEnv.IsPrincessMovingLeft = false;
                            SceneEnv.IsPrincessThrowing = false;
                        }
                    }
                    else if (SceneEnv.MainPrincess.state != PrincessState.RunLeft)
                    {
                        SceneEnv.MainPrincess.state = PrincessState.RunLeft;
                        SceneEnv.MainPrincess.body.Rotation = new Vector3(0, -1.57f, 0);
                        SceneEnv.MainPrincess.RunToIdleCounter = 0;
                        SceneEnv.IsPrincessJumping = false;
                        SceneEnv.IsPrincessMovingLeft = false;
                        SceneEnv.IsPrincessThrowing = false;
                    }
                }
                else
                {
                    if (SceneEnv.IsPrincessJumping)
                    {
                        if (SceneEnv.MainPrincess.state != PrincessState.Jump)
                        {
                            SceneEnv.MainPrincess.state = PrincessState.Jump;
                            SceneEnv.MainPrincess.IsGoneUp = false;
                            SceneEnv.MainPrincess.RunToIdleCounter = 0;
                            SceneEnv.IsPrincessMovingLeft = false;
                            SceneEnv.IsPrincessThrowing = false;
                        }
                    }
                    else if (SceneEnv.MainPrincess.state != PrincessState.RunLeftThrow)
                    {
                        SceneEnv.MainPrincess.state = PrincessState.RunLeftThrow;
                        SceneEnv.MainPrincess.body.Rotation = new Vector3(0, -1.57f, 0);
                        SceneEnv.MainPrincess.RunToIdleCounter = 0;
                        SceneEnv.IsPrincessMovingLeft = false;
                        SceneEnv.IsPrincessThrowing = false;
                    }
                }
            }
            else if (SceneEnv.IsPrincessThrowing)
            {
                if (SceneEnv.IsPrincessJumping)
                {
                    if (SceneEnv.MainPrincess.state != PrincessState.Jump)
                    {
                        SceneEnv.MainPrincess.state = PrincessState.Jump;
                        SceneEnv.MainPrincess.IsGoneUp = false;
                        SceneEnv.MainPrincess.RunToIdleCounter = 0;
                        SceneEnv.IsPrincessMovingLeft = false;
                        SceneEnv.IsPrincessThrowing = false;
                    }
                }
                else if (SceneEnv.MainPrincess.state != PrincessState.RunLeftThrow)
                {
                    SceneEnv.MainPrincess.state = PrincessState.RunLeftThrow;
                    SceneEnv.MainPrincess.RunToIdleCounter = 0;
                    SceneEnv.IsPrincessMovingLeft = false;
                    SceneEnv.IsPrincessThrowing = false;
                }
            }
            else if (SceneEnv.IsPrincessJumping)
            {
                if (SceneEnv.MainPrincess.state != PrincessState.Jump)
                {
                    SceneEnv.MainPrincess.state = PrincessState.Jump;
                    SceneEnv.MainPrincess.IsGoneUp = false;
                    SceneEnv.MainPrincess.RunToIdleCounter = 0;
                    SceneEnv.IsPrincessMovingLeft = false;
                    SceneEnv.IsPrincessThrowing = false;
                }
            }
            else
            {
                // With no flag set, the state drops to None every call.
                SceneEnv.MainPrincess.state = PrincessState.None;
                SceneEnv.IsPrincessMovingLeft = false;
                SceneEnv.IsPrincessThrowing = false;
            }
            SceneEnv.MainPrincess.body.position = Engine.playerPosition;
        }
        /// <summary>
        /// currentLevel 40 or above ends the game as a win: the game-over flags and the
        /// "Congratulations!!!" text are set, and the end screen is shown.
        /// </summary>
        void CheckGameIsFinishedOrNot()
        {
            if (SceneEnv.currentLevel > 39)
            {
                SceneEnv.IsGameOver = true;
                SceneEnv.IsLevelForcedToEnd = true;
                SceneEnv.LevelForceEndingString = "Congratulations!!!";
                gameSubState = GameMainGameSubState.LevelEnded;
            }
        }
        /// <summary>
        /// Runs only after the start-of-level health delay has elapsed. It can move the game to
        /// LevelEnded for a test end, for death, or for reaching the level goals.
        /// </summary>
        void CheckPlayerHealthAndCivilians()
        {
            //This is for testing the game level scripts ending sequences
            if (SceneEnv.IsLevelEndedForTesting)
            {
                // The test flag forces the end but does not return, so the checks below still run
                // and may set the ending text.
                gameSubState = GameMainGameSubState.LevelEnded;
            }
            //Checks if the player has died
            if (SceneEnv.PlayerHealth <= 0)
            {
                // Game over and the death text are set at once, but the switch to LevelEnded waits
                // until the princess die animation reports done. Until then this block repeats
                // every frame.
                SceneEnv.IsGameOver = true;
                SceneEnv.IsLevelForcedToEnd = true;
                SceneEnv.LevelForceEndingString = "You Died!";
                if (SceneEnv.IsPrincessDieAnimationDone)
                {
                    gameSubState = GameMainGameSubState.LevelEnded;
                }
            }
            else
            {
                //Checks if the level goals are reached
                if (CheckLevelEndedOrNot())
                {
                    gameSubState = GameMainGameSubState.LevelEnded;
                }
            }
        }

        /// <summary>
        /// Every fifth level (currentLevel 4, 9, …, 39, i.e. currentLevel % 5 == 4) is a boss
        /// level. It ends once the boss helicopter body is hidden, so hiding that body is what
        /// signals the boss is beaten.
        /// </summary>
        private bool CheckLevelEndedOrNot()
        {
            if (SceneEnv.currentLevel == 4 || SceneEnv.currentLevel == 9 || SceneEnv.currentLevel == 14 ||
                SceneEnv.currentLevel == 19 || SceneEnv.currentLevel == 24 || SceneEnv.currentLevel == 29 ||
                SceneEnv.currentLevel == 34 || SceneEnv.currentLevel == 39)
            {
                if (SceneEnv.BossHeli.hCop.body.Visibility == ObjectVisibility.None)
                {
                    return true;
                }
            }
            else
            {
                // Other levels end when all three counters reach the quotas indexed by
                // currentLevel. For example, with quotas of 5 civilians, 3 trucks and 3 helis,
                // counts of 5/3/2 return false and 5/3/3 return true. A quota of 0 is met from the
                // start.
                if (SceneEnv.NoOfCiviliansDied >= SceneEnv.NoOfCiviliansPerLevel[SceneEnv.currentLevel] &&
                    SceneEnv.NoofTrucksShot >= SceneEnv.NoOfTrucksPerLevel[SceneEnv.currentLevel] &&
                    SceneEnv.NoOfHelisShot >= SceneEnv.NoOfHelicoptersPerLevel[SceneEnv.currentLevel])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the run to level 0: full health, zeroed spawn and kill counters, and every
        /// collectible, civilian, helicopter, boss and truck hidden. Each hidden object is followed
        /// by an UpdateWorld call on that object.
        /// </summary>
        private void LevelStartParametersSet()
        {
            SceneEnv.currentLevel = 0;
            // Player health and each civilian's health start from fullHealth.
            SceneEnv.PlayerHealth = fullHealth;
            SceneEnv.NoOfCiviliansDied = 0;
            SceneEnv.NoOfCiviliansGenerated = 0;
            SceneEnv.NoofHelisGenerated = 0;
            SceneEnv.NoOfHelisShot = 0;
            SceneEnv.NoofTrucksGenerated = 0;
            SceneEnv.NoofTrucksShot = 0;
            SceneEnv.NoOfSplBulletsGenerated = 0;
            SceneEnv.NoOfUmbBulletsGenerated = 0;
            SceneEnv.NoOfVerySplBulletsGenerated = 0;
            SceneEnv.NoOfHealthCollectsGenerated = 0;

            bossTexCounter = 0;
            SceneEnv.IsBossTexDrawn = false;
            SceneEnv.IsBossTexInterOffNOn = false;

            // Clearing the counter flag and CanCheckPlayerNCvlsHealth restarts the delay before
            // player and civilian health is checked, so a new level cannot end on stale health at
            // its first frame.
            SceneEnv.LevelPlayerHealthCheckCT.timeFlagStart = false;
            SceneEnv.CanCheckPlayerNCvlsHealth = false;

            //For Level Start Position
            Engine.playerPosition = new Vector3(Engine.playerPosition.X, 0, Engine.playerPosition.Z);

            //Collect Items
            SceneEnv.HealthCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.HealthCollect.collectItem.UpdateWorld();
            SceneEnv.SplBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.SplBulletCollect.collectItem.UpdateWorld();
            SceneEnv.UmbBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.UmbBulletCollect.collectItem.UpdateWorld();
            SceneEnv.VerySplBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.VerySplBulletCollect.collectItem.UpdateWorld();

            //Kill Civilans
            for (int index = 0; index < SceneEnv.lstCivilians.Count; index++)
            {
                // Civilians are reset to fullHealth and marked as not yet spawned or dead before
                // ResetAllCivilianParameters runs and their bodies are hidden.
                SceneEnv.lstCivilians[index].Health = fullHealth;
                SceneEnv.lstCivilians[index].HasTookBirth = false;
                SceneEnv.lstCivilians[index].HasDied = false;
                SceneEnv.lstCivilians[index].ResetAllCivilianParameters();
                SceneEnv.lstCivilians[index].civilBody.body.Visibility = ObjectVisibility.None;
            }
            //Kill Enemey Helis
            for (int index = 0; index < SceneEnv.lstHelis.Count; index++)
            {
                // Each regular helicopter is marked not alive and its hull, both propellers and
                // fire effect are hidden, along with the first entry of its ammoBullets.
                SceneEnv.lstHelis[index].IsAlive = false;
                SceneEnv.lstHelis[index].hCop.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[index].frontPropeller.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[index].topPropeller.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[index].fireEff.body.Visibility = ObjectVisibility.None;

                SceneEnv.lstHelis[index].fireEff.UpdateWorld();
                SceneEnv.lstHelis[index].hCop.UpdateWorld();
                SceneEnv.lstHelis[index].frontPropeller.UpdateWorld();
                SceneEnv.lstHelis[index].topPropeller.UpdateWorld();

                SceneEnv.lstHelis[index].ammoBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[index].ammoBullets[0].bulletBody.UpdateWorld();
            }

            // The boss also has two protect effects to hide, and all of its ammoBullets are hidden
            // in the loop below. Hiding its hull is also what CheckLevelEndedOrNot treats as the
            // boss being beaten.
            SceneEnv.BossHeli.IsAlive = false;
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

            for (int index = 0; index < SceneEnv.BossHeli.ammoBullets.Count; index++)
            {
                SceneEnv.BossHeli.ammoBullets[index].bulletBody.body.Visibility = ObjectVisibility.None;
                SceneEnv.BossHeli.ammoBullets[index].bulletBody.UpdateWorld();
            }

            //Kill Trucks
            for (int index = 0; index < SceneEnv.lstTrucks.Count; index++)
            {
                // Trucks are set to not alive with zero health, not burning, not near the princess
                // and not started from the left, and then their body, fire effect and first bullet
                // are hidden.
                SceneEnv.lstTrucks[index].IsAlive = false;
                SceneEnv.lstTrucks[index].Health = 0;
                SceneEnv.lstTrucks[index].IsItBurning = false;
                SceneEnv.lstTrucks[index].IsReachedNearPrincess = false;
                SceneEnv.lstTrucks[index].IsStartedFromLeft = false;

                SceneEnv.lstTrucks[index].realTruck.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstTrucks[index].fireEffect.body.Visibility = ObjectVisibility.None;

                SceneEnv.lstTrucks[index].realTruck.UpdateWorld();
                SceneEnv.lstTrucks[index].fireEffect.UpdateWorld();
                SceneEnv.lstTrucks[index].truckBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstTrucks[index].truckBullets[0].bulletBody.UpdateWorld();
            }
        }


        #endregion
    }
}

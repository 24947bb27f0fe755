/*
 * Loads the game's particle effects, scene lights and the player's avatar with its 14 custom
 * animations, then runs every frame's update for the partial StarterGame class. Update lays out
 * the trial or full-game menu and creates the sprite batch on the first pass. In MainGame it waits
 * for the signed-in gamer's avatar description, which arrives through an asynchronous callback,
 * before adding the avatar to the scene manager, and falls back to a random avatar when needed. It
 * then sends each frame to menu or pause input, or to the main-game sub-states LevelStart, InGame,
 * LevelEnded and Shop. In InGame, UpdateAvatarAnimationsPerType picks an animation from SceneEnv
 * flags before UpdateAvatar advances it, and one-shot clips set SceneEnv flags when they finish
 * that the next frame's choice reads.
 */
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
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input.Touch;
using AvatarCustomAnimation;

namespace Zombominous
{
    public partial class StarterGame : Game
    {
        #region My Functions

        /// <summary>
        /// Creates four DPSF particle systems, stores each on SceneEnv and initializes it with the
        /// game's GraphicsDevice, Content and globalSpriteBatch. Each system receives whatever
        /// globalSpriteBatch holds at the time of the call, and Update assigns that field on its
        /// first pass where IsSpriteBatchLoaded is false.
        /// </summary>
        private void LoadVariousParticleSystems()
        {
            //Blood Exposion
            SceneEnv.mcExplosionParticleSystem = new DPSF.ParticleSystems.ExplosionParticleSystem(this);
            SceneEnv.mcExplosionParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);
            // The blood explosion's colour and particle size are set on the system after
            // AutoInitialize has run.
            SceneEnv.mcExplosionParticleSystem.ExplosionColor = Color.Beige;
            SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize = 1;

            //Gun Flash Explode
            SceneEnv.FlashParticleSystem = new DPSF.ParticleSystems.ExplosionFlashParticleSystem(this);
            SceneEnv.FlashParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);

            //Gun Fire effect
            SceneEnv.BloodGunFireParticleSystem = new DPSF.ParticleSystems.ExplosionRoundSparksParticleSystem(this);
            SceneEnv.BloodGunFireParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);

            //Debris of Explosion
            SceneEnv.DebrisParticleSystem = new DPSF.ParticleSystems.ExplosionDebrisParticleSystem(this);
            SceneEnv.DebrisParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);
        }

        /// <summary>
        /// Submits one ambient light, six central spot lights and one grand spot light to the
        /// scene's LightManager, all with zero intensity. The SceneEnv lists keep a reference to
        /// every submitted spot light, so other code can reach each one after this method returns.
        /// </summary>
        private void LoadVariousLights()
        {
            //1. Load Ambiet Light for Normal Visibility
            //Add static lights to overall Scene
            //Central Spot Lights
            SceneEnv.ambientLight1 = new AmbientLight();
            SceneEnv.ambientLight1.DiffuseColor = Color.WhiteSmoke.ToVector3();
            // With intensity 0 the ambient light adds nothing to the scene until its Intensity is
            // raised elsewhere.
            SceneEnv.ambientLight1.Intensity = 0;
            SceneEnv.ambientLight1.Name = "AmbietLight1";
            sceneInterface.LightManager.Submit(SceneEnv.ambientLight1);

            //2. Load Central Lights
            for (int i = 0; i < 6; i++)
            {
                // Each pass makes a new SpotLight. centralLight only holds the latest one, and
                // the list keeps all six. They start at the origin with zero intensity.
                centralLight = new SpotLight();
                centralLight.Position = Vector3.Zero;
                centralLight.Direction = Vector3.Zero;
                centralLight.DiffuseColor = Color.WhiteSmoke.ToVector3();
                centralLight.Intensity = 0;
                centralLight.Angle = 180;
                centralLight.Radius = 300;
                // All six lights get the same name, because the loop variable is not part of the
                // string.
                centralLight.Name = "StreetLighti";
                sceneInterface.LightManager.Submit(centralLight);
                SceneEnv.lstCentralLights.Add(centralLight);
            }

            //3. Load Grand Light
            for (int i = 0; i < 1; i++)
            {
                grandLight1 = new SpotLight();
                grandLight1.Position = Vector3.Zero;
                grandLight1.Direction = Vector3.Zero;
                grandLight1.DiffuseColor = Color.WhiteSmoke.ToVector3();
                grandLight1.Intensity = 0;
                grandLight1.Angle = 142;
                grandLight1.Radius = 200;
                grandLight1.Name = "GrandLighti";
                // Unlike the central lights, this light is also submitted disabled, so raising its
                // intensity alone will not show it until Enabled is set.
                grandLight1.Enabled = false;
                sceneInterface.LightManager.Submit(grandLight1);
                SceneEnv.lstGrandLights.Add(grandLight1);
            }
        }

        /// <summary>
        /// Starts an asynchronous fetch of the gamer's AvatarDescription, which
        /// LoadAvatarDescription completes on a callback. Update calls this every frame until the
        /// avatar is loaded, and IsAvatarDescriptionPending keeps those repeated calls from
        /// starting a second fetch while one is in flight.
        /// </summary>
        private void LoadAvatar(Gamer gamer)
        {
            //Load the Assets
            //Take care to call this, whenever the signed in gamer is changed
            if (avatarRenderer == null && !IsAvatarDescriptionPending)
            {
                //To make sure, we are not disposing sth, just as this is Loaded Asynchorously
                UnloadAvatar();

                // The flag is set before BeginGetFromGamer, so a callback that completes at once
                // and clears it cannot then be overwritten back to true by this line.
                IsAvatarDescriptionPending = true;
                AvatarDescription.BeginGetFromGamer(gamer, LoadAvatarDescription, null);
            }

            //For second time avatar loading after End Level
            if (avatarRenderer != null)
            {
                if (avatarRenderer.IsDisposed && !IsAvatarDescriptionPending)
                {
                    // The old Avatar is taken out of the AvatarManager and cleared, because
                    // AddAvatar only builds a new one while avatarObject is null.
                    sceneInterface.AvatarManager.Remove(avatarObject);
                    IsAvatarSubmittedToScenemgr = false;
                    avatarObject = null;

                    IsAvatarDescriptionPending = true;
                    AvatarDescription.BeginGetFromGamer(gamer, LoadAvatarDescription, null);
                }
            }
        }

        /// <summary>
        /// Disposes the current renderer, nulls the reference and replaces avatarDescription with a
        /// random one. Nothing happens when avatarRenderer is already null.
        /// </summary>
        private void UnloadAvatar()
        {
            if (avatarRenderer != null)
            {
                avatarDescription = AvatarDescription.CreateRandom();
                avatarRenderer.Dispose();
                avatarRenderer = null;
            }
        }

        /// <summary>
        /// Callback for BeginGetFromGamer. It collects the description and clears the pending flag.
        /// A valid description gets a new renderer with the current Camera.projection, and an
        /// invalid one only sets IsAvatarDescriptionValid to false and leaves avatarRenderer as it
        /// was. Update reads these flags and calls AddAvatar once the renderer is Ready, or
        /// LoadRandomAvatar when the description is invalid.
        /// </summary>
        private void LoadAvatarDescription(IAsyncResult result)
        {
            avatarDescription = AvatarDescription.EndGetFromGamer(result);
            IsAvatarDescriptionPending = false;

            if (avatarDescription.IsValid)
            {
                avatarRenderer = new AvatarRenderer(avatarDescription);
                // The projection is copied from Camera.projection only here, at creation.
                avatarRenderer.Projection = Camera.projection;

                IsAvatarDescriptionValid = true;
            }
            else
            {
                IsAvatarDescriptionValid = false;
            }
        }

        /// <summary>
        /// Wraps the renderer and description in a SunBurn Avatar, hands ownership of the renderer
        /// to the scene's ResourceManager and submits the avatar to the AvatarManager. The guard
        /// means repeated calls, or a call with no renderer yet, submit nothing.
        /// </summary>
        private void AddAvatar()
        {
            if (avatarObject == null && avatarRenderer != null)
            {
                avatarObject = new Avatar(avatarRenderer, avatarDescription);
                avatarObject.World = Matrix.Identity;
                // The avatar is seen by the main camera, rendered by cameras and drawn into the
                // shadow map.
                avatarObject.Visibility = ObjectVisibility.MainCamera |
                                   ObjectVisibility.RenderedByCamera |
                                   ObjectVisibility.RenderShadowMap;
                sceneInterface.ResourceManager.AssignOwnership(avatarRenderer);
                sceneInterface.AvatarManager.Submit(avatarObject);
                IsAvatarSubmittedToScenemgr = true;

                IsAvatarAdded = true;
            }
        }

        /// <summary>
        /// Fallback when the gamer's description is invalid: builds a random description and
        /// renderer, then goes through AddAvatar. If the random description is not valid, no
        /// renderer is made and avatarObject stays as it was.
        /// </summary>
        private void LoadRandomAvatar()
        {
            avatarDescription = AvatarDescription.CreateRandom();

            if (avatarDescription.IsValid)
            {
                avatarRenderer = new AvatarRenderer(avatarDescription);
                avatarRenderer.Projection = Camera.projection;

                AddAvatar();
            }
        }

        /// <summary>
        /// Does the same work as LoadRandomAvatar, but builds and submits the Avatar directly. It
        /// skips AddAvatar's check that avatarObject is null and does not set IsAvatarAdded. Update
        /// calls it when no gamer is signed in at gamePlayerIndex.
        /// </summary>
        private void LoadRandomAvatarNew()
        {
            avatarDescription = AvatarDescription.CreateRandom();

            if (avatarDescription.IsValid)
            {
                avatarRenderer = new AvatarRenderer(avatarDescription);
                avatarRenderer.Projection = Camera.projection;

                //Add
                avatarObject = new Avatar(avatarRenderer, avatarDescription);
                avatarObject.World = Matrix.Identity;
                avatarObject.Visibility = ObjectVisibility.MainCamera |
                                   ObjectVisibility.RenderedByCamera |
                                   ObjectVisibility.RenderShadowMap;
                sceneInterface.ResourceManager.AssignOwnership(avatarRenderer);
                sceneInterface.AvatarManager.Submit(avatarObject);
                IsAvatarSubmittedToScenemgr = true;
            }
        }

        /// <summary>
        /// Loads the 14 custom avatar clips and prepares the bone list and world matrix.
        /// UpdateAvatar indexes this array with (int)currentType, so each slot must hold the clip
        /// that its AnimationType value refers to.
        /// </summary>
        private void LoadAvatarAnimations()
        {
            // Load the animations
            animations = new IAvatarAnimation[14];
            CustomAvatarAnimationData animationData;

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/avatar_gun_idle_v001");
            animations[0] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);
            
            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/avatar_gun_run");
            animations[1] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/Climb_3");
            animations[2] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/crain_idle2");
            animations[3] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/crane_climb1");
            animations[4] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/falling_down_45_slow");
            animations[5] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/jump_up1_fast");
            animations[6] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/jump_in_between");
            animations[7] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/jump_landing");
            animations[8] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/avatar_bat_hit");
            animations[9] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/avatar_run_bat_hit");
            animations[10] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/bat_idle");
            animations[11] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/bat_run");
            animations[12] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            animationData = Content.Load<CustomAvatarAnimationData>("AvatarAnimations/bat_hit_fast");
            animations[13] = new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length, animationData.Keyframes, animationData.ExpressionKeyframes);

            // Create a place to store the resulting bone transforms
            bonesWorldSpace =
                new List<Matrix>(AvatarRenderer.BoneCount);
            for (int i = 0; i < AvatarRenderer.BoneCount; i++)
                bonesWorldSpace.Add(Matrix.Identity);

            // Setup the world matrix for the avatar
            avatarWorld = Matrix.Identity;
        }

        /// <summary>
        /// Handler for the graphics device's PreparingDeviceSettings event. It sets the
        /// presentation RenderTargetUsage to PlatformContents before the device is created.
        /// </summary>
        private void PrepareDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
        {
            e.GraphicsDeviceInformation.PresentationParameters.RenderTargetUsage = RenderTargetUsage.PlatformContents;
        }
        
        /// <summary>
        /// Applies and advances the current clip, runs the end-of-clip effects for one-shot clips,
        /// and places the avatar at Engine's player position and Y rotation. The resulting world
        /// matrix goes to both the renderer and the Avatar object.
        /// </summary>
        private void UpdateAvatar(GameTime gameTime)
        {
            // The four types listed here pass true as the second argument to the clip's Update and
            // skip the end-of-clip handling below. Every other type is handled as a one-shot clip.
            bool normalize = (currentType == AnimationType.GunIdle ||
                              currentType == AnimationType.GunRun ||
                              currentType == AnimationType.Climb ||
                              currentType == AnimationType.CraneIdle);

            //Bring to this code directly the relevant things from Samplecode
            if (avatarObject != null)
            {
                avatarObject.ApplyAnimation(animations[(int)currentType]);
                animations[(int)currentType].Update(gameTime.ElapsedGameTime, normalize);

                if (!normalize)
                {
                    //Triggers on Series of Zombie Objects at Level0-Scene6orScene7
                    //Automatically triggered on Level Specific Models, only a List, no need for extra variables here.
                    if (animations[(int)currentType].CurrentPosition >= animations[(int)currentType].Length - tSpan)
                    {
                        for (int i = 0; i < SceneEnv.lstZombies.Count; i++)
                        {
                            if (SceneEnv.lstZombies[i].IsLocTriggerForParticles)
                                SceneEnv.lstZombies[i].IsLocCanStartParticles = true;
                        }
                    }

                    // This block runs only on a frame where CurrentPosition is exactly equal to
                    // Length.
                    if (animations[(int)currentType].CurrentPosition == animations[(int)currentType].Length)
                    {
                        if (currentType == AnimationType.SwingBat ||
                            currentType == AnimationType.SwingBatRun)
                        {
                            // Ending a bat swing clears IsBatSwung and the hit count, so the next
                            // selection falls back to a run or idle clip.
                            SceneEnv.IsBatSwung = false;
                            SceneEnv.NoOfBatHits = 0;
                        }

                        // Each jump stage sets its own check flag when it finishes.
                        // UpdateAvatarAnimationsPerType reads these flags to move from JumpUP to
                        // JumpInBetween to JumpLanding.
                        if (currentType == AnimationType.JumpUP)
                        {
                            SceneEnv.jumpAnimCheck1 = true;
                        }
                        if (currentType == AnimationType.JumpInBetween)
                        {
                            SceneEnv.jumpAnimCheck2 = true;
                        }
                        if (currentType == AnimationType.JumpLanding)
                        {
                            SceneEnv.jumpAnimCheck3 = true;
                        }

                        if (currentType == AnimationType.CraneClimb)
                        {
                            // When one climb clip finishes, the next selection drops back to
                            // CraneIdle while the avatar is still on the pole.
                            SceneEnv.IsAvatarOnPoleClimbing = false;
                        }

                        //Here, the animation is played only once, so now make it repeat by itself
                        PlayRandomIdle();
                    }
                }

                // Rotates about Y by playerRotation.Y, applies the zero X and Z rotations, which
                // change nothing, scales by 2.4 and then translates. Because of this order, the
                // rotation and scale happen about the avatar's own origin before it moves to
                // playerPosition.
                avatarWorld = Matrix.CreateRotationY(Engine.playerRotation.Y) * Matrix.CreateRotationX(0) * Matrix.CreateRotationZ(0) * Matrix.CreateScale(2.4f) * Matrix.CreateTranslation(Engine.playerPosition);
                avatarObject.World = Matrix.CreateRotationY(Engine.playerRotation.Y) * Matrix.CreateRotationX(0) * Matrix.CreateRotationZ(0) * Matrix.CreateScale(2.4f) * Matrix.CreateTranslation(Engine.playerPosition);
            }

            // The renderer's view follows the camera every frame. When avatarObject is null,
            // avatarWorld keeps its last value.
            if (avatarRenderer != null)
            {
                avatarRenderer.View = Camera.view;
                avatarRenderer.World = avatarWorld;
            }

            if (avatarObject != null)
            {
                avatarObject.Renderer.World = avatarWorld;
                avatarObject.World = avatarWorld;
            }
        }

        /// <summary>
        /// Chooses the clip from SceneEnv movement flags. Most branches call PlayAnimation only
        /// when the type differs, so a clip that is already running is not restarted.
        /// </summary>
        private void UpdateAvatarAnimationsPerType()
        {
            if (SceneEnv.IsAvatarMoving)
            {
                // On the ground, a bat swing while running comes first, then the gun run if the
                // gun is held, and otherwise the bat run.
                if (!SceneEnv.IsAvatarOnLadder &&
                    !SceneEnv.IsAvatarFallingFromTop &&
                    !SceneEnv.IsAvatarJumping &&
                    !SceneEnv.IsAvatarOnPole)
                {
                    if (SceneEnv.IsBatSwung)
                    {
                        if (currentType != AnimationType.SwingBatRun) PlayAnimation(AnimationType.SwingBatRun);
                    }
                    else
                    {
                        if (SceneEnv.IsAvatarGotGun)
                        {
                            if (currentType != AnimationType.GunRun) PlayAnimation(AnimationType.GunRun);
                        }
                        else
                        {
                            if (currentType != AnimationType.BatRun) PlayAnimation(AnimationType.BatRun);
                        }
                    }
                }
                else
                {
                    // These checks are separate ifs, not else-ifs. When several flags are set in
                    // the same frame, each matching branch calls PlayAnimation in turn, and the
                    // last one called is the one left in place.
                    if (SceneEnv.IsAvatarOnLadder)
                    {
                        if (currentType != AnimationType.Climb) PlayAnimation(AnimationType.Climb);
                    }
                    if (SceneEnv.IsAvatarFallingFromTop)
                    {
                        if (currentType != AnimationType.FallDown) PlayAnimation(AnimationType.FallDown);
                    }
                    if (SceneEnv.IsAvatarOnPole)
                    {
                        if (!SceneEnv.IsAvatarOnPoleClimbing)
                        {
                            if (currentType != AnimationType.CraneIdle) PlayAnimation(AnimationType.CraneIdle);
                        }
                        else 
                        {
                            if (currentType != AnimationType.CraneClimb) PlayAnimation(AnimationType.CraneClimb);
                        }
                    }
                    if (SceneEnv.IsAvatarJumping)
                    {
                        // The jump stage is the first check flag that is still unset. When all
                        // three are set, no jump clip is requested here and the current clip
                        // carries on.
                        if (!SceneEnv.jumpAnimCheck1)
                        {
                            if (currentType != AnimationType.JumpUP) PlayAnimation(AnimationType.JumpUP);
                        }
                        else if (!SceneEnv.jumpAnimCheck2)
                        {
                            if (currentType != AnimationType.JumpInBetween) PlayAnimation(AnimationType.JumpInBetween);
                        }
                        else if (!SceneEnv.jumpAnimCheck3)
                        {
                            if (currentType != AnimationType.JumpLanding) PlayAnimation(AnimationType.JumpLanding);
                        }
                    }
                }

            }
            else
            {
                if (SceneEnv.IsBatSwung)
                {
                    if (currentType != AnimationType.SwingBat) PlayAnimation(AnimationType.SwingBat);
                }
                else
                {
                    // Unlike the other branches, the idle branches set currentType directly and
                    // call PlayAnimation on every frame while the avatar stands still.
                    if (SceneEnv.IsAvatarGotGun)
                    {
                        if (currentType != AnimationType.GunIdle)
                        {
                            currentType = AnimationType.GunIdle;
                        }
                        PlayAnimation(currentType);
                    }
                    else
                    {
                        if (currentType != AnimationType.BatIdle)
                        {
                            currentType = AnimationType.BatIdle;
                        }
                        PlayAnimation(currentType);
                    }
                }
            }
        }

        #endregion

        #region XNA Functions

        /// <summary>
        /// Unloads the scene interface first, then the SunBurn core system, and drops the
        /// environment reference.
        /// </summary>
        protected override void UnloadContent()
        {
            sceneInterface.Unload();
            sunBurnCoreSystem.Unload();
            environment = null;
        }
        
        /// <summary>
        /// Runs once per frame. It handles trial-mode prompts and menu layout, first-pass setup and
        /// avatar loading, then sends the frame on by gameState. The MainGame steps are split into
        /// InitializeAssetsForGame, a one-time music start and UpdatePerGameSubStates.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            if (IsExitRequested)
            {
                Exit();
            }

            // The trial prompt is shown only while the Guide is hidden. The open message box makes
            // the Guide visible, so it is not requested again while it is on screen.
            if (!Guide.IsVisible)
            {
                if(Guide.IsTrialMode && SceneEnv.currentLevel > 3)
                {
                    Guide.BeginShowMessageBox(gamePlayerIndex,
                                "Trial period expired",
                                "Unlock to play full game.",
                                new string[] { "Ok" },
                                0,
                                MessageBoxIcon.None,
                                promptCallBack, null);
                }
            }

            // executeOne and executeTwo make each layout change run once. Trial mode spaces five
            // items 80 px apart from y 200 to 520, with Unlock added as index 4.
            if (Guide.IsTrialMode && !executeOne)
            {
                MainMenuSystem.MenuScreenList[1].lstMenuItems[0].position = new Vector2(300, 200);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[1].position = new Vector2(300, 280);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[2].position = new Vector2(300, 360);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[3].position = new Vector2(300, 440);

                MainMenuSystem.MenuScreenList[1].AddMenuItem("Unlock", 100, 0);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[4].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/unlock_game_2");
                MainMenuSystem.MenuScreenList[1].lstMenuItems[4].position = new Vector2(300, 520);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[4].IsLocked = false;

                executeOne = true;
            }

            // The full game spaces four items 100 px apart from y 200 to 500 and removes index 4.
            // The selection is reset to 0 so that it does not point at the removed item.
            if (!Guide.IsTrialMode && !executeTwo)
            {
                MainMenuSystem.MenuScreenList[1].lstMenuItems[0].position = new Vector2(300, 200);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[1].position = new Vector2(300, 300);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[2].position = new Vector2(300, 400);
                MainMenuSystem.MenuScreenList[1].lstMenuItems[3].position = new Vector2(300, 500);

                MainMenuSystem.MenuScreenList[1].RemoveMenuItem(4);
                SelectedItemOnScreen = 0;

                executeTwo = true;
            }

            Engine.globalUpdateTime = gameTime;

            if (avatarRenderer != null)
            {
                // Records each frame whether the renderer has been disposed, for example after a
                // level ends and the gamer changes.
                IsAvatarRendererDisposed = avatarRenderer.IsDisposed;
            }
            
            #region Initial Global Work

            // On the first pass this creates globalSpriteBatch and a rectangle covering the whole
            // viewport, and turns off all touch gestures.
            if (!IsSpriteBatchLoaded)
            {
                globalSpriteBatch = new SpriteBatch(graphics.GraphicsDevice);
                screenRectangle = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
                IsSpriteBatchLoaded = true;
                TouchPanel.EnabledGestures = GestureType.None;
            }

            if (gameState == GamePlayState.MainGame)
            {
                if (!IsAvatarLoaded)
                {
                    if (Engine.LockGamePaddevice)
                    {
                        if (Engine.gamePadDevice != null)
                        {
                            // The signed-in check uses gamePlayerIndex, while LoadAvatar is given
                            // the gamer at gamePadDevice.PlayerIndex.
                            if (Gamer.SignedInGamers[gamePlayerIndex] != null)
                            {
                                Engine.InvertY = Gamer.SignedInGamers[gamePlayerIndex].GameDefaults.InvertYAxis;
                                MainMenuSystem.MenuScreenList[3].lstMenuItems[3].IsSubItemOn = Engine.InvertY;
                                Engine.PlayerName = Gamer.SignedInGamers[gamePlayerIndex].Gamertag;

                                // IsAvatarLoaded is set only once the renderer reports Ready or
                                // the description comes back invalid, so until then this whole
                                // block runs again every frame.
                                LoadAvatar(Gamer.SignedInGamers[Engine.gamePadDevice.PlayerIndex]);

                                // IsAvatarLoaded is only set once the renderer reports Ready, or
                                // the description came back invalid, so this block, including
                                // LoadAvatar, repeats every frame until then.
                                if ((avatarRenderer != null && avatarRenderer.State == AvatarRendererState.Ready) || (!IsAvatarDescriptionPending && !IsAvatarDescriptionValid))
                                {
                                    if (IsAvatarDescriptionValid)
                                    {
                                        AddAvatar();
                                        IsAvatarLoaded = true;
                                    }
                                    else
                                    {
                                        LoadRandomAvatar();
                                        IsAvatarLoaded = true;
                                    }
                                }
                            }
                            else
                            {
                                // With no gamer signed in at gamePlayerIndex, a random avatar is
                                // submitted at once and marked as loaded.
                                LoadRandomAvatarNew();
                                IsAvatarLoaded = true;
                            }
                        }
                    }
                }
            }
            
            #endregion

            /*
             * IsSpriteBatchLoaded=>For World Loading=>No Need for States, Just Show The Loading Screen
             * IsAvatarLoaded=>For World Loading=>No Need for States, Just Show The Loading Screen
             * avatarRenderer.IsDisposed=>End Level Gamer Change=>To Do World Loading
            */

            if (gameState == GamePlayState.MainGame)
            {
                // Called on every MainGame frame, before the sub-state update.
                InitializeAssetsForGame();
            }

            #region State Machine

            if (gameState == GamePlayState.Menu)
            {
                InitializeAssetsForMenu();

                input.Update();
                ProcessMenuInput();
            }
            if (gameState == GamePlayState.PauseGame)
            {
                MakeTheZeroVibration();

                input.Update();
                ProcessPauseMenuInput();
            }

            // Background music starts once, the first time the MediaPlayer is free for the game;
            // gameHasControl stops it from restarting on later frames.
            if (gameState == GamePlayState.MainGame && MediaPlayer.GameHasControl && !gameHasControl)
            {
                MediaPlayer.IsRepeating = Engine.GameSound.PlayBackgroundInLoop;
                MediaPlayer.Play(Engine.GameSound.mBackgroundMusic);
                gameHasControl = true;
            }

            if (gameState == GamePlayState.MainGame)
            {
                UpdatePerGameSubStates(gameTime);
            }

            #endregion

            base.Update(gameTime);
        }
        
        /// <summary>
        /// Runs the main-game sub-state machine. LevelStart waits, then moves to InGame. InGame
        /// moves to LevelEnded when the player or a civilian dies. LevelEnded either returns to
        /// LevelStart, goes to the menu or opens the Shop.
        /// </summary>
        private void UpdatePerGameSubStates(GameTime gameTime)
        {
            switch (gameSubState)
            {
                case GameMainGameSubState.LevelStart:
                    #region LevelStart
                    // Stays in LevelStart until levelStartCT.CheckTimeCounter(3) returns true.
                    // LevelEnded clears timeFlagStart before it returns here.
                    if (levelStartCT.CheckTimeCounter(3))
                    {
                        gameSubState = GameMainGameSubState.InGame;
                    }
                    #endregion
                    break;

                case GameMainGameSubState.InGame:
                    #region InGame
                    
                    //Editor Setting needs to be set.
                    if (!SceneEnv.SettingCurrentScriptSceneIndex)
                    {
                        if(SceneEnv.LevelTutorialDone) //To Not Show Tutorial Scenes again and again
                        {
                            SceneEnv.currentScriptSceneTexIndex = 0;
                        }
                        else 
                        {
                            SceneEnv.currentScriptSceneTexIndex = 0;
                        }

                        SceneEnv.SettingCurrentScriptSceneIndex = true;
                    }

                    // Until the level's script scene is done, only tutorial input is processed and
                    // the world is not updated.
                    if (SceneEnv.LevelScriptSceneDone)
                    {
                        fps.Update();
                        input.Update();
                        ProcessPracticeModeInput();
                        CheckControllerConnected();
                        CheckBigButtonPressed();
                        InGameCheckForPause();
                        InGameResumeMusicAfterCustomSound();
                        CheckPlayerHealthAndCivilians();
                        CheckLevelEndedOrNot();

                        // Back or Escape exits, and camera input is read, only while the editor is
                        // not attached.
                        if (!sceneInterface.Editor.EditorAttached)
                        {
                            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed ||
                                Keyboard.GetState().IsKeyDown(Keys.Escape)) Exit();

                            Camera.view = ProcessCameraInput();
                        }
                        
                        // The projection is rebuilt every frame with a 70 degree field of view,
                        // the viewport's aspect ratio, a near plane of 0.1 and a far plane of
                        // environment.VisibleDistance.
                        Camera.projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(70.0f), GraphicsDevice.Viewport.AspectRatio, 0.1f, environment.VisibleDistance);
                        
                        sceneInterface.Update(gameTime);

                        Fire();
                        MoveBullet();

                        // The order matters here: the clip is chosen from flags that UpdateAvatar
                        // set on the previous frame, and only then does UpdateAvatar advance it.
                        SceneEnv.Update();

                        UpdateAvatarAnimationsPerType();
                        UpdateAvatar(gameTime);
                        UpdateTheVibration();

                        // Hero movement is skipped while the avatar is on a ladder.
                        if (!SceneEnv.IsAvatarOnLadder)
                        {
                            UpdateHeroMovement();
                        }

                        for (int i = 0; i < SceneEnv.lstCivilians.Count; i++)
                        {
                            SceneEnv.lstCivilians[i].Update();
                        }

                        for (int i = 0; i < SceneEnv.lstZombies.Count; i++)
                        {
                            SceneEnv.lstZombies[i].Update();
                        }

                        ParticleSystemUpdate();
                    }
                    else 
                    {
                        input.Update();
                        ProcessTutorialInput();
                    }
                    #endregion
                    break;

                case GameMainGameSubState.LevelEnded:
                    #region LevelEnded
                                        
                    MakeTheZeroVibration();

                    input.Update();                    

                    // Pressing A after a game over goes back to the menu at its first screen and
                    // item. Otherwise it sets up the next level and restarts the LevelStart timer.
                    if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
                    {
                        if (SceneEnv.IsGameOver)
                        {
                            BackToMenuConditions();
                            gameState = GamePlayState.Menu;
                            ActiveScreenNumber = 0;
                            SelectedItemOnScreen = 0;
                        }
                        else
                        {
                            LevelChangeParametersSet();

                            levelStartCT.timeFlagStart = false;
                            gameSubState = GameMainGameSubState.LevelStart;                            
                        }
                    }

                    if (!SceneEnv.IsGameOver)
                    {
                        // Pressing X opens the shop only when the game is not over, with the first
                        // shopping item preselected.
                        if (input.IsNewButtonPress(Buttons.X, gamePlayerIndex, out playerIndex))
                        {
                            //1 Single Item Should be Accompanied.
                            SceneEnv.lstShoppingItems[0].IsSelected = true;                                                        

                            gameSubState = GameMainGameSubState.Shop;
                        }
                    }

                    #endregion
                    break;

                case GameMainGameSubState.Shop:
                    #region ShopMenu
                    MakeTheZeroVibration();

                    input.Update();                    

                    Shopping();

                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Ends the level when the player's health reaches 0 or below, with a game over. It also
        /// ends the level for each civilian at 0 health or below, adding one to NoOfCiviliansDied
        /// each time; at 3 or more deaths the game is over.
        /// </summary>
        private void CheckPlayerHealthAndCivilians()
        {
            if(SceneEnv.PlayerHealth <= 0f)
            {
                // To Show LevelEnd-GameOver Here
                SceneEnv.IsGameOver = true;
                SceneEnv.IsLevelForcedToEnd = true;
                SceneEnv.LevelForceEndingString = "You Died!";

                CalculateNoOfCiviliansSaved();

                // The saved count is recomputed and then reduced by one. For example, level 4
                // gives 5 and then 4.
                SceneEnv.NoOfCiviliansGotSaved--;

                gameSubState = GameMainGameSubState.LevelEnded;
            }

            for (int i = 0; i < SceneEnv.lstCivilians.Count; i++)
            {                
                if(SceneEnv.lstCivilians[i].Health <= 0f)
                {
                    SceneEnv.IsLevelForcedToEnd = true;
                    SceneEnv.NoOfCiviliansDied++;

                    CalculateNoOfCiviliansSaved();

                    // The message reads "Lost One Civilian" for the first death and "Lost One More
                    // Civilian" once the count exceeds 1.
                    if (SceneEnv.NoOfCiviliansDied > 1)
                    {
                        SceneEnv.LevelForceEndingString = "Lost One More Civilian";
                    }
                    else
                    {
                        SceneEnv.LevelForceEndingString = "Lost One Civilian";
                    }

                    if (SceneEnv.NoOfCiviliansDied >= 3)
                    {
                        SceneEnv.IsGameOver = true;
                    }
                    
                    gameSubState = GameMainGameSubState.LevelEnded;
                }
                
            }
        }

        /// <summary>
        /// Levels below 10 save currentLevel + 1, so level 0 gives 1 and level 9 gives 10. From
        /// level 10 on, the count is 10 plus 2 per level past 9, so level 10 gives 12 and level 12
        /// gives 16.
        /// </summary>
        private void CalculateNoOfCiviliansSaved()
        {
            if (SceneEnv.currentLevel < 10)
            {
                SceneEnv.NoOfCiviliansGotSaved = SceneEnv.currentLevel + 1;
            }
            else
            {
                SceneEnv.NoOfCiviliansGotSaved = 10 + ((SceneEnv.currentLevel - 9)*2);
            }
        }

        #endregion
    }
}

/*
 * Loads and wires up the game's content and the player's avatar into a SunBurn scene: civilians
 * with bomb models, music and XACT sound banks, lights, DPSF particle systems, and an Xbox avatar.
 * LoadAllTheAssetsInSequence runs at most one loading stage per call and records progress in the
 * IsAssetNLoaded flags, so it has to be called repeatedly to finish. Loaded objects are shared
 * through the static SceneEnv lists and fields and submitted to sceneInterface's object, light and
 * avatar managers. Avatar loading is asynchronous: LoadAvatar starts a request,
 * LoadAvatarDescription builds the renderer when it completes, AddAvatar submits it, and
 * UpdateAvatar then drives its animation and placement each frame.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Lights;
using SynapseGaming.LightingSystem.Rendering;
using DPSF;
using DPSF.ParticleSystems;
using Microsoft.Xna.Framework.GamerServices;
using XNAnimation;
using XNAnimation.Controllers;
using Microsoft.Xna.Framework.Media;

namespace OstracizedSpace
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class StarterGame: Microsoft.Xna.Framework.Game 
    {
        /// <summary>
        /// Builds 20 civilians, each with its own bomb object, submits both to the scene, and
        /// appends them to SceneEnv.lstCivilians in index order. The four civilian models and four
        /// bomb models are loaded once and shared by every civilian that uses them.
        /// </summary>
        private void LoadCivilians()
        {
            Model civModel1 = Content.Load<Model>("Models/CivilianStatic/C1/man");
            Model civModel2 = Content.Load<Model>("Models/CivilianStatic/C2/man");
            Model civModel3 = Content.Load<Model>("Models/CivilianStatic/C3/man");
            Model civModel4 = Content.Load<Model>("Models/CivilianStatic/C4/man");

            Model civBombModel1 = Content.Load<Model>("Models/CivilianStatic/C1/Bomb/rockmodel_1");
            Model civBombModel2 = Content.Load<Model>("Models/CivilianStatic/C2/Bomb/rockmodel_2");
            Model civBombModel3 = Content.Load<Model>("Models/CivilianStatic/C3/Bomb/rockmodel_3");
            Model civBombModel4 = Content.Load<Model>("Models/CivilianStatic/C4/Bomb/rockmodel_4");

            // i % 4 cycles the cases 0,1,2,3, so model set k+1 is used for i = k, k+4, k+8 and so
            // on; for example i = 6 gives case 2 and uses civModel3 with civBombModel3.
            for (int i = 0; i < 20; i++)
            {
                switch (i % 4)
                {
                    case 0:
                        {
                            Civilian civil1 = new Civilian(civModel1);

                            // Civilians form a line along +Z spaced 5 units apart from (10,0,0);
                            // for example i = 3 gives (10,0,15) and i = 19 gives (10,0,95).
                            civil1.civilBody.position = new Vector3(10.0f, 0, 0) + i * new Vector3(0, 0, 5);
                            sceneInterface.ObjectManager.Submit(civil1.civilBody.body);
                            civil1.civilBody.bbSize = new Vector3(2, 12, 2);
                            civil1.civilBody.body.Visibility = ObjectVisibility.RenderedOnly;

                            civil1.state = CivilianState.Idle;

                            civil1.bomb = new SunburnObject(civBombModel1);
                            // Dynamic update type tells SunBurn the bomb's World matrix may change
                            // after submission, so the bomb can be moved later instead of being
                            // treated as fixed scenery.
                            civil1.bomb.body.UpdateType = UpdateType.Dynamic;
                            civil1.bomb.body.Visibility = ObjectVisibility.RenderedOnly;
                            // Scale 1, rotation 0 and translation 0 multiply to the identity
                            // matrix, so each bomb starts at the world origin rather than at its
                            // civilian.
                            civil1.bomb.body.World = Matrix.CreateScale(1.0f)
                                                     * Matrix.CreateRotationY(MathHelper.ToRadians(0))
                                                     * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                            sceneInterface.ObjectManager.Submit(civil1.bomb.body);

                            SceneEnv.lstCivilians.Add(civil1);
                        }
                        break;

                    case 1:
                        {
                            Civilian civil2 = new Civilian(civModel2);

                            civil2.civilBody.position = new Vector3(10.0f, 0, 0) + i * new Vector3(0, 0, 5);
                            sceneInterface.ObjectManager.Submit(civil2.civilBody.body);
                            civil2.civilBody.bbSize = new Vector3(2, 12, 2);
                            civil2.civilBody.body.Visibility = ObjectVisibility.RenderedOnly;

                            civil2.state = CivilianState.Idle;

                            civil2.bomb = new SunburnObject(civBombModel2);
                            civil2.bomb.body.UpdateType = UpdateType.Dynamic;
                            civil2.bomb.body.Visibility = ObjectVisibility.RenderedOnly;
                            civil2.bomb.body.World = Matrix.CreateScale(1.0f)
                                                     * Matrix.CreateRotationY(MathHelper.ToRadians(0))
                                                     * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                            sceneInterface.ObjectManager.Submit(civil2.bomb.body);

                            SceneEnv.lstCivilians.Add(civil2);
                        }
                        break;

                    case 2:
                        {
                            Civilian civil3 = new Civilian(civModel3);

                            civil3.civilBody.position = new Vector3(10.0f, 0, 0) + i * new Vector3(0, 0, 5);
                            sceneInterface.ObjectManager.Submit(civil3.civilBody.body);
                            civil3.civilBody.bbSize = new Vector3(2, 12, 2);
                            civil3.civilBody.body.Visibility = ObjectVisibility.RenderedOnly;

                            civil3.state = CivilianState.Idle;

                            civil3.bomb = new SunburnObject(civBombModel3);
                            civil3.bomb.body.UpdateType = UpdateType.Dynamic;
                            civil3.bomb.body.Visibility = ObjectVisibility.RenderedOnly;
                            civil3.bomb.body.World = Matrix.CreateScale(1.0f)
                                                     * Matrix.CreateRotationY(MathHelper.ToRadians(0))
                                                     * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                            sceneInterface.ObjectManager.Submit(civil3.bomb.body);

                            SceneEnv.lstCivilians.Add(civil3);
                        }
                        break;

                    case 3:
                        {
                            Civilian civil4 = new Civilian(civModel4);

                            civil4.civilBody.position = new Vector3(10.0f, 0, 0) + i * new Vector3(0, 0, 5);
                            sceneInterface.ObjectManager.Submit(civil4.civilBody.body);
                            civil4.civilBody.bbSize = new Vector3(2, 12, 2);
                            civil4.civilBody.body.Visibility = ObjectVisibility.RenderedOnly;

                            civil4.state = CivilianState.Idle;

                            civil4.bomb = new SunburnObject(civBombModel4);
                            civil4.bomb.body.UpdateType = UpdateType.Dynamic;
                            civil4.bomb.body.Visibility = ObjectVisibility.RenderedOnly;
                            civil4.bomb.body.World = Matrix.CreateScale(1.0f)
                                                     * Matrix.CreateRotationY(MathHelper.ToRadians(0))
                                                     * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                            sceneInterface.ObjectManager.Submit(civil4.bomb.body);

                            SceneEnv.lstCivilians.Add(civil4);
                           
                        }
                        break;
                    default:
                        {
                            Civilian civil5 = new Civilian(civModel2);

                            civil5.civilBody.position = new Vector3(10.0f, 0, 0) + i * new Vector3(0, 0, 5);
                            sceneInterface.ObjectManager.Submit(civil5.civilBody.body);
                            civil5.civilBody.bbSize = new Vector3(2, 12, 2);
                            civil5.civilBody.body.Visibility = ObjectVisibility.RenderedOnly;

                            civil5.state = CivilianState.Idle;

                            civil5.bomb = new SunburnObject(civBombModel4);
                            civil5.bomb.body.UpdateType = UpdateType.Dynamic;
                            civil5.bomb.body.Visibility = ObjectVisibility.RenderedOnly;
                            civil5.bomb.body.World = Matrix.CreateScale(1.0f)
                                                     * Matrix.CreateRotationY(MathHelper.ToRadians(0))
                                                     * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                            sceneInterface.ObjectManager.Submit(civil5.bomb.body);

                            SceneEnv.lstCivilians.Add(civil5);
                        }
                        break;

                }


            }
        }


        /// <summary>
        /// Uses gameAudio, which LoadAudio creates, so LoadAudio must have run first or this
        /// assignment fails on a null reference.
        /// </summary>
        private void LoadAudio1()
        {
            backGroundSong = Content.Load<Song>("Audio/BackgroundMusic/LiquidTechno");
            gameAudio.BackGroundSong = backGroundSong;

        }

        /// <summary>
        /// Each call walks the flags in order and runs only the first stage whose flag is still
        /// false, so twenty calls complete every stage and later calls do nothing. Changing the
        /// order of the branches changes which content exists when later stages run.
        /// </summary>
        private void LoadAllTheAssetsInSequence()
        {
            // Music comes first, so the first call only loads the background song.
            if(!IsAsset1Loaded)
            {
                LoadAudio1();
                
                IsAsset1Loaded = true;
            }
            else if (!IsAsset2Loaded)
            {
                LoadVariousLights();
                LoadVariousTextures1();
                IsAsset2Loaded = true;
            }
            else if (!IsAsset3Loaded)
            {
                // Stages 3, 5, 9, 10, 16, 18, 19 and 20 load nothing; they only set their flag,
                // but each still uses up one call.
                IsAsset3Loaded = true;
            }
            else if (!IsAsset4Loaded)
            {
                
                LoadVariousParticleSystems();
                IsAsset4Loaded = true;
            }
            else if (!IsAsset5Loaded)
            {
                IsAsset5Loaded = true;
            }
            else if (!IsAsset6Loaded)
            {

                LoadVariousAssets();
                IsAsset6Loaded = true;
            }
            else if (!IsAsset7Loaded)
            {
                LoadBackground();
                IsAsset7Loaded = true;
            }
            else if (!IsAsset8Loaded)
            {
                LoadBuildings();
                IsAsset8Loaded = true;
            }
            else if (!IsAsset9Loaded)
            {
                IsAsset9Loaded = true;
            }
            else if (!IsAsset10Loaded)
            {
                IsAsset10Loaded = true;
            }

            else if (!IsAsset11Loaded)
            {
                LoadCollectItems();
                IsAsset11Loaded = true;
            }

            else if (!IsAsset12Loaded)
            {
                LoadTrucks();
                IsAsset12Loaded = true;
            }

            else if (!IsAsset13Loaded)
            {
                LoadHeliCopters();
                LoadBossHelicopter();
                IsAsset13Loaded = true;
            }

            else if (!IsAsset14Loaded)
            {
                // Civilians are loaded after trucks and helicopters, on the fourteenth call.
                LoadCivilians();
                IsAsset14Loaded = true;
            }

            else if (!IsAsset15Loaded)
            {
                LoadMainPrincess();
                IsAsset15Loaded = true;
            }

            else if (!IsAsset16Loaded)
            {
                IsAsset16Loaded = true;
            }

            else if (!IsAsset17Loaded)
            {
                LoadSkyBox();
                IsAsset17Loaded = true;
            }

            else if (!IsAsset18Loaded)
            {
                IsAsset18Loaded = true;
            }

            else if (!IsAsset19Loaded)
            {
                IsAsset19Loaded = true;
            }

            else if (!IsAsset20Loaded)
            {
                IsAsset20Loaded = true;
            }


        }
        
        /// <summary>
        /// Creates the XACT audio engine, wave bank and sound bank, then packs them into a Sound
        /// object shared through Engine.GameSound. The file paths are relative to the process
        /// working directory, not to the content manager.
        /// </summary>
        private void LoadAudio()
        {

            audioEngine1 = new AudioEngine(@"Content\Audio\gameAudio.xgs");
            waveBank = new WaveBank(audioEngine1, @"Content\Audio\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine1, @"Content\Audio\Sound Bank.xsb");

            // Get access to the sound categories
            audioCategory = audioEngine1.GetCategory("Default");
            // Everything played through the "Default" category is set to 30% volume.
            audioCategory.SetVolume(0.3f);


            // Background music is set to loop and sounds may overlap; the engine, category and
            // banks are handed over so the Sound object can play cues itself.
            gameAudio = new Sound("gameAudio") { PlayBackgroundInLoop = true, PlaySimultaniously = true, SAudioEngine = audioEngine1, SmusicCategory = audioCategory, SwaveBank = waveBank, SsoundBank = soundBank };
            Engine.GameSound = gameAudio;
        }
        /// <summary>
        /// Creates six DPSF particle systems and stores them in SceneEnv for use elsewhere.
        /// AutoInitialize needs GraphicsDevice, Content and globalSpriteBatch, so those must exist
        /// before this runs.
        /// </summary>
        private void LoadVariousParticleSystems()
        {
            // The explosion system is created first because its colour and particle size are
            // overridden below, after its own initialization has set defaults.
            SceneEnv.mcExplosionParticleSystem = new ExplosionParticleSystem(this);
            SceneEnv.mcExplosionParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);
            //
            // There are some settings that must be set after AutoInitialize has been called.  This is because
            //  these get set by AutoInitialize. (On purpuse)
            SceneEnv.mcExplosionParticleSystem.ExplosionColor = Color.Beige;
            SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize = 1;

            SceneEnv.FlashParticleSystem = new ExplosionFlashParticleSystem(this);
            SceneEnv.FlashParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);

            SceneEnv.BloodGunFireParticleSystem = new ExplosionRoundSparksParticleSystem(this);
            SceneEnv.BloodGunFireParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);

            SceneEnv.DebrisParticleSystem = new ExplosionDebrisParticleSystem(this);
            SceneEnv.DebrisParticleSystem.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);

            SceneEnv.smokeParticleSys1 = new ExplosionSmokeTrailsParticleSystem(this);
            SceneEnv.smokeParticleSys1.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);

            SceneEnv.smokeParticleSys2 = new SmokeParticleSystem(this);
            SceneEnv.smokeParticleSys2.AutoInitialize(GraphicsDevice, Content, globalSpriteBatch);

        }

        /// <summary>
        /// Adds one ambient light and 36 spot lights (11 central, 1 grand, 24 boundary) to the
        /// light manager and to the matching SceneEnv lists. Every spot light starts at the origin
        /// with zero direction and zero intensity, so it lights nothing until its values are
        /// changed through those lists.
        /// </summary>
        private void LoadVariousLights()
        {
            SceneEnv.ambientLight1 = new AmbientLight();
            SceneEnv.ambientLight1.DiffuseColor = Color.WhiteSmoke.ToVector3();
            // Half-intensity white-smoke ambient light gives the scene a base brightness that does
            // not depend on the spot lights.
            SceneEnv.ambientLight1.Intensity = 0.5f;
            SceneEnv.ambientLight1.Name = "AmbietLight1";

            sceneInterface.LightManager.Submit(SceneEnv.ambientLight1);


            for (int i = 0; i < 11; i++)
            {
                // The centralLight field is overwritten on each pass, so after the loop it refers
                // only to the eleventh light; the list holds all of them.
                centralLight = new SpotLight();
                centralLight.Position = Vector3.Zero;
                centralLight.Direction = Vector3.Zero;
                centralLight.DiffuseColor = Color.WhiteSmoke.ToVector3();
                centralLight.Intensity = 000.0f;
                centralLight.Angle = 180;
                centralLight.Radius = 300;
                centralLight.UpdateType = UpdateType.Dynamic;
                centralLight.Name = "StreetLighti";

                sceneInterface.LightManager.Submit(centralLight);
                SceneEnv.lstCentralLights.Add(centralLight);
            }

            for (int i = 0; i < 1; i++)
            {
                grandLight1 = new SpotLight();
                grandLight1.Position = Vector3.Zero;
                grandLight1.Direction = Vector3.Zero;
                grandLight1.DiffuseColor = Color.WhiteSmoke.ToVector3();
                grandLight1.Intensity = 000.0f;
                grandLight1.Angle = 142;
                grandLight1.Radius = 200;
                grandLight1.Name = "GrandLighti";
                // The grand light is submitted disabled, unlike the central and boundary lights.
                grandLight1.Enabled = false;

                sceneInterface.LightManager.Submit(grandLight1);
                SceneEnv.lstGrandLights.Add(grandLight1);
            }

            for (int i = 0; i < 24; i++)
            {
                boundaryLight = new SpotLight();
                boundaryLight.Position = Vector3.Zero;
                boundaryLight.Direction = Vector3.Zero;
                // Boundary lights are lawn green with a 360 angle, unlike the white central
                // lights.
                boundaryLight.DiffuseColor = Color.LawnGreen.ToVector3();
                boundaryLight.Intensity = 000.0f;
                boundaryLight.Angle = 360;
                boundaryLight.Radius = 200;
                boundaryLight.Name = "BoundaryLighti";
                boundaryLight.UpdateType = UpdateType.Dynamic;
                sceneInterface.LightManager.Submit(boundaryLight);
                SceneEnv.lstBoundaryLights.Add(boundaryLight);
            }

        }

        /// <summary>
        /// When no renderer exists it starts an asynchronous request for the gamer's avatar
        /// description, handled by LoadAvatarDescription. When a renderer exists but has been
        /// disposed, the old avatar object is removed from the avatar manager, its reference
        /// cleared, and a new request started.
        /// </summary>
        private void LoadAvatar(Gamer gamer)
        {
            if (avatarRenderer == null)
            {
                UnloadAvatar();
                AvatarDescription.BeginGetFromGamer(gamer, LoadAvatarDescription, null);
            }

            if (avatarRenderer != null)
            {
                // Ownership of the renderer is assigned to the scene's resource manager in
                // AddAvatar, so the scene can dispose it; this branch rebuilds the avatar after
                // that happens.
                if (avatarRenderer.IsDisposed)
                {


                    sceneInterface.AvatarManager.Remove(avatarObject);
                    IsAvatarSubmittedToScenemgr = false;
                    // Clearing avatarObject lets AddAvatar create and submit a new one once the
                    // new renderer exists.
                    avatarObject = null;
                    AvatarDescription.BeginGetFromGamer(gamer, LoadAvatarDescription, null);
                }
            }


        }

        /// <summary>
        /// Disposes and clears the current renderer and replaces the description with a random one;
        /// does nothing when there is no renderer.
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
        /// Completion callback for BeginGetFromGamer: it finishes the request and, when the
        /// description is usable, creates a renderer and sets IsAvatarDescriptionValid. It does not
        /// add the avatar to the scene; AddAvatar does that.
        /// </summary>
        private void LoadAvatarDescription(IAsyncResult result)
        {
            avatarDescription = AvatarDescription.EndGetFromGamer(result);

            if (avatarDescription.IsValid)
            {
                avatarRenderer = new AvatarRenderer(avatarDescription);
                // The projection is copied from the camera only here, while the view is refreshed
                // every frame in UpdateAvatar.
                avatarRenderer.Projection = Camera.projection;
                IsAvatarDescriptionValid =true;
            }
            else
            {
                //We do nothing if gamer has no avatar
                IsAvatarDescriptionValid = false;
            }
        }

        /// <summary>
        /// Wraps the current renderer and description in an Avatar scene object and submits it; it
        /// does nothing if an avatar object already exists or no renderer has been created yet, so
        /// repeated calls add at most one avatar.
        /// </summary>
        private void AddAvatar()
        {

            if (avatarObject == null)
            {
                if (avatarRenderer != null)
                {

                    avatarObject = new Avatar(avatarRenderer, avatarDescription)
                    {
                        World = Matrix.Identity
                        ,
                        Visibility = ObjectVisibility.RenderedOnly | ObjectVisibility.LitOnly | ObjectVisibility.CastShadowsOnly
                    };

                    //Let the scene own and dispose the renderer
                    sceneInterface.ResourceManager.AssignOwnership(avatarRenderer);

                    sceneInterface.AvatarManager.Submit(avatarObject);
                    IsAvatarSubmittedToScenemgr = true;

                    IsAvatarAdded = true;
                }
            }
        }


        /// <summary>
        /// Builds a random avatar synchronously, without a gamer, and passes it to AddAvatar for
        /// submission.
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
        /// Unlike LoadRandomAvatar, it creates and submits a new Avatar whether or not one already
        /// exists, and it leaves IsAvatarAdded unchanged.
        /// </summary>
        private void LoadRandomAvatarNew()
        {
            avatarDescription = AvatarDescription.CreateRandom();
            if (avatarDescription.IsValid)
            {
                avatarRenderer = new AvatarRenderer(avatarDescription);
                avatarRenderer.Projection = Camera.projection;
                //----------
                avatarObject = new Avatar(avatarRenderer, avatarDescription)
                {
                    World = Matrix.Identity
                    ,
                    Visibility = ObjectVisibility.RenderedOnly | ObjectVisibility.LitOnly | ObjectVisibility.CastShadowsOnly
                };

                //Let the scene own and dispose the renderer
                sceneInterface.ResourceManager.AssignOwnership(avatarRenderer);

                sceneInterface.AvatarManager.Submit(avatarObject);
                IsAvatarSubmittedToScenemgr = true;
              
            }
        }





        /// <summary>
        /// Adjusts the device creation parameters just before the graphics device is created.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrepareDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
        {
                                  
            // PlatformContents keeps or discards render target contents according to the
            // platform's default behaviour instead of forcing one choice.
            e.GraphicsDeviceInformation.PresentationParameters.RenderTargetUsage = RenderTargetUsage.PlatformContents;
        }

        /// <summary>
        /// Advances the avatar's current animation, reacts when a one-shot animation ends, and
        /// places the avatar at the player's position and heading.
        /// </summary>
        private void UpdateAvatar(GameTime gameTime)
        {
            // Only these four animations loop; any other type is played once and then replaced by
            // an idle animation.
            bool loop = (currentType == AnimationType.Idle || currentType == AnimationType.GunRun || currentType == AnimationType.Climb || currentType == AnimationType.CraneIdle);

            if (avatarObject != null)
            {
                // The pose is applied before the animation is advanced, so the displayed pose is
                // the one from before this frame's elapsed time.
                avatarObject.ApplyAnimation(animations[(int)currentType]);
                animations[(int)currentType].Update(gameTime.ElapsedGameTime, loop);
                //------------
                if (!loop)
                {
                    // The end is detected by exact equality between the current position and the
                    // animation's length.
                    if (animations[(int)currentType].CurrentPosition == animations[(int)currentType].Length)
                    {
                        // Finishing each jump phase sets its own SceneEnv flag, which lets other
                        // code tell which phase has completed.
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
                        PlayRandomIdle();
                    }
                }

               
                // The X and Z rotations of 0 add nothing, so the matrix is a Y rotation, a uniform
                // 2.4 scale and a translation; for example, playerPosition (5,0,3) puts the
                // avatar's origin at (5,0,3), scaled to 2.4 times its size.
                avatarWorld = Matrix.CreateRotationY(Engine.playerRotation.Y)
                                       * Matrix.CreateRotationX(0)
                                       * Matrix.CreateRotationZ(0)
                                       * Matrix.CreateScale(2.4f)
                                       * Matrix.CreateTranslation(Engine.playerPosition);

                avatarObject.World = Matrix.CreateRotationY(Engine.playerRotation.Y)
                                        * Matrix.CreateRotationX(0)
                                        * Matrix.CreateRotationZ(0)
                                        * Matrix.CreateScale(2.4f)
                                        * Matrix.CreateTranslation(Engine.playerPosition);
            }


            // avatarWorld is only recomputed when an avatar object exists, so without one the
            // renderer keeps the last computed world matrix.
            if (avatarRenderer != null)
            {
              

                avatarRenderer.View =Camera.view;
                avatarRenderer.World = avatarWorld;
            }

            if (avatarObject != null)
            {
                
                // The renderer's world is set through the avatar object too, so the renderer and
                // the scene object stay at the same transform.
                avatarObject.Renderer.World = avatarWorld;
                avatarObject.World = avatarWorld;

            }


        }


      
        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload all content.
        /// </summary>
        protected override void UnloadContent()
        {
            //Unload SunBurn content
            sceneInterface.Unload();
            // The scene interface is unloaded before the core system it was created from.
            sunBurnCoreSystem.Unload();

            environment = null;
        }

    }
}

/*
 * Declares the state StarterGame shares across its partial files and runs start-up in the order
 * the XNA Game calls it. The constructor creates the graphics device manager and applies the 1280
 * by 720 settings through LoadEngine. It then adds the gamer services and splash screen components
 * and sets up SunBurn's core system, scene interface, light rig and frame buffers. LoadContent
 * loads audio, fonts and textures, builds the menus, shopping items, assets, lights and avatar
 * animations, fills the building geometry, and finally loads the editor scene and environment.
 * BeginDraw performs the single deferred step, the particle systems, once the sprite batch flag is
 * set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;
using SynapseGaming.LightingSystem.Lights;

namespace Zombominous
{
    /// <summary>
    /// The fields StarterGame uses and its start: the constructor, Initialize, LoadContent and
    /// LoadEngine, and the font and texture loading.
    /// </summary>
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        #region Variable Declarations

        const float fullHealth = 100;
        SunBurnCoreSystem sunBurnCoreSystem;
        FrameBuffers frameBuffers;
        SceneState sceneState;
        SceneInterface sceneInterface;
        SceneEnvironment environment;
        AvatarRenderer avatarRenderer;
        Avatar avatarObject;
        AvatarDescription avatarDescription;
        bool IsAvatarSubmittedToScenemgr = false;
        IAvatarAnimation[] animations;
        IList<Matrix> currentBoneTransforms;
        List<Matrix> bonesWorldSpace;
        Matrix avatarWorld;
        GraphicsDeviceManager graphics;
        PlayerIndex gamePlayerIndex = PlayerIndex.One;
        SkyBox skybox;
        FrameRateCounter fps;
        string fpsValue;
        Model gunPistolModel;
        Model gunPistolModelNoZoom;
        Model baseBallBatModel;
        Model aimSpecialFPS;
        Vector3 gunRotation = new Vector3(1.57f, 1.57f, 0);
        Vector3 gunRotationNoZoom = new Vector3(0, 0, 0);
        Vector3 aimRotationNoZoom = new Vector3(0f, 3.36f, 0f);
        Vector3 prevPropPosition;
        Vector3 currentPropPosition;
        string threadMessage = "Loading...";
        bool IsAvatarLoaded = false;
        SpriteFont menuFont;
        SpriteFont loadingFont;
        SpriteFont levelEndingFont;
        SpriteFont levelEndFont;
        SpriteFont howToPlayFont;
        SpriteFont smallFont1;
        Vector2 loadingTextVec = new Vector2(450, 332);
        Texture2D gameBackground;
        Texture2D hallOfFameTex;
        Texture2D howToPlayTex;
        Texture2D gameStartScreen;
        Texture2D optionsScreen;
        Texture2D mainMenuScreen;
        Texture2D creditsScreen;
        Texture2D loadingTex;
        Rectangle screenRectangle;
        float rotationAngle = 0;
        /// <summary>
        /// Starts at 0, which in MainMenuSystem.MenuScreenList is the first gameStartScreen entry.
        /// </summary>
        int ActiveScreenNumber = 0;
        int SelectedItemOnScreen = 0;
        InputState input = new InputState();
        SpriteBatch globalSpriteBatch;
        bool IsSpriteBatchLoaded = false;
        bool IsExitRequested = false;
        MenuSystem MainMenuSystem;
        GamePlayState gameState = GamePlayState.Menu;
        GameMainGameSubState gameSubState = GameMainGameSubState.LevelStart;
        GameTheme gameTheme = GameTheme.Normal;
        Vector3 target;
        Vector3 camPos;
        Matrix rotationMatrix;
        Vector3 transformedReference;
        float turnSpeed = 0.02f;
        PlayerIndex playerIndex;
        MenuScreene PauseScreen;
        bool pausedForConnectionLost;
        bool pausedForBigButtonPress;
        Texture2D controlScreen;
        CheckTime levelStartCT = new CheckTime();
        float rotationSpeed;
        GamePadState gamePadState;
        GamepadDevice gamePadDevice1;
        GamepadDevice gamePadDevice2;
        GamepadDevice gamePadDevice3;
        GamepadDevice gamePadDevice4;
        Vector2 SubMenuItemVecOffset = new Vector2(300, -10);
        Vector2 SubMenuItemVecOffset1 = new Vector2(720, 265);
        Vector2 SubMenuItemVecOffset2 = new Vector2(720, 335);
        /// <summary>
        /// The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so this is
        /// 150 milliseconds.
        /// </summary>
        TimeSpan tSpan = new TimeSpan(0, 0, 0, 0, 150);
        Sound gameAudio;
        Song backGroundSong;
        AudioEngine audioEngine1;
        SoundBank soundBank;
        WaveBank waveBank;
        AudioCategory audioCategory;
        bool gameHasControl = false;
        Texture2D leftArrow;
        Texture2D rightArrow;
        Texture2D buttonTexture_A;
        Texture2D buttonTexture_B;
        Texture2D buttonTexture_X;
        ShoppingItem shoppingItem;
        SunburnObject sampleFNum;
        int randomZombieRotModSelect;
        SpotLight centralLight;
        SpotLight grandLight1;
        Vector3 rotationOffset = new Vector3(0f, 3.14f, 0f);
        Vector3 headOffset = new Vector3(0, 40, 0);
        bool IsAvatarDescriptionValid = false;
        bool IsAvatarDescriptionPending = false;
        bool IsAvatarAdded = false;
        bool executeOne = false;
        bool executeTwo = false;
        bool IsAvatarRendererDisposed = false;
        Vector3 currentPos;
        Vector3 currentRot;
        int NoOfBulletsFired = 0;
        float dist = 0;
        bool blinkEnabled = false;
        float scale;
        int selectedIndex = 0;
        Rectangle rect;
        Vector2 pos;
        bool moveLeft, moveRight;
        Vector2 HTPVec1 = new Vector2(280, 160);
        Vector2 HTPbaseVec = new Vector2(200, 195);
        Vector2 HTPoffset = new Vector2(0, 35);
        Matrix Rotation;
        Vector3 translation;
        CheckTime powerValueCT = new CheckTime();
        bool IsPowerReachedHighValue = false;
        float delta;
        float stepX = 0;
        float stepZ = 0;
        Vector3 moveStep;
        float upDownValue = 0f;
        PlayerIndex localPlayerIndex = PlayerIndex.One;
        bool IsMusicVolumeReachedPeak = false;
        bool IsSFXVolumeReachedPeak = false;
        AnimationType currentType = AnimationType.GunIdle;

        //The SunBurn splash, the content repository and the light rig
        SplashScreenGameComponent splashScreenGameComponent;
        ContentRepository contentRepository;
        Scene lightRig;

        //Set once the particle systems have been given the sprite batch
        bool IsParticleSystemsLoaded = false;

        //Asset placement done for the menu and for the level
        bool IsGameAssetsLoadingDone = false;
        bool IsLevelAssetsLoadingDone = false;

        //Practice mode tips, hints and level start effects
        bool effectShrinking = false;
        bool firstMsgSoundPlayed = false;
        bool secondMsgSoundPlayed = false;
        bool thirdMsgSoundPlayed = false;
        int pracCounter = 0;
        int craneMsgCounter = 0;
        int jumpMsgCounter = 0;
        int ltrtMsgCounter = 0;
        int effectCounter1 = 0;
        int effectCounter2 = 0;

        /// <summary>
        /// The civilian location box grows from civilianFirstVec by up to 12 pixels and shrinks
        /// back from civilianLastVec, 12 pixels bigger, so it ends where SceneEnv.civilianLocVec
        /// starts.
        /// </summary>
        Rectangle civilianFirstVec = new Rectangle(900, 100, 227, 115);
        /// <summary>
        /// Each of x, y, width and height is exactly 12 more than in civilianFirstVec (900 to 912,
        /// 100 to 112, 227 to 239, 115 to 127). Keep the two rectangles in step when moving the
        /// box.
        /// </summary>
        Rectangle civilianLastVec = new Rectangle(912, 112, 239, 127);

        //Shop pages: slide offsets, arrows, and the texts of a bought item next to the price at (700, 400)
        int offsetPosLeft = 0;
        int offsetPosRight = 0;
        Vector2 leftArrowVec = new Vector2(40, 320);
        Vector2 rightArrowVec = new Vector2(1180, 320);
        Vector2 bloodCountVec = new Vector2(700, 150);
        /// <summary>
        /// ammoStockVec1, playerHealthVec1, zBombsVec1 and powerBatVec1 hold the same point, and so
        /// do the matching Vec2 fields. Vector2 is a value type, so moving one page's text leaves
        /// the others where they are.
        /// </summary>
        Vector2 ammoStockVec1 = new Vector2(700, 350);
        Vector2 ammoStockVec2 = new Vector2(700, 400);
        Vector2 playerHealthVec1 = new Vector2(700, 350);
        Vector2 playerHealthVec2 = new Vector2(700, 400);
        Vector2 zBombsVec1 = new Vector2(700, 350);
        Vector2 zBombsVec2 = new Vector2(700, 400);
        Vector2 powerBatVec1 = new Vector2(700, 350);
        Vector2 powerBatVec2 = new Vector2(700, 400);
        /// <summary>
        /// The shield page uses four points, at y 280, 320, 345 and 400, all at x 700.
        /// </summary>
        Vector2 cShieldVec1 = new Vector2(700, 280);
        Vector2 cShieldVec2 = new Vector2(700, 400);
        Vector2 cShieldVec3 = new Vector2(700, 320);
        Vector2 cShieldVec4 = new Vector2(700, 345);

        //Firing
        int bulletRandomStartPos;
        Matrix bulletRot;
        Vector3 newBulletRot;
        Vector3 heading;
        Vector3 localHeadOffset;
        Vector3 localTransformedCurrentPos;
        Vector3 localTransformedReference;

        //Hero collision
        Vector3 positionBeforeMove;

        //Loading scratch
        LadderSet sampleLadderSet;
        ZombieTrap zTrap1;

        #endregion

        /// <summary>
        /// The order here matters. The GraphicsDeviceManager must exist before LoadEngine sets its
        /// back buffer preferences, and RootDirectory must be set before the first Content.Load
        /// (lightRig below).
        /// </summary>
        public StarterGame()
        {
            // GraphicsDeviceManager registers itself in the game's Services when constructed. That
            // is why LoadEngine can set its preferences and hook its events from the constructor.
            graphics = new GraphicsDeviceManager(this);
            LoadEngine();
            Content.RootDirectory = "Content";
            // GamerServicesComponent runs the gamer services update each frame, and it must be
            // registered before any GamerServices or avatar call is made.
            Components.Add(new GamerServicesComponent(this));

            splashScreenGameComponent = new SplashScreenGameComponent(this);

            Components.Add(splashScreenGameComponent);

            sunBurnCoreSystem = new SunBurnCoreSystem(Services, Content);

            //Creates main interface for the "Scene Management" and "Shader Management"
            sceneState = new SceneState();
            sceneInterface = new SceneInterface();
            // The LightManager and ResourceManager used a few lines down belong to the managers
            // this call creates, so it has to come before them.
            sceneInterface.CreateDefaultManagers(RenderingSystemType.Default, CollisionSystemType.Default, true);

            //lightRig is a Scene with preset lights
            lightRig = Content.Load<Scene>("lightRig");
            // lightRig goes only to the light manager, unlike the editor scene, which LoadContent
            // submits to sceneInterface as a whole.
            sceneInterface.LightManager.Submit(lightRig);

            frameBuffers = new FrameBuffers(DetailPreference.Highest, DetailPreference.High);
            sceneInterface.ResourceManager.AssignOwnership(frameBuffers);
            sceneInterface.ShowConsole = false;
        }

        /// <summary>
        /// base.Initialize initializes the registered components (GamerServices, splash screen)
        /// and then calls LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            // Code placed after this call runs once LoadContent has finished; code placed before
            // it runs with no content loaded.
            base.Initialize();
        }

        /// <summary>
        /// Loads everything the menus and the game use. The menu needs the fonts and the screen
        /// textures, so those come before LoadMenu; the buildings, pillars, blocks and ladders are
        /// boxes and points only. The particle systems wait for the sprite batch (BeginDraw).
        /// </summary>
        protected override void LoadContent()
        {
            contentRepository = Content.Load<ContentRepository>("Content");

            LoadAudio();
            LoadVariousFonts();
            LoadVariousTextures();
            LoadMenu();
            LoadShoppingScreenItems();
            LoadVariousAssets();
            LoadVariousLights();
            LoadAvatarAnimations();

            // The four geometry loaders only write SceneEnv boxes and points, and none reads
            // another's results, so their order among themselves is free. LoadPillarBoundingBoxes
            // reads the SceneEnv building base vectors and pillar offsets, which must already hold
            // their values at this point.
            LoadBuildingBoxes();
            LoadPillarBoundingBoxes();
            LoadBuildingBlocksBBoxes();
            LoadBaseLadderPositions();

            //Scene scene is made in the SunBurn Editor: the objects and lights of the scene
            Scene scene = Content.Load<Scene>("Scenes/Scene");
            // The editor scene is submitted whole, next to the light rig the constructor gave to
            // the light manager.
            sceneInterface.Submit(scene);

            //Loads the Environment, which handles shadowing, skybox, ambient light, fog, etc..
            environment = Content.Load<SceneEnvironment>("Environment/Environment");

            fps = new FrameRateCounter();
        }

        /// <summary>
        /// Update makes the sprite batch on its first frame, and the particle systems are handed
        /// that batch (LoadVariousParticleSystems), so they are loaded before the first Draw.
        /// </summary>
        protected override bool BeginDraw()
        {
            // IsParticleSystemsLoaded makes this a one-time step. The first BeginDraw after
            // IsSpriteBatchLoaded turns true loads the particle systems, and later frames skip it.
            // Frames before that still draw, just without the particle systems.
            if (IsSpriteBatchLoaded && !IsParticleSystemsLoaded)
            {
                LoadVariousParticleSystems();
                IsParticleSystemsLoaded = true;
            }
            // The result of base.BeginDraw is returned unchanged, and a false result makes the
            // game skip Draw for that frame.
            return base.BeginDraw();
        }

        /// <summary>
        /// One time engine initializations 
        /// </summary>
        private void LoadEngine()
        {
            // The menu and HUD positions in this class are fixed pixel points inside this 1280 by
            // 720 back buffer, for example rightArrowVec at x 1180 and loadingTextVec at (450,
            // 332). Changing the size does not move them.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferMultiSampling = false;
            // With vertical retrace sync off, presenting a frame does not wait for the display
            // refresh.
            graphics.SynchronizeWithVerticalRetrace = false;
            // Subscribe before ApplyChanges so PrepareDeviceSettings runs when the device settings
            // are built.
            graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(
                PrepareDeviceSettings);
            graphics.ApplyChanges();

            Camera.viewPosition = new Vector3(15f, 9f, 10f);
            Camera.viewRotation = new Vector3(-2.2f, 0.36f, 0f);
            Camera.view = Matrix.Identity;
            Camera.projection = Matrix.Identity;
        }

        #region Fonts and Textures Load
        /// <summary>
        /// Each font goes into its own field. None of these loads depends on another, so their
        /// order is free; levelEndFont and levelEndingFont are two separate assets.
        /// </summary>
        private void LoadVariousFonts()
        {
            menuFont = Content.Load<SpriteFont>(@"Fonts/MenuFont");
            loadingFont = Content.Load<SpriteFont>(@"Fonts/LoadingFont");
            levelEndFont = Content.Load<SpriteFont>(@"Fonts/LevelEndFont");
            levelEndingFont = Content.Load<SpriteFont>(@"Fonts/LevelEndingFont");
            howToPlayFont = Content.Load<SpriteFont>(@"Fonts/HowToPlay");
            smallFont1 = Content.Load<SpriteFont>(@"Fonts/smallFont");
        }

        /// <summary>
        /// Besides the class's own fields, this writes the tutorial pages, HUD and practice-mode
        /// textures into SceneEnv. Each call replaces scriptSceneTextures with a fresh five-slot
        /// array.
        /// </summary>
        private void LoadVariousTextures()
        {
            gameBackground = Content.Load<Texture2D>(@"Textures/Menu/Screens/plain_screen");
            gameStartScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/start_screen");
            mainMenuScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/menuscreen");
            optionsScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/options_screen");
            howToPlayTex = Content.Load<Texture2D>(@"Textures/Menu/Screens/how to play_screen");
            hallOfFameTex = Content.Load<Texture2D>(@"Textures/Menu/Screens/hall of fame_screen");
            creditsScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/credits_screen");
            controlScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/controls_screen");
            loadingTex = Content.Load<Texture2D>(@"Textures/General/loading8");

            buttonTexture_A = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/A");
            buttonTexture_B = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/B");
            buttonTexture_X = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/X");
            leftArrow = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/left_arrow");
            rightArrow = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/right_arrow");

            // The tutorial has five pages, indices 0 to 4; the last is the controls screen.
            SceneEnv.scriptSceneTextures = new Texture2D[5];
            SceneEnv.scriptSceneTextures[0] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/tScreen1");
            SceneEnv.scriptSceneTextures[1] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/tScreen2");
            SceneEnv.scriptSceneTextures[2] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/tScreen3");
            SceneEnv.scriptSceneTextures[3] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/tScreen4");
            // controls_screen is also loaded into controlScreen above. ContentManager caches by
            // asset name, so that field and this slot hold the same Texture2D instance.
            SceneEnv.scriptSceneTextures[4] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/controls_screen");

            // The HUD textures are stored on SceneEnv, so they are shared.
            SceneEnv.healthTexture = Content.Load<Texture2D>(@"Textures/Ammo/health bar_1");
            SceneEnv.bombsTex = Content.Load<Texture2D>(@"Textures/HUD/bombs");
            SceneEnv.ammunitionTexture = Content.Load<Texture2D>(@"Textures/HUD/ammunition");
            SceneEnv.powerBatTexture = Content.Load<Texture2D>(@"Textures/HUD/power_bat");
            SceneEnv.powerBatWeakTexture = Content.Load<Texture2D>(@"Textures/HUD/power_bat_weak");
            SceneEnv.powerBatOutTexture = Content.Load<Texture2D>(@"Textures/HUD/power_bat_out");
            SceneEnv.heroLocationTexture0 = Content.Load<Texture2D>(@"Textures/HUD/hero_location_0");
            SceneEnv.heroLocationTextureA = Content.Load<Texture2D>(@"Textures/HUD/hero_location_A");
            SceneEnv.heroLocationTextureB = Content.Load<Texture2D>(@"Textures/HUD/hero_location_B");
            SceneEnv.civilianLocationTextureA = Content.Load<Texture2D>(@"Textures/HUD/civilian_location_A");
            SceneEnv.civilianLocationTextureB = Content.Load<Texture2D>(@"Textures/HUD/civilian_location_B");
            SceneEnv.bloodSplatterTex = Content.Load<Texture2D>(@"Textures/HUD/blood_splatter");
            SceneEnv.powerTex = Content.Load<Texture2D>(@"Textures/HUD/power");
            SceneEnv.powerBak = Content.Load<Texture2D>(@"Textures/HUD/power_back");
            SceneEnv.NoHurtTex = Content.Load<Texture2D>(@"Textures/HUD/no_hurt");

            // Practice mode headings and tips.
            SceneEnv.practiceModelHeadingTex = Content.Load<Texture2D>(@"Textures/Practice/practice_mode");
            SceneEnv.masterThisShotTex = Content.Load<Texture2D>(@"Textures/Practice/master_this_shot");
            SceneEnv.shotTuotTex1 = Content.Load<Texture2D>(@"Textures/Practice/shot_tip_1");
            SceneEnv.shotTuotTex2 = Content.Load<Texture2D>(@"Textures/Practice/shot_tip_2");
            SceneEnv.shotTuotTex3 = Content.Load<Texture2D>(@"Textures/Practice/shot_tip_3");
            SceneEnv.skipTex = Content.Load<Texture2D>(@"Textures/Practice/skip");
        }
        #endregion
    }
}

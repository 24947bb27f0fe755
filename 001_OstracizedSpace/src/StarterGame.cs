using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;
using SynapseGaming.LightingSystem.Lights;
using XNAnimation;

namespace OstracizedSpace
{
    
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        #region Public Declarations

        /// <summary>
        /// Null means no single player is bound to control. Only code inside this assembly can
        /// assign it.
        /// </summary>
        public PlayerIndex? ControllingPlayer
        {
            get { return controllingPlayer; }
            internal set { controllingPlayer = value; }
        }

        #endregion

        #region Variable Declarations

        const float fullHealth = 100;
        /// <summary>
        /// FIELD Declarations [SUNBLURN SUPERVISORS]
        /// </summary>

        SunBurnCoreSystem sunBurnCoreSystem; // the Sc_engine core system (complete)    
        FrameBuffers frameBuffers;                // deferred rendering frame buffers (different screen formats)      
        SplashScreenGameComponent splashScreenGameComponent;

        SceneState sceneState;                          // keeps track of scene based timing and other process data
        SceneInterface sceneInterface;                  // main interface for scene processing and shader management
        ContentRepository contentRepository;            // The content repository for playback
        SceneEnvironment environment;                   // The default scene environment   

        //Avatar Character
        AvatarRenderer avatarRenderer; // A Microsoft class that will render XNA Avatar Characters on the GPU after an initial CPU skinning operation. Pretty fast.

        //Avatar Scene Object, used to attach the avatar Renderer to sunburn
        Avatar avatarObject; // A SunBurn class that takes the Microsoft AvatarRenderer and adds functionality to connect it to PV2
            
        //Avatar Description
        AvatarDescription avatarDescription; // Holds data on what to render for an Avatar

        //Avatar Management
        bool IsAvatarSubmittedToScenemgr = false;       
        SceneObject propPistol;

        //List of Avatar Animation
        IAvatarAnimation[] animations; // An array of static animations, to test SunBurns ability to use them
        IList<Matrix> currentBoneTransforms; // Used for the static Animations
        List<Matrix> bonesWorldSpace;
        Matrix avatarWorld;

        GraphicsDeviceManager graphics;
        GraphicsDevice graphicsDevice;

        PlayerIndex gamePlayerIndex = PlayerIndex.One;


        SkyBox skybox;                       //To Hold the skybox

        FrameRateCounter fps;   // The Frame Counter can be used to see how fast the game runs in this case 60 fps is default

        string fpsValue;        // To hold the FPS value

        Model gunPistolModel;
        Model gunPistolModelNoZoom;
        Model baseBallBatModel;
        Model aimSpecialFPS;

        /// <summary>
        /// 1.57 is about pi/2, so the pistol starts turned a quarter turn about X and about Y.
        /// </summary>
        Vector3 gunRotation = new Vector3(1.57f, 1.57f, 0); // for some reasons initial value given by animation module is incorrect hence this hack
        Vector3 gunRotationNoZoom = new Vector3(0, (0), 0); // for some reasons initial value given by animation module is incorrect hence this hack

        
        /// <summary>
        /// 3.36 radians is slightly more than a half turn about Y.
        /// </summary>
        Vector3 aimRotationNoZoom = new Vector3(0f, 3.36f, 0f);
        Vector3 aimFPSPosition = new Vector3(0, 0, .1f);

        Vector3 prevPropPosition;
        Vector3 currentPropPosition;
        Vector3 gunPostion = Vector3.Zero;  

        string threadMessage = "Loading...";

        bool IsAvatarLoaded = false;

        #region font declarations
        
        SpriteFont menuFont;
        SpriteFont loadingFont;
        SpriteFont levelEndingFont;
        SpriteFont levelEndFont;
        SpriteFont howToPlayFont;
        SpriteFont smallFont1;
        Vector2 loadingTextVec = new Vector2(450, 332);
        Vector2 loadingVec = new Vector2(700, 300);
        #endregion
        #region texture declarations
	
        Texture2D gameBackground;
        Texture2D hallOfFameTex;
        Texture2D howToPlayTex;
        Texture2D gameStartScreen;
        Texture2D settingsScreen;
        Texture2D optionsScreen;
        Texture2D mainMenuScreen;
        Texture2D creditsScreen;
        Texture2D loadingTex;
        #endregion
         Rectangle screenRectangle;
        
        float rotationAngle = 0;
        

        #endregion
        /// <summary>
        /// The screen number must stay within the range of that enum, or screen lookups fall
        /// outside it.
        /// </summary>
        int ActiveScreenNumber = 0; // refer to the GameScreens enum which starts each screens in sequence from zero to n

        int SelectedItemOnScreen = 0;
        InputState input = new InputState(); // keyboard input states 

        SpriteBatch globalSpriteBatch; // sprite batch used accross to draw in all menu screens
        /// <summary>
        /// Set once the sprite batch exists. Drawing code should check this before using
        /// globalSpriteBatch.
        /// </summary>
        bool IsSpriteBatchLoaded = false;
        bool IsExitRequested = false;

        MenuSystem MainMenuSystem;
        #region List of Enums


        /// <summary>
        /// The game starts in the menu, with the sub-state ready at level start for when play
        /// begins.
        /// </summary>
        GamePlayState gameState = GamePlayState.Menu;
        GameMainGameSubState gameSubState = GameMainGameSubState.LevelStart;
        GameTheme gameTheme = GameTheme.Normal;
        #endregion

        Vector3 target;
        Vector3 camPos;
        /// <summary>
        /// There are 24 indices, read as 12 pairs for a line list over the 8 box corners. The first
        /// row joins 0-1-2-3-0 (one face), the second row joins each corner i to i+4 (the side
        /// edges), and the third row joins 4-5-6-7-4 (the opposite face). The vertices array must
        /// hold at least 8 entries for these indices to stay in range.
        /// </summary>
        int[] indices = new int[]{
           0,   1,  1,  2,  2,  3,  3, 0,
           0,   4,  1,  5,  2,  6,  3, 7,
           4,   5,  5,  6,  6,  7,  7, 4};
        Matrix rotationMatrix;
        Vector3 transformedReference;
        /// <summary>
        /// Radians added per update when turning.
        /// </summary>
        float turnSpeed = 0.02f;


        PlayerIndex? controllingPlayer;
        PlayerIndex playerIndex;


        MenuScreene PauseScreen;
        /// <summary>
        /// Variables for safeguarding the game state if network connection is suddenly severed
        /// </summary>
        bool pausedForConnectionLost;
        bool pausedForBigButtonPress;

        Texture2D controlScreen;
        Texture2D mapScreen;
         
        CheckTime levelStartCT = new CheckTime();

        #region variable and declarations for the InputState 

        float rotationSpeed; // how fast the Moving Cube rotates
        GamePadState gamePadState; // Gamepad input states
        #endregion
        
        #region instances of gamepad devices
        GamepadDevice gamePadDevice1;
        GamepadDevice gamePadDevice2;
        GamepadDevice gamePadDevice3;
        GamepadDevice gamePadDevice4;
        #endregion

        Vector2 SubMenuItemVecOffset = new Vector2(300, -10);
        Vector2 SubMenuItemVecOffset1 = new Vector2(720, 265);
        Vector2 SubMenuItemVecOffset2 = new Vector2(720, 335);
        Matrix worldscale = Matrix.CreateScale(1f);
        /// <summary>
        /// 150 milliseconds.
        /// </summary>
        TimeSpan tSpan = new TimeSpan(0, 0, 0, 0, 150);

        #region variable declarations for GameTheme and Sound
        Scene lightRig;

        Sound gameAudio;
        Song backGroundSong;
        AudioEngine audioEngine1;

        SoundBank soundBank; // manage audio played in the game play
        WaveBank waveBank; // wave bank for audio
        AudioCategory audioCategory; // category for audio set like SFX, BackgroundMusic

        bool gameHasControl = false;

        #endregion

        #region Variable declarations for script Scene 

        Texture2D leftArrow;
        Texture2D rightArrow;
        Texture2D buttonTexture_A;
        Texture2D buttonTexture_B;
        Texture2D buttonTexture_X;
        Texture2D buttonTexture_Y;

        #endregion

        #region Variables for script scen object creation

        ShoppingItem shoppingItem;
        SunburnObject sampleFNum;
        int randomZombieRotModSelect;
        Building sampleBuilding;
        Truck lTruck1;
        HeliCop hCop1;
        #endregion

        #region bool values for tracking assets loaded
        /// <summary>
        /// These flags start false and track which assets have finished loading.
        /// </summary>
        bool IsAsset1Loaded = false;
        bool IsAsset2Loaded = false;
        bool IsAsset3Loaded = false;
        bool IsAsset4Loaded = false;
        bool IsAsset5Loaded = false;
        bool IsAsset6Loaded = false;
        bool IsAsset7Loaded = false;
        bool IsAsset8Loaded = false;
        bool IsAsset9Loaded = false;
        bool IsAsset10Loaded = false;
        bool IsAsset11Loaded = false;
        bool IsAsset12Loaded = false;
        bool IsAsset13Loaded = false;
        bool IsAsset14Loaded = false;
        bool IsAsset15Loaded = false;
        bool IsAsset16Loaded = false;
        bool IsAsset17Loaded = false;
        bool IsAsset18Loaded = false;
        bool IsAsset19Loaded = false;
        bool IsAsset20Loaded = false;
        #endregion

        #region lights declarations

        SpotLight centralLight;

        SpotLight boundaryLight;
        SpotLight grandLight1;

        #endregion

        #region offset declarations
        /// <summary>
        /// 3.14 is about pi, a half turn about Y. It faces the model the opposite way from its
        /// authored direction.
        /// </summary>
        Vector3 rotationOffset = new Vector3(0f, 3.14f, 0f);
        /// <summary>
        /// This is the same half turn about Y, applied to the aim.
        /// </summary>
        Vector3 aimRotationOffset = new Vector3(0f, 3.14f, 0f);
        /// <summary>
        /// This offset places the head reference 40 units above the base position.
        /// </summary>
        Vector3 headOffset = new Vector3(0, 40, 0);
        #endregion
        #region Mouse Inputs
        bool IsAvatarDescriptionValid = false;
        bool IsAvatarAdded = false;
        bool firstMouseSample = true;
        bool executeOne = false;
        bool executeTwo = false;
        bool IsAvatarRendererDisposed = false;
        int randomDieSoundNumber = 0;
        #endregion

        #region Variable declarations for shooting and bullets

        Vector3 currentPos;
        Vector3 currentRot;
        Vector3 calcFarPoint;
        Matrix rotationTempMatrix;
        int NoOfBulletsFired = 0;
        int bulletSoundCounter = 0;

        float dist = 0;

        Vector3 splCurrentRot;
        Vector3 splCurrentPos;
        Matrix splRotationTempMatrix;
        Vector3 splCalcFarPoint;

        Vector3 splSubCurrentPos;
        Vector3 splSubCurrentRot;
        Matrix splSubRotationTempMatrix;
        Vector3 splSubCalFarPoint;

        Vector3 umbCurrentPos;
        Vector3 umbCurrentRot;
        Matrix umbRotationTempMatrix;
        Vector3 umbCalcFarPoint;

        Vector3 umbSubCurrentPos;
        Vector3 umbSubCurrentRot;
        Matrix umbSubRotationTempMatrix;
        Vector3 umbSubCalFarPoint;

        /// <summary>
        /// This is a point 1000 units along X, used as the far end when working out a shot
        /// direction.
        /// </summary>
        Vector3 farPoint = new Vector3(1000, 0f, 0f);
        /// <summary>
        /// Bullets start 10 units above the reference position.
        /// </summary>
        Vector3 bulletStartOffset = new Vector3(0f, 10f, 0f);
        Vector3 rotationBulletSpeed = new Vector3(0, 0, .1f);

        Vector3 princessAmmoOffset = new Vector3(0f, 10f, 0f);
        Vector3 splFireprincessOffset = new Vector3(0f, 10f, 1f);
        /// <summary>
        /// A very small roll step of 0.001 per application about Z. The second increment below is
        /// half of this.
        /// </summary>
        Vector3 verySplRotationIncr1 = new Vector3(0f, 0f, 0.001f);
        Vector3 verySplRotationIncr2 = new Vector3(0f, 0f, 0.0005f);
        #endregion

        int bossTexCounter = 0;
        bool blinkEnabled = false;

        Vector3 heightOffset = new Vector3(0f, 10f, 0f);
        float scale;

        Vector2 selectMenuOffset = new Vector2(0, 0);

        int selectedIndex = 0;

        Rectangle rect;
        Vector2 pos;
        bool moveLeft, moveRight;


        #region HowToPlay menu videos show related declarations 
        Vector2 HTPVec1 = new Vector2(280, 160);
        Vector2 HTPVec2 = new Vector2(280, 405);
        
        Vector2 HTPbaseVec = new Vector2(200, 195);
        Vector2 HTPoffset = new Vector2(0, 35);
        #endregion
        #region gameScreens declarations
        Vector2 loadingTexVector1 = new Vector2(800, 365);
        Vector2 levelEndMsgVec00 = new Vector2(400, 300);
        Vector2 levelEndMsgVec0 = new Vector2(420, 200);
        Vector2 levelEndMsgVec1 = new Vector2(500, 250);
        Vector2 levelEndMsgVec2 = new Vector2(400, 340);
        Vector2 levelEndMsgVec3 = new Vector2(200, 340);
        Vector2 levelEndMsgVec4 = new Vector2(660, 180);
        Vector2 levelEndMsgVec5 = new Vector2(700, 210);
        Vector2 levelEndMsgVec6 = new Vector2(400, 420);
        Vector2 levelEndMsgVec7 = new Vector2(360, 320);

        Vector2 levelEndTipVec = new Vector2(400, 300);
        Vector2 levelEndTipVec1 = new Vector2(310, 300);

        #endregion

        #region unstored back up global declared positions for sunburn objects
        /// <summary>
        /// The stored reference sits 40 up and 105 back. The two refs below bracket it by one unit
        /// in Z (104 and 106).
        /// </summary>
        Vector3 storedThirdPartyRef = new Vector3(0, 40f, -105f);
        Vector3 thirdPersonRef1 = new Vector3(0, 40f, -104f);
        Vector3 thirdPersonRef2 = new Vector3(0, 40f, -106f);

        Vector3 cameraPlayerPosition = new Vector3(0f, 0f, 0f);

        bool IsThirdPartyRef1Set = false;
        #endregion

        Matrix Rotation;
        Vector3 translation;

        #region jump related variable declarations
        CheckTime powerValueCT = new CheckTime();
        /// <summary>
        /// Jump start and mid offsets are both 20 units up in Y.
        /// </summary>
        Vector3 jumpStartOffset = new Vector3(0f, 20f, 0f);
        Vector3 jumpMidOffset = new Vector3(0f, 20f, 0f);
        bool IsPowerReachedHighValue = false;
        float distanceToJumpDest = 0;
        float rotationValueToChange = 0;
        #endregion

        #region temp declarations
        float delta;
        float tempX = 0;
        float tempZ = 0;
        Vector3 tempPosition;
        #endregion

        Matrix aimRotationMatrix;


        float upDownValue = 0f;
        Vector3 rotationCalculated;

        int vibrationCounter = 0;
        PlayerIndex localPlayerIndex = PlayerIndex.One;


        #region current value and peak value declarations and check stuffs
        bool IsMusicVolumeReachedPeak = false;
        bool IsSFXVolumeReachedPeak = false;
        #endregion

        AnimationType currentType = AnimationType.GunIdle;
        
        /// <summary>
        /// The order here matters. The GraphicsDeviceManager must exist before LoadEngine sets its
        /// back buffer preferences, and RootDirectory must be set before the first Content.Load
        /// (lightRig below). Otherwise the asset paths resolve against the wrong folder.
        /// </summary>
        public StarterGame()
        {
            graphics = new GraphicsDeviceManager(this);
            LoadEngine();
            // This must precede lightRig's Content.Load in this constructor.
            Content.RootDirectory = "Content";
            Components.Add(new GamerServicesComponent(this));

            splashScreenGameComponent = new SplashScreenGameComponent(this);

            Components.Add(splashScreenGameComponent);

            // The core system is created from Services and Content, so both must already be set up
            // here.
            sunBurnCoreSystem = new SunBurnCoreSystem(Services, Content);

            //Creates main interface for the "Scene Management" and "Shader Management"
            sceneState = new SceneState();  // keeps track of scene based timing and other process data
            sceneInterface = new SceneInterface();

            //CreateDefaultManagers() is a helper method in the Core.ExtensionMethods.cs file.
            sceneInterface.CreateDefaultManagers(RenderingSystemType.Default, CollisionSystemType.Default, true);

            //lightRig is a Scene with a lot of preset lights. The Xml for it is lightRig.xml in Content. It contains some of the weirder settings people create with SunBurn, for example lights that cast no shadows, some lights that don't show specular highlights, etc..
            lightRig = Content.Load<Scene>("lightRig");

            //Submit the lights from lightRig into the lightmanager.
            sceneInterface.LightManager.Submit(lightRig);

            // Unload frame buffers with Managed resources
            frameBuffers = new FrameBuffers(DetailPreference.Highest, DetailPreference.High);
            // The ResourceManager takes ownership of the frame buffers so their managed resources
            // are unloaded along with the scene's. Without this, frameBuffers would have to be
            // released by hand.
            sceneInterface.ResourceManager.AssignOwnership(frameBuffers);
            // The console stays hidden by default, but the messages queued below are still added
            // to it.
            sceneInterface.ShowConsole = false;
            //Give the console some messages that it will print on the screen
            SystemConsole.AddMessage("Welcome to the SunBurn Engine.", 4);
            SystemConsole.AddMessage("Use an Xbox controller or the W, A, S, D keys to navigate the scene.", 8);
            SystemConsole.AddMessage("Press F11 to open the SunBurn Editor.", 12);

        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // base.Initialize initializes the registered components (GamerServices, splash screen)
            // and then calls LoadContent, so it must not be removed.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            //Important! Create ContentRepository from the specific type that is best for your project, this is a pretty simple project so it is set to load all to memory
            contentRepository = Content.Load<ContentRepository>("Content");

            LoadAudio();
            LoadVariousFonts();
            LoadVariousTextures();
            LoadMenu();
            //Scene scene is an xml created in the SunBurn Editor, this includes all the information about all the objects in the scene, pointlights, spotlights, etc.
            Scene scene = Content.Load<Scene>("Scenes/Scene");

            //Submits the Scene to the scene interface (concepts part of Scene Management)
            sceneInterface.Submit(scene);

            //Loads the Environment, which handles shadowing, skybox, ambient light, fog, etc..
            environment = Content.Load<SceneEnvironment>("Environment/Environment");

            // The counter is created last in LoadContent. It is null until then, so it must not be
            // used earlier.
            fps = new FrameRateCounter();
        }

        /// <summary>
        /// One time engine initializations 
        /// </summary>
        private void LoadEngine()
        {
            //local setup
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferMultiSampling = false; // WINDOWS ONLY

            //Sample to adjust VSync off for potential speedup.
            graphics.SynchronizeWithVerticalRetrace = false;
            // Subscribe before ApplyChanges so PrepareDeviceSettings runs when the device settings
            // are built. If it is attached after ApplyChanges, it has no effect on this first
            // device setup.
            graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(
                PrepareDeviceSettings);
            graphics.ApplyChanges();

            // These are the starting camera position and rotation applied once at engine setup.
            Camera.viewPosition = new Vector3(15f, 9f, 10f);
            Camera.viewRotation = new Vector3(-2.2f, 0.36f, 0f);

            // View and projection start as identity matrices. They must be given real values
            // before anything is drawn through Camera.
            Camera.view = Matrix.Identity;
            Camera.projection = Matrix.Identity;

        }
        #region Fonts and Textures Load
        private void LoadVariousFonts()
        {
            menuFont = Content.Load<SpriteFont>(@"Fonts/MenuFont");
            loadingFont = Content.Load<SpriteFont>(@"Fonts/LoadingFont");
            levelEndFont = Content.Load<SpriteFont>(@"Fonts/LevelEndFont");
            levelEndingFont = Content.Load<SpriteFont>(@"Fonts/LevelEndingFont");
            howToPlayFont = Content.Load<SpriteFont>(@"Fonts/HowToPlay");
            smallFont1 = Content.Load<SpriteFont>(@"Fonts/smallFont");
        }
        private void LoadVariousTextures1()
        {
            leftArrow = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/left_arrow");
            rightArrow = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/right_arrow");
            
            // This loads the health and helicopter health bar textures into shared SceneEnv
            // fields, which other classes read.
            SceneEnv.healthTexture = Content.Load<Texture2D>(@"Textures/Ammo/health bar_1");
            SceneEnv.heliHealthTexure = Content.Load<Texture2D>(@"Textures/Ammo/heli_health_bg");
        }
        private void LoadVariousTextures()
        {
            #region Textures to holdAndUse

            #region new textures

            gameBackground = Content.Load<Texture2D>(@"Textures/Menu/Screens/plain_screen");
            gameStartScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/start_screen");
            mainMenuScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/menuscreen");
            optionsScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/options_screen");
            // optionsScreen and settingsScreen load the same asset name. ContentManager caches by
            // name, so both fields refer to one Texture2D. Changing one asset path changes only
            // that field.
            settingsScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/options_screen");
            howToPlayTex = Content.Load<Texture2D>(@"Textures/Menu/Screens/how to play_screen");
            hallOfFameTex = Content.Load<Texture2D>(@"Textures/Menu/Screens/hall of fame_screen");
            creditsScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/credits_screen");
            controlScreen = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/controls_screen");
            loadingTex = Content.Load<Texture2D>(@"Textures/General/loading8");


            // The boss and ammo bar textures are stored on SceneEnv, not on this class, so they
            // are shared.
            SceneEnv.bossTexBar = Content.Load<Texture2D>(@"Textures/Ammo/the boss_2");
            SceneEnv.ammoBar = Content.Load<Texture2D>(@"Textures/Ammo/plain weapon bar");
            #endregion
            
            buttonTexture_A = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/A");
            buttonTexture_B = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/B");
            buttonTexture_X = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/X");
            buttonTexture_Y = Content.Load<Texture2D>(@"Textures/Menu/Buttons/General/Y");

            // Indices 0 to 2 are filled below. Any code reading scriptSceneTextures must stay
            // within that range.
            SceneEnv.scriptSceneTextures = new Texture2D[3];
            SceneEnv.scriptSceneTextures[0] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/tScreen1");
            SceneEnv.scriptSceneTextures[1] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/tScreen2");
            // This is the same asset as controlScreen above, so both refer to the cached texture.
            // The array size of 3 set above must match the number of slots filled here.
            SceneEnv.scriptSceneTextures[2] = Content.Load<Texture2D>(@"Textures/Menu/Screens/TutorialScreens/controls_screen");


            #endregion
        }
        #endregion
    }
}

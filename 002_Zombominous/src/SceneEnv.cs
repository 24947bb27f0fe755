/*
 * Keeps a level's world state in static fields of SceneEnv and advances it once per frame through
 * Update. Update runs a fixed sequence: zombie respawning, ladder and pole detection, ladder
 * climbing, falling, jumping, the power bar, civilian shields, zombie traps and the pulsing grand
 * lights. Each step reads flags set by earlier steps or by other code through
 * Engine.playerPosition and these public fields. The Position* methods set up buildings, lights,
 * civilians and the avatar for the level chosen by currentLevel, reading the per-level building
 * and floor tables. All geometry assumes floors 20 units apart, so several helpers convert between
 * a Y height, a floor number and per-floor boxes or areas.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using XNAnimation;
using XNAnimation.Controllers;

using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Lights;
using SynapseGaming.LightingSystem.Rendering;

using Microsoft.Xna.Framework.GamerServices;

using DPSF;
using DPSF.ParticleSystems;

#endregion

namespace Zombominous
{
    /// <summary>
    /// Every member is static, so there is one shared scene per process. Values carry over from one
    /// level to the next unless a Position* method or other code writes them again.
    /// </summary>
    public class SceneEnv
    {
        /// <summary>
        /// Zero-based level index; PositionCivilianPerLevel labels case 0 as level 1. It indexes
        /// ZombieCheckBuildingNumberForLevel and ZombieCheckFloorNumberForLevel directly, so it
        /// must stay inside both tables or those lookups throw.
        /// </summary>
        public static int currentLevel = 0;

        public static bool LevelScriptSceneDone = false;
        public static bool LevelTutorialDone = false;
        public static bool IsPracticeModelDone = false;
        public static bool SettingCurrentScriptSceneIndex = false;

        public static bool GameStartSplashScreen = false;

        //GameTheme fundamentals
        public static GameTheme gameTheme = GameTheme.Adventure;

        //Level controllers------------------------------------//

        public static bool IsControlScreenToBeDrawn = false;

        //boring intialisations

        public static BoundingBox playerBoundingBox;

        public static AmbientLight ambientLight1;
        public static SynapseGaming.LightingSystem.Lights.DirectionalLight directionLight1;

        /// <summary>
        /// Position15LevelLights writes indexes 0 through 5, so this list needs at least six lights
        /// before that call. PositionLights and the setup loop in Position15LevelLights touch only
        /// index 0.
        /// </summary>
        public static List<SpotLight> lstCentralLights = new List<SpotLight>();
        /// <summary>
        /// Entries are cast to PointLight to reach Position and Radius. UpdateGrandLights pairs
        /// index i here with GrandLightsOffOn[i].
        /// </summary>
        public static List<SpotLight> lstGrandLights = new List<SpotLight>();
        public static List<SpotLight> lstBoundaryLights = new List<SpotLight>();

        /// <summary>
        /// UpdateGrandLights indexes this array with the positions in lstGrandLights, so it needs
        /// at least as many slots as that list holds lights. Every slot starts false, so a newly
        /// enabled light starts by dimming.
        /// </summary>
        public static bool[] GrandLightsOffOn = new bool[5];//flags false if it is dimming down,true if it is making lighten

        public static SunburnObject gameBaseGround;
        public static SunburnObject AimForFPS;

        public static PlayerGun pistolGun;
        public static PlayerGun baseBallBat;

        //MAJOR VARIABLES
        public static bool IsAvatarGotGun = false;
        public static bool IsGunFired = false;
        public static bool IsBatSwung = false;

        //particle MANAGE variables
        public static bool CanParticlesStart = false;
        public static bool IsTriggerForParticles = false;
        public static int NoOfBatHits = 0;
        public static Vector3 explodeParticlesPos;
        public static int explosionCausedZombNum;

        public static SunburnObject FirstBuilding;
        public static SunburnObject SecondBuilding;

        public static SunburnObject middleCrane;

        /// <summary>
        /// PositionTwoCivilians writes indexes 0 and 1, so two-civilian levels need at least two
        /// entries. BlastTheZombiesAroundTheTrap stores the index of a hurt civilian in
        /// CivilianHurtNumber.
        /// </summary>
        public static List<Civilian> lstCivilians = new List<Civilian>();
        /// <summary>
        /// RegenerateAllZombies respawns entries whose state is None. The trap methods read each
        /// zombie's body position and visibility every frame.
        /// </summary>
        public static List<Zombie> lstZombies = new List<Zombie>();

        //base vectors for the buildings
        public static Vector3 firstBuildingBaseVector = new Vector3(0, 0, -200);
        /// <summary>
        /// The four building bases lie 200 units apart on X and Z: (0,0,-200), (0,0,0), (200,0,0)
        /// and (200,0,-200). A floor's position is one of these plus the floor number times
        /// floorOffset, for example (0,60,-200) for floor 3 of building 1.
        /// </summary>
        public static Vector3 secondBuildingBaseVector = new Vector3(0, 0, 0);
        public static Vector3 thirdBuildingBaseVector = new Vector3(200, 0, 0);
        public static Vector3 fourthBuildingBaseVector = new Vector3(200, 0, -200);

        //building numbers and floor number arrays
        public static int[] ZombieCheckBuildingNumberForLevel = new int[]
            {   1, 1,2,2,1,
                2, 2, 1, 2, 1,
                2, 2,1,1,2,
                1,2,1,1,2,1,
                2, 2, 1, 2,1,
                2, 1,2,1,2,
                1,2,1,2,1,2
            };

        /// <summary>
        /// Read together with ZombieCheckBuildingNumberForLevel at the same currentLevel index.
        /// Entry n gives the floor, and the other table gives the building, where level n's
        /// civilians and grand light are placed and around which GetARandomVectorAroundTheFloor
        /// picks points. Level 0 maps to building 1, floor 1; level 3 maps to building 2, floor 2.
        /// </summary>
        public static int[] ZombieCheckFloorNumberForLevel = new int[]
            { 1,1,1,2,2,
                3, 8,8,6, 9,
                10, 9, 7,6, 8,
                5,7,6, 8 ,4,
                4, 9,3, 6,9,
                3, 10,10, 10 ,10,
                10 ,10, 10 ,10, 10 ,10  };

        #region time setters
        //main variables ---0 is the base timer

        public static float[] ZombieCheckLevelTimerToAttack = new float[]
            { 5f,5f,5f,5f,5f,
                5f,5f,5f,5f,5f,
                5f,5f
                };
        #endregion

        #region Ladder controllers and positions

        //ladder is of 3.14 tall and 1.2 width
        public static Vector3[] ladderPositions = new Vector3[]
            { new Vector3(-41f,0,-235), new Vector3(40,0,-165), 
                new Vector3(155,0,-235), new Vector3(240,0,-165),
                new Vector3(160,0,-35), new Vector3(240, 0, 25),
                new Vector3 (-40,0,-35), new Vector3(-40,0,35)};

        //ladder control variables

        public static LadderSet[] BaseLadderSet;

        /// <summary>
        /// One ladder set per storey. VerifyClosenessToLadderForAdventure climbs from floor n using
        /// the starts of set n (BaseLadderSet on the ground) and descends using the ends of set
        /// n-1. It scans indexes 0 to 3 of each set, so each list used needs at least four entries.
        /// </summary>
        public static List<LadderSet> lstBaseLadderSet1st = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet2nd = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet3rd = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet4th = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet5th = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet6th = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet7th = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet8th = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet9th = new List<LadderSet>();
        public static List<LadderSet> lstBaseLadderSet10th = new List<LadderSet>();

        public static CheckTime levelEndingCT = new CheckTime();

        #endregion

        //containers for shopping
        public static bool IsBoughtTheCivilianShields = false;

        #region Vital scores and statistics
        //the score monitors
        public static int NoofZombiesShot = 0;
        public static int Score = 0;
        /// <summary>
        /// Respawn cap used by RegenerateAllZombies once IsPracticeModelDone is true; before that
        /// the cap is a fixed 100.
        /// </summary>
        public static int totalZombiesToBeShot = 20;
        /// <summary>
        /// Compared against the respawn cap by RegenerateAllZombies. No method in this class
        /// increments it.
        /// </summary>
        public static int totalZombiesGenerated = 0;
        public static int NoOfCiviliansDied = 0;
        public static int NoOfCiviliansGotSaved = 0;
        public static bool IsGameOver = false;
        public static bool IsLevelForcedToEnd = false;//when the message is displayed
        public static string LevelForceEndingString = "";//the string to be displayed
        #endregion


        //player relates to flooring and buildings
        public static int BuildingNumber = 0;
        /// <summary>
        /// 0 is the ground and floor n sits at Y = 20n, because floorOffset lifts 20 units per
        /// floor. Climbing, falling and jumping each set this value when they end so it matches
        /// GiveTheFloorNumberForVector for the avatar's height.
        /// </summary>
        public static int PlayerFloorNo = 0;

        //controlling specific vectors per floor
        public static Vector3 floorOffset = new Vector3(0, 20f, 0);
        public static Vector3 hangOffset = new Vector3(0, 10, 0);
        /// <summary>
        /// Multiplied by the civilian index in PositionWhichCivilianWhichLevel. Civilian 0 stands
        /// on the floor's base point, and civilian 1 stands 20 units along +X and 20 along -Z from
        /// it.
        /// </summary>
        public static Vector3 civilOffset = new Vector3(20, 0, -20);
        public static bool IsAvatarFallingFromTop;
        public static bool IsAvatarJumping;
        public static bool IsAvatarOnPole;
        public static bool IsAvatarOnPoleClimbing;
        public static bool IsFreeUpZombies;
        public static Vector3 jumpUpOffset = new Vector3(0, 0, 0);
        /// <summary>
        /// A 10 by 10 column from Y 0 to 240 centred on X 100, Z -100.
        /// CheckCollisionWithTheVerticlePole snaps the avatar to that centre when the avatar's
        /// 4-unit box touches it.
        /// </summary>
        public static BoundingBox verticlePoleBB = new BoundingBox(new Vector3(95, 0, -105), new Vector3(105, 240, -95));
        /// <summary>
        /// While true, Update skips the pole test. Update clears it again once
        /// PoleUpDownCT.CheckTimeCounter(2f) returns true.
        /// </summary>
        public static bool IsAvatarVertPoleVerificationDone = false;
        public static BoundingBox firstBuildingBox;
        public static BoundingBox secondBuildingBox;
        public static BoundingBox thirdBuildingBox;
        public static BoundingBox fourthBuildingBox;
        public static bool IsAvatarOnLadder;
        /// <summary>
        /// While true, Update does not look for a nearby ladder.
        /// VerifyClosenessToLadderForAdventure sets it when it snaps the avatar to a ladder, and
        /// Update clears it only after the climb has ended and LadderUpDownCT.CheckTimeCounter(2f)
        /// returns true.
        /// </summary>
        public static bool IsAvatarLadderVerificationDone;
        public static bool IsItUpward;
        /// <summary>
        /// VerifyClosenessToLadderForAdventure fills these together and MoveAvatarUpTheLadder
        /// consumes them. The start and end vectors give the climbing direction, the limit that
        /// matches IsItUpward gives the stopping height, and DestinationFloorNo becomes
        /// PlayerFloorNo on arrival.
        /// </summary>
        public static int DestinationFloorNo;
        public static Vector3 LadderStartVector;
        public static Vector3 LadderEndVector;
        public static CheckTime LadderUpDownCT = new CheckTime();
        public static CheckTime PoleUpDownCT = new CheckTime();
        /// <summary>
        /// When climbing, this is set to 20 times DestinationFloorNo, for example 60 when heading
        /// for floor 3. LadderLowerLimit is set the same way from the floor below, for example 40
        /// when descending from floor 3 to floor 2.
        /// </summary>
        public static float LadderUpLimit;
        public static float LadderLowerLimit;

        /// <summary>
        /// MakeAvatarJump moves in two legs. It heads from jumpingStartPoint toward jumpingMidPoint
        /// until this flag turns true, then homes on jumpingDest. It resets the flag to false on
        /// landing so the next jump starts with the first leg.
        /// </summary>
        public static bool InJumpMidPointReached = false;
        public static Vector3 jumpingDest;
        public static Vector3 jumpingMidPoint;
        public static Vector3 jumpingStartPoint;

        public static Vector3[] zombieJumpDestination = new Vector3[] {new Vector3(-60,0,-100),
                                                                        new Vector3(0,0,-100),
                                                                        new Vector3(100,0,-100),
                                                                        new Vector3(180,0,-90),
                                                                        new Vector3(100,0,0),
                                                                        new Vector3(100,0,-200) };
        public static Vector3 zombieJumpDestinationMidPoint = new Vector3(0, 200, -100);

        //Boundary BBs
        #region 1stBuilding ground containers
        public static List<BoundingBox> lstBoundingBoxes1stB = new List<BoundingBox>();
        public static List<BoundingBox> lstBoundingBoxes2ndB = new List<BoundingBox>();
        public static List<BoundingBox> lstBoundingBoxes3rdB = new List<BoundingBox>();
        public static List<BoundingBox> lstBoundingBoxes4thB = new List<BoundingBox>();

        public static Vector3 pillarBBOffsetLow = new Vector3(-1, -1, -1);
        public static Vector3 pillarBBOffsetHigh = new Vector3(1, 185, 1);

        /// <summary>
        /// X runs from -500 to 500, Y from -5 to 500 and Z from -500 to 300.
        /// CheckCollwidOuterBoundaryBB and IsJumpDestinationInBoundary both return true only when
        /// Contains reports ContainmentType.Contains for this box.
        /// </summary>
        public static BoundingBox levelOuterBoundaryBB = new BoundingBox(new Vector3(-500, -5, -500), new Vector3(500, 500, 300));
        #endregion
        #region Building BB containers for 1st floor in each building
        /// <summary>
        /// Consulted only when gameTheme is Adventure; CheckCollisionWithBuildingBaseBlocks reports
        /// no hit in any other theme.
        /// </summary>
        public static List<BoundingBox> buildingBlocksBB = new List<BoundingBox>();

        //read building BB for detailed BB and also code below:
        public static BoundingBox BuildingPerFloorBoundingBox;
        /// <summary>
        /// Each pair is one building's ground-floor slab: 100 by 100 units in X and Z and from Y -1
        /// to 20. The footprints sit around the base vectors; building 1 spans X -50 to 50 and Z
        /// -250 to -150. CheckCollAccordingToBuildingAndFloor lifts both corners by PlayerFloorNo
        /// times floorOffset to reach the current floor.
        /// </summary>
        public static Vector3 b1LowerVector = new Vector3(-50, -1, -250);
        public static Vector3 b1UpperVector = new Vector3(50, 20, -150);
        public static Vector3 b2LowerVector = new Vector3(-50, -1, -50);
        public static Vector3 b2UpperVector = new Vector3(50, 20, 50);
        public static Vector3 b3LowerVector = new Vector3(150, -1, -50);
        public static Vector3 b3UpperVector = new Vector3(250, 20, 50);
        public static Vector3 b4LowerVector = new Vector3(150, -1, -250);
        public static Vector3 b4UpperVector = new Vector3(250, 20, -150);
        #endregion

        /// <summary>
        /// Update sets all three back to false on every frame in which IsAvatarJumping is false.
        /// </summary>
        public static bool jumpAnimCheck1;
        public static bool jumpAnimCheck2;
        public static bool jumpAnimCheck3;

        /// <summary>
        /// Update raises this while the avatar is on a ladder, jumping, falling or on the pole, and
        /// never lowers it.
        /// </summary>
        public static bool IsAvatarMoving;//for backgroud music

        //shop aspects
        public static int NoShoppingScreensPresent = 5;
        public static List<ShoppingItem> lstShoppingItems = new List<ShoppingItem>();


        //directions guidance textures

        public static Texture2D[] scriptSceneTextures;
        public static int NoOfScriptSceneTextures = 5;
        public static int currentScriptSceneTexIndex = 0;

        #region Blocks and floor numbers
        public static List<SunburnObject> lstFloorNumbers = new List<SunburnObject>();//just for the floornumber display
        public static SunburnObject blockA;
        public static SunburnObject blockB;

        public static BoundingBox blockABB;
        public static BoundingBox blockBBB;
        #endregion

        //test variables
        public static SunburnObject bulletForTest;

        #region options
        public static Vector2 optionsInvertYStrPos = new Vector2(675, 525);

        #endregion

        #region START--------------------------DISPLAY RELATED--------------------
        //for the game2d graphics
        //ammunition
        public static Texture2D healthTexture;

        #region bombs tex
        public static Texture2D bombsTex;
        #endregion
        #region Gun related
        public static Texture2D ammunitionTexture;
        #endregion
        #region SpecialBat art
        public static Texture2D powerBatTexture;
        public static Texture2D powerBatWeakTexture;
        public static Texture2D powerBatOutTexture;
        #endregion
        #region Locatons tex Avatar,Cvl with relative floor numbers
        public static Texture2D heroLocationTexture0;
        public static Texture2D heroLocationTextureA;
        public static Texture2D heroLocationTextureB;
        public static Texture2D civilianLocationTextureA;
        public static Texture2D civilianLocationTextureB;

        #endregion

        #region Rects and Vecs
        //the starting Vector2 which ever case is combined with a rect or a sprite font
        //starting points vector3
        //where to start rendering the health
        public static Rectangle bombsTexRect = new Rectangle(200, 400, 75, 75);
        public static Rectangle healthTexVec = new Rectangle(200, 500, 75, 75);
        public static Rectangle ammoTexVec = new Rectangle(350, 500, 75, 75);
        public static Rectangle heroLocVec = new Rectangle(200, 100, 178, 115);
        public static Vector2 heroLocFloorVec = new Vector2(320f, 135f);

        //civilian floor tex
        public static Rectangle civilianLocVec = new Rectangle(900, 100, 227, 115);
        public static Rectangle civilian1LocVec = new Rectangle(900, 250, 227, 115);
        public static Vector2 civilianLocFloorVec = new Vector2(1075f, 145f);
        public static Vector2 civilian1LocFloorVec = new Vector2(1075f, 295f);

        //starting points vector2
        public static Vector2 bombsNumVec2 = new Vector2(280, 420);
        public static Vector2 heroHealthVec2 = new Vector2(280, 520);
        public static Vector2 civilianHealthVec2 = new Vector2(895, 130);
        public static Vector2 civilian1HealthVec2 = new Vector2(895, 280);
        public static Vector2 gunAmmoVec2 = new Vector2(430, 520);
        public static Vector2 overAllBatVec2 = new Vector2(430, 520);
        public static Vector2 bloodCountVec2 = new Vector2(1025, 520);
        public static Vector2 craneMsgStartVec1 = new Vector2(360, 420);
        public static Vector2 craneMsgStartVec2 = new Vector2(330, 450);
        public static Vector2 ltrtMsgStartVec0 = new Vector2(380, 340);
        public static Vector2 ltrtMsgStartVec1 = new Vector2(280, 370);
        public static Vector2 ltrtMsgStartVec2 = new Vector2(330, 400);
        public static Vector2 jumpMsgStartVec1 = new Vector2(280, 370);
        public static Vector2 jumpMsgStartVec2 = new Vector2(380, 400);
        public static Vector2 civilMsgStartVec = new Vector2(400, 350);
        public static Vector2 civilMsgStartVecT = new Vector2(400, 380);
        public static Vector2 civilMsgStartVec1 = new Vector2(400, 350);
        public static Vector2 civilMsgStartVec2 = new Vector2(400, 380);
        public static Vector2 civilMsgEndVec1 = new Vector2(900, 100);
        public static Vector2 civilMsgEndVec2 = new Vector2(900, 130);

        //practice mode tex and vecs
        public static Texture2D practiceModelHeadingTex;
        public static Texture2D masterThisShotTex;
        public static Texture2D shotTuotTex1;
        public static Texture2D shotTuotTex2;
        public static Texture2D shotTuotTex3;
        public static Texture2D skipTex;

        public static Rectangle practiceModelTexRect = new Rectangle(350, 75, 600, 100);
        public static Rectangle masterThisShotTexRect = new Rectangle(175, 175, 250, 250);
        public static Rectangle shotTTexRec1 = new Rectangle(850, 275, 150, 75);
        public static Rectangle shotTTexRec2 = new Rectangle(850, 375, 150, 75);
        public static Rectangle shotTTexRec3 = new Rectangle(850, 475, 150, 75);
        public static Rectangle skipTexRec = new Rectangle(225, 500, 150, 75);
        #endregion

        #region helper tex in the beginning
        public static bool IsLvlStartCivilianLocDisplayed = false;
        public static bool IsLvlStartCvlTexEffectDisplayed = false;
        
        public static bool IsCraneHintDisplayed;
        public static bool IsLTRTHintDisplayed;
        public static bool IsJumpHintDispalyed;
        #endregion

        #endregion END--------------------------DISPLAY RELATED--------------------

        #region START-----particle systems--------------
        public static ExplosionParticleSystem mcExplosionParticleSystem = null;
        public static ExplosionFlashParticleSystem FlashParticleSystem = null;
        public static ExplosionDebrisParticleSystem DebrisParticleSystem = null;
        public static ExplosionRoundSparksParticleSystem BloodGunFireParticleSystem = null;
        #endregion END-----particle systems--------------

        //only for level 10
        public static List<SunburnObject> lstWomanZombies = new List<SunburnObject>();

        #region START--------BloodSplatte bombs blast level etc.-----------------
        public static int BloodSplatterCount = 0;

        public static Texture2D bloodSplatterTex;
        public static Rectangle bloodSplRect = new Rectangle(950, 500, 75, 75);

        public static Texture2D powerTex;
        public static Texture2D powerBak;
        /// <summary>
        /// UpdatePowerValue rewrites Height between 0 and the starting 80; powerBakRect keeps the
        /// full 80.
        /// </summary>
        public static Rectangle powerRect = new Rectangle(550, 200, 20, 80);
        public static Rectangle powerBakRect = new Rectangle(550, 200, 20, 80);
        /// <summary>
        /// UpdatePowerValue turns 0 into a full 80-unit bar and 100 into an empty one.
        /// </summary>
        public static float PowerValue = 0;

        public static int OverAllBatPower = 0;
        public static bool IsItAPowerShot = false;

        //zombie traps - lanmines
        public static List<ZombieTrap> lstZombieTraps = new List<ZombieTrap>();
        /// <summary>
        /// A one-shot request handled by PlaceTheZombieTrap. It is dropped after an attempt
        /// whenever stock remains, but stays set while NoOfZombieTrapsPresent is zero.
        /// </summary>
        public static bool IsToPlaceTheZombieTrap = false;
        /// <summary>
        /// Set by BlastTheZombieTraps and consumed in the same Update by
        /// BlastTheZombiesAroundTheTrap, which runs right after it and clears it.
        /// </summary>
        public static bool IsToBlastTheTrap = false;
        /// <summary>
        /// Set when a trap blast reaches a civilian, and cleared by Update once
        /// CivilianBlastTexCT.CheckTimeCounter(5f) returns true.
        /// </summary>
        public static bool IsBlastedCivilianAlso;
        public static Vector3 blastLocationCenter;

        public static Vector3 civilianHurtMarkerOffset = new Vector3(0, 6, 0);//it is for the zombietrap offset only

        public static CheckTime CivilianBlastTexCT = new CheckTime();

        /// <summary>
        /// Traps still in stock. PlaceTheZombieTrap lowers it by one only when a hidden trap object
        /// is available to place.
        /// </summary>
        public static int NoOfZombieTrapsPresent = 3;

        /// <summary>
        /// Lowered by 10 for each trap blast that catches the avatar within 5 units.
        /// </summary>
        public static float PlayerHealth = 100f;

        public static float showScoreScale = 0.5f;
        public static bool showScore;
        public static bool showScoreUp;
        public static bool ShowScoreDown;

        public static string scoreString = "";
        public static Vector2 scoreDrawVec = new Vector2(540, 155);
        #endregion END--------BloodSplatte bombs blast level etc.-----------------

        #region for aimPoint sunburnobject for AvatarArms class for FPS mode
        public static Texture2D NoHurtTex;
        /// <summary>
        /// Index into lstCivilians of the last civilian hurt by a trap blast; when several are hit
        /// in one blast, the highest index wins.
        /// </summary>
        public static int CivilianHurtNumber;
        public static bool TwoCiviliansPresent = false;
        #endregion

        /// <summary>
        /// Scratch slot for the index returned by GetTheFreeZombieTrap; -1 means no hidden trap was
        /// found.
        /// </summary>
        static int localZombieTrapNumber;
        /// <summary>
        /// Lifts a placed trap one unit above the avatar's position.
        /// </summary>
        static Vector3 zTrapOffset = new Vector3(0, 1, 0);
        /// <summary>
        /// Scratch values for GetARandomVectorAroundTheFloor. If the level's building number is not
        /// 1 to 4, basicCentralVector keeps whatever value the previous call left.
        /// </summary>
        private static Vector3 basicCentralVector = Vector3.Zero;
        private static Vector3 firstVec, secondVec, thirdVec, fourthVec;
        private static int randomReturnSelection;
        private static float randomX, randomZ;

        /// <summary>
        /// Per-frame driver, and the order of steps matters. Ladder detection runs before
        /// MoveAvatarUpTheLadder, so a ladder caught this frame already moves the avatar 0.3 units.
        /// Trap placement, trap triggering and blast damage run back to back, so a zombie that
        /// steps on a trap is killed in the same call.
        /// </summary>
        public static void Update()
        {
            //each time for each new return from the zombie statements, we will regenerate the particular zombie according to the level hndling
            RegenerateAllZombies();

            //this function is used to fix the avatar to the ladder if it gets at the ladder only. and bool IsLadder gets true
            if (!IsAvatarLadderVerificationDone)
            {
                // No ladder snapping while jumping, on the pole or falling, so passing near a
                // ladder end cannot cut those movements short.
                if (!IsAvatarJumping && !IsAvatarOnPole && !IsAvatarFallingFromTop)
                {
                    VerifyClosenessToLadderForAdventure();
                }
            }

            //this function is initiated when we hit the boundary of the vert pole
            if (!IsAvatarVertPoleVerificationDone)
            {
                // This also runs while the avatar is on the pole, where it detects the avatar
                // reaching the ground.
                CheckCollisionWithTheVerticlePole();
            }

            //this function will take care of the avatar movement to other floors and the ground if he is on the ladder
            MoveAvatarUpTheLadder();

            //this function will take care of the jump down
            MakeAvatarFallFromTop();

            //this will take care of the avatar jump
            MakeAvatarJump();

            // Runs every frame whatever the avatar is doing, so the bar always follows PowerValue.
            UpdatePowerValue();

            UpdateTheCivilianShields();

            // These three must stay in this order: placing arms a trap, the next call sets
            // blastLocationCenter when a zombie comes within 3 units, and the last applies the
            // damage around that centre.
            PlaceTheZombieTrap();
            BlastTheZombieTraps();
            BlastTheZombiesAroundTheTrap();

            UpdateGrandLights();

            #region post animation for the ladder
            //finally what if he just reached, by his own sweet time, he decides to get out, check this along following:
            if (!IsAvatarOnLadder)
            {
                // The verification flag stays up after a climb ends because the avatar stops at
                // the far end of the ladder, inside the 4-unit reach of the return ladder.
                // Clearing the flag at once would snap the avatar straight back onto it.
                if (IsAvatarLadderVerificationDone)
                {
                    // The flag is cleared only on the call where
                    // LadderUpDownCT.CheckTimeCounter(2f) returns true; until then ladder
                    // detection stays off.
                    if (LadderUpDownCT.CheckTimeCounter(2f))
                    {
                        IsAvatarLadderVerificationDone = false;
                    }
                }
            }
            #endregion

            // Only raises the flag; walking with none of these four states set leaves it as other
            // code last wrote it.
            if (IsAvatarOnLadder || IsAvatarJumping || IsAvatarFallingFromTop || IsAvatarOnPole)
            {
                IsAvatarMoving = true;
            }

            //reset jump anim bools
            if (!IsAvatarJumping)
            {
                jumpAnimCheck3 = jumpAnimCheck2 = jumpAnimCheck1 = false;
            }

            //tex on screen changed
            if (IsAvatarVertPoleVerificationDone)
            {
                // Same delay as for ladders: the avatar leaves the pole at (99,0,-99), still
                // touching the pole box, so detection stays off until
                // PoleUpDownCT.CheckTimeCounter(2f) returns true.
                if (PoleUpDownCT.CheckTimeCounter(2f))
                {
                    IsAvatarVertPoleVerificationDone = false;
                }
            }

            //diaply only for 5 seconds inside
            if (IsBlastedCivilianAlso)
            {
                // CivilianBlastTexCT is polled only while the flag is set.
                if (CivilianBlastTexCT.CheckTimeCounter(5f))
                {
                    IsBlastedCivilianAlso = false;
                }
            }
        }

        /// <summary>
        /// Puts bulletForTest at the avatar's head, using the negated aim pitch and the player's
        /// yaw, then rebuilds its world transform with UpdateWorld.
        /// </summary>
        public static void UpdateTestBullet()
        {
            bulletForTest.position = Engine.playerPosition + Engine.avatarHeadOffset;
            bulletForTest.rotation = new Vector3(-Engine.aimRotation.X, Engine.playerRotation.Y, 0);
            bulletForTest.UpdateWorld();
        }

        /// <summary>
        /// Zombies in None (not spawned yet, or dead, counted and laid down) are respawned while
        /// the level's quota is not reached. Before practice mode is done, the cap is fixed at 100
        /// instead of totalZombiesToBeShot.
        /// </summary>
        public static void RegenerateAllZombies()
        {
            // The cap is read again for every zombie, so any change that ReGenerateThisZombie
            // makes to totalZombiesGenerated already counts for the next zombie in the same pass.
            for (int i = 0; i < lstZombies.Count; i++)
            {
                if (IsPracticeModelDone)
                {
                    if (lstZombies[i].state == ZombieState.None &&
                        totalZombiesGenerated < totalZombiesToBeShot)
                    {
                        lstZombies[i].ReGenerateThisZombie();
                    }
                }
                else
                {
                    if (lstZombies[i].state == ZombieState.None &&
                       totalZombiesGenerated < 100)
                    {
                        lstZombies[i].ReGenerateThisZombie();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the avatar 0.3 units per call along the ladder line, up from start to end or down
        /// from end to start. Only the Y height is compared with the limit, so the last step can
        /// pass it slightly. For a ladder rising straight up 20 units, 67 steps take Y from 0 to
        /// 20.1, and the next call ends the climb.
        /// </summary>
        public static void MoveAvatarUpTheLadder()
        {
            if (IsAvatarOnLadder)
            {
                if (IsItUpward == true)
                {
                    if (Engine.playerPosition.Y < LadderUpLimit)
                    {
                        // The direction is recomputed from the stored endpoints, not from the
                        // current position, so the avatar stays on the straight ladder line.
                        Engine.playerPosition = Engine.playerPosition + Vector3.Normalize(LadderEndVector - LadderStartVector) * 0.3f;
                    }
                    else
                    {
                        // Arrival clears IsAvatarOnLadder and makes the destination floor current.
                        // IsAvatarLadderVerificationDone stays set so Update can clear it after
                        // its delay.
                        IsAvatarOnLadder = false;
                        PlayerFloorNo = DestinationFloorNo;
                    }
                }
                else
                {
                    // Descent mirrors the climb, stopping once Y is at or below LadderLowerLimit,
                    // for example 40 when descending to floor 2.
                    if (Engine.playerPosition.Y > LadderLowerLimit)
                    {
                        Engine.playerPosition = Engine.playerPosition + Vector3.Normalize(LadderStartVector - LadderEndVector) * 0.3f;
                    }
                    else
                    {
                        IsAvatarOnLadder = false;
                        PlayerFloorNo = DestinationFloorNo;
                    }
                }
            }
        }

        public static void UpdatePowerValue()
        {
            // The cast truncates (100 - PowerValue) before scaling, so PowerValue 25 gives 75 * 80
            // / 100 = 60, and PowerValue 33.7 gives 66 * 80 / 100 = 52.
            powerRect.Height = (((int)(100f - PowerValue)*80)/100);
        }

        /// <summary>
        /// Handles a one-time purchase: while the flag is set, every civilian gets CanPutTheShield
        /// and a world update. Clearing the flag afterward stops this from repeating each frame.
        /// </summary>
        public static void UpdateTheCivilianShields()
        {
            if (IsBoughtTheCivilianShields)//i will use this to plus two things for the shield one at a time on location
            {
                for (int i = 0; i < lstCivilians.Count; i++)
                {
                    lstCivilians[i].CanPutTheShield = true;                    
                    lstCivilians[i].UpDateWorld();
                }

                IsBoughtTheCivilianShields = false;
            }
        }

        /// <summary>
        /// Places one grand light just under the ceiling of the given floor, pointing down with
        /// radius 120 and starting intensity 0.2. Building 1, floor 3 puts it at (0,0,-200) +
        /// (0,60,0) + (0,19,0) = (0,79,-200), one unit below floor 4 at Y 80. Any building number
        /// other than 1 or 2 leaves the light unchanged.
        /// </summary>
        public static void PositionGradLights(int buildingNumberLocal, int gradLightNumber, int bottomFloorNumber)
        {
            if (buildingNumberLocal == 1)
            {
                ((PointLight)lstGrandLights[gradLightNumber]).Position = firstBuildingBaseVector + bottomFloorNumber * floorOffset + new Vector3(0, 19, 0);
                lstGrandLights[gradLightNumber].Direction = new Vector3(0, -1, 0);

                lstGrandLights[gradLightNumber].DiffuseColor = Color.LightSeaGreen.ToVector3();
                lstGrandLights[gradLightNumber].Angle = 360;
                ((PointLight)lstGrandLights[gradLightNumber]).Radius = 120;
                lstGrandLights[gradLightNumber].Intensity = 0.2f;
                lstGrandLights[gradLightNumber].Enabled = true;
            }
            else if (buildingNumberLocal == 2)
            {
                ((PointLight)lstGrandLights[gradLightNumber]).Position = secondBuildingBaseVector + bottomFloorNumber * floorOffset + new Vector3(0, 19, 0);
                lstGrandLights[gradLightNumber].Direction = new Vector3(0, -1, 0);

                lstGrandLights[gradLightNumber].DiffuseColor = Color.LightSeaGreen.ToVector3();
                lstGrandLights[gradLightNumber].Angle = 360;
                ((PointLight)lstGrandLights[gradLightNumber]).Radius = 120;
                lstGrandLights[gradLightNumber].Intensity = 0.2f;
                lstGrandLights[gradLightNumber].Enabled = true;
            }
        }

        public static void UpdateGrandLights()
        {
            // Makes each enabled grand light pulse by 0.005 per call. From 0.2 it dims for 40
            // calls to about 0, flips its flag, brightens for about 240 calls until intensity
            // passes 1.2, then flips back. Because the checks are strict, intensity may end a
            // phase slightly below 0 or above 1.2. Disabled lights keep their current intensity
            // and flag.
            for (int i = 0; i < lstGrandLights.Count; i++)
            {
                if (lstGrandLights[i].Enabled)
                {
                    if (!GrandLightsOffOn[i])
                    {
                        if (lstGrandLights[i].Intensity > 0f)
                        {
                            lstGrandLights[i].Intensity = lstGrandLights[i].Intensity - 0.005f;
                        }
                        else
                        {
                            GrandLightsOffOn[i] = true;
                        }
                    }
                    else
                    {
                        if (lstGrandLights[i].Intensity <= 1.2f)
                        {
                            lstGrandLights[i].Intensity = lstGrandLights[i].Intensity + 0.005f;
                        }
                        else
                        {
                            GrandLightsOffOn[i] = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a placement request into an armed trap at the avatar's feet: the trap becomes
        /// visible, its timer flag is reset and stock drops by one.
        /// </summary>
        public static void PlaceTheZombieTrap()
        {
            if (IsToPlaceTheZombieTrap)
            {
                // With no stock left, this branch is skipped and IsToPlaceTheZombieTrap stays set,
                // so the request is tried again on later frames.
                if (NoOfZombieTrapsPresent > 0)
                {
                    localZombieTrapNumber = GetTheFreeZombieTrap();
                    if (localZombieTrapNumber >= 0)
                    {
                        // A visible trap counts as armed in BlastTheZombieTraps, and a hidden one
                        // counts as free in GetTheFreeZombieTrap. The visibility change below is
                        // what moves the trap between those states.
                        lstZombieTraps[localZombieTrapNumber].zTrap.position = Engine.playerPosition + zTrapOffset;
                        lstZombieTraps[localZombieTrapNumber].zTrap.body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
                        lstZombieTraps[localZombieTrapNumber].localCheckTime.timeFlagStart = false;
                        lstZombieTraps[localZombieTrapNumber].zTrap.UpdateWorld();
                        NoOfZombieTrapsPresent--;
                    }
                    else
                    {
                        // When stock remains but every trap object is already visible, a beep
                        // plays, stock is unchanged and the request is still dropped.
                        Engine.GameSound.SoundName = "beep_sound_1";
                        Engine.GameSound.PlaySound();
                    }
                    IsToPlaceTheZombieTrap = false;
                }
            }
        }

        /// <summary>
        /// Checks each visible trap against every visible zombie. The first zombie within 3 units
        /// triggers that trap: it is hidden, which frees it, an explosion sound plays, and the
        /// explosion effect is placed half a unit above it. If two traps trigger in one call,
        /// blastLocationCenter keeps the later one, so only that centre is damaged.
        /// </summary>
        public static void BlastTheZombieTraps()
        {
            for (int i = 0; i < lstZombieTraps.Count; i++)
            {
                if (lstZombieTraps[i].zTrap.body.Visibility != ObjectVisibility.None)
                {
                    for (int j = 0; j < lstZombies.Count; j++)
                    {
                        if (lstZombies[j].body.AnimationSceneObject.Visibility != ObjectVisibility.None)
                        {
                            if (Vector3.Distance(lstZombies[j].body.position, lstZombieTraps[i].zTrap.position) <= 3)
                            {
                                IsToBlastTheTrap = true;                                
                                blastLocationCenter = lstZombieTraps[i].zTrap.position;

                                lstZombieTraps[i].zTrap.body.Visibility = ObjectVisibility.None;
                                lstZombieTraps[i].zTrap.UpdateWorld();

                                Engine.GameSound.SoundName = "explosion_sound_2";
                                Engine.GameSound.PlaySound();

                                mcExplosionParticleSystem.World = Matrix.CreateTranslation(lstZombieTraps[i].zTrap.position + new Vector3(0,0.50f,0));
                                mcExplosionParticleSystem.ExplosionColor = Color.Red;
                                mcExplosionParticleSystem.SetupToAutoExplodeEveryInterval(1f);
                                // Stops scanning zombies for this trap; it is already hidden, and
                                // one trigger per trap is enough.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies one blast at blastLocationCenter. Visible zombies within 10 units are set to
        /// Dead, and visible civilians within 10 units lose 50 health each. The avatar loses 10
        /// health only within the tighter 5-unit radius.
        /// </summary>
        public static void BlastTheZombiesAroundTheTrap()
        {
            if (IsToBlastTheTrap)
            {
                for (int i = 0; i < lstZombies.Count; i++)
                {
                    if (lstZombies[i].body.AnimationSceneObject.Visibility != ObjectVisibility.None)
                    {
                        if (Vector3.Distance(lstZombies[i].body.position, blastLocationCenter) <= 10)
                        {
                            lstZombies[i].state = ZombieState.Dead;
                        }
                    }
                }

                for (int i = 0; i < lstCivilians.Count; i++)
                {
                    if (lstCivilians[i].body.AnimationSceneObject.Visibility != ObjectVisibility.None)
                    {
                        if (Vector3.Distance(lstCivilians[i].body.position, blastLocationCenter) <= 10)
                        {
                            // Each civilian in range loses 50, so a civilian with 100 health dies
                            // after two blasts, assuming Health is not restored elsewhere in
                            // between.
                            lstCivilians[i].Health -= 50;
                            IsBlastedCivilianAlso = true;
                            CivilianHurtNumber = i;

                            Engine.GameSound.SoundName = "pop_1";
                            Engine.GameSound.PlaySound();
                        }
                    }
                }

                if (Vector3.Distance(Engine.playerPosition , blastLocationCenter) <= 5)
                {
                    PlayerHealth -= 10;

                    // Both rumble motor values are set to 0.2 here; nothing in this method sets
                    // them back.
                    Engine.LeftMotorVal = 0.2f;
                    Engine.RightMotorVal = 0.2f;
                }

                // Clearing the request limits each trigger to one round of damage.
                IsToBlastTheTrap = false;
            }
        }

        /// <summary>
        /// Returns the lowest index of a hidden trap, or -1 if every trap is visible or the list is
        /// empty.
        /// </summary>
        public static int GetTheFreeZombieTrap()
        {
            for (int i = 0; i < lstZombieTraps.Count; i++)
            {
                if (lstZombieTraps[i].zTrap.body.Visibility == ObjectVisibility.None)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns true only when the point is reported as fully contained in levelOuterBoundaryBB.
        /// </summary>
        public static bool CheckCollwidOuterBoundaryBB(Vector3 pos)
        {
            if (levelOuterBoundaryBB.Contains(pos) != ContainmentType.Contains)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True means no pillar hit. The loop runs over the length of lstBoundingBoxes1stB and uses
        /// the same index in the other lists, so each list that is read needs at least that many
        /// boxes. Adventure reads two lists and other themes read all four.
        /// </summary>
        public static bool CheckCollisionWithPillars(Vector3 pos)
        {
            for (int i = 0; i < lstBoundingBoxes1stB.Count; i++)
            {
                if (gameTheme == GameTheme.Adventure)
                {
                    if (lstBoundingBoxes1stB[i].Contains(pos) == ContainmentType.Contains ||
                        lstBoundingBoxes2ndB[i].Contains(pos) == ContainmentType.Contains)
                        return false;
                }
                else
                {
                    if (lstBoundingBoxes1stB[i].Contains(pos) == ContainmentType.Contains ||
                        lstBoundingBoxes2ndB[i].Contains(pos) == ContainmentType.Contains ||
                        lstBoundingBoxes3rdB[i].Contains(pos) == ContainmentType.Contains ||
                        lstBoundingBoxes4thB[i].Contains(pos) == ContainmentType.Contains)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True means no hit, as in CheckCollisionWithPillars. In any theme other than Adventure,
        /// it returns true without checking a box.
        /// </summary>
        public static bool CheckCollisionWithBuildingBaseBlocks(Vector3 pos)
        {
            for (int i = 0; i < buildingBlocksBB.Count; i++)
            {
                if (gameTheme == GameTheme.Adventure)
                {
                    if (buildingBlocksBB[i].Contains(pos) == ContainmentType.Contains)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Here true means the point is inside the current floor's volume, the opposite sense to
        /// the pillar and block checks. For building 1, floor 2, the box runs from (-50,39,-250) to
        /// (50,60,-150). BuildingNumber 0, used on the ground, and any other unknown number return
        /// false. The box built is also kept in BuildingPerFloorBoundingBox.
        /// </summary>
        public static bool CheckCollAccordingToBuildingAndFloor(Vector3 pos)
        {
            switch (BuildingNumber)
            {
                case 1:
                    BuildingPerFloorBoundingBox = new BoundingBox(b1LowerVector + PlayerFloorNo * floorOffset, b1UpperVector + PlayerFloorNo * floorOffset);
                    if (BuildingPerFloorBoundingBox.Contains(pos) == ContainmentType.Contains)
                    { return true; }
                    else
                    { return false; }
                case 2:
                    BuildingPerFloorBoundingBox = new BoundingBox(b2LowerVector + PlayerFloorNo * floorOffset, b2UpperVector + PlayerFloorNo * floorOffset);
                    if (BuildingPerFloorBoundingBox.Contains(pos) == ContainmentType.Contains)
                    { return true; }
                    else
                    { return false; }
                case 3:
                    BuildingPerFloorBoundingBox = new BoundingBox(b3LowerVector + PlayerFloorNo * floorOffset, b3UpperVector + PlayerFloorNo * floorOffset);
                    if (BuildingPerFloorBoundingBox.Contains(pos) == ContainmentType.Contains)
                    { return true; }
                    else
                    { return false; }
                case 4:
                    BuildingPerFloorBoundingBox = new BoundingBox(b4LowerVector + PlayerFloorNo * floorOffset, b4UpperVector + PlayerFloorNo * floorOffset);
                    if (BuildingPerFloorBoundingBox.Contains(pos) == ContainmentType.Contains)
                    { return true; }
                    else
                    { return false; }
                default: return false;
            }
        }

        /// <summary>
        /// Starts the avatar on floor 1 of building 1: Y 20 is one floorOffset up, and X -11, Z
        /// -200 lies inside that building's footprint.
        /// </summary>
        public static void PositionAvatar()
        {
            Engine.playerPosition = new Vector3(-11, 20, -200);
            Engine.playerRotation = new Vector3(0, -2, 0);

            BuildingNumber = 1;
            PlayerFloorNo = 1;
        }

        public static void PositionCivilianPerLevel()
        {
            // Levels 0 to 10 place one civilian and levels 11 to 35 place two. Any other
            // currentLevel places nobody and leaves TwoCiviliansPresent unchanged.
            switch (currentLevel)
            {
                case 0://0  lvl1
                    {
                        PositionOneCivilian();
                    } break;
                case 1://1  lvl 2
                    {
                        PositionOneCivilian();
                    } break;
                case 2://2  lvl 3
                    {
                        PositionOneCivilian();
                    } break;
                case 3://3  lvl4 
                    {
                        PositionOneCivilian();
                    } break;
                case 4://4  lvl 5
                    {
                        PositionOneCivilian();
                    } break;
                case 5://5  lvl 6
                    {
                        PositionOneCivilian();
                    } break;
                case 6://6  lvl 7
                    {
                        PositionOneCivilian();
                    } break;
                case 7://7  lvl 8
                    {
                        PositionOneCivilian();
                    } break;
                case 8://8  lvl 9
                    {
                        PositionOneCivilian();
                    } break;
                case 9://9  lvl 10
                    {
                        PositionOneCivilian();
                    } break;
                case 10://10  lvl 11
                    {
                        PositionOneCivilian();
                    } break;

                //Upgrade mode

                case 11://11  lvl 12
                    {
                        PositionTwoCivilians();
                    } break;
                case 12://12  lvl 13
                    {
                        PositionTwoCivilians();
                    } break;
                case 13://13  lvl 14
                    {
                        PositionTwoCivilians();
                    } break;
                case 14://14  lvl 15
                    {
                        PositionTwoCivilians();
                    } break;
                case 15://15  lvl 16
                    {
                        PositionTwoCivilians();
                    } break;
                case 16://16  lvl 17
                    {
                        PositionTwoCivilians();
                    } break;
                case 17://17  lvl 18
                    {
                        PositionTwoCivilians();
                    } break;
                case 18://18  lvl 19
                    {
                        PositionTwoCivilians();
                    } break;
                case 19://19  lvl 20
                    {
                        PositionTwoCivilians();
                    } break;
                case 20://20  lvl 21
                    {
                        PositionTwoCivilians();
                    } break;
                case 21://21  lvl 22
                    {
                        PositionTwoCivilians();
                    } break;
                case 22://22  lvl 23
                    {
                        PositionTwoCivilians();
                    } break;
                case 23://23  lvl 24
                    {
                        PositionTwoCivilians();
                    } break;
                case 24://24  lvl 25
                    {
                        PositionTwoCivilians();
                    } break;
                case 25://25  lvl 26
                    {
                        PositionTwoCivilians();
                    } break;
                case 26://26  lvl 27
                    {
                        PositionTwoCivilians();
                    } break;
                case 27://27  lvl 28
                    {
                        PositionTwoCivilians();
                    } break;
                case 28://28  lvl 29
                    {
                        PositionTwoCivilians();
                    } break;
                case 29://29  lvl 30
                    {
                        PositionTwoCivilians();
                    } break;
                case 30://30  lvl 31
                    {
                        PositionTwoCivilians();
                    } break;
                case 31://31  lvl 32
                    {
                        PositionTwoCivilians();
                    } break;
                case 32://32  lvl 33
                    {
                        PositionTwoCivilians();
                    } break;
                case 33://33  lvl 34
                    {
                        PositionTwoCivilians();
                    } break;
                case 34://34  lvl 35
                    {
                        PositionTwoCivilians();
                    } break;
                case 35://35  lvl 36
                    {
                        PositionTwoCivilians();
                    } break;
            }
        }

        //Tutorial mode
        private static void PositionOneCivilian()
        {
            // The civilian goes to the building and floor listed for this level in the two
            // ZombieCheck tables.
            TwoCiviliansPresent = false;
            PositionWhichCivilianWhichLevel(0, ZombieCheckBuildingNumberForLevel[currentLevel], ZombieCheckFloorNumberForLevel[currentLevel]);
        }

        //upgrade mode
        private static void PositionTwoCivilians()
        {
            // Both civilians use the same building and floor. Only the civilOffset multiple
            // separates them, so civilian 1 stands 20 units along +X and 20 along -Z from civilian
            // 0.
            TwoCiviliansPresent = true;
            PositionWhichCivilianWhichLevel(0, ZombieCheckBuildingNumberForLevel[currentLevel], ZombieCheckFloorNumberForLevel[currentLevel]);
            PositionWhichCivilianWhichLevel(1, ZombieCheckBuildingNumberForLevel[currentLevel], ZombieCheckFloorNumberForLevel[currentLevel]);
        }

        /// <summary>
        /// Only makes the ground visible and casting shadows; its transform is left as it is.
        /// </summary>
        public static void PositionAssets()
        {
            gameBaseGround.body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
        }

        public static void PositionLights()
        {
            // A brighter ambient level than the 0.3 that Position15LevelLights uses.
            ambientLight1.Intensity = .6f;


            int i = 0;
            // The bound of 1 means only lstCentralLights[0] is switched off, while every grand
            // light is.
            for (; i < 1; i++)
            {
                lstCentralLights[i].Enabled = false;
            }

            i = 0;
            for (; i < lstGrandLights.Count; i++)
            {
                lstGrandLights[i].Enabled = false;
            }
        }

        public static void Position15LevelLights()
        {
            // Lights 0 to 5 are positioned above the buildings, all pointing down. Light 0 ends at
            // (0,0,-200) + (100,200,-100) = (100,200,-300).
            ambientLight1.Intensity = .3f;

            ((PointLight)lstCentralLights[0]).Position = firstBuildingBaseVector + new Vector3(100, 200, -100);
            lstCentralLights[0].Direction = new Vector3(0, -1, 0);
 
            ((PointLight)lstCentralLights[1]).Position = secondBuildingBaseVector + new Vector3(0, 200, 0);
            lstCentralLights[1].Direction = new Vector3(0, -1, 0);
 
            ((PointLight)lstCentralLights[2]).Position = firstBuildingBaseVector + new Vector3(0, 100, 0);
            lstCentralLights[2].Direction = new Vector3(0, -1, 0);
 
            ((PointLight)lstCentralLights[3]).Position = secondBuildingBaseVector + new Vector3(0, 100, 0);
            lstCentralLights[3].Direction = new Vector3(0, -1, 0);
 
            ((PointLight)lstCentralLights[4]).Position = new Vector3(0, 19, 0);
            lstCentralLights[4].Direction = new Vector3(0, -1, 0);

            ((PointLight)lstCentralLights[5]).Position = new Vector3(0, 19, -200);
            lstCentralLights[5].Direction = new Vector3(0, -1, 0);

            int i = 0;
            // With the bound of 1, only light 0 gets colour, radius 200, intensity 1.2 and
            // Enabled; lights 1 to 5 keep their other settings.
            for (; i < 1; i++)
            {
                lstCentralLights[i].DiffuseColor = Color.White.ToVector3();
                lstCentralLights[i].Angle = 360;
                ((PointLight)lstCentralLights[i]).Radius = 200;
                lstCentralLights[i].Intensity = 1.2f;
                lstCentralLights[i].Enabled = true;
            }
        }

        public static void PositionGradLightsPerLevel()
        {
            // Always uses grand light 0, placed on this level's building and floor from the
            // ZombieCheck tables.
            PositionGradLights(ZombieCheckBuildingNumberForLevel[currentLevel],0,ZombieCheckFloorNumberForLevel[currentLevel]);
        }

        public static void PositionWhichCivilianWhichLevel(int CNumber,int BNumbers, int FNumbers)
        {
            // Places one civilian at a building base plus FNumbers floors plus CNumber times
            // civilOffset. Building 2, floor 3, civilian 1 gives (0,0,0) + (0,60,0) + (20,0,-20) =
            // (20,60,-20). The civilian is then made visible, tagged with building and floor, and
            // updated.
            switch (BNumbers)
            {
                case 1:
                    {
                        lstCivilians[CNumber].body.position = firstBuildingBaseVector + FNumbers * floorOffset + (CNumber * civilOffset);
                        lstCivilians[CNumber].body.AnimationSceneObject.Visibility = ObjectVisibility.RenderedAndCastsShadows;
                        lstCivilians[CNumber].CBuildingNumber = BNumbers;
                        lstCivilians[CNumber].CFloorNumber = FNumbers;
                        lstCivilians[CNumber].Update();
                    } break;
                case 2:
                    {
                        lstCivilians[CNumber].body.position = secondBuildingBaseVector + FNumbers * floorOffset + (CNumber * civilOffset);
                        lstCivilians[CNumber].body.AnimationSceneObject.Visibility = ObjectVisibility.RenderedAndCastsShadows;
                        lstCivilians[CNumber].CBuildingNumber = BNumbers;
                        lstCivilians[CNumber].CFloorNumber = FNumbers;
                        lstCivilians[CNumber].Update();
                    } break;
                case 3:
                    {
                        lstCivilians[CNumber].body.position = thirdBuildingBaseVector + FNumbers * floorOffset + (CNumber * civilOffset);
                        lstCivilians[CNumber].body.AnimationSceneObject.Visibility = ObjectVisibility.RenderedAndCastsShadows;
                        lstCivilians[CNumber].CBuildingNumber = BNumbers;
                        lstCivilians[CNumber].CFloorNumber = FNumbers;
                        lstCivilians[CNumber].Update();
                    } break;
                case 4:
                    {
                        lstCivilians[CNumber].body.position = fourthBuildingBaseVector + FNumbers * floorOffset + (CNumber * civilOffset);
                        lstCivilians[CNumber].body.AnimationSceneObject.Visibility = ObjectVisibility.RenderedAndCastsShadows;
                        lstCivilians[CNumber].CBuildingNumber = BNumbers;
                        lstCivilians[CNumber].CFloorNumber = FNumbers;
                        lstCivilians[CNumber].Update();
                    } break;
            }
            // These run for every building number, including ones the switch does not handle, so
            // the saved original and left/right locations always come from the civilian's position
            // after the switch. The left and right offsets are read from the civilian object.
            lstCivilians[CNumber].originalLoc = lstCivilians[CNumber].body.position;
            lstCivilians[CNumber].originalLocLeft = lstCivilians[CNumber].body.position + lstCivilians[CNumber].leftOffset;
            lstCivilians[CNumber].originalLocRight = lstCivilians[CNumber].body.position + lstCivilians[CNumber].rightOffset;
        }

        /// <summary>
        /// Only the first two buildings are placed here, each at its base vector, then shown and
        /// updated.
        /// </summary>
        public static void PositionBuildings()
        {
            FirstBuilding.position = firstBuildingBaseVector;
            FirstBuilding.body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
            FirstBuilding.UpdateWorld();

            SecondBuilding.position = secondBuildingBaseVector;
            SecondBuilding.body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
            SecondBuilding.UpdateWorld();
        }

        public static void PositionMiddleCrane()
        {
            // The crane stands at X 100, Z -100, the same centre as verticlePoleBB.
            middleCrane.position = new Vector3(100, 0, -100);
            middleCrane.body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
            middleCrane.UpdateWorld();
        }

        public static void PositionBlocksAndFloorNumbers()
        {
            // 1.57 is about a quarter turn around Y. Each block sits at its building base shifted
            // by -30 on X and +30 on Z, and the floor-number objects sit exactly on the two bases.
            blockA.position = firstBuildingBaseVector + new Vector3(-30, 0, 30);
            blockA.rotation = new Vector3(0, 1.57f, 0);
            blockA.body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
            blockA.UpdateWorld();

            blockB.position = secondBuildingBaseVector + new Vector3(-30, 0, 30);
            blockB.rotation = new Vector3(0, 1.57f, 0);
            blockB.body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
            blockB.UpdateWorld();

            lstFloorNumbers[0].position = firstBuildingBaseVector;
            lstFloorNumbers[0].body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
            lstFloorNumbers[0].UpdateWorld();

            lstFloorNumbers[1].position = secondBuildingBaseVector;
            lstFloorNumbers[1].body.Visibility = ObjectVisibility.RenderedAndCastsShadows;
            lstFloorNumbers[1].UpdateWorld();
        }

        public static Vector3 GetPosInACircle(Vector3 center, int minRadius, int maxRadius, float angle)
        {
            // X and Z each take their own random radius, so the point lies on the circle of the
            // given angle only when both draws match. Y is always the centre's Y plus 1.
            return center + new Vector3((float)(RandomVarClass.GetRandomInt(minRadius, maxRadius) * Math.Cos(angle)),
                                        1, (float)(RandomVarClass.GetRandomInt(minRadius, maxRadius) * Math.Sin(angle)));
        }

        public static AreaPair GetAnAreaPerBuildingFloor(int BNumber, int FNumber)
        {
            AreaPair returnPair;

            // Returns a flat square 100 by 100 at the floor's height around a building base.
            // Building 1, floor 3 gives (-50,60,-250) to (50,60,-150). At floor 20 and above the
            // height uses one floor less, so floor 100 is placed at 99 * 20 = 1980.
            if (FNumber < 20) //leaves out the testing lvl with 100
            {
                if (BNumber == 1)
                {
                    returnPair.lowerVec = firstBuildingBaseVector + FNumber * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = firstBuildingBaseVector + FNumber * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
                else if (BNumber == 2)
                {
                    returnPair.lowerVec = secondBuildingBaseVector + FNumber * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = secondBuildingBaseVector + FNumber * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
                else if (BNumber == 3)
                {
                    returnPair.lowerVec = thirdBuildingBaseVector + FNumber * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = thirdBuildingBaseVector + FNumber * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
                else if (BNumber == 4)
                {
                    returnPair.lowerVec = fourthBuildingBaseVector + FNumber * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = fourthBuildingBaseVector + FNumber * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
            }
            else
            {
                if (BNumber == 1)
                {
                    returnPair.lowerVec = firstBuildingBaseVector + (FNumber-1) * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = firstBuildingBaseVector + (FNumber-1) * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
                else if (BNumber == 2)
                {
                    returnPair.lowerVec = secondBuildingBaseVector + (FNumber - 1) * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = secondBuildingBaseVector + (FNumber - 1) * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
                else if (BNumber == 3)
                {
                    returnPair.lowerVec = thirdBuildingBaseVector + (FNumber - 1) * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = thirdBuildingBaseVector + (FNumber - 1) * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
                else if (BNumber == 4)
                {
                    returnPair.lowerVec = fourthBuildingBaseVector + (FNumber - 1) * floorOffset - new Vector3(50, 0, 50);
                    returnPair.upperVec = fourthBuildingBaseVector + (FNumber - 1) * floorOffset + new Vector3(50, 0, 50);
                    return returnPair;
                }
            }
            // Building numbers other than 1 to 4 return a pair of zero vectors.
            returnPair.lowerVec = Vector3.Zero;
            returnPair.upperVec = Vector3.Zero;
            return returnPair;
        }

        public static int GetTheBuildingNumber(int ladderIndex)
        {
            // Maps ladder indexes in pairs: 0 and 1 to building 1, 2 and 3 to building 2, 4 and 5
            // to building 3, 6 and 7 to building 4, anything else to 0. The ladder search scans
            // indexes 0 to 3 only, so from there this yields 1 or 2.
            if (ladderIndex >= 0 && ladderIndex < 2)
            {
                return 1;
            }
            else if (ladderIndex >= 2 && ladderIndex < 4)
            {
                return 2;
            }
            else if (ladderIndex >= 4 && ladderIndex < 6)
            {
                return 3;
            }
            else if (ladderIndex >= 6 && ladderIndex <= 7)
            {
                return 4;
            }
            return 0;
        }

        public static Vector3 GetARandomVectorAroundTheFloor()
        {
            // The centre is raised one floor above the level's floor. Level 0, building 1, floor
            // 1, gives (0,0,-200) + (0,40,0) = (0,40,-200).
            switch (ZombieCheckBuildingNumberForLevel[currentLevel])
            {
                case 1: basicCentralVector = firstBuildingBaseVector + (floorOffset * (ZombieCheckFloorNumberForLevel[currentLevel] + 1)); break;
                case 2: basicCentralVector = secondBuildingBaseVector + (floorOffset * (ZombieCheckFloorNumberForLevel[currentLevel] + 1)); break;
                case 3: basicCentralVector = thirdBuildingBaseVector + (floorOffset * (ZombieCheckFloorNumberForLevel[currentLevel] + 1)); break;
                case 4: basicCentralVector = fourthBuildingBaseVector + (floorOffset * (ZombieCheckFloorNumberForLevel[currentLevel] + 1)); break;
            }
            // Floors 10 and above step back one floor, so floor 10 gives (10 + 1) * 20 - 20 = 200.
            // That is the top height AdjustVectorForNearestFloorLevel allows.
            if (ZombieCheckFloorNumberForLevel[currentLevel] >= 10)
            {
                basicCentralVector -= floorOffset;
            }

            // The four corners of a 100 by 100 square around the centre, named clockwise from
            // (-50,-50).
            firstVec = basicCentralVector + new Vector3(-50, 0, -50);
            secondVec = basicCentralVector + new Vector3(50, 0, -50);
            thirdVec = basicCentralVector + new Vector3(50, 0, 50);
            fourthVec = basicCentralVector + new Vector3(-50, 0, 50);

            // Picks one of the square's four edges and a random integer point along it. 0 is the
            // -Z edge, 1 the +X edge, 2 the -X edge, and any other value the +Z edge. Coordinates
            // are cast to int first, so the centre (0,40,-200) gives X between -50 and 50 on the Z
            // -250 edge.
            randomReturnSelection = RandomVarClass.GetRandomInt(0, 4);
            if (randomReturnSelection == 0)
            {
                randomX = RandomVarClass.GetRandomInt((int)firstVec.X, (int)secondVec.X);                
                return new Vector3(randomX, firstVec.Y, firstVec.Z);
            }
            else if (randomReturnSelection == 1)
            {
                randomZ = RandomVarClass.GetRandomInt((int)secondVec.Z, (int)thirdVec.Z);
                return new Vector3(secondVec.X, secondVec.Y, randomZ);
            }
            else if (randomReturnSelection == 2)
            {
                randomZ = RandomVarClass.GetRandomInt((int)firstVec.Z, (int)fourthVec.Z);
                return new Vector3(firstVec.X, firstVec.Y, randomZ);
            }
            else
            {
                randomX = RandomVarClass.GetRandomInt((int)fourthVec.X, (int)thirdVec.X);
                return new Vector3(randomX, thirdVec.Y, thirdVec.Z);
            }
        }

        /// <summary>
        /// Two cases. Off the pole, a 4-unit box around the avatar is tested against the pole
        /// column; on contact the avatar grabs the pole, any jump is cancelled and the avatar is
        /// centred on X 100, Z -100 at its current height. On the pole, reaching Y 0 or below drops
        /// the avatar off at (99,0,-99).
        /// </summary>
        public static void CheckCollisionWithTheVerticlePole()
        {
            if (!IsAvatarOnPole)
            {
                playerBoundingBox = GetPlayerBoundingBox();
                if (verticlePoleBB.Intersects(playerBoundingBox))
                {
                    IsAvatarOnPole = true;
                    IsAvatarJumping = false;
                    Engine.playerPosition = new Vector3(100, Engine.playerPosition.Y, -100);
                    // Setting the flag turns the pole test off in Update until
                    // PoleUpDownCT.CheckTimeCounter(2f) returns true.
                    IsAvatarVertPoleVerificationDone = true;
                }
            }
            else
            {
                if (Engine.playerPosition.Y <= 0)
                {
                    IsAvatarOnPole = false;
                    // (99,0,-99) is still inside the pole's X and Z range. Without the flag set on
                    // the next line, the next frame's test would grab the pole again.
                    Engine.playerPosition = new Vector3(99,0,-99);
                    IsAvatarVertPoleVerificationDone = true;
                }
            }
        }

        public static BoundingBox GetPlayerBoundingBox()
        {
            // A cube 4 units wide centred on the avatar, used for the pole test.
            return new BoundingBox(Engine.playerPosition - new Vector3(2, 2, 2), Engine.playerPosition + new Vector3(2, 2, 2));
        }

        public static void VerifyClosenessToLadderForAdventure()
        {
           // Looks for a ladder end within 4 units on the avatar's floor. Floor n descends via the
           // ends of set n-1 and climbs via the starts of set n. The avatar is snapped to the end
           // point, turned, and the ladder fields are filled. Loops do not break, so the last
           // matching index wins, and the climb loop runs second, so it wins over a descent match.
           // Floor 10 only descends.
           int i=0;
            switch (PlayerFloorNo)
            {
                // The ground has only climbing ladders: the avatar snaps to a BaseLadderSet start
                // and heads for floor 1, stopping at Y 20.
                case 0: //ground floor for both varieties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, BaseLadderSet[i].ladderStart) <= 4)
                        {
                            LadderStartVector = BaseLadderSet[i].ladderStart;
                            LadderEndVector = BaseLadderSet[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                // -2.7 and 0.4 differ by about 3.1, roughly a half turn, so
                                // climbing and descending the same ladder face opposite headings.
                                // The ladder's IsItFrontOne flag picks which heading goes with
                                // which direction.
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 1;
                            LadderUpLimit = 20f;
                            BuildingNumber=GetTheBuildingNumber(i);
                        }
                    }
                    break;

                // From floor 1, descending uses BaseLadderSet ends down to Y 0, and climbing uses
                // lstBaseLadderSet1st starts up to Y 40.
                case 1://1st floor for both varieties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, BaseLadderSet[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = BaseLadderSet[i].ladderStart;
                            LadderEndVector = BaseLadderSet[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 0;
                            LadderLowerLimit = 0;
                        }
                    }
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet1st[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet1st[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet1st[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            // Facing on every upper floor is read from BaseLadderSet at the same
                            // index, so ladder i on each storey shares the ground ladder's front
                            // flag.
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 2;
                            LadderUpLimit = 40f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;

                // Same pattern from here up: from floor n, descending ends at 20 * (n - 1) and
                // climbing stops at 20 * (n + 1). From floor 2, that is 20 down and 60 up.
                case 2://2nd floorfor both varieties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet1st[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet1st[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet1st[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 1;
                            LadderLowerLimit = 20f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet2nd[i].ladderStart)<=4)
                        {
                            LadderStartVector = lstBaseLadderSet2nd[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet2nd[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 3;
                            LadderUpLimit = 60f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;

                case 3://3rd floor for both varieties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet2nd[i].ladderEnd)<=4)
                        {
                            LadderStartVector = lstBaseLadderSet2nd[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet2nd[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 2;
                            LadderLowerLimit = 40f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }

                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet3rd[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet3rd[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet3rd[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 4;
                            LadderUpLimit = 80f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;
                case 4://4th floor for both varientys
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet3rd[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet3rd[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet3rd[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 3;
                            LadderLowerLimit = 60f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet4th[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet4th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet4th[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 5;
                            LadderUpLimit = 100f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;
                case 5://5th floor for both varieties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet4th[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet4th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet4th[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 4;
                            LadderLowerLimit = 80f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }

                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet5th[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet5th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet5th[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 6;
                            LadderUpLimit = 120f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;

                case 6://6th floor for both varieties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet5th[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet5th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet5th[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 5;
                            LadderLowerLimit = 100f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }

                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet6th[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet6th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet6th[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 7;
                            LadderUpLimit = 140f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;
                case 7://7th floor for both varienties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet6th[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet6th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet6th[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 6;
                            LadderLowerLimit = 120f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }

                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet7th[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet7th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet7th[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 8;
                            LadderUpLimit = 160f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;

                case 8://8th floor for both varieties
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet7th[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet7th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet7th[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 7;
                            LadderLowerLimit = 140f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }

                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet8th[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet8th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet8th[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 9;
                            LadderUpLimit = 180f;
                            BuildingNumber = GetTheBuildingNumber(i);                            
                        }
                    }
                    break;
                case 9://9th floor for both varieties

                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet8th[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet8th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet8th[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 8;
                            LadderLowerLimit = 160f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }

                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet9th[i].ladderStart) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet9th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet9th[i].ladderEnd;

                            Engine.playerPosition = LadderStartVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = true;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 10;
                            LadderUpLimit = 200f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;
                // The top floor has no climbing ladder, so only the descent via
                // lstBaseLadderSet9th, down to Y 180, is checked.
                case 10://10th floor for both variations
                    for (i = 0; i < 4; i++)
                    {
                        if (Vector3.Distance(Engine.playerPosition, lstBaseLadderSet9th[i].ladderEnd) <= 4)
                        {
                            LadderStartVector = lstBaseLadderSet9th[i].ladderStart;
                            LadderEndVector = lstBaseLadderSet9th[i].ladderEnd;

                            Engine.playerPosition = LadderEndVector;
                            if (BaseLadderSet[i].IsItFrontOne)
                            {
                                Engine.playerRotation = new Vector3(0, 0.4f, 0);
                            }
                            else
                            {
                                Engine.playerRotation = new Vector3(0, -2.7f, 0);
                            }

                            IsAvatarOnLadder = true;
                            IsItUpward = false;
                            IsAvatarLadderVerificationDone = true;
                            DestinationFloorNo = 9;
                            LadderLowerLimit = 180f;
                            BuildingNumber = GetTheBuildingNumber(i);
                        }
                    }
                    break;
            }
        }

        public static void MakeAvatarFallFromTop()
        {
            // Drops the avatar 2 units per call; from Y 200 that takes 100 calls. On reaching the
            // ground, Y is clamped to 0 and the avatar counts as standing outside any building on
            // floor 0.
            if (IsAvatarFallingFromTop)
            {
                Engine.playerPosition -= new Vector3(0, 2, 0);
                if (Engine.playerPosition.Y <= 0)
                {
                    IsAvatarFallingFromTop = false;
                    Engine.playerPosition = new Vector3(Engine.playerPosition.X, 0, Engine.playerPosition.Z);
                    BuildingNumber = 0;
                    PlayerFloorNo = 0;
                }
            }
        }

        public static void MakeAvatarJump()
        {
             // Moves 1.9 units per call. The first leg keeps the fixed start-to-midpoint
             // direction, and the second aims at jumpingDest from the current position each call.
             // Each step is shorter than the 4-unit width of the 2-unit arrival window, so a
             // straight approach cannot step over it.
             if (IsAvatarJumping)
            {
                if (!InJumpMidPointReached)
                {
                    Engine.playerPosition = Engine.playerPosition + Vector3.Normalize(jumpingMidPoint - jumpingStartPoint) * 1.9f;
                    if (Vector3.Distance(Engine.playerPosition, jumpingMidPoint) <= 2)
                    {
                        InJumpMidPointReached = true;
                    }
                }
                else
                {
                    Engine.playerPosition = Engine.playerPosition + Vector3.Normalize(jumpingDest - Engine.playerPosition) * 1.9f;
                    if (Vector3.Distance(Engine.playerPosition, jumpingDest) <= 2)
                    {
                        // Landing snaps the avatar exactly onto the destination and clears
                        // IsAvatarOnPole, so a jump also ends a pole hold.
                        Engine.playerPosition = jumpingDest;
                        IsAvatarJumping = false;
                        IsAvatarOnPole = false;
                        InJumpMidPointReached = false;
                        // VerifyTheBuildingNumberAfterJump may set PlayerFloorNo to 0, but the
                        // next line always recomputes the floor from the landing height, so the
                        // floor comes from Y alone.
                        VerifyTheBuildingNumberAfterJump();
                        PlayerFloorNo = GiveTheFloorNumberForVector(Engine.playerPosition);

                        Engine.GameSound.SoundName = "avatar_jump_end_1";
                        Engine.GameSound.PlaySound();
                    }
                }
            }
        }

        public static int VerifyTheBuildingNumberForJumpDestination(Vector3 jdPos)
        {
            // Returns the building whose box holds the target point, but only while the avatar is
            // above ground. From the ground it returns 0 whatever the target, and so does a target
            // outside every box. Adventure knows two buildings and other themes know four.
            if (gameTheme == GameTheme.Adventure)
            {
                if (Engine.playerPosition.Y > 0)
                {
                    if (firstBuildingBox.Contains(jdPos) == ContainmentType.Contains)
                    {
                        return 1;
                    }
                    if (secondBuildingBox.Contains(jdPos) == ContainmentType.Contains)
                    {
                        return 2;
                    }
                }
            }
            else
            {
                if (Engine.playerPosition.Y > 0)
                {
                    if (firstBuildingBox.Contains(jdPos) == ContainmentType.Contains)
                    {
                        return 1;
                    }
                    if (secondBuildingBox.Contains(jdPos) == ContainmentType.Contains)
                    {
                        return 2;
                    }
                    if (thirdBuildingBox.Contains(jdPos) == ContainmentType.Contains)
                    {
                        return 3;
                    }
                    if (fourthBuildingBox.Contains(jdPos) == ContainmentType.Contains)
                    {
                        return 4;
                    }
                }
            }

            return 0;
        }

        public static void VerifyTheBuildingNumberAfterJump()
        {
            // Sets BuildingNumber from the box that holds the avatar. Above ground with no box, or
            // on the ground, it sets building 0 and floor 0. Adventure checks only the first two
            // boxes.
            if (gameTheme == GameTheme.Adventure)
            {
                if (Engine.playerPosition.Y > 0)
                {
                    if (firstBuildingBox.Contains(Engine.playerPosition) == ContainmentType.Contains)
                    {
                        BuildingNumber = 1;
                    }
                    else if (secondBuildingBox.Contains(Engine.playerPosition) == ContainmentType.Contains)
                    {
                        BuildingNumber = 2;
                    }
                    else
                    {
                        BuildingNumber = 0;
                        PlayerFloorNo = 0;
                    }
                }
                else
                {
                    BuildingNumber = 0;
                    PlayerFloorNo = 0;
                }
            }
            else
            {
                if (Engine.playerPosition.Y > 0)
                {
                    if (firstBuildingBox.Contains(Engine.playerPosition) == ContainmentType.Contains)
                    {
                        BuildingNumber = 1;
                    }
                    else if (secondBuildingBox.Contains(Engine.playerPosition) == ContainmentType.Contains)
                    {
                        BuildingNumber = 2;
                    }
                    else if (thirdBuildingBox.Contains(Engine.playerPosition) == ContainmentType.Contains)
                    {
                        BuildingNumber = 3;
                    }
                    else if (fourthBuildingBox.Contains(Engine.playerPosition) == ContainmentType.Contains)
                    {
                        BuildingNumber = 4;
                    }
                    else
                    {
                        BuildingNumber = 0;
                        PlayerFloorNo = 0;
                    }
                }
                else
                {
                    BuildingNumber = 0;
                    PlayerFloorNo = 0;
                }
            }

        }

        public static bool IsJumpDestinationInBoundary(Vector3 jumpTargDest)
        {
            // The same containment test as CheckCollwidOuterBoundaryBB; a target on or past the
            // box edge returns false unless Contains reports full containment.
            if (levelOuterBoundaryBB.Contains(jumpTargDest) != ContainmentType.Contains)
            {
                return false;
            }
            return true;
        }

        public static Vector3 AdjustVectorForNearestFloorLevel(Vector3 localVectr)
        {
            // Snaps Y down to the floor height at or below it, a multiple of 20 from 0 to 200; X
            // and Z are kept. For example, 57.3 becomes 40, 39.9 becomes 20, 230 becomes 200, and
            // -3 becomes 0.
            if (localVectr.Y >= 200)
            {
                return new Vector3(localVectr.X, 200, localVectr.Z);
            }
            else if (localVectr.Y >= 180)
            {
                return new Vector3(localVectr.X, 180, localVectr.Z);
            }
            else if (localVectr.Y >= 160)
            {
                return new Vector3(localVectr.X, 160, localVectr.Z);
            }
            else if (localVectr.Y >= 140)
            {
                return new Vector3(localVectr.X, 140, localVectr.Z);
            }
            else if (localVectr.Y >= 120)
            {
                return new Vector3(localVectr.X, 120, localVectr.Z);
            }
            else if (localVectr.Y >= 100)
            {
                return new Vector3(localVectr.X, 100, localVectr.Z);
            }
            else if (localVectr.Y >= 80)
            {
                return new Vector3(localVectr.X, 80, localVectr.Z);
            }
            else if (localVectr.Y >= 60)
            {
                return new Vector3(localVectr.X, 60, localVectr.Z);
            }
            else if (localVectr.Y >= 40)
            {
                return new Vector3(localVectr.X, 40, localVectr.Z);
            }
            else if (localVectr.Y >= 20)
            {
                return new Vector3(localVectr.X, 20, localVectr.Z);
            }
            return new Vector3(localVectr.X, 0, localVectr.Z);
        }

        public static int GiveTheFloorNumberForVector(Vector3 localVectr)
        {
            // Uses the same bands as AdjustVectorForNearestFloorLevel: the floor is Y divided by
            // 20, rounded down and held between 0 and 10. Y 57.3 gives floor 2, Y 200 or above
            // gives 10, and anything below 20 gives 0.
            if (localVectr.Y >= 200)
            {
                return 10;
            }
            else if (localVectr.Y >= 180)
            {
                return 9;
            }
            else if (localVectr.Y >= 160)
            {
                return 8;
            }
            else if (localVectr.Y >= 140)
            {
                return 7;
            }
            else if (localVectr.Y >= 120)
            {
                return 6;
            }
            else if (localVectr.Y >= 100)
            {
                return 5;
            }
            else if (localVectr.Y >= 80)
            {
                return 4;
            }
            else if (localVectr.Y >= 60)
            {
                return 3;
            }
            else if (localVectr.Y >= 40)
            {
                return 2;
            }
            else if (localVectr.Y >= 20)
            {
                return 1;
            }
            return 0;
        }
    }
}

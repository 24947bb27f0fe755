using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Lights;
using DPSF.ParticleSystems;

namespace OstracizedSpace
{
    /// <summary>
    /// The state of the game world shared by every part of the game: the level and its targets,
    /// the scene objects, the counters and flags of a level, the HUD layout and the timers.
    /// </summary>
    public static class SceneEnv
    {
        #region Level state

        public static int currentLevel = 0;

        public static bool LevelScriptSceneDone = false;
        public static bool LevelTutorialDone = false;
        public static bool SettingCurrentScriptSceneIndex = false;
        public static int currentScriptSceneTexIndex = 0;
        public static Texture2D[] scriptSceneTextures;

        public static bool GameStartSplashScreen = false;
        public static bool IsControlScreenToBeDrawn = false;

        //Loading stages
        public static bool IsLoadingVariousAssetsDone = false;
        public static bool IsGameAssetsLoadingDone = false;
        public static bool IsLevelAssetsLoadingDone = false;

        //Level ending
        public static bool IsGameOver = false;
        public static bool IsLevelForcedToEnd = false;
        public static bool IsLevelEndedForTesting = false;
        public static string LevelForceEndingString = "";
        public static bool CanCheckPlayerNCvlsHealth = false;

        //Boss banner on the HUD
        public static bool IsBossTexDrawn = false;
        public static bool IsBossTexInterOffNOn = false;

        //Avatar jump animation checks
        public static bool jumpAnimCheck1;
        public static bool jumpAnimCheck2;
        public static bool jumpAnimCheck3;

        #endregion

        #region Per level targets

        // One entry per level, 0 to 40: level 40 is read in the frame the last level (39) is
        // won, before the game ends. A level ends once the civilians killed, trucks shot and
        // helicopters shot each reach its entry; boss levels end when the boss is down instead.

        public static int[] NoOfCiviliansPerLevel = new int[]
            {
                3, 3, 4, 4, 5,          //levels 0-4
                5, 6, 6, 7, 7,          //levels 5-9
                8, 8, 9, 9, 10,         //levels 10-14
                10, 11, 11, 12, 12,     //levels 15-19
                13, 13, 14, 14, 15,     //levels 20-24
                15, 16, 16, 17, 17,     //levels 25-29
                18, 18, 19, 19, 20,     //levels 30-34
                20, 20, 20, 20, 20,     //levels 35-39
                20                      //level 40
            };

        public static int[] NoOfTrucksPerLevel = new int[]
            {
                0, 1, 1, 1, 1,          //levels 0-4
                1, 1, 2, 2, 2,          //levels 5-9
                2, 2, 2, 3, 3,          //levels 10-14
                3, 3, 3, 3, 4,          //levels 15-19
                4, 4, 4, 4, 4,          //levels 20-24
                5, 5, 5, 5, 5,          //levels 25-29
                5, 6, 6, 6, 6,          //levels 30-34
                6, 6, 7, 7, 7,          //levels 35-39
                7                       //level 40
            };

        public static int[] NoOfHelicoptersPerLevel = new int[]
            {
                0, 0, 1, 1, 1,          //levels 0-4
                1, 1, 2, 2, 2,          //levels 5-9
                2, 2, 3, 3, 3,          //levels 10-14
                3, 3, 4, 4, 4,          //levels 15-19
                4, 4, 5, 5, 5,          //levels 20-24
                5, 5, 6, 6, 6,          //levels 25-29
                6, 6, 7, 7, 7,          //levels 30-34
                7, 7, 8, 8, 8,          //levels 35-39
                8                       //level 40
            };

        // 1 on the boss levels 4, 9, 14, 19, 24, 29, 34 and 39, the same levels
        // CheckLevelEndedOrNot names.
        public static int[] NoOfBossPresencePerLevel = new int[]
            {
                0, 0, 0, 0, 1,          //levels 0-4
                0, 0, 0, 0, 1,          //levels 5-9
                0, 0, 0, 0, 1,          //levels 10-14
                0, 0, 0, 0, 1,          //levels 15-19
                0, 0, 0, 0, 1,          //levels 20-24
                0, 0, 0, 0, 1,          //levels 25-29
                0, 0, 0, 0, 1,          //levels 30-34
                0, 0, 0, 0, 1,          //levels 35-39
                0                       //level 40
            };

        #endregion

        #region Counters

        public static float PlayerHealth = 100f;

        public static int NoOfCiviliansDied = 0;
        public static int NoOfCiviliansGenerated = 0;
        public static int NoofHelisGenerated = 0;
        public static int NoOfHelisShot = 0;
        public static int NoofTrucksGenerated = 0;
        public static int NoofTrucksShot = 0;

        //Special ammo held by the princess
        public static int NoOfSplBullets = 0;
        public static int NoOfUmbSplBullets = 0;
        public static int NoOfVerySplBullets = 0;

        //Pickups given out this level
        public static int NoOfSplBulletsGenerated = 0;
        public static int NoOfUmbBulletsGenerated = 0;
        public static int NoOfVerySplBulletsGenerated = 0;
        public static int NoOfHealthCollectsGenerated = 0;

        #endregion

        #region Princess and her shots

        public static Princess MainPrincess;

        public static bool IsPrincessMovingLeft = false;
        public static bool IsPrincessMovingRight = false;
        public static bool IsPrincessJumping = false;
        public static bool IsPrincessThrowing = false;
        public static bool IsPrincessDieAnimationDone = false;

        //Cues of the princess when hit; indexed with GetRandomInt(0, 4)
        public static string[] PrincessCrySounds = new string[] { "cry_1", "Scream", "girl_12", "girl_13" };

        //The aiming arrow and its rotation
        public static SunburnObject DirectionalObject;
        public static Vector3 directionalObjectRotation = new Vector3(0.0f, 1.57f, 0.0f);

        public static bool IsGunFired = false;
        public static List<Bullet> lstBullets = new List<Bullet>();

        public static SpecialBullet SplBullet1;
        public static bool IsSplBullet1Fired = false;

        public static UmbrellaBullet UmbBullet1;
        public static bool IsUmbBullet1Fired = false;

        public static SunburnObject VerySplBullet1;
        public static SunburnObject VerySplBullet2;
        public static bool IsVerySplBulletFired = false;
        public static bool IsVerySplBulletEvenHappened = false;
        public static bool IsVerySplBulletEffectDone = false;
        public static bool IsVerySplCameraEffectCanStart = false;

        public static SunburnObject bulletForTest;

        #endregion

        #region Enemies, pickups and the city

        public static List<Civilian> lstCivilians = new List<Civilian>();
        public static List<HeliCop> lstHelis = new List<HeliCop>();
        public static BossHeliCop BossHeli;
        public static List<Truck> lstTrucks = new List<Truck>();

        //Where a civilian's rock is aimed, from the princess's feet: her chest
        public static Vector3 bulletDestinationOffset = new Vector3(0.0f, 10.0f, 0.0f);

        public static CollectObject SplBulletCollect;
        public static CollectObject UmbBulletCollect;
        public static CollectObject VerySplBulletCollect;
        public static CollectObject HealthCollect;

        public static List<ShoppingItem> lstShoppingItems = new List<ShoppingItem>();

        public static List<Building> lstBuildings = new List<Building>();
        //From a building's base to a point on its roof
        public static Vector3 buildingTopOffset = new Vector3(0.0f, 40.0f, 0.0f);
        //How far from the roof's centre a picked point may lie, on X and Z
        public static float buildingTopSpread = 5.0f;

        public static SunburnObject Citybackground1;
        public static SunburnObject Citybackground2;
        public static SunburnObject Citybackground3;
        public static SunburnObject Citybackground4;
        public static SunburnObject Citybackground5;
        public static SunburnObject CityGround1;
        public static SunburnObject RealCityGround;

        #endregion

        #region Hit boxes

        // Each box is centred at the object's position plus the offset and is the size across.
        public static Vector3 heliBBOffset = new Vector3(0.0f, 0.0f, 0.0f);
        public static Vector3 heliBBBBSize = new Vector3(10.0f, 10.0f, 10.0f);

        public static Vector3 bossheliBBOffset = new Vector3(0.0f, 0.0f, 0.0f);
        public static Vector3 bossheliBBBBSize = new Vector3(10.0f, 10.0f, 10.0f);

        //Helicopter, boss and truck bullets
        public static Vector3 heliBulletBBOffset = new Vector3(0.0f, 0.0f, 0.0f);
        public static Vector3 heliBulletBBBBSize = new Vector3(2.0f, 2.0f, 2.0f);

        //A truck stands on the road, so its box is raised by half its height
        public static Vector3 truckBBOffset = new Vector3(0.0f, 5.0f, 0.0f);
        public static Vector3 truckBBBBSize = new Vector3(20.0f, 10.0f, 10.0f);

        #endregion

        #region Lights and particles

        public static AmbientLight ambientLight1;
        public static List<SpotLight> lstCentralLights = new List<SpotLight>();
        public static List<SpotLight> lstGrandLights = new List<SpotLight>();
        public static List<SpotLight> lstBoundaryLights = new List<SpotLight>();

        public static ExplosionParticleSystem mcExplosionParticleSystem = null;
        public static ExplosionFlashParticleSystem FlashParticleSystem = null;
        public static ExplosionRoundSparksParticleSystem BloodGunFireParticleSystem = null;
        public static ExplosionDebrisParticleSystem DebrisParticleSystem = null;
        public static ExplosionSmokeTrailsParticleSystem smokeParticleSys1 = null;
        public static SmokeParticleSystem smokeParticleSys2 = null;

        #endregion

        #region HUD (1280 x 720)

        //Player health: the bar at the top left, the number just right of it
        public static Texture2D healthTexture;
        public static Rectangle healthTexVec = new Rectangle(80, 40, 240, 60);
        public static Vector2 healthDrawingVec2 = new Vector2(335, 52);

        //Special ammo: the bar at the top right, one count in each of its three slots
        public static Texture2D ammoBar;
        public static Rectangle ammobarRect = new Rectangle(860, 40, 340, 60);
        public static Vector2 splBulletNoVec2 = new Vector2(940, 58);
        public static Vector2 umbSplBulletNoVec2 = new Vector2(1053, 58);
        public static Vector2 verysplBulletNoVec2 = new Vector2(1166, 58);

        //Boss levels: the blinking banner in the middle, the boss health where the ammo bar was
        public static Texture2D bossTexBar;
        public static Rectangle bossTexBarRect = new Rectangle(440, 110, 400, 100);
        public static Texture2D heliHealthTexure;
        public static Rectangle helihealthTexVec = new Rectangle(860, 40, 240, 60);
        public static Vector2 helihealthDrawingVec2 = new Vector2(1115, 52);

        #endregion

        #region Timers

        public static CheckTime LevelPlayerHealthCheckCT = new CheckTime();
        public static CheckTime loadAssetsCT = new CheckTime();
        public static CheckTime smokePSCT = new CheckTime();
        public static CheckTime VerySplBulletEffectCT = new CheckTime();

        #endregion

        #region Helpers

        /// <summary>
        /// The axis-aligned box centred at pos + offset, size across. For example, a heli at
        /// (0,50,0) with offset (0,0,0) and size (10,10,10) gives a min of (-5,45,-5) and a max of
        /// (5,55,5).
        /// </summary>
        public static BoundingBox ReturnBoxindBoxWithInRange(Vector3 pos, Vector3 offset, Vector3 size)
        {
            Vector3 centre = pos + offset;
            return new BoundingBox(centre - size / 2.0f, centre + size / 2.0f);
        }

        /// <summary>
        /// A point on the roof of a building picked at random: the base of its part on show (the
        /// first one not hidden) raised by buildingTopOffset, moved at random up to
        /// buildingTopSpread along X and Z.
        /// </summary>
        public static Vector3 ReturnTheBuildingTopWithOffset()
        {
            Building building = lstBuildings[RandomVarClass.GetRandomInt(0, lstBuildings.Count)];

            SunburnObject shownPart = building.RealBuilding1;
            SunburnObject[] parts = new SunburnObject[]
                {
                    building.RealBuilding1, building.RealBuilding2, building.RealBuilding3, building.RealBuilding4,
                    building.RealBuilding5, building.RealBuilding6, building.RealBuilding7, building.RealBuilding8
                };
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].body.Visibility != ObjectVisibility.None)
                {
                    shownPart = parts[i];
                    break;
                }
            }

            Vector3 spread = new Vector3((RandomVarClass.GetRandomFloat() * 2.0f - 1.0f) * buildingTopSpread,
                                         0.0f,
                                         (RandomVarClass.GetRandomFloat() * 2.0f - 1.0f) * buildingTopSpread);

            return shownPart.body.World.Translation + buildingTopOffset + spread;
        }

        #endregion

        #region Game logic

        public static void Update()
        {
        }

        public static void PositionAssets()
        {
        }

        public static void PositionBuildingFirstTime()
        {
        }

        public static void PositionLights()
        {
        }

        public static void PositionAvatar()
        {
        }

        public static void ChangeBuildingTypesNBackgrounds()
        {
        }

        public static void PositionBuildings()
        {
        }

        public static void PositionBackGroundBuildings()
        {
        }

        #endregion
    }
}

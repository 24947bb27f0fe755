using System;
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

        #region Spawning, flight and pickups

        // The play area is the plane z = 0 seen from the camera: she walks the road at y = 0
        // between x = -120 and 120, and every shot, rock and enemy bullet flies in that plane.

        //Unborn civilians wait here, out of sight and out of reach of every shot
        public static Vector3 civilianParkingPosition = new Vector3(0.0f, -500.0f, 0.0f);
        public static float civilianHealth = 100.0f;
        public static float civilianBirthTime = 2.0f;
        public static CheckTime civilianBirthCT = new CheckTime();

        //Helicopters patrol across the city between x = -heliPatrolX and heliPatrolX, one leg
        //of heliFuelPerLeg frames, then turn
        public static float heliPatrolX = 110.0f;
        public static float heliMinHeight = 60.0f;
        public static float heliHeightSpread = 30.0f;
        public static int heliFuelPerLeg = 300;
        public static float heliHealth = 10.0f;
        public static int heliAmmunition = 20;
        public static float heliFireTime = 3.0f;
        public static float heliBirthTime = 4.0f;
        public static CheckTime heliBirthCT = new CheckTime();
        public static Vector3 heliFallSpeed = new Vector3(0.0f, 1.0f, 0.0f);

        //The boss flies like a helicopter; its shields stay down for bossProtectionOffFrames,
        //then up for bossProtectionOnFrames
        public static float bossHealth = 10.0f;
        public static float bossFireTime = 1.0f;
        public static int bossProtectionOffFrames = 300;
        public static int bossProtectionOnFrames = 120;
        //The level the boss was sent in for; -1 until the first boss level of a game
        public static int BossGeneratedForLevel = -1;

        //Trucks drive in from x = -truckStartX or truckStartX and stop distanceFromPrincess
        //(truckMinDistance plus up to truckDistanceSpread) short of her
        public static float truckStartX = 150.0f;
        public static float truckSpeed = 0.4f;
        public static float truckMinDistance = 30.0f;
        public static float truckDistanceSpread = 30.0f;
        public static float truckHealth = 20.0f;
        public static float truckFireTime = 2.0f;
        public static float truckBurnTime = 2.0f;
        public static float truckBirthTime = 5.0f;
        public static CheckTime truckBirthCT = new CheckTime();
        public static Vector3 truckGunOffset = new Vector3(0.0f, 5.0f, 0.0f);

        //Helicopter, boss and truck bullets
        public static float enemyBulletSpeed = 0.75f;
        public static float enemyBulletRange = 250.0f;
        public static float enemyBulletDamage = 2.0f;

        //Pickups lie on the road for collectLifeTime; each kind comes at most collectsPerLevel
        //times a level, the kinds taking turns every collectBirthTime
        public static int collectsPerLevel = 2;
        public static float collectBirthTime = 6.0f;
        public static float collectLifeTime = 10.0f;
        public static CheckTime collectBirthCT = new CheckTime();
        public static int nextCollectKind = 0;
        public static float collectSpreadX = 110.0f;
        public static float collectHeight = 3.0f;
        public static Vector3 collectBBSize = new Vector3(6.0f, 6.0f, 6.0f);
        public static Vector3 collectRotIncr = new Vector3(0.0f, 0.05f, 0.0f);
        public static float maxPlayerHealth = 100.0f;
        public static float healthCollectValue = 25.0f;
        public static int splCollectValue = 5;
        public static int umbCollectValue = 3;
        public static int verySplCollectValue = 1;

        //The city: seven buildings in a row behind the road, the skylines further back
        public static Vector3 buildingBaseVector = new Vector3(-120.0f, 0.0f, -10.0f);
        public static Vector3 buildingGap = new Vector3(40.0f, 0.0f, 0.0f);
        public static Vector3 cityBackgroundPosition = new Vector3(0.0f, 0.0f, -150.0f);
        public static Vector3 secondBackgroundPosition = new Vector3(0.0f, 0.0f, -90.0f);
        public static Vector3 princessStartPosition = new Vector3(0.0f, 0.0f, 0.0f);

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
            SunburnObject[] parts = BuildingParts(building);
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

        /// <summary>
        /// The eight parts of a building, in the order Building.Type counts them.
        /// </summary>
        public static SunburnObject[] BuildingParts(Building building)
        {
            return new SunburnObject[]
                {
                    building.RealBuilding1, building.RealBuilding2, building.RealBuilding3, building.RealBuilding4,
                    building.RealBuilding5, building.RealBuilding6, building.RealBuilding7, building.RealBuilding8
                };
        }

        //Shows the object (rendered, casting shadows) or hides it, and places it
        static void Show(SunburnObject sObject, bool shown)
        {
            sObject.body.Visibility = shown ? ObjectVisibility.RenderedAndCastShadows : ObjectVisibility.None;
            sObject.UpdateWorld();
        }

        #endregion

        #region Game logic

        /// <summary>
        /// One frame of the level: on a boss level only the boss; on the others civilians,
        /// helicopters and trucks come in up to the level's counts. Enemies fly, drive and fire,
        /// their bullets hurt her, and pickups come and go on every level.
        /// </summary>
        public static void Update()
        {
            if (NoOfBossPresencePerLevel[currentLevel] == 1)
            {
                UpdateTheBoss();
            }
            else
            {
                GenerateCivilians();
                GenerateHelicopters();
                GenerateTrucks();
            }
            UpdateHelicopters();
            UpdateTrucks();
            for (int i = 0; i < BossHeli.ammoBullets.Count; i++)
            {
                MoveEnemyBullet(BossHeli.ammoBullets[i]);
            }
            GenerateCollectObjects();
            UpdateCollectObjects();
        }

        #region Civilians

        public static void GenerateCivilians()
        {
            for (int i = 0; i < lstCivilians.Count; i++)
            {
                // The resets leave unborn civilians where they stood, and a shot hits any
                // civilian with health left, seen or not; so they wait out of reach.
                if (!lstCivilians[i].HasTookBirth)
                {
                    lstCivilians[i].civilBody.position = civilianParkingPosition;
                    if (lstCivilians[i].bomb.body.Visibility != ObjectVisibility.None)
                    {
                        Show(lstCivilians[i].bomb, false);
                    }
                }
            }

            if (NoOfCiviliansGenerated < NoOfCiviliansPerLevel[currentLevel] && civilianBirthCT.CheckTimeCounter(civilianBirthTime))
            {
                for (int i = 0; i < lstCivilians.Count; i++)
                {
                    if (!lstCivilians[i].HasTookBirth)
                    {
                        PlaceACivilian(lstCivilians[i]);
                        NoOfCiviliansGenerated++;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stands the civilian on the roof of a building picked at random, idle and whole.
        /// </summary>
        public static void PlaceACivilian(Civilian civilian)
        {
            civilian.HasTookBirth = true;
            civilian.HasDied = false;
            civilian.Health = civilianHealth;
            civilian.state = CivilianState.Idle;
            civilian.IdleToThrowNumber = 0;
            civilian.ThrowToIdleNumber = 0;
            civilian.deathCT.timeFlagStart = false;
            civilian.civilBody.position = ReturnTheBuildingTopWithOffset();
            civilian.civilBody.rotation = Vector3.Zero;
            Show(civilian.civilBody, true);
        }

        #endregion

        #region Helicopters and the boss

        public static void GenerateHelicopters()
        {
            if (NoofHelisGenerated < NoOfHelicoptersPerLevel[currentLevel] && heliBirthCT.CheckTimeCounter(heliBirthTime))
            {
                for (int i = 0; i < lstHelis.Count; i++)
                {
                    if (!lstHelis[i].IsAlive)
                    {
                        lstHelis[i].startPosition = PatrolStart();
                        lstHelis[i].targetPosition = new Vector3(-lstHelis[i].startPosition.X, lstHelis[i].startPosition.Y, 0.0f);
                        lstHelis[i].forwardDirection = Vector3.Normalize(lstHelis[i].targetPosition - lstHelis[i].startPosition);
                        lstHelis[i].reverseDirection = -lstHelis[i].forwardDirection;
                        lstHelis[i].hCop.position = lstHelis[i].startPosition;
                        lstHelis[i].hCop.rotation = new Vector3(0.0f, 1.57f * lstHelis[i].forwardDirection.X, 0.0f);
                        lstHelis[i].IsItMovingForward = true;
                        lstHelis[i].Fuel = heliFuelPerLeg;
                        lstHelis[i].Health = heliHealth;
                        lstHelis[i].Ammunition = heliAmmunition;
                        lstHelis[i].CanFireBullet = false;
                        lstHelis[i].ammoCT.timeFlagStart = false;
                        lstHelis[i].IsItCollapsing = false;
                        lstHelis[i].IsAlive = true;
                        Show(lstHelis[i].hCop, true);
                        Show(lstHelis[i].topPropeller, true);
                        Show(lstHelis[i].frontPropeller, true);
                        NoofHelisGenerated++;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Patrols, fires at her on its timer, and once shot falls spinning and burning to the
        /// ground, where it is hidden and counted.
        /// </summary>
        public static void UpdateHelicopters()
        {
            for (int i = 0; i < lstHelis.Count; i++)
            {
                HeliCop heli = lstHelis[i];
                if (heli.IsAlive)
                {
                    if (heli.IsItCollapsing)
                    {
                        if (Fall(heli.hCop, heli.fireEff, heli.randomCollapseRot, heli.heliRot))
                        {
                            heli.IsAlive = false;
                            heli.IsItCollapsing = false;
                            Show(heli.hCop, false);
                            Show(heli.topPropeller, false);
                            Show(heli.frontPropeller, false);
                            Show(heli.fireEff, false);
                            NoOfHelisShot++;
                        }
                    }
                    else
                    {
                        if (heli.IsItMovingForward)
                            heli.hCop.position += heli.forwardDirection * PatrolStep(heli.startPosition, heli.targetPosition);
                        else
                            heli.hCop.position += heli.reverseDirection * PatrolStep(heli.startPosition, heli.targetPosition);
                        heli.Fuel--;
                        if (heli.Fuel <= 0)
                        {
                            heli.IsItMovingForward = !heli.IsItMovingForward;
                            heli.hCop.rotation = -heli.hCop.rotation;
                            heli.Fuel = heliFuelPerLeg;
                        }

                        if (heli.ammoCT.CheckTimeCounter(heliFireTime))
                        {
                            heli.CanFireBullet = true;
                        }
                        if (heli.CanFireBullet && heli.Ammunition > 0 && FireAtThePrincess(heli.ammoBullets[0], heli.hCop.position))
                        {
                            heli.Ammunition--;
                            heli.CanFireBullet = false;
                        }
                        heli.hCop.UpdateWorld();
                    }
                    SpinTheRotors(heli.hCop, heli.topPropeller, heli.frontPropeller, heli.frontPropOffset, heli.topPropRotSpeed, heli.frontPropRotSpeed);
                }
                MoveEnemyBullet(heli.ammoBullets[0]);
            }
        }

        /// <summary>
        /// Sends the boss in once per boss level, then flies it like a helicopter, fires a bullet
        /// every bossFireTime and raises its shields on SuperProtectionCounter. Shot down, it falls
        /// and hides, which ends the level.
        /// </summary>
        public static void UpdateTheBoss()
        {
            BossHeliCop boss = BossHeli;
            if (BossGeneratedForLevel != currentLevel)
            {
                BossGeneratedForLevel = currentLevel;
                boss.startPosition = PatrolStart();
                boss.targetPosition = new Vector3(-boss.startPosition.X, boss.startPosition.Y, 0.0f);
                boss.forwardDirection = Vector3.Normalize(boss.targetPosition - boss.startPosition);
                boss.reverseDirection = -boss.forwardDirection;
                boss.hCop.position = boss.startPosition;
                boss.hCop.rotation = new Vector3(0.0f, 1.57f * boss.forwardDirection.X, 0.0f);
                boss.IsItMovingForward = true;
                boss.Fuel = heliFuelPerLeg;
                boss.Health = bossHealth;
                boss.ammoCT.timeFlagStart = false;
                boss.IsSuperProtectionOn = false;
                boss.SuperProtectionCounter = 0;
                boss.IsItCollapsing = false;
                boss.IsAlive = true;
                Show(boss.hCop, true);
                Show(boss.topPropeller, true);
                Show(boss.frontPropeller, true);
            }
            if (!boss.IsAlive)
                return;

            if (boss.IsItCollapsing)
            {
                boss.IsSuperProtectionOn = false;
                Show(boss.protectEff1, false);
                Show(boss.protectEff2, false);
                if (Fall(boss.hCop, boss.fireEff, boss.randomCollapseRot, boss.heliRot))
                {
                    boss.IsAlive = false;
                    boss.IsItCollapsing = false;
                    Show(boss.hCop, false);
                    Show(boss.topPropeller, false);
                    Show(boss.frontPropeller, false);
                    Show(boss.fireEff, false);
                    return;
                }
            }
            else
            {
                if (boss.IsItMovingForward)
                    boss.hCop.position += boss.forwardDirection * PatrolStep(boss.startPosition, boss.targetPosition);
                else
                    boss.hCop.position += boss.reverseDirection * PatrolStep(boss.startPosition, boss.targetPosition);
                boss.Fuel--;
                if (boss.Fuel <= 0)
                {
                    boss.IsItMovingForward = !boss.IsItMovingForward;
                    boss.hCop.rotation = -boss.hCop.rotation;
                    boss.Fuel = heliFuelPerLeg;
                }

                if (boss.ammoCT.CheckTimeCounter(bossFireTime))
                {
                    for (int i = 0; i < boss.ammoBullets.Count; i++)
                    {
                        if (FireAtThePrincess(boss.ammoBullets[i], boss.hCop.position))
                            break;
                    }
                }

                boss.SuperProtectionCounter++;
                if (boss.SuperProtectionCounter >= (boss.IsSuperProtectionOn ? bossProtectionOnFrames : bossProtectionOffFrames))
                {
                    boss.IsSuperProtectionOn = !boss.IsSuperProtectionOn;
                    boss.SuperProtectionCounter = 0;
                }
                boss.protectEff1.position = boss.hCop.position;
                boss.protectEff2.position = boss.hCop.position;
                boss.protectEff1.rotation += boss.topPropRotSpeed;
                boss.protectEff2.rotation -= boss.topPropRotSpeed;
                Show(boss.protectEff1, boss.IsSuperProtectionOn);
                Show(boss.protectEff2, boss.IsSuperProtectionOn);
                boss.hCop.UpdateWorld();
            }
            SpinTheRotors(boss.hCop, boss.topPropeller, boss.frontPropeller, boss.frontPropOffset, boss.topPropRotSpeed, boss.frontPropRotSpeed);
        }

        //One end of a patrol line, on the left or the right, at a height picked at random
        static Vector3 PatrolStart()
        {
            float side = RandomVarClass.GetRandomInt(0, 2) == 0 ? -1.0f : 1.0f;
            return new Vector3(side * heliPatrolX, heliMinHeight + RandomVarClass.GetRandomFloat() * heliHeightSpread, 0.0f);
        }

        //How far a helicopter flies in a frame: a whole patrol line takes heliFuelPerLeg frames
        static float PatrolStep(Vector3 startPosition, Vector3 targetPosition)
        {
            return Vector3.Distance(startPosition, targetPosition) / heliFuelPerLeg;
        }

        /// <summary>
        /// One frame of a shot-down helicopter: it drops, spins one way or the other as
        /// randomCollapseRot says, and burns. True once it has reached the ground.
        /// </summary>
        static bool Fall(SunburnObject hCop, SunburnObject fireEff, int randomCollapseRot, Vector3 heliRot)
        {
            hCop.position -= heliFallSpeed;
            hCop.rotation += randomCollapseRot == 0 ? heliRot : -heliRot;
            hCop.UpdateWorld();
            fireEff.position = hCop.position;
            Show(fireEff, true);
            return hCop.position.Y <= 0.0f;
        }

        static void SpinTheRotors(SunburnObject hCop, SunburnObject topPropeller, SunburnObject frontPropeller, Vector3 frontPropOffset, Vector3 topPropRotSpeed, Vector3 frontPropRotSpeed)
        {
            topPropeller.position = hCop.position;
            topPropeller.rotation += topPropRotSpeed;
            topPropeller.UpdateWorld();
            frontPropeller.position = hCop.position + Vector3.Transform(frontPropOffset, Matrix.CreateRotationY(hCop.rotation.Y));
            frontPropeller.rotation += frontPropRotSpeed;
            frontPropeller.UpdateWorld();
        }

        #endregion

        #region Trucks

        public static void GenerateTrucks()
        {
            if (NoofTrucksGenerated < NoOfTrucksPerLevel[currentLevel] && truckBirthCT.CheckTimeCounter(truckBirthTime))
            {
                for (int i = 0; i < lstTrucks.Count; i++)
                {
                    Truck truck = lstTrucks[i];
                    if (!truck.IsAlive)
                    {
                        truck.IsStartedFromLeft = RandomVarClass.GetRandomInt(0, 2) == 0;
                        truck.realTruck.position = new Vector3(truck.IsStartedFromLeft ? -truckStartX : truckStartX, 0.0f, 0.0f);
                        truck.realTruck.rotation = new Vector3(0.0f, truck.IsStartedFromLeft ? 1.57f : -1.57f, 0.0f);
                        truck.distanceFromPrincess = truckMinDistance + RandomVarClass.GetRandomFloat() * truckDistanceSpread;
                        truck.Health = truckHealth;
                        truck.IsItBurning = false;
                        truck.IsReachedNearPrincess = false;
                        truck.FireCT.timeFlagStart = false;
                        truck.IsAlive = true;
                        Show(truck.realTruck, true);
                        NoofTrucksGenerated++;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A truck drives up to distanceFromPrincess short of her, on the side it came from, and
        /// fires every truckFireTime once there. Shot, it burns for truckBurnTime (FireCT restarts
        /// when it catches fire), then is hidden and counted.
        /// </summary>
        public static void UpdateTrucks()
        {
            for (int i = 0; i < lstTrucks.Count; i++)
            {
                Truck truck = lstTrucks[i];
                if (truck.IsAlive)
                {
                    if (truck.IsItBurning)
                    {
                        truck.fireEffect.position = truck.realTruck.position;
                        Show(truck.fireEffect, true);
                        if (truck.FireCT.CheckTimeCounter(truckBurnTime))
                        {
                            truck.IsAlive = false;
                            truck.IsItBurning = false;
                            Show(truck.realTruck, false);
                            Show(truck.fireEffect, false);
                            NoofTrucksShot++;
                        }
                    }
                    else
                    {
                        truck.mainPrincessTargetPosition = new Vector3(MainPrincess.body.position.X + (truck.IsStartedFromLeft ? -truck.distanceFromPrincess : truck.distanceFromPrincess), 0.0f, 0.0f);
                        float toGo = truck.mainPrincessTargetPosition.X - truck.realTruck.position.X;
                        truck.IsReachedNearPrincess = Math.Abs(toGo) <= truckSpeed;
                        if (!truck.IsReachedNearPrincess)
                        {
                            truck.realTruck.position += new Vector3(Math.Sign(toGo) * truckSpeed, 0.0f, 0.0f);
                        }
                        else if (truck.FireCT.CheckTimeCounter(truckFireTime))
                        {
                            FireAtThePrincess(truck.truckBullets[0], truck.realTruck.position + truckGunOffset);
                        }
                        truck.realTruck.UpdateWorld();
                    }
                }
                MoveEnemyBullet(truck.truckBullets[0]);
            }
        }

        #endregion

        #region Enemy bullets

        /// <summary>
        /// Fires the bullet from a point at her chest, if it is not already in flight. True when
        /// it fired.
        /// </summary>
        public static bool FireAtThePrincess(Bullet bullet, Vector3 from)
        {
            if (bullet.bulletBody.body.Visibility != ObjectVisibility.None)
                return false;
            bullet.startPos = from;
            bullet.bulletBody.position = from;
            bullet.bulletRay.Direction = Vector3.Normalize(MainPrincess.body.position + bulletDestinationOffset - from);
            bullet.IsActive = true;
            Show(bullet.bulletBody, true);
            return true;
        }

        /// <summary>
        /// A bullet that reaches her costs enemyBulletDamage health and rumbles the pad as a rock
        /// does; one that flies enemyBulletRange without hitting is hidden.
        /// </summary>
        public static void MoveEnemyBullet(Bullet bullet)
        {
            if (bullet.bulletBody.body.Visibility == ObjectVisibility.None)
                return;
            bullet.bulletBody.position += bullet.bulletRay.Direction * enemyBulletSpeed;
            if (bullet.bulletBody.GetTheCurrentBB().Intersects(MainPrincess.body.BoundingBox))
            {
                PlayerHealth -= enemyBulletDamage;
                Engine.LeftMotorVal = .15f;
                Engine.RightMotorVal = .15f;
                Engine.GameSound.SoundName = PrincessCrySounds[RandomVarClass.GetRandomInt(0, 4)];
                Engine.GameSound.PlaySound();
                bullet.bulletBody.body.Visibility = ObjectVisibility.None;
            }
            if (Vector3.Distance(bullet.startPos, bullet.bulletBody.position) > enemyBulletRange)
            {
                bullet.bulletBody.body.Visibility = ObjectVisibility.None;
            }
            if (bullet.bulletBody.body.Visibility == ObjectVisibility.None)
                bullet.IsActive = false;
            bullet.bulletBody.UpdateWorld();
        }

        #endregion

        #region Pickups

        /// <summary>
        /// Every collectBirthTime the next kind in turn (health, special, umbrella, very special)
        /// is laid on the road at random, unless it is already there or has come collectsPerLevel
        /// times this level.
        /// </summary>
        public static void GenerateCollectObjects()
        {
            if (!collectBirthCT.CheckTimeCounter(collectBirthTime))
                return;
            nextCollectKind = (nextCollectKind + 1) % 4;
            switch (nextCollectKind)
            {
                case 0:
                    if (NoOfHealthCollectsGenerated < collectsPerLevel && PlaceACollectObject(HealthCollect))
                        NoOfHealthCollectsGenerated++;
                    break;
                case 1:
                    if (NoOfSplBulletsGenerated < collectsPerLevel && PlaceACollectObject(SplBulletCollect))
                        NoOfSplBulletsGenerated++;
                    break;
                case 2:
                    if (NoOfUmbBulletsGenerated < collectsPerLevel && PlaceACollectObject(UmbBulletCollect))
                        NoOfUmbBulletsGenerated++;
                    break;
                case 3:
                    if (NoOfVerySplBulletsGenerated < collectsPerLevel && PlaceACollectObject(VerySplBulletCollect))
                        NoOfVerySplBulletsGenerated++;
                    break;
            }
        }

        static bool PlaceACollectObject(CollectObject collect)
        {
            if (collect.collectItem.body.Visibility != ObjectVisibility.None)
                return false;
            collect.collectItem.position = new Vector3((RandomVarClass.GetRandomFloat() * 2.0f - 1.0f) * collectSpreadX, collectHeight, 0.0f);
            collect.coolectCT.timeFlagStart = false;
            Show(collect.collectItem, true);
            return true;
        }

        /// <summary>
        /// Taking a pickup (touching it) raises her health, up to maxPlayerHealth, or the ammo
        /// of its kind. Once she has fallen she takes nothing.
        /// </summary>
        public static void UpdateCollectObjects()
        {
            if (PlayerHealth <= 0)
                return;
            if (TakeACollectObject(HealthCollect))
                PlayerHealth = Math.Min(PlayerHealth + healthCollectValue, maxPlayerHealth);
            if (TakeACollectObject(SplBulletCollect))
                NoOfSplBullets += splCollectValue;
            if (TakeACollectObject(UmbBulletCollect))
                NoOfUmbSplBullets += umbCollectValue;
            if (TakeACollectObject(VerySplBulletCollect))
                NoOfVerySplBullets += verySplCollectValue;
        }

        //A pickup on the road turns; true when she takes it. Left for collectLifeTime, it goes.
        static bool TakeACollectObject(CollectObject collect)
        {
            if (collect.collectItem.body.Visibility == ObjectVisibility.None)
                return false;
            bool taken = collect.collectItem.GetTheCurrentBB().Intersects(MainPrincess.body.BoundingBox);
            collect.collectItem.rotation += collectRotIncr;
            Show(collect.collectItem, !taken && !collect.coolectCT.CheckTimeCounter(collectLifeTime));
            return taken;
        }

        #endregion

        #region Placing the scene

        /// <summary>
        /// Sets the scene for a new game: every pooled object the loaders left on show (the
        /// shots, rocks, civilians, trucks, pickups and the test bullet) is hidden and idle, and
        /// the spawn timers start afresh.
        /// </summary>
        public static void PositionAssets()
        {
            for (int i = 0; i < lstBullets.Count; i++)
            {
                lstBullets[i].IsActive = false;
                Show(lstBullets[i].bulletBody, false);
            }
            IsGunFired = false;
            IsSplBullet1Fired = false;
            IsUmbBullet1Fired = false;
            IsVerySplBulletFired = false;
            IsVerySplBulletEvenHappened = false;
            IsVerySplCameraEffectCanStart = false;
            SplBullet1.IsActive = false;
            UmbBullet1.IsActive = false;
            Show(SplBullet1.bulletBody, false);
            Show(UmbBullet1.bulletBody, false);
            for (int i = 0; i < SplBullet1.lstSubBullets.Count; i++)
            {
                Show(SplBullet1.lstSubBullets[i].bulletBody, false);
            }
            for (int i = 0; i < UmbBullet1.lstSubBullets.Count; i++)
            {
                Show(UmbBullet1.lstSubBullets[i].bulletBody, false);
            }
            Show(VerySplBullet1, false);
            Show(VerySplBullet2, false);
            VerySplBulletEffectCT.timeFlagStart = false;
            Show(bulletForTest, false);

            for (int i = 0; i < lstCivilians.Count; i++)
            {
                lstCivilians[i].HasTookBirth = false;
                lstCivilians[i].civilBody.position = civilianParkingPosition;
                Show(lstCivilians[i].civilBody, false);
                Show(lstCivilians[i].bomb, false);
            }
            for (int i = 0; i < lstTrucks.Count; i++)
            {
                lstTrucks[i].IsAlive = false;
                Show(lstTrucks[i].realTruck, false);
                Show(lstTrucks[i].fireEffect, false);
                Show(lstTrucks[i].truckBullets[0].bulletBody, false);
            }
            CollectObject[] collects = new CollectObject[] { HealthCollect, SplBulletCollect, UmbBulletCollect, VerySplBulletCollect };
            for (int i = 0; i < collects.Length; i++)
            {
                collects[i].coolectCT = new CheckTime();
                collects[i].collectItem.bbSize = collectBBSize;
                Show(collects[i].collectItem, false);
            }

            BossGeneratedForLevel = -1;
            civilianBirthCT.timeFlagStart = false;
            heliBirthCT.timeFlagStart = false;
            truckBirthCT.timeFlagStart = false;
            collectBirthCT.timeFlagStart = false;
        }

        /// <summary>
        /// Lines the buildings up behind the road, buildingGap apart, all parts hidden until
        /// PositionBuildings shows the one their Type names.
        /// </summary>
        public static void PositionBuildingFirstTime()
        {
            for (int i = 0; i < lstBuildings.Count; i++)
            {
                SunburnObject[] parts = BuildingParts(lstBuildings[i]);
                for (int j = 0; j < parts.Length; j++)
                {
                    parts[j].position = buildingBaseVector + i * buildingGap;
                    Show(parts[j], false);
                }
            }
        }

        /// <summary>
        /// Street lights in a row above the road, the grand light high over the city, and the
        /// boundary lights in two rows along the road's edges.
        /// </summary>
        public static void PositionLights()
        {
            for (int i = 0; i < lstCentralLights.Count; i++)
            {
                lstCentralLights[i].Position = new Vector3(-125.0f + 25.0f * i, 60.0f, 10.0f);
                lstCentralLights[i].Direction = new Vector3(0.0f, -1.0f, 0.0f);
                lstCentralLights[i].Intensity = 0.6f;
            }
            for (int i = 0; i < lstGrandLights.Count; i++)
            {
                lstGrandLights[i].Position = new Vector3(0.0f, 150.0f, 0.0f);
                lstGrandLights[i].Direction = new Vector3(0.0f, -1.0f, 0.0f);
                lstGrandLights[i].Intensity = 0.4f;
                lstGrandLights[i].Enabled = true;
            }
            for (int i = 0; i < lstBoundaryLights.Count; i++)
            {
                lstBoundaryLights[i].Position = new Vector3(-115.0f + 20.0f * (i / 2), 1.0f, i % 2 == 0 ? 15.0f : -10.0f);
                lstBoundaryLights[i].Direction = new Vector3(0.0f, 1.0f, 0.0f);
                lstBoundaryLights[i].Intensity = 0.3f;
            }
        }

        /// <summary>
        /// She starts each game on her feet at princessStartPosition, facing the camera, idle.
        /// </summary>
        public static void PositionAvatar()
        {
            Engine.playerPosition = princessStartPosition;
            MainPrincess.body.position = princessStartPosition;
            MainPrincess.body.Rotation = Vector3.Zero;
            MainPrincess.state = PrincessState.None;
            MainPrincess.RunToIdleCounter = 0;
            MainPrincess.IsGoneUp = false;
            IsPrincessMovingLeft = false;
            IsPrincessMovingRight = false;
            IsPrincessJumping = false;
            IsPrincessThrowing = false;
            MainPrincess.body.Update();
        }

        /// <summary>
        /// Each level the buildings take the next of their eight looks, and the skylines change:
        /// one of the two city skylines, one of the three nearer ones.
        /// </summary>
        public static void ChangeBuildingTypesNBackgrounds()
        {
            for (int i = 0; i < lstBuildings.Count; i++)
            {
                lstBuildings[i].Type = (i + currentLevel) % 8;
            }
            Show(Citybackground1, currentLevel % 2 == 0);
            Show(Citybackground2, currentLevel % 2 == 1);
            Show(Citybackground3, currentLevel % 3 == 0);
            Show(Citybackground4, currentLevel % 3 == 1);
            Show(Citybackground5, currentLevel % 3 == 2);
        }

        public static void PositionBuildings()
        {
            for (int i = 0; i < lstBuildings.Count; i++)
            {
                SunburnObject[] parts = BuildingParts(lstBuildings[i]);
                for (int j = 0; j < parts.Length; j++)
                {
                    Show(parts[j], j == lstBuildings[i].Type);
                }
            }
        }

        public static void PositionBackGroundBuildings()
        {
            Citybackground1.position = cityBackgroundPosition;
            Citybackground2.position = cityBackgroundPosition;
            Citybackground3.position = secondBackgroundPosition;
            Citybackground4.position = secondBackgroundPosition;
            Citybackground5.position = secondBackgroundPosition;
            Citybackground1.UpdateWorld();
            Citybackground2.UpdateWorld();
            Citybackground3.UpdateWorld();
            Citybackground4.UpdateWorld();
            Citybackground5.UpdateWorld();
        }

        #endregion

        #endregion
    }
}

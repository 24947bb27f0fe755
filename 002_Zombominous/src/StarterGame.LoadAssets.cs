/*
 * Loads the game's content and builds its runtime objects: shopping-screen items, the 3D scene and
 * the audio setup. LoadVariousAssets handles each prop, weapon, character and effect the same way:
 * it loads a model through Content, wraps it in a SunburnObject or AnimationGO, sets its update
 * type, visibility and World matrix, submits its scene body to sceneInterface.ObjectManager, and
 * keeps it in a SceneEnv field or list. Each pool has a fixed size: 20 bullets, 2 civilians, 20
 * zombies, 2 floor numbers and 10 traps. LoadShoppingScreenItems fills SceneEnv.lstShoppingItems,
 * and LoadAudio builds one Sound object from an XACT engine and its banks and hands it to
 * Engine.GameSound. All three append to or overwrite shared SceneEnv and game fields, so Content,
 * and for the scene sceneInterface, must be ready before they run.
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

#endregion

namespace Zombominous
{
    public partial class StarterGame : Game
    {
        /// <summary>
        /// Builds one ShoppingItem per index from 0 up to SceneEnv.NoShoppingScreensPresent and
        /// appends each to SceneEnv.lstShoppingItems. A count of zero or less adds nothing. The
        /// list is not cleared, so a second call appends a second set.
        /// </summary>
        public void LoadShoppingScreenItems()
        {


            // An index of 5 or more matches no case below, so that item is still added but holds
            // only what its constructor sets.
            for (int i = 0; i < SceneEnv.NoShoppingScreensPresent; i++)
            {
                // shoppingItem is a field that is reassigned on each pass, but each pass creates a
                // new instance, so every list entry is a separate object.
                shoppingItem = new ShoppingItem(i);

                // Shifting by one maps loop index 0 to case 1, so the cases run 1 to 5 while the
                // list stays zero-based.
                switch ((i+1))//1 - 5. 1 - Machine Gun, 2 - Health, 3 - Zombie Traps, 4 - PowerBat, 5 - Shield
                {
                    case 1:// Machine Gun
                        shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/machine_gun screen");
                        // Of the five items, only the machine gun starts with IsBought false, and
                        // its base price of 5000 is far above its ammo price of 50.
                        shoppingItem.IsBought = false;
                        shoppingItem.BasePrice = 5000.0f;
                        shoppingItem.AmmoPrice = 50.0f;
                        shoppingItem.position = new Vector2(0, 0);
                        break;

                    case 2:// Health
                        shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/health_screen");
                        shoppingItem.IsBought = true;
                        shoppingItem.BasePrice = 50.0f;
                        shoppingItem.AmmoPrice = 50.0f;
                        // Screens are laid out in a row along x, 1280 units apart, so the item for
                        // case k sits at (k-1)*1280; for example, the Zombie Traps item is at x =
                        // 2560.
                        shoppingItem.position = new Vector2(1 * (1280), 0);
                        break;

                    case 3:// Zombie Traps
                        shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/z-bombs_screen");
                        shoppingItem.IsBought = true;
                        shoppingItem.BasePrice = 100.0f;
                        shoppingItem.AmmoPrice = 100.0f;
                        shoppingItem.position = new Vector2(2 * (1280), 0);
                        break;

                    case 4:// PowerBat
                        shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/powerbat_g");
                        shoppingItem.IsBought = true;
                        shoppingItem.BasePrice = 50.0f;
                        shoppingItem.AmmoPrice = 50.0f;
                        shoppingItem.position = new Vector2(3 * (1280), 0);
                        break;

                    case 5:// Shield
                        shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/civilian_shield_screen");
                        shoppingItem.IsBought = true;
                        shoppingItem.BasePrice = 500.0f;
                        shoppingItem.AmmoPrice = 500.0f;
                        shoppingItem.position = new Vector2(4 * (1280), 0);
                        break;
                }
                SceneEnv.lstShoppingItems.Add(shoppingItem);
            }
        }

        /// <summary>
        /// Builds the whole 3D scene in one pass. Most objects are placed at the origin with an
        /// identity World and are submitted at once, so they exist in the object manager before any
        /// later code moves them. sceneInterface must be set before this runs, because every block
        /// submits to its ObjectManager.
        /// </summary>
        private void LoadVariousAssets()
        {
            //Load Scene environment's Base Ground.
            Model gameBaseGroundModel = Content.Load<Model>("Models/Surroundings/surround_envi_5");

            // Game base ground model - Adding Data to the Base ground SunburnObject
            SceneEnv.gameBaseGround = new SunburnObject(gameBaseGroundModel);
            SceneEnv.gameBaseGround.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.gameBaseGround.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            // Scale 1, rotation 0 and translation zero multiply to the identity matrix, so the
            // ground sits at the model's own origin and size.
            SceneEnv.gameBaseGround.body.World = Matrix.CreateScale(1f) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) *  Matrix.CreateTranslation(new Vector3(0, 0, 0)) * Matrix.CreateScale(1);
            sceneInterface.ObjectManager.Submit(SceneEnv.gameBaseGround.body);

            // Game base ground model - Created and submitted to the sceneInterface.

            // Load Scene Environment's First Building Model
            Model firstBuilding = Content.Load<Model>("Models/Building/building_10floors_v003");

            // Adding Data to the First Building SunBurnObject
            SceneEnv.FirstBuilding = new SunburnObject(firstBuilding);
            // unitScale is the identity matrix, so multiplying it into the World matrices below
            // leaves them unchanged.
            Matrix unitScale = Matrix.CreateScale(1f);
            SceneEnv.FirstBuilding.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.FirstBuilding.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.FirstBuilding.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;
            sceneInterface.ObjectManager.Submit(SceneEnv.FirstBuilding.body);


            // Load Scene Environment's SecondBuilding
            Model secondBuilding = Content.Load<Model>("Models/Building/building_10floors_v003");

            // Adding data  to the Second Building SunBurnObject
            SceneEnv.SecondBuilding = new SunburnObject(secondBuilding);
            SceneEnv.SecondBuilding.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.SecondBuilding.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            // This World is identical to the first building's, so both buildings start in the same
            // place.
            SceneEnv.SecondBuilding.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;

            //Submitting building to the scene interface.
            sceneInterface.ObjectManager.Submit(SceneEnv.SecondBuilding.body);

            #region Setting up Aiming Model View

            Model aimForFPS = Content.Load<Model>("Models/Aim/aa_aim_model_v003");

            SceneEnv.AimForFPS = new SunburnObject(aimForFPS);
            SceneEnv.AimForFPS.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.AimForFPS.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            // Scales the aim model by 5 and moves it to (200, 3.5, -200). ToRadians reads 3.14f as
            // degrees, so the Y rotation is about 0.0548 radians.
            SceneEnv.AimForFPS.body.World = Matrix.CreateScale(5) * Matrix.CreateRotationY(MathHelper.ToRadians(3.14f)) * Matrix.CreateTranslation(new Vector3(200, 3.5f, -200)) * unitScale;
            // Of the objects set up here, only the aim object sets inverseWorld.
            SceneEnv.AimForFPS.inverseWorld = true;

            sceneInterface.ObjectManager.Submit(SceneEnv.AimForFPS.body);

            #endregion

            #region Loading Player Gun Model Stuff
            // ### Sets up player fire ####
            // #################################################

            gunPistolModel = Content.Load<Model>("Models/AvatarProps/aa_mashinegun3_zoomin_v002");
            // These models are kept in game fields, not wrapped in scene objects here, so other
            // code can build objects from them later.
            gunPistolModelNoZoom = Content.Load<Model>("Models/AvatarProps/mechine_gun1");
            aimSpecialFPS = Content.Load<Model>("Models/AimFPS/aa_aim_model_v003");

            baseBallBatModel = Content.Load<Model>("Models/AvatarProps/baseball_bat_model");

            Model bulletModel = Content.Load<Model>("Models/Bullets/bullet");

            // pistolGun holds both the gun's scene object and its bullet pool in lstBullets, which
            // the loop below fills.
            SceneEnv.pistolGun = new PlayerGun();
            SceneEnv.pistolGun.gun = new SunburnObject(gunPistolModel);
            SceneEnv.pistolGun.gun.body.UpdateType = UpdateType.Dynamic;// What makes machine gun appear
            SceneEnv.pistolGun.gun.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.pistolGun.gun.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;

            // The bat is built from baseBallBatModel and is not submitted to the scene here.
            SceneEnv.baseBallBat = new PlayerGun();
            // The bat reuses the PlayerGun type, so it has its own gun field and bullet list, but
            // no bullets are added to it here.
            SceneEnv.baseBallBat.gun = new SunburnObject(baseBallBatModel);
            SceneEnv.baseBallBat.gun.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.baseBallBat.gun.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.baseBallBat.gun.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;

            // Pre-builds a pool of 20 bullets. Each one gets its own SunburnObject over the shared
            // bulletModel, a 2x2x2 bbSize, and a submitted, visible body at the origin.
            for (int i = 0; i < 20; i++)
            {
                Bullet sampleBullet = new Bullet();

                sampleBullet.bulletBody = new SunburnObject(bulletModel);
                sampleBullet.bulletBody.body.UpdateType = UpdateType.Dynamic;
                sampleBullet.bulletBody.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBullet.bulletBody.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;
                sampleBullet.bulletBody.bbSize = new Vector3(2, 2, 2);
                sceneInterface.ObjectManager.Submit(sampleBullet.bulletBody.body);
                SceneEnv.pistolGun.lstBullets.Add(sampleBullet);
            }
            // Submit pistol gun to the scene interface.
            sceneInterface.ObjectManager.Submit(SceneEnv.pistolGun.gun.body);
            #endregion

            // ##########################################################
            // ----------------------------------------------------------


            // ## Load civling character ##
            // #############################################################

            SgMotion.SkinnedModel civilianCharacterSkinnedModel = Content.Load<SgMotion.SkinnedModel>("Models/Civilian/worker_animations_v001");
            // Civilian shield model
            Model civilianShieldModel = Content.Load<Model>("Models/ZShieldModel/zombie_thorns_model2");

            // For Loop : Creating a number of civilians
            for (int i = 0; i < 2; i++)
            {
                // Two civilians are placed 5 units apart on z starting at (10, 0, 0), so civilian
                // 0 is at (10, 0, 0) and civilian 1 is at (10, 0, 5).
                Civilian sampleCivilian = new Civilian();
                sampleCivilian.body = new AnimationGO(civilianCharacterSkinnedModel);
                sampleCivilian.body.scale = new Vector3(0.15f, 0.13f, 0.15f);
                sampleCivilian.body.position = new Vector3(10, 0, 0) + (i * new Vector3(0, 0, 5));
                // The scene object is submitted before its World is set, and the World assignment
                // a few lines down still reaches the submitted object, because both refer to the
                // same AnimationSceneObject.
                sceneInterface.ObjectManager.Submit(sampleCivilian.body.AnimationSceneObject);
                sampleCivilian.body.BoundingBoxSize = new Vector3(2, 12, 2);
                // World is composed as rotation X, then Y, then Z, then non-uniform scale, then
                // translation, so the model is rotated and scaled about its own origin before
                // being moved to position.
                sampleCivilian.body.AnimationSceneObject.World = Matrix.CreateRotationX(sampleCivilian.body.Rotation.X) * Matrix.CreateRotationY(sampleCivilian.body.Rotation.Y) * Matrix.CreateRotationZ(sampleCivilian.body.Rotation.Z) * Matrix.CreateScale(sampleCivilian.body.scale) * Matrix.CreateTranslation(sampleCivilian.body.position);
                sampleCivilian.body.AnimationSceneObject.Visibility = ObjectVisibility.RenderedAndCastShadows;
                // Changing civilian state to idle
                sampleCivilian.state = CivilianState.Idle;

                // Each civilian gets its own shield object, built from the same thorns model the
                // zombie shields use, with a separate vector scale of (0.35, 0.4, 0.35).
                sampleCivilian.CShieldObject = new SunburnObject(civilianShieldModel);
                sampleCivilian.CShieldObject.body.UpdateType = UpdateType.Dynamic;
                sampleCivilian.CShieldObject.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleCivilian.CShieldObject.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                sampleCivilian.CShieldObject.IsScaleAVector = true;
                sampleCivilian.CShieldObject.scales = new Vector3(0.35f, 0.4f, 0.35f);

                sceneInterface.ObjectManager.Submit(sampleCivilian.CShieldObject.body);

                // Add the instance to a list of civilians.
                SceneEnv.lstCivilians.Add(sampleCivilian);
            }

            // Load Zombie Character

            SgMotion.SkinnedModel zombieCharacterSkinnedModel = Content.Load<SgMotion.SkinnedModel>("Models/Zombie/zombie_worker_animations_v001");
            // Zombie Rotation models
            Model zombieRotModel1 = Content.Load<Model>("Models/ZRotEffModel/electric_multy_effect_random");
            // Two of the three rotation-effect models share a file name but are loaded from
            // different folders, so they are separate assets.
            Model zombieRotModel2 = Content.Load<Model>("Models/ZRotEffModel1/electric_multy_effect_random");
            Model zombieRotModel3 = Content.Load<Model>("Models/ZRotEffModel2/electric_effect1");

            // Zombie shield model
            Model zombieShieldModel = Content.Load<Model>("Models/ZShieldModel/zombie_thorns_model2");

            // For Loop : Creating a number of zombies
            for (int i = 0; i < 20; i++)
            {
                // Twenty zombies are lined up 5 units apart on z from (-100, 0, 0), so zombie 19
                // ends at (-100, 0, 95).
                Zombie sampleZombie = new Zombie();
                sampleZombie.body = new AnimationGO(zombieCharacterSkinnedModel);
                sampleZombie.body.scale = new Vector3(0.75f, 0.66f, 0.75f);
                sampleZombie.body.position = new Vector3(-100, 0, 0) + (i * new Vector3(0, 0, 5));
                sceneInterface.ObjectManager.Submit(sampleZombie.body.AnimationSceneObject);
                sampleZombie.body.BoundingBoxSize = new Vector3(2, 12, 2);
                sampleZombie.body.AnimationSceneObject.World = Matrix.CreateRotationX(sampleZombie.body.Rotation.X) * Matrix.CreateRotationY(sampleZombie.body.Rotation.Y) * Matrix.CreateRotationZ(sampleZombie.body.Rotation.Z) * Matrix.CreateScale(sampleZombie.body.scale) * Matrix.CreateTranslation(sampleZombie.body.position);
                // Zombie bodies start hidden with ZombieState.None, while their rotation and
                // shield objects below are submitted as visible.
                sampleZombie.body.AnimationSceneObject.Visibility = ObjectVisibility.None;
                // zombieIndexNum equals the zombie's position in lstZombies only if that list is
                // empty when this loop starts.
                sampleZombie.zombieIndexNum = i;
                sampleZombie.body.bbSize = new Vector3(2, 2, 2);
                sampleZombie.state = ZombieState.None;

                // The if/else below picks model 1 for 0, model 2 for 1, and model 3 for any other
                // value the call returns.
                randomZombieRotModSelect = RandomVarClass.GetRandomInt(0, 3);

                // Creating Zombie's rotation object from one of 3 different models.
                if (randomZombieRotModSelect == 0)
                {
                    sampleZombie.ZRotObject = new SunburnObject(zombieRotModel1);
                }
                else if (randomZombieRotModSelect == 1)
                {
                    sampleZombie.ZRotObject = new SunburnObject(zombieRotModel2);
                }
                else
                {
                    sampleZombie.ZRotObject = new SunburnObject(zombieRotModel3);
                }
                // All three choices get the same setup: a dynamic, visible body at the origin with
                // a vector scale of 0.5 on every axis.
                sampleZombie.ZRotObject.body.UpdateType = UpdateType.Dynamic;
                sampleZombie.ZRotObject.body.Visibility = ObjectVisibility.RenderedAndCastShadows ;
                sampleZombie.ZRotObject.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                sampleZombie.ZRotObject.IsScaleAVector = true;
                sampleZombie.ZRotObject.scales = new Vector3(0.5f, 0.5f, 0.5f);
                sceneInterface.ObjectManager.Submit(sampleZombie.ZRotObject.body);

                // Creating Zombies shield object
                sampleZombie.ZShieldObject = new SunburnObject(zombieShieldModel);
                // The zombie shield uses a slightly smaller vector scale, (0.3, 0.38, 0.3), than
                // the civilian shield's (0.35, 0.4, 0.35).
                sampleZombie.ZShieldObject.body.UpdateType = UpdateType.Dynamic;
                sampleZombie.ZShieldObject.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleZombie.ZShieldObject.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0));
                sampleZombie.ZShieldObject.IsScaleAVector = true;
                sampleZombie.ZShieldObject.scales = new Vector3(0.3f, 0.38f, 0.3f);
                sceneInterface.ObjectManager.Submit(sampleZombie.ZShieldObject.body);
                // Add the instance to a list of zombies.
                SceneEnv.lstZombies.Add(sampleZombie);
            }


            // Loads the skybox.
            Model skyboxModel = Content.Load<Model>("Models/SkyBox/skycube");
            // The skybox needs its own effect and cube texture in addition to the model. It is
            // kept in the skybox field instead of being submitted to the object manager.
            Effect skyboxEffect = Content.Load<Effect>("Models/SkyBox/Skybox");
            TextureCube skyboxTexture = Content.Load<TextureCube>("Models/SkyBox/zs_skybox_v010");
            //Create the skybox by calling the constructor.
            skybox = new SkyBox(skyboxModel, skyboxEffect, skyboxTexture, new Vector3(0, -5, 0)) { Size = 2000 };

            // Load game crane from the middle of the scene

            Model middleCrane = Content.Load<Model>("Models/Crane/crane_model_2");
            // The crane's vector scale of (1, 1.15, 1) stretches it 15% taller on y and leaves its
            // width and depth unchanged.
            SceneEnv.middleCrane = new SunburnObject(middleCrane);
            SceneEnv.middleCrane.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.middleCrane.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.middleCrane.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;
            SceneEnv.middleCrane.scales = new Vector3(1, 1.15f, 1);
            SceneEnv.middleCrane.IsScaleAVector = true;
            sceneInterface.ObjectManager.Submit(SceneEnv.middleCrane.body);

            // A and B Blocks for the crane to carry 
            Model blockA = Content.Load<Model>("Models/BlocksAB/A_block");
            // Blocks A and B are set up like the buildings: a dynamic, visible body with an
            // identity World at the origin, stored in SceneEnv.
            SceneEnv.blockA = new SunburnObject(blockA);
            SceneEnv.blockA.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.blockA.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.blockA.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;
            sceneInterface.ObjectManager.Submit(SceneEnv.blockA.body);

            Model blockB = Content.Load<Model>("Models/BlocksAB/B_block");
            SceneEnv.blockB = new SunburnObject(blockB);
            SceneEnv.blockB.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.blockB.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.blockB.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;
            sceneInterface.ObjectManager.Submit(SceneEnv.blockB.body);


            // Loading floor numbers
            Model floorNumPlane = Content.Load<Model>("Models/FloorNums/floor_num_model1");

            // For Loop : Creating floor number objects
            for (int i = 0; i < 2; i++)
            {
                // sampleFNum is a field reused across both passes. Each pass assigns a new
                // SunburnObject, so both list entries are distinct.
                sampleFNum = new SunburnObject(floorNumPlane);
                sampleFNum.body.UpdateType = UpdateType.Dynamic;
                sampleFNum.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleFNum.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;
                sceneInterface.ObjectManager.Submit(sampleFNum.body);
                SceneEnv.lstFloorNumbers.Add(sampleFNum);// Floor Number added
            }



            // One model is shared by all ten trap instances built below.
            Model zTrap1Model = Content.Load<Model>("Models/ZombieTrap/hand_granade1");
            // For Loop : Creating zombie traps
            for (int i = 0; i < 10; i++)
            {
                // There are ten traps, created and submitted up front. They are stored in
                // lstZombieTraps in creation order, hidden, which marks a trap free to be placed.
                zTrap1 = new ZombieTrap(zTrap1Model);
                zTrap1.zTrap.body.UpdateType = UpdateType.Dynamic;
                zTrap1.zTrap.body.Visibility = ObjectVisibility.None;
                zTrap1.zTrap.body.World = Matrix.CreateScale(1) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 0, 0)) * unitScale;
                sceneInterface.ObjectManager.Submit(zTrap1.zTrap.body);
                // Each trap gets its own CheckTime instance, so trap timers do not share state.
                zTrap1.localCheckTime = new CheckTime();
                // The trap's scale is set to 1.5 after its World has already been built from scale
                // 1.
                zTrap1.zTrap.scale = 1.5f;
                SceneEnv.lstZombieTraps.Add(zTrap1);
            }

            // Loading bullet for test
            Model bulletForTestModel = Content.Load<Model>("Models/Aim/aa_aim_model_v003");
            // This object is built from the same aim model asset used for AimForFPS, so
            // ContentManager returns the cached Model.
            SceneEnv.bulletForTest = new SunburnObject(bulletForTestModel);
            SceneEnv.bulletForTest.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.bulletForTest.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.bulletForTest.scale = 6.0f;
            // The scale of 6 and position (0, 3, -3) set here are separate from the World below,
            // which is built from the literal scale 4 and translation (0, 3, 3).
            SceneEnv.bulletForTest.position = new Vector3(0, 3, -3);
            // unitScale.M11 is 1, so the scale here works out to 4.
            SceneEnv.bulletForTest.body.World = Matrix.CreateScale(4 * unitScale.M11) * Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateTranslation(new Vector3(0, 3, 3)) * unitScale;
            sceneInterface.ObjectManager.Submit(SceneEnv.bulletForTest.body);
        }

        /// <summary>
        /// Sets up music and sound effects, then publishes them through Engine.GameSound. The
        /// engine must exist before the wave bank, sound bank and category, because each is created
        /// from or fetched through audioEngine1.
        /// </summary>
        private void LoadAudio()
        {
            // The background song goes through ContentManager, while the XACT files below are
            // opened by path relative to the working directory.
            backGroundSong = Content.Load<Song>("Audio/BackgroundMusic/Runforyourlife");
            audioEngine1 = new AudioEngine(@"Content\Audio\gameAudio.xgs");

            // This WaveBank constructor loads the whole bank into memory, so its sounds are ready
            // to play at once.
            waveBank = new WaveBank(audioEngine1, @"Content\Audio\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine1, @"Content\Audio\Sound Bank.xsb");
            audioCategory = audioEngine1.GetCategory("Default");
            // Sets the "Default" category to 30% of full volume, which affects every cue played in
            // that category.
            audioCategory.SetVolume(0.3f);

            // Bundles the song, the looping and simultaneous-play flags, and the engine, category
            // and both banks into one Sound object, so later code reaches all audio through it.
            gameAudio = new Sound("gameAudio")
            {
                BackGroundSong = backGroundSong,
                PlayBackgroundInLoop = true,
                PlaySimultaniously = true,
                SAudioEngine = audioEngine1,
                SmusicCategory = audioCategory,
                SwaveBank = waveBank,
                SsoundBank = soundBank};

            // For engine.
            Engine.GameSound = gameAudio;
        }

    }
}

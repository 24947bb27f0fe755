/*
 * Sets up the game's menu screens, shop entries and pooled 3D bullet objects during loading.
 * LoadMenu builds a MenuSystem over the shared background, registers screens by index and fills
 * the main, game-start and options screens with textured buttons, then builds a separate pause
 * screen. LoadShoppingScreenItems appends five priced ShoppingItem entries to
 * SceneEnv.lstShoppingItems. LoadVariousAssets loads models, wraps each in a SunburnObject with a
 * static body, sets its World from worldscale, submits it to sceneInterface.ObjectManager and
 * stores it in SceneEnv. All three read Content, and the screen textures, gameBackground,
 * worldscale and sceneInterface must already be set when they run.
 */
#region Using Statements 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;
using XNAnimation;
using XNAnimation.Controllers;


#endregion 

namespace OstracizedSpace
{
    public partial class StarterGame : Microsoft.Xna.Framework.Game {

        /// <summary>
        /// Builds every menu screen and button from textures loaded here, so the background and
        /// screen textures it passes in must already be loaded.
        /// </summary>
        private void LoadMenu() {
            MainMenuSystem = new MenuSystem(this.gameBackground);
              // gameStartScreen is registered twice, at index 0 and at index 2. The
              // MenuScreenList[1] to MenuScreenList[5] lookups below depend on these screens being
              // added in this order.
              MainMenuSystem.AddMenuScreen(gameStartScreen, 0, 0);
              MainMenuSystem.AddMenuScreen(mainMenuScreen, 1, 4);
              MainMenuSystem.AddMenuScreen(gameStartScreen, 2, 2);
              MainMenuSystem.AddMenuScreen(optionsScreen, 3, 0);
              MainMenuSystem.AddMenuScreen(howToPlayTex, 4, 0);
              MainMenuSystem.AddMenuScreen(hallOfFameTex, 5, 0);
              // Each AddMenuItem call appends, so lstMenuItems[k] is the item from the k-th call
              // on that screen, and swapping calls would put textures on the wrong button. The
              // second argument of each main-menu item matches a registered screen: Play goes to
              // 2, Options to 3, HowToPlay to 4 and the credits button to 5. The buttons stack at
              // x 510 and step down 70 pixels from y 180.
              MainMenuSystem.MenuScreenList[1].NoNextScreenPresent = false;
              MainMenuSystem.MenuScreenList[1].AddMenuItem("Play",2,0);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[0].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/play_G");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[0].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/play_R");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[0].position = new Vector2(510, 180);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[0].IsLocked = false;
              MainMenuSystem.MenuScreenList[1].AddMenuItem("Options", 3, 0);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[1].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/options_G");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[1].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/options_R");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[1].position = new Vector2(510, 250);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[1].IsLocked = false;
              MainMenuSystem.MenuScreenList[1].AddMenuItem("HowToPlay", 4, 0);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[2].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/how to play_G");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[2].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/how to play_R");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[2].position = new Vector2(510, 320);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[2].IsLocked = false;
              MainMenuSystem.MenuScreenList[1].AddMenuItem("Creidts", 5, 0);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[3].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/credits_G");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[3].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/credits_R");
              MainMenuSystem.MenuScreenList[1].lstMenuItems[3].position = new Vector2(510, 390);
              MainMenuSystem.MenuScreenList[1].lstMenuItems[3].IsLocked = false;
              // The game-start screen gets two items with arguments 100 and 1. Their buttons reuse
              // the credits and resume textures and sit at x 300, y 250 and y 380.
              MainMenuSystem.MenuScreenList[2].NoNextScreenPresent = false;
              MainMenuSystem.MenuScreenList[2].AddMenuItem("Normal",100,1);
              MainMenuSystem.MenuScreenList[2].lstMenuItems[0].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/credits_G");
              MainMenuSystem.MenuScreenList[2].lstMenuItems[0].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/credits_R");
              MainMenuSystem.MenuScreenList[2].lstMenuItems[0].position = new Vector2(300, 250);
              MainMenuSystem.MenuScreenList[2].lstMenuItems[0].IsLocked = false;
              MainMenuSystem.MenuScreenList[2].AddMenuItem("Expert", 100, 1);
              MainMenuSystem.MenuScreenList[2].lstMenuItems[1].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/resume_G");
              MainMenuSystem.MenuScreenList[2].lstMenuItems[1].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/resume_R");
              MainMenuSystem.MenuScreenList[2].lstMenuItems[1].position = new Vector2(300, 380);
              MainMenuSystem.MenuScreenList[2].lstMenuItems[1].IsLocked = false;
              // Each of the three options items has a sub-item toggle that starts in the on state,
              // with separate on and off textures. The ContentManager caches assets by name, so
              // the repeated off_R and on_G loads return the same Texture2D instances.
              MainMenuSystem.MenuScreenList[3].NoNextScreenPresent = false;
              MainMenuSystem.MenuScreenList[3].AddMenuItem("Music",100,1);
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/music_G");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/music_R");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].position = new Vector2(410, 250);
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].IsLocked = false;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].IsHavingSubItem = true;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].IsSubItemOn = true;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].SubItemOffTex = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/off_R");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[0].SubItemOnTex = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/on_G");
              MainMenuSystem.MenuScreenList[3].AddMenuItem("Volume", 100, 1);
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/sfx_G");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/sfx_R");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].position = new Vector2(410, 320);
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].IsLocked = false;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].IsHavingSubItem = true;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].IsSubItemOn = true;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].SubItemOffTex = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/off_R");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[1].SubItemOnTex = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/on_G");
              MainMenuSystem.MenuScreenList[3].AddMenuItem("Vibration", 100, 1);
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/vibration_G");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/vibration_R");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].position = new Vector2(410, 390);
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].IsLocked = false;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].IsHavingSubItem = true;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].IsSubItemOn = true;
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].SubItemOffTex = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/off_R");
              MainMenuSystem.MenuScreenList[3].lstMenuItems[2].SubItemOnTex = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/on_G");
              // Screens 4 and 5 get no items. They are marked as having no next screen, and
              // PreviousScreenNumber 1 points them back to the main menu screen.
              MainMenuSystem.MenuScreenList[4].NoNextScreenPresent = true;
              MainMenuSystem.MenuScreenList[4].PreviousScreenNumber = 1;
              MainMenuSystem.MenuScreenList[5].NoNextScreenPresent = true;
              MainMenuSystem.MenuScreenList[5].PreviousScreenNumber = 1;


              // The pause screen is created on its own and is never added to MainMenuSystem. Its
              // three buttons use the same x 510 column and the 250, 320 and 390 rows as the lower
              // main-menu buttons.
              PauseScreen = new MenuScreene(this.gameBackground, 2, 0);
              PauseScreen.NoNextScreenPresent = false;
              PauseScreen.AddMenuItem("Resume", 100, 200);
              PauseScreen.lstMenuItems[0].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/resume_G");
              PauseScreen.lstMenuItems[0].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/resume_R");
              PauseScreen.lstMenuItems[0].position = new Vector2(510, 250);
              PauseScreen.lstMenuItems[0].IsLocked = false;
              
              PauseScreen.AddMenuItem("Controls", 100, 200);
              PauseScreen.lstMenuItems[1].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/controls_G");
              PauseScreen.lstMenuItems[1].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/controls_R");
              PauseScreen.lstMenuItems[1].position = new Vector2(510, 320);
              PauseScreen.lstMenuItems[1].IsLocked = false;

              PauseScreen.AddMenuItem("Back To Menu", 100, 200);
              PauseScreen.lstMenuItems[2].ItemTexure = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/back to menu_G");
              PauseScreen.lstMenuItems[2].ItemTextureSel = Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Sel/back to menu_R");
              PauseScreen.lstMenuItems[2].position = new Vector2(510, 390);
              PauseScreen.lstMenuItems[2].IsLocked = false;
        }

        /// <summary>
        /// Creates the shop pages in index order 0 to 4 and appends them to
        /// SceneEnv.lstShoppingItems. Nothing clears the list first, so a second call would add a
        /// second set of five, giving ten entries.
        /// </summary>
        public void LoadShoppingScreenItems() {
            for (int i = 0; i < 5; i++) {
                // shoppingItem is a field that gets a new instance on every pass. The list holds
                // each instance, and after the loop the field still refers to the last one, index
                // 4.
                shoppingItem = new ShoppingItem(i);
                // Each case sets the page's texture, ownership, prices and position. The x offset
                // is 1280 times the index, so the pages lie side by side at 0, 1280, 2560, 3840
                // and 5120.
                switch (i) {
                    case 0:
                        
                            shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/player health");
                            shoppingItem.IsBought = true;
                            shoppingItem.BasePrice = 100f;
                            shoppingItem.AmmoPrice = 100f;
                            shoppingItem.position = new Vector2(0, 0);
                            break;
                        
                    case 1:
                       
                            // The machine gun is the only entry that starts with IsBought false,
                            // and at 6000 it has the highest base price.
                            shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/machine_gun");
                            shoppingItem.IsBought = false;
                            shoppingItem.BasePrice = 6000f;
                            shoppingItem.AmmoPrice = 100f;
                            shoppingItem.position = new Vector2(1280f, 0);
                            break;
                        
                    case 2:
                       
                            shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/helicopter");
                            shoppingItem.IsBought = true;
                            shoppingItem.BasePrice = 4000f;
                            shoppingItem.AmmoPrice = 100f;
                            shoppingItem.position = new Vector2(2560f, 0);
                            break;
                        
                    case 3:
                       
                            shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/scientist_shield");
                            shoppingItem.IsBought = true;
                            // This entry is the only one whose ammo price differs from 100, with
                            // both base and ammo prices at 500.
                            shoppingItem.BasePrice = 500f;
                            shoppingItem.AmmoPrice = 500f;
                            shoppingItem.position = new Vector2(3840f, 0);
                            break;
                        
                    case 4:
                       
                            shoppingItem.shoppingScreenTex = Content.Load<Texture2D>("Textures/Menu/Screens/ShoppingScreens/zombie_trap");
                            shoppingItem.IsBought = true;
                            shoppingItem.BasePrice = 100f;
                            shoppingItem.AmmoPrice = 100f;
                            shoppingItem.position = new Vector2(5120f, 0);
                            break;
                        
                    
                    // The loop only produces indices 0 to 4, so this branch never runs.
                    default:
                        break;
                }
                SceneEnv.lstShoppingItems.Add(shoppingItem);
            }
        }

        /// <summary>
        /// Loads every model, wraps it, configures its body and submits it to the renderer's object
        /// manager before storing it in SceneEnv. sceneInterface and worldscale must be ready
        /// before this is called.
        /// </summary>
        private void LoadVariousAssets() { 
            Model dirModel = Content.Load<Model>("Models/DirectModel/arrow_model_4");

            SceneEnv.DirectionalObject = new SunburnObject(dirModel);
            SceneEnv.DirectionalObject.body.UpdateType = UpdateType.Static;
            // This arrow object is the only one in this method whose body casts shadows. All the
            // bullet bodies use RenderedOnly.
            SceneEnv.DirectionalObject.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            // Scaling by 1, rotating by 0 degrees and translating by (0,0,0) each give an identity
            // matrix. The product therefore reduces to worldscale alone, and the bodies below that
            // use the same expression get the same result.
            SceneEnv.DirectionalObject.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            SceneEnv.DirectionalObject.IsScaleAVector = true;
            SceneEnv.DirectionalObject.scales = new Vector3(1f, 1f, 1f);

            // Submitting hands the configured body to the scene's object manager. This happens
            // after UpdateType, Visibility and World are set.
            sceneInterface.ObjectManager.Submit(SceneEnv.DirectionalObject.body);
           

            Model bulletModel = Content.Load<Model>("Models/NewBullets/Bullet2/weapon_model2");

            // Fills a fixed pool of 25 ordinary bullets that all share one Model. Each gets its
            // own SunburnObject and body, with a bounding size of 4 on each axis and a scale of 5.
            for (int i = 0; i < 25; i++) {
                Bullet bullet = new Bullet();
                bullet.bulletBody = new SunburnObject(bulletModel);
                bullet.bulletBody.body.UpdateType = UpdateType.Static;
                bullet.bulletBody.body.Visibility = ObjectVisibility.RenderedOnly;
                bullet.bulletBody.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                bullet.bulletBody.bbSize = new Vector3(4.0f, 4.0f, 4.0f);
                bullet.bulletBody.scale = 5.0f;
                sceneInterface.ObjectManager.Submit(bullet.bulletBody.body);
                SceneEnv.lstBullets.Add(bullet);
            }

         
           
            // The same asset path is loaded again on the next line. Because the ContentManager
            // caches by name, bulletModelTemp and bulletModel2 refer to one Model instance.
            Model bulletModel2 = Content.Load<Model>("Models/NewBullets/Bullet3/weapon_model3");
            
            Model bulletModelTemp = Content.Load<Model>("Models/NewBullets/Bullet3/weapon_model3");
            // SpecialBullet builds its own bulletBody from the model, and its body settings are
            // applied after construction, before it is submitted.
            SceneEnv.SplBullet1 = new SpecialBullet(bulletModel2);

            SceneEnv.SplBullet1.bulletBody.body.UpdateType = UpdateType.Static;
            SceneEnv.SplBullet1.bulletBody.body.Visibility = ObjectVisibility.RenderedOnly;
            SceneEnv.SplBullet1.bulletBody.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.SplBullet1.bulletBody.body);

            // Adds 20 sub-bullets to the special bullet. With a bounding size of 2 they are half
            // as large per axis as the pooled bullets, while keeping the same scale of 5.
            for (int i = 0; i < 20; i++) {
                Bullet subBullet = new Bullet();
                subBullet.bulletBody = new SunburnObject(bulletModelTemp);
                subBullet.bulletBody.body.UpdateType = UpdateType.Static;
                subBullet.bulletBody.body.Visibility = ObjectVisibility.RenderedOnly;
                subBullet.bulletBody.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                subBullet.bulletBody.bbSize = new Vector3(2.0f, 2.0f, 2.0f);
                subBullet.bulletBody.scale = 5.0f;
                sceneInterface.ObjectManager.Submit(subBullet.bulletBody.body);
                SceneEnv.SplBullet1.lstSubBullets.Add(subBullet);
            }




            
            
            Model bulletModel3 = Content.Load<Model>("Models/NewBullets/Bullet4/weapon_model4");

            // Like the special bullet, this second load of the Bullet4 path comes from the content
            // cache and yields the same Model as bulletModel3.
            Model bulletModelTemp2 = Content.Load<Model>("Models/NewBullets/Bullet4/weapon_model4");
            SceneEnv.UmbBullet1 = new UmbrellaBullet(bulletModel3);

            SceneEnv.UmbBullet1.bulletBody.body.UpdateType = UpdateType.Static;
            SceneEnv.UmbBullet1.bulletBody.body.Visibility = ObjectVisibility.RenderedOnly;
            SceneEnv.UmbBullet1.bulletBody.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.UmbBullet1.bulletBody.body);

            // Adds 10 sub-bullets to the umbrella bullet, each with a bounding size of 4 and a
            // scale of 5.
            for (int j = 0; j < 10; j++) {
                Bullet subBullet = new Bullet();
                subBullet.bulletBody = new SunburnObject(bulletModelTemp2);
                subBullet.bulletBody.body.UpdateType = UpdateType.Static;
                subBullet.bulletBody.body.Visibility = ObjectVisibility.RenderedOnly;
                subBullet.bulletBody.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                subBullet.bulletBody.bbSize = new Vector3(4.0f, 4.0f, 4.0f);
                subBullet.bulletBody.scale = 5.0f;
                sceneInterface.ObjectManager.Submit(subBullet.bulletBody.body);
                SceneEnv.UmbBullet1.lstSubBullets.Add(subBullet);
            }


            // The fog and fire models become two standalone objects, VerySplBullet1 and
            // VerySplBullet2. Neither gets a bounding size or scale here.
            Model bulletModel4 = Content.Load<Model>("Models/NewBullets/SuperBullet/fog_model");
            Model bulletModel5 = Content.Load<Model>("Models/NewBullets/SuperBullet/fire_model");


            SceneEnv.VerySplBullet1 = new SunburnObject(bulletModel4);
            SceneEnv.VerySplBullet1.body.UpdateType = UpdateType.Static;
            SceneEnv.VerySplBullet1.body.Visibility = ObjectVisibility.RenderedOnly;
            SceneEnv.VerySplBullet1.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.VerySplBullet1.body);


            SceneEnv.VerySplBullet2 = new SunburnObject(bulletModel5);
            SceneEnv.VerySplBullet2.body.UpdateType = UpdateType.Static;
            SceneEnv.VerySplBullet2.body.Visibility = ObjectVisibility.RenderedOnly;
            SceneEnv.VerySplBullet2.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.VerySplBullet2.body);


            // This loads the Bullet4 path a third time, so it receives the same cached Model used
            // by the umbrella bullet and its sub-bullets.
            Model bulletModel6 = Content.Load<Model>("Models/NewBullets/Bullet4/weapon_model4");
            
            SceneEnv.bulletForTest = new SunburnObject(bulletModel6);            
            SceneEnv.bulletForTest.body.UpdateType = UpdateType.Static;
            SceneEnv.bulletForTest.body.Visibility = ObjectVisibility.RenderedOnly;
            SceneEnv.bulletForTest.scale = 6;
            SceneEnv.bulletForTest.position = new Vector3(0.0f, 3.0f, -3.0f);
            // World is built directly from scale 4 and translation (0,3,3), then multiplied by
            // worldscale. It does not read the scale of 6 or the position (0,3,-3) stored on the
            // object just above.
            SceneEnv.bulletForTest.body.World = Matrix.CreateScale(4f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 3.0f, 3.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.bulletForTest.body);
            
        }


        


        
    }
}

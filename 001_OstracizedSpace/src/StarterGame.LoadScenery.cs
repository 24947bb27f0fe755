/*
 * Builds the static game world at load time: each method loads models through the content manager,
 * wraps them in the game's scene types, sets them to update automatically and to render and cast
 * shadows, gives them a world matrix and submits their bodies to sceneInterface.ObjectManager. The
 * results are kept in SceneEnv fields and lists (backgrounds, ground, collectables, buildings,
 * trucks), and in the skybox field for the sky. Every method except LoadSkyBox calls
 * sceneInterface.ObjectManager.Submit, so sceneInterface and Content must be ready before they
 * run. The methods share the worldscale, sampleBuilding and lTruck1 fields, which are overwritten
 * as objects are created.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;
using SynapseGaming.LightingSystem.Lights;

namespace OstracizedSpace
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class StarterGame : Game
    {
        #region loadscenelight objectts
        /// <summary>
        /// Loads five background building models, a road model and a ground model, and submits all
        /// seven bodies to the scene. Each is stored in its own SceneEnv field, so calling this
        /// twice would replace the fields and submit a second set of bodies.
        /// </summary>
        private void LoadBackground()
        {
            // All five models are loaded before any object is created, so a missing asset throws
            // here before anything has been submitted.
            Model bgModel1 = Content.Load<Model>("Models/BuildingsBack/Back1/city_bg_model1");
            Model bgModel2 = Content.Load<Model>("Models/BuildingsBack/Back2/city_bg_model2");
            Model bgModel3 = Content.Load<Model>("Models/BuildingsBack/Back3/2nd_bg_model1");
            Model bgModel4 = Content.Load<Model>("Models/BuildingsBack/Back4/2nd_bg_model2");
            Model bgModel5 = Content.Load<Model>("Models/BuildingsBack/Back5/2nd_bg_model3");

            // Each background gets its own SunburnObject so it can be stored and moved on its own,
            // even though all of them start from the same transform.
            SceneEnv.Citybackground1 = new SunburnObject(bgModel1);
            SceneEnv.Citybackground1.body.UpdateType = UpdateType.Automatic;
            SceneEnv.Citybackground1.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            // This product is the identity matrix: scale 1, rotation 0 degrees, zero translation,
            // scale 1. In XNA's row-vector order the factors apply left to right, so the last
            // scale also scales the translation; a translation of (10,0,0) followed by a last
            // scale of 2 lands at (20,0,0).
            SceneEnv.Citybackground1.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  Matrix.CreateScale(1f);
            // Submitting hands the body to the object manager for rendering and shadow casting.
            // Until this call, the settings above have no visible effect.
            sceneInterface.ObjectManager.Submit(SceneEnv.Citybackground1.body);

            SceneEnv.Citybackground2 = new SunburnObject(bgModel2);
            SceneEnv.Citybackground2.body.UpdateType = UpdateType.Automatic;
            SceneEnv.Citybackground2.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.Citybackground2.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  Matrix.CreateScale(1f);
            sceneInterface.ObjectManager.Submit(SceneEnv.Citybackground2.body);

            SceneEnv.Citybackground3 = new SunburnObject(bgModel3);
            SceneEnv.Citybackground3.body.UpdateType = UpdateType.Automatic;
            SceneEnv.Citybackground3.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.Citybackground3.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  Matrix.CreateScale(1f);
            sceneInterface.ObjectManager.Submit(SceneEnv.Citybackground3.body);

            SceneEnv.Citybackground4 = new SunburnObject(bgModel4);
            SceneEnv.Citybackground4.body.UpdateType = UpdateType.Automatic;
            SceneEnv.Citybackground4.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.Citybackground4.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  Matrix.CreateScale(1f);
            sceneInterface.ObjectManager.Submit(SceneEnv.Citybackground4.body);

            SceneEnv.Citybackground5 = new SunburnObject(bgModel5);
            SceneEnv.Citybackground5.body.UpdateType = UpdateType.Automatic;
            SceneEnv.Citybackground5.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.Citybackground5.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  Matrix.CreateScale(1f);
            sceneInterface.ObjectManager.Submit(SceneEnv.Citybackground5.body);

            // The road uses the same identity placement as the backgrounds, so its position comes
            // entirely from the model's own coordinates.
            Model roadModel = Content.Load<Model>("Models/BuildingsBack/Road/road_model_500");
            SceneEnv.CityGround1 = new SunburnObject(roadModel);
            SceneEnv.CityGround1.body.UpdateType = UpdateType.Automatic;
            SceneEnv.CityGround1.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.CityGround1.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  Matrix.CreateScale(1f);
            sceneInterface.ObjectManager.Submit(SceneEnv.CityGround1.body);

            // The ground is a separate model from the road and is stored in its own SceneEnv
            // field.
            Model groundModel = Content.Load<Model>("Models/Ground/ground_model_400");
            SceneEnv.RealCityGround = new SunburnObject(groundModel);
            SceneEnv.RealCityGround.body.UpdateType = UpdateType.Automatic;
            SceneEnv.RealCityGround.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.RealCityGround.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  Matrix.CreateScale(1f);
            sceneInterface.ObjectManager.Submit(SceneEnv.RealCityGround.body);
        }

        /// <summary>
        /// Creates four collectable objects, the three bullet collectables and the health
        /// collectable, each wrapping its model in a CollectObject. Each body is submitted right
        /// away, so all four are in the scene from load time.
        /// </summary>
        private void LoadCollectItems()
        {
            // The load order (Coll3, Coll4, Coll1, HealthCol) does not follow the folder
            // numbering; each model is bound by name to its own SceneEnv field.
            Model splbulletModel = Content.Load<Model>("Models/collectWeapons/Coll3/sel_weapon_model_3");
            SceneEnv.SplBulletCollect = new CollectObject(splbulletModel);
            SceneEnv.SplBulletCollect.collectItem.body.UpdateType = UpdateType.Automatic;
            SceneEnv.SplBulletCollect.collectItem.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            // Unlike the backgrounds, the last factor here is the shared worldscale field rather
            // than Scale(1f). Whatever worldscale holds is applied after the zero translation, so
            // it sets the item's final size and would also scale any translation added here.
            SceneEnv.SplBulletCollect.collectItem.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.SplBulletCollect.collectItem.body);

            Model umbCollItemModel = Content.Load<Model>("Models/collectWeapons/Coll4/sel_weapon_model_4");
            SceneEnv.UmbBulletCollect = new CollectObject(umbCollItemModel);
            SceneEnv.UmbBulletCollect.collectItem.body.UpdateType = UpdateType.Automatic;
            SceneEnv.UmbBulletCollect.collectItem.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.UmbBulletCollect.collectItem.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.UmbBulletCollect.collectItem.body);

            Model xlBulletModel = Content.Load<Model>("Models/collectWeapons/Coll1/sel_weapon_model_1");
            SceneEnv.VerySplBulletCollect = new CollectObject(xlBulletModel);
            SceneEnv.VerySplBulletCollect.collectItem.body.UpdateType = UpdateType.Automatic;
            SceneEnv.VerySplBulletCollect.collectItem.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.VerySplBulletCollect.collectItem.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.VerySplBulletCollect.collectItem.body);

            Model healthItemModel = Content.Load<Model>("Models/collectWeapons/HealthCol/health_model");
            SceneEnv.HealthCollect = new CollectObject(healthItemModel);
            SceneEnv.HealthCollect.collectItem.body.UpdateType = UpdateType.Automatic;
            SceneEnv.HealthCollect.collectItem.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
            SceneEnv.HealthCollect.collectItem.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.HealthCollect.collectItem.body);
        }

        /// <summary>
        /// Builds seven Building instances from the same eight building models, submits eight
        /// bodies per building (56 in all), and appends each building to SceneEnv.lstBuildings.
        /// </summary>
        private void LoadBuildings()
        {
            // The eight models are loaded once, outside the loop. ContentManager caches assets by
            // name, so all seven buildings share these Model instances rather than loading copies.
            Model model1 = Content.Load<Model>("Models/BuildingsN/building_model_1");
            Model model2 = Content.Load<Model>("Models/BuildingsN/building_model_2");
            Model model3 = Content.Load<Model>("Models/BuildingsN/building_model_3");
            Model model4 = Content.Load<Model>("Models/BuildingsN/building_model_4");
            Model model5 = Content.Load<Model>("Models/BuildingsN/building_model_5");
            Model model6 = Content.Load<Model>("Models/BuildingsN/building_model_6");
            Model model7 = Content.Load<Model>("Models/BuildingsN/building_model_7");
            Model model8 = Content.Load<Model>("Models/BuildingsN/building_model_8");

            // The loop count fixes how many buildings lstBuildings receives; changing 7 changes
            // both the list length and the number of submitted bodies (eight per iteration).
            for (int i = 0; i < 7; i++)
            {
                // sampleBuilding is a field, so after the loop it refers to the last of the seven
                // buildings created.
                sampleBuilding = new Building(model1, model2, model3, model4, model5, model6, model7, model8);
                // Every building gets Type 0 here; no other value is assigned in this method.
                sampleBuilding.Type = 0;

                #region Building Ground 1
                // worldscale1 is a local scale of 1, so buildings ignore the shared worldscale
                // field that the collectables and trucks use.
                Matrix	worldscale1 = Matrix.CreateScale(1f);

                sampleBuilding.RealBuilding1.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding1.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                // With identity rotation and translation, all seven buildings start with identical
                // world matrices and overlap at the origin until some other code moves them.
                sampleBuilding.RealBuilding1.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding1.body);

                sampleBuilding.RealBuilding2.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding2.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBuilding.RealBuilding2.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding2.body);

                sampleBuilding.RealBuilding3.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding3.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBuilding.RealBuilding3.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding3.body);

                sampleBuilding.RealBuilding4.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding4.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBuilding.RealBuilding4.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding4.body);

                sampleBuilding.RealBuilding5.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding5.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBuilding.RealBuilding5.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding5.body);

                sampleBuilding.RealBuilding6.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding6.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBuilding.RealBuilding6.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding6.body);

                sampleBuilding.RealBuilding7.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding7.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBuilding.RealBuilding7.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding7.body);

                sampleBuilding.RealBuilding8.body.UpdateType = UpdateType.Automatic;
                sampleBuilding.RealBuilding8.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                sampleBuilding.RealBuilding8.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale1;
                sceneInterface.ObjectManager.Submit(sampleBuilding.RealBuilding8.body);
                #endregion

                // Each building is added only after all eight of its parts have been submitted, so
                // every entry in lstBuildings already has its bodies in the scene.
                SceneEnv.lstBuildings.Add(sampleBuilding);
            }
        }

        /// <summary>
        /// Loads the sky cube model, its effect and its cube texture, and builds the skybox. The
        /// skybox is not submitted to the object manager; it is kept in the skybox field instead.
        /// </summary>
        private void LoadSkyBox()
        {
            Model skyModel = Content.Load<Model>("Models/SkyBox/skycube");
            Effect skyEffect = Content.Load<Effect>("Models/SkyBox/Skybox");
            // A TextureCube holds the six faces of the sky, which the effect loaded above samples.
            TextureCube skyTexture = Content.Load<TextureCube>("Models/SkyBox/zs_skybox_v010");

            // The last argument places the skybox at (0, -30, 0), 30 units below the origin on Y.
            skybox = new SkyBox(skyModel, skyEffect, skyTexture,new Vector3(0, -30, 0));
            // Size is set after construction, so it replaces whatever size the constructor may
            // have chosen.
            skybox.Size = 1000;
        }

        /// <summary>
        /// Creates two trucks, each with a flame object and one bullet, submits their bodies and
        /// appends the trucks to SceneEnv.lstTrucks.
        /// </summary>
        private void LoadTrucks()
        {
            Model truckModel1 = Content.Load<Model>("Models/Trucks/T0/car_model1");
            Model truckModel2 = Content.Load<Model>("Models/Trucks/T1/car_model1");
            Model fireEffect = Content.Load<Model>("Models/Trucks/FireEffect/flame_model");
            Model bulletModel = Content.Load<Model>("Models/Trucks/Bullets/golden_bullet_R_model");

            // i selects the truck model: iteration 0 uses truckModel1 and iteration 1 uses
            // truckModel2. Both trucks share the same flame and bullet Model instances.
            for (int i = 0; i < 2; i++)
            {
                // The two truck assets share a file name but come from different folders (T0 and
                // T1), so they are separate models.
                if (i == 0)
                {
                    lTruck1 = new Truck(truckModel1, fireEffect);
                }
                else
                {
                    lTruck1 = new Truck(truckModel2, fireEffect);
                }
                // lTruck1 is a field that is reassigned each iteration; after the loop it refers
                // to the second truck, while both trucks stay reachable through lstTrucks.
                lTruck1.realTruck.body.UpdateType = UpdateType.Automatic;
                lTruck1.realTruck.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                // Like the collectables, the truck's last factor is the shared worldscale field,
                // so both trucks start at the same placement.
                lTruck1.realTruck.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale;
                sceneInterface.ObjectManager.Submit(lTruck1.realTruck.body);

                // The fire effect is submitted as its own scene body, separate from the truck
                // body, so it has its own world matrix and visibility settings.
                lTruck1.fireEffect.body.UpdateType = UpdateType.Automatic;
                lTruck1.fireEffect.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                lTruck1.fireEffect.body.World = Matrix.CreateScale(1f) *
                  Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                  Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                  worldscale;
                sceneInterface.ObjectManager.Submit(lTruck1.fireEffect.body);

                // The bound of 1 means each truck gets exactly one bullet; raising it would add
                // that many bullets per truck, each with its own SunburnObject and submitted body.
                for (int j = 0; j < 1; j++)
                {
                    Bullet lBullet = new Bullet();
                    lBullet.bulletBody = new SunburnObject(bulletModel);
                    lBullet.bulletBody.body.UpdateType = UpdateType.Automatic;
                    lBullet.bulletBody.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                    lBullet.bulletBody.body.World = Matrix.CreateScale(1f) *
                      Matrix.CreateRotationY(MathHelper.ToRadians(0)) *
                      Matrix.CreateTranslation(new Vector3(0, 0, 0)) *
                      worldscale;
                    // scale is set to 1 to match the unit scale in the world matrix above.
                    lBullet.bulletBody.scale = 1;
                    // bbSize is a 2 by 2 by 2 size kept on the bullet object; it is separate from
                    // the model's own geometry.
                    lBullet.bulletBody.bbSize = new Vector3(2, 2, 2);

                    // The bullet is submitted to the scene at load time, before any firing
                    // happens, so it exists in the scene from the start.
                    sceneInterface.ObjectManager.Submit(lBullet.bulletBody.body);
                    lTruck1.truckBullets.Add(lBullet);
                }

                // The truck goes into lstTrucks only after its body, flame and bullet have been
                // submitted and its bullet list has been filled.
                SceneEnv.lstTrucks.Add(lTruck1);
            }
        }
        #endregion
    }
}

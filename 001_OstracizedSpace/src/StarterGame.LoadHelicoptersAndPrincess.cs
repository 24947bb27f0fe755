/*
 * Loads the boss helicopter, four regular helicopters and the main princess from content, builds
 * their game objects, stores them on SceneEnv and submits each scene object to
 * sceneInterface.ObjectManager. Helicopter parts, effects, bullets and the princess's throw effect
 * start hidden with Dynamic updates, so later code must set their visibility and positions before
 * they appear. Bullets are created ahead of time into each helicopter's ammoBullets list. Content,
 * sceneInterface and worldscale must be ready before these methods run, and the princess is the
 * only object made visible here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;
using SynapseGaming.LightingSystem.Lights;
using SgMotion;



namespace OstracizedSpace
{
    public partial class StarterGame : Game
    {
        /// <summary>
        /// Builds the single boss helicopter, leaves it not alive and hidden at a parked position,
        /// and gives it ten bullets.
        /// </summary>
        private void LoadBossHelicopter()
        {
            Model hBodyModel    = Content.Load<Model>("Models/BossHeli/helicopter_body1");
            Model hTP_PropModel = Content.Load<Model>("Models/BossHeli/main_propeller");
            Model hFP_PropModel = Content.Load<Model>("Models/BossHeli/mini_propeller");
            Model bulletModel   = Content.Load<Model>("Models/BossHeli/Bullets/silver_bullet_model");
            Model fireEffModel  = Content.Load<Model>("Models/BossHeli/FireEff/flame_model");
            Model protectEffModel     = Content.Load<Model>("Models/BossHeli/ProtEffect/special effect_model1");    

            // The same protective-effect Model is passed as both of the last two arguments, so
            // protectEff1 and protectEff2 are built from one loaded asset.
            SceneEnv.BossHeli = new BossHeliCop(hBodyModel, hTP_PropModel, hFP_PropModel, fireEffModel,protectEffModel,protectEffModel);
            // Dynamic marks the body as movable so its World matrix can be changed later;
            // Visibility None keeps it off screen until it is spawned.
            SceneEnv.BossHeli.hCop.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.BossHeli.hCop.body.Visibility = ObjectVisibility.None;
            // Scale 1, zero rotation and zero translation each give the identity matrix, so World
            // here equals worldscale alone; the same pattern repeats for every hidden part below.
            SceneEnv.BossHeli.hCop.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.BossHeli.hCop.body);

            // Parks the body at (-205, 500, -205) with a 10-unit box per axis; IsAlive false keeps
            // it out of play until something revives it.
            SceneEnv.BossHeli.hCop.position = new Vector3(-205.0f,500.0f,-205.0f);
            SceneEnv.BossHeli.hCop.bbSize   = new Vector3(10.0f, 10.0f, 10.0f);
            SceneEnv.BossHeli.IsAlive       = false;
            SceneEnv.BossHeli.hCop.scale    = 3.0f;
            

            SceneEnv.BossHeli.topPropeller.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.BossHeli.topPropeller.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.topPropeller.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.BossHeli.topPropeller.body);

            // The top propeller starts at the same parked point as the body.
            SceneEnv.BossHeli.topPropeller.position = new Vector3(-205.0f, 500.0f, -205.0f);

            
            SceneEnv.BossHeli.frontPropeller.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.BossHeli.frontPropeller.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.frontPropeller.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.BossHeli.frontPropeller.body);

            // The offset places the front propeller at (-206, 508, -124.5), 80.5 units along Z
            // from the body's parked point.
            SceneEnv.BossHeli.frontPropeller.position = (new Vector3(-205.0f, 500.0f, -205.0f)) + new Vector3(-1f, 8f, 80.5f);
            // 1.57 radians is roughly a quarter turn about Z, turning this propeller on its side.
            SceneEnv.BossHeli.frontPropeller.rotation  = new Vector3(0.0f, 0.0f, 1.57f);

            
            // No position is set for the flame effect here, so it keeps whatever SunburnObject
            // starts with until later code places it.
            SceneEnv.BossHeli.fireEff.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.BossHeli.fireEff.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.fireEff.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.BossHeli.fireEff.body);

            SceneEnv.BossHeli.protectEff1.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.BossHeli.protectEff1.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.protectEff1.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.BossHeli.protectEff1.body);

            SceneEnv.BossHeli.protectEff2.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.BossHeli.protectEff2.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.protectEff2.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            sceneInterface.ObjectManager.Submit(SceneEnv.BossHeli.protectEff2.body);

            // Creates a fixed pool of ten bullets, each with its own scene object sharing one
            // bullet Model, a 2-unit box and scale 1, all hidden until fired.
            for (int i = 0; i < 10; i++)
            {
                Bullet b = new Bullet();
                b.bulletBody = new SunburnObject(bulletModel);
                b.bulletBody.body.UpdateType = UpdateType.Dynamic;
                b.bulletBody.body.Visibility = ObjectVisibility.None;
                b.bulletBody.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                b.bulletBody.scale = 1.0f;
                b.bulletBody.bbSize = new Vector3(2.0f, 2.0f, 2.0f);
                sceneInterface.ObjectManager.Submit(b.bulletBody.body);
                SceneEnv.BossHeli.ammoBullets.Add(b);
            }
        }
        /// <summary>
        /// Builds four ordinary helicopters the same way as the boss, but without protective
        /// effects and with one bullet each, and appends them to SceneEnv.lstHelis.
        /// </summary>
        private void LoadHeliCopters()
        {
            Model hBodyModel = Content.Load<Model>("Models/Helis1/helicopter_body1");
            Model hTP_PropModel = Content.Load<Model>("Models/Helis1/main_propeller");
            Model hFP_PropModel = Content.Load<Model>("Models/Helis1/mini_propeller");
            Model bulletModel = Content.Load<Model>("Models/Helis1/Bullet/silver_bullet_model");
            Model fireEffModel = Content.Load<Model>("Models/Helis1/Effect/flame_model");


            // The models are loaded once above the loop, so all four helicopters share the same
            // Model instances but get separate scene objects.
            for (int i = 0; i < 4; i++)
            {
                // hCop1 is reused on each pass as a working reference; after the loop it still
                // points at the fourth helicopter.
                hCop1 = new HeliCop(hBodyModel, hTP_PropModel, hFP_PropModel, fireEffModel);
                hCop1.hCop.body.UpdateType = UpdateType.Dynamic;
                hCop1.hCop.body.Visibility = ObjectVisibility.None;
                hCop1.hCop.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                sceneInterface.ObjectManager.Submit(hCop1.hCop.body);

                // All four regular helicopters park at the same point as the boss, with the same
                // box size and scale.
                hCop1.hCop.position = new Vector3(-205.0f, 500.0f, -205.0f);
                hCop1.hCop.bbSize = new Vector3(10.0f, 10.0f, 10.0f);
                hCop1.IsAlive = false;
                hCop1.hCop.scale = 3.0f;

                hCop1.topPropeller.body.UpdateType = UpdateType.Dynamic;
                hCop1.topPropeller.body.Visibility = ObjectVisibility.None;
                hCop1.topPropeller.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                sceneInterface.ObjectManager.Submit(hCop1.topPropeller.body);
                hCop1.topPropeller.position = new Vector3(-205.0f, 500.0f, -205.0f);

                hCop1.frontPropeller.body.UpdateType = UpdateType.Dynamic;
                hCop1.frontPropeller.body.Visibility = ObjectVisibility.None;
                hCop1.frontPropeller.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                sceneInterface.ObjectManager.Submit(hCop1.frontPropeller.body);

                // Same front-propeller offset as the boss, giving (-206, 508, -124.5).
                hCop1.frontPropeller.position = (new Vector3(-205.0f, 500.0f, -205.0f)) + new Vector3(-1f, 8f, 80.5f);
                hCop1.frontPropeller.rotation = new Vector3(0.0f, 0.0f, 1.57f);

                hCop1.fireEff.body.UpdateType = UpdateType.Dynamic;
                hCop1.fireEff.body.Visibility = ObjectVisibility.None;
                hCop1.fireEff.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                sceneInterface.ObjectManager.Submit(hCop1.fireEff.body);

                // The bound of 1 gives each regular helicopter exactly one bullet, against ten for
                // the boss.
                for (int j = 0; j < 1; j++)
                {
                    Bullet b = new Bullet();
                    b.bulletBody = new SunburnObject(bulletModel);
                    b.bulletBody.body.UpdateType = UpdateType.Dynamic;
                    b.bulletBody.body.Visibility = ObjectVisibility.None;
                    b.bulletBody.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
                    b.bulletBody.scale = 1.0f;
                    b.bulletBody.bbSize = new Vector3(2.0f, 2.0f, 2.0f);
                    sceneInterface.ObjectManager.Submit(b.bulletBody.body);
                    hCop1.ammoBullets.Add(b);
                }
                // Appends rather than replaces, so a second call would add four more helicopters
                // to the list.
                SceneEnv.lstHelis.Add(hCop1);
            }
        }
        /// <summary>
        /// Creates the animated princess at the origin, visible with shadows, and a hidden
        /// throw-effect object attached to her.
        /// </summary>
        private void LoadMainPrincess()
        {
            SkinnedModel princessModel = Content.Load<SkinnedModel>("Models/MainPrincess/P1/anunaki_animations_v001");    
            SceneEnv.MainPrincess = new Princess();
            SceneEnv.MainPrincess.body = new AnimationGO(princessModel);
            SceneEnv.MainPrincess.body.position = new Vector3(0.0f, 0.0f, 0.0f);
            // The object is submitted first and its World is set on the next line.
            sceneInterface.ObjectManager.Submit(SceneEnv.MainPrincess.body.AnimationSceneObject);
            // Applies X, Y and Z rotation, then scale, then translation from the body's own
            // fields; unlike the other objects here, worldscale is not applied.
            SceneEnv.MainPrincess.body.AnimationSceneObject.World = Matrix.CreateRotationX(SceneEnv.MainPrincess.body.Rotation.X) * Matrix.CreateRotationY(SceneEnv.MainPrincess.body.Rotation.Y) * Matrix.CreateRotationZ(SceneEnv.MainPrincess.body.Rotation.Z) * Matrix.CreateScale(SceneEnv.MainPrincess.body.scale) * Matrix.CreateTranslation(SceneEnv.MainPrincess.body.position);
            // shadows and vissible
            SceneEnv.MainPrincess.body.AnimationSceneObject.Visibility = ObjectVisibility.RenderedAndCastShadows | ObjectVisibility.Bounding;
            // The box is 5 wide, 10 tall and 5 deep and is shifted up by 10 on Y.
            SceneEnv.MainPrincess.body.bbSize = new Vector3(5.0f, 10.0f, 5.0f);
            SceneEnv.MainPrincess.body.bbOffset = new Vector3(0.0f, 10.0f, 0.0f);
            // Starts the princess with no active action state.
            SceneEnv.MainPrincess.state = PrincessState.None;

            // The throw effect is hidden and dynamic like the helicopter parts, ready to be shown
            // and moved when the princess throws.
            Model splThrowModel = Content.Load<Model>("Models/MainPrincess/NewSplEffect/effect model1");
            SceneEnv.MainPrincess.SplThrowEffect = new SunburnObject(splThrowModel);
            SceneEnv.MainPrincess.SplThrowEffect.body.UpdateType = UpdateType.Dynamic;
            SceneEnv.MainPrincess.SplThrowEffect.body.Visibility = ObjectVisibility.None;
            SceneEnv.MainPrincess.SplThrowEffect.body.World = Matrix.CreateScale(1.0f) * Matrix.CreateRotationY(MathHelper.ToRadians(0.0f)) * Matrix.CreateTranslation(new Vector3(0.0f, 0.0f, 0.0f)) * worldscale;
            // Scale 1 keeps the effect at the model's own size inside worldscale.
            SceneEnv.MainPrincess.SplThrowEffect.scale = 1.0f;
            sceneInterface.ObjectManager.Submit(SceneEnv.MainPrincess.SplThrowEffect.body);
        }
    }
}

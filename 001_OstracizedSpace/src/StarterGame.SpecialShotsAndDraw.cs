/*
 * Moves the game's special shots each update, applies their damage to civilians, helicopters and
 * trucks, and drives the frame's drawing. The shots' state and the targets are kept on SceneEnv,
 * and a shot's body visibility, not its IsActive flag, decides whether it is still moved and can
 * still hit. The umbrella shot is requested by setting IsUmbBullet1Fired, launched by
 * FireUmbBullet1, carried by MoveUmbBullet1 until it bursts into sub-bullets, and finished by
 * MoveUmbSubBullets1; the very special shot follows the same fire-then-move pattern with a timed
 * area effect. Draw renders the 3D scene first, then one sprite batch for menus, pause, loading or
 * HUD, then the game components.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;

namespace OstracizedSpace
{
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Advances each visible sub-bullet of SplBullet1 by 0.2 units along its ray per call and
        /// tests it against civilians, then helicopters, then trucks. A hit hides the sub-bullet,
        /// so it damages at most one target per call. Sub-bullets that miss are hidden once they
        /// are 35 units from their start, which takes 175 calls at this speed.
        /// </summary>
        private void MoveSpecialSubBullets1()
        {
            for (var i = 0; i < SceneEnv.SplBullet1.lstSubBullets.Count; i++)
            {
                // Hidden sub-bullets are spent or not yet launched, so they are neither moved nor
                // tested.
                if (SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.body.Visibility ==
                    ObjectVisibility.Hidden) continue;
                SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.position +=
                    SceneEnv.SplBullet1.lstSubBullets[i].bulletRay.Direction*0.2f;
                // The travelled distance is recomputed from startPos on each call and is checked
                // against the 35-unit range only after the hit tests.
                SceneEnv.SplBullet1.lstSubBullets[i].distanceFromStart =
                    Vector3.Distance(
                        SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.position,
                        SceneEnv.SplBullet1.lstSubBullets[i].startPos);

                // Civilians are hit by a 20-unit sphere around their position rather than a box,
                // and dead civilians (health at or below zero) are skipped.
                for (var k = 0; k < SceneEnv.lstCivilians.Count; k++)
                {
                    if (SceneEnv.lstCivilians[k].Health <= 0) continue;
                    if (
                        !(Vector3.Distance(SceneEnv.lstCivilians[k].civilBody.position,
                            SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.position) < 20)) continue;
                    // The sub-bullet hurts this one civilian and is parked at the player
                    // position, so the loop stops here.
                    SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.body.Visibility =
                        ObjectVisibility.Hidden;
                    SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.position = Engine.playerPosition;
                    SceneEnv.SplBullet1.lstSubBullets[i].IsActive = false;
                    SceneEnv.lstCivilians[k].Health -= 30;
                    break;
                }

                // Helicopters that are not alive or are already collapsing cannot be hit again, so
                // a dying helicopter is not damaged twice.
                for (var k = 0; k < SceneEnv.lstHelis.Count; k++)
                {
                    if (!SceneEnv.lstHelis[k].IsAlive || SceneEnv.lstHelis[k].IsItCollapsing) continue;
                    // Rechecked inside the loop because the civilian loop or an earlier helicopter
                    // may already have hidden this sub-bullet in the same call.
                    if (
                        SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.body.Visibility ==
                        ObjectVisibility.Hidden)
                        continue;
                    // The helicopter's box is built from its position plus the shared offset and
                    // size, then compared with the sub-bullet's current bounding box.
                    if (
                        !SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.GetTheCurrentBB().Intersects(
                            SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.lstHelis[k].hCop.position,
                                SceneEnv.heliBBOffset, SceneEnv.heliBBBBSize))) continue;
                    // At 5 per hit, a helicopter with, say, 12 health goes 12, 7, 2, -3 and starts
                    // collapsing on the third hit.
                    SceneEnv.lstHelis[k].Health -= 5;
                    SceneEnv.SplBullet1.lstSubBullets[i].IsActive = false;
                    SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.body.Visibility =
                        ObjectVisibility.Hidden;
                    Engine.GameSound.SoundName = "hit_1";
                    Engine.GameSound.PlaySound();

                    // A hit that leaves the helicopter at zero or below starts its collapse,
                    // storing a random value from GetRandomInt(0, 2) and the position the collapse
                    // begins from.
                    if (SceneEnv.lstHelis[k].Health > 0) continue;
                    SceneEnv.lstHelis[k].IsItCollapsing = true;
                    SceneEnv.lstHelis[k].randomCollapseRot = RandomVarClass.GetRandomInt(0, 2);
                    SceneEnv.lstHelis[k].collapsingStartVec = SceneEnv.lstHelis[k].hCop.position;
                    Engine.GameSound.SoundName = "fire_1";
                    Engine.GameSound.PlaySound();
                }

                // Trucks follow the same pattern with their own box and 10 damage per hit, and a
                // truck that is already burning is skipped.
                for (var k = 0; k < SceneEnv.lstTrucks.Count; k++)
                {
                    if (!SceneEnv.lstTrucks[k].IsAlive || SceneEnv.lstTrucks[k].IsItBurning) continue;
                    if (
                        SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.body.Visibility ==
                        ObjectVisibility.Hidden)
                        continue;
                    if (
                        !SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.GetTheCurrentBB().Intersects(
                            SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.lstTrucks[k].realTruck.position,
                                SceneEnv.truckBBOffset, SceneEnv.truckBBBBSize))) continue;
                    SceneEnv.lstTrucks[k].Health -= 10;
                    SceneEnv.SplBullet1.lstSubBullets[i].IsActive = false;
                    SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.body.Visibility =
                        ObjectVisibility.Hidden;
                    Engine.GameSound.SoundName = "hit_1";
                    Engine.GameSound.PlaySound();

                    // At zero or below the truck is marked burning and its fire timer's start flag
                    // is cleared.
                    if (SceneEnv.lstTrucks[k].Health > 0) continue;
                    SceneEnv.lstTrucks[k].IsItBurning = true;
                    SceneEnv.lstTrucks[k].FireCT.timeFlagStart = false;
                    Engine.GameSound.SoundName = "fire_1";
                    Engine.GameSound.PlaySound();
                }
                // Running out of range only hides the sub-bullet; IsActive is left as it was.
                if(SceneEnv.SplBullet1.lstSubBullets[i].distanceFromStart >= 35)
                {
                    SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.body.Visibility =
                        ObjectVisibility.Hidden;
                }
                // UpdateWorld runs after moving so the body's world transform matches the new
                // position.
                SceneEnv.SplBullet1.lstSubBullets[i].bulletBody.UpdateWorld();
            }
        }

       

        

        /// <summary>
        /// Launches the umbrella shot only when a launch was requested through IsUmbBullet1Fired
        /// and no umbrella main bullet is in flight. The aim comes from the rotation
        /// UpdateTheDirectionalObject stores: farPoint is rotated by it, and the shot heads from
        /// the player's ammo offset toward that point.
        /// </summary>
        private void FireUmbBullet1()
        {
            if (!SceneEnv.IsUmbBullet1Fired || SceneEnv.UmbBullet1.IsActive)
                return;
            SceneEnv.UmbBullet1.bulletBody.body.Visibility = ObjectVisibility.Rendered;
            umbCurrentPos = Engine.playerPosition + princessAmmoOffset;
            umbCurrentRot = SceneEnv.directionalObjectRotation;
            umbRotationTempMatrix = MathUtil.Vector3ToMatrix(umbCurrentRot);
            umbCalcFarPoint = Vector3.Transform(farPoint, umbRotationTempMatrix);

            // Normalized so the 1.5 step in MoveUmbBullet1 is in world units, however far away the
            // rotated point is.
            SceneEnv.UmbBullet1.bulletDirection = Vector3.Normalize(umbCalcFarPoint - umbCurrentPos);
            SceneEnv.UmbBullet1.bulletBody.position = umbCurrentPos;
            SceneEnv.UmbBullet1.startPos = umbCurrentPos;
            SceneEnv.UmbBullet1.bulletBody.scale = 5;
            // IsActive stays true until the burst in MoveUmbBullet1, which blocks another launch
            // until then.
            SceneEnv.UmbBullet1.IsActive = true;
            SceneEnv.UmbBullet1.bulletBody.UpdateWorld();

            Engine.GameSound.SoundName = "w_fire9";
            Engine.GameSound.PlaySound();

            // One umbrella charge is spent per launch, and clearing the request flag means a
            // single request fires only once.
            SceneEnv.NoOfUmbSplBullets--;
            SceneEnv.IsUmbBullet1Fired = false;
        }

        /// <summary>
        /// Moves the umbrella main bullet 1.5 units per call while it is visible. It reaches 100
        /// units on the 67th call (66 × 1.5 = 99), where it bursts.
        /// </summary>
        private void MoveUmbBullet1()
        {
            if (SceneEnv.UmbBullet1.bulletBody.body.Visibility == ObjectVisibility.Hidden)
                return;
            SceneEnv.UmbBullet1.bulletBody.position += SceneEnv.UmbBullet1.bulletDirection*1.5f;
            SceneEnv.UmbBullet1.distanceFromStart =
                Vector3.Distance(SceneEnv.UmbBullet1.bulletBody.position,
                    SceneEnv.UmbBullet1.startPos);

            // When the main umbrella bullet reaches 100 units from its start, it bursts and
            // sends ten sub-bullets toward building tops.
            if (SceneEnv.UmbBullet1.distanceFromStart >= 100)
            {
                SceneEnv.UmbBullet1.bulletBody.body.Visibility =
                    ObjectVisibility.Hidden;
                // Clearing IsActive here lets FireUmbBullet1 launch again even while the ten
                // sub-bullets are still flying.
                SceneEnv.UmbBullet1.IsActive = false;
                Engine.GameSound.SoundName = "w_fire8";
                Engine.GameSound.PlaySound();
                // Sub-bullets are indexed 0 to 9 directly, so lstSubBullets must hold at least ten
                // entries.
                for (var i = 0; i < 10; i++)
                {
                    umbSubCurrentPos = SceneEnv.UmbBullet1.bulletBody.position;
                    umbSubCurrentRot = new Vector3(0f, 0f,
                        6.28f*RandomVarClass.GetRandomFloat());
                    umbSubRotationTempMatrix = MathUtil.Vector3ToMatrix(umbSubCurrentRot);
                    // Each sub-bullet asks for its own target point, while its start is the burst
                    // point, so all ten fan out from one spot.
                    umbSubCalFarPoint = SceneEnv.ReturnTheBuildingTopWithOffset();

                    SceneEnv.UmbBullet1.lstSubBullets[i].startPos = umbSubCurrentPos;
                    SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.position = umbSubCurrentPos;
                    // endingPos is kept so MoveUmbSubBullets1 can detect arrival and apply damage
                    // around it.
                    SceneEnv.UmbBullet1.lstSubBullets[i].endingPos = umbSubCalFarPoint;
                    SceneEnv.UmbBullet1.lstSubBullets[i].bulletRay.Direction =
                        Vector3.Normalize(umbSubCalFarPoint - umbSubCurrentPos);
                    SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.scale = 5;
                    SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.body.Visibility =
                        ObjectVisibility.Rendered;
                    SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.UpdateWorld();
                }
            }
            SceneEnv.UmbBullet1.bulletBody.UpdateWorld();
        }

        /// <summary>
        /// Moves each visible umbrella sub-bullet 1.5 units per call toward its endingPos and
        /// damages a helicopter that comes within 25 units. On arrival it damages every civilian
        /// near the target point.
        /// </summary>
        private void MoveUmbSubBullets1()
        {
            for (var i = 0; i < SceneEnv.UmbBullet1.lstSubBullets.Count; i++)
            {
                if (SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.body.Visibility ==
                    ObjectVisibility.Hidden)
                    continue;
                SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.position +=
                    SceneEnv.UmbBullet1.lstSubBullets[i].bulletRay.Direction*1.5f;

                // Each sub-bullet deals 20 to a helicopter, so one at 40 health falls after two
                // hits. The visibility recheck stops one sub-bullet from hitting more than one
                // helicopter.
                for (var k = 0; k < SceneEnv.lstHelis.Count; k++)
                {
                    if (!SceneEnv.lstHelis[k].IsAlive || SceneEnv.lstHelis[k].IsItCollapsing) continue;
                    if (
                        SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.body.Visibility ==
                        ObjectVisibility.Hidden)
                        continue;
                    if (
                        !(Vector3.Distance(
                            SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.position,
                            SceneEnv.lstHelis[k].hCop.position) <= 25)) continue;
                    SceneEnv.lstHelis[k].Health -= 20;
                    SceneEnv.UmbBullet1.lstSubBullets[i].IsActive = false;
                    SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.body.Visibility =
                        ObjectVisibility.Hidden;
                    Engine.GameSound.SoundName = "hit_1";
                    Engine.GameSound.PlaySound();
                    if (SceneEnv.lstHelis[k].Health > 0) continue;
                    SceneEnv.lstHelis[k].IsItCollapsing = true;
                    SceneEnv.lstHelis[k].randomCollapseRot = RandomVarClass.GetRandomInt(0, 2);
                    SceneEnv.lstHelis[k].collapsingStartVec = SceneEnv.lstHelis[k].hCop.position;
                    Engine.GameSound.SoundName = "fire_1";
                    Engine.GameSound.PlaySound();
                }
                // A sub-bullet that hit a helicopter is already hidden, so it never reaches the
                // ground blast.
                if(SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.body.Visibility !=
                    ObjectVisibility.Hidden)
                {
                    // With 1.5-unit steps and a 5-unit arrival radius, a sub-bullet flying
                    // straight at endingPos cannot step past the window without landing inside it.
                    if(Vector3.Distance(SceneEnv.UmbBullet1.lstSubBullets[i].endingPos, SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.position) <= 5)
                    {
                        // Unlike the helicopter hits, this blast is not limited to one target:
                        // every living civilian within 20 units of endingPos takes 50.
                        for (var k = 0; k < SceneEnv.lstCivilians.Count; k++)
                        {
                            if (SceneEnv.lstCivilians[k].Health <= 0) continue;
                            if(Vector3.Distance(SceneEnv.lstCivilians[k].civilBody.position, SceneEnv.UmbBullet1.lstSubBullets[i].endingPos) < 20)
                            {
                                SceneEnv.lstCivilians[k].Health -= 50;
                            }
                        }
                        SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.body.Visibility =
                        ObjectVisibility.Hidden;
                    }
                }
                SceneEnv.UmbBullet1.lstSubBullets[i].bulletBody.UpdateWorld();
            }
        }

        /// <summary>
        /// Fires the very special shot when it is requested and its first body is hidden, so a new
        /// effect cannot start while one is running.
        /// </summary>
        private void FireVerySpecialBullet1()
        {
            if(!SceneEnv.IsVerySplBulletFired) return;
            if(SceneEnv.VerySplBullet1.body.Visibility != ObjectVisibility.Hidden)
                return;
            // Both bodies start at scale 1 beside the princess body, each with its own offset.
            SceneEnv.VerySplBullet1.position = SceneEnv.MainPrincess.body.position + princessAmmoOffset;
            SceneEnv.VerySplBullet1.scale = 1.0f;
            SceneEnv.VerySplBullet1.body.Visibility = ObjectVisibility.Rendered;
            SceneEnv.VerySplBullet1.UpdateWorld();
            
            
            SceneEnv.VerySplBullet2.position = SceneEnv.MainPrincess.body.position + splFireprincessOffset;
            SceneEnv.VerySplBullet2.scale = 1.0f;
            // The second body is placed and reset here but left hidden.
            SceneEnv.VerySplBullet2.body.Visibility = ObjectVisibility.Hidden;
            SceneEnv.VerySplBullet2.UpdateWorld();

            Engine.GameSound.SoundName = "w_special_fire1";
            Engine.GameSound.PlaySound();

            // Spends one charge and consumes the request. It also resets the done flag and allows
            // the camera effect to start.
            SceneEnv.NoOfVerySplBullets--;
            SceneEnv.IsVerySplBulletFired = false;
            SceneEnv.IsVerySplBulletEffectDone = false;
            SceneEnv.IsVerySplCameraEffectCanStart = true;
        }

        /// <summary>
        /// While the first body is rendered, both bodies spin and grow on each call, by 1.5 and 1,
        /// so after ten calls their scales are 16 and 11. When the effect timer reports true for
        /// CheckTimeCounter(5), both bodies are hidden and every visible target is destroyed at
        /// once.
        /// </summary>
        private void MoveVerySpecialBullet1()
        {
            if (SceneEnv.VerySplBullet1.body.Visibility == ObjectVisibility.Hidden)
                return;
            SceneEnv.VerySplBullet1.rotation += verySplRotationIncr1;
            SceneEnv.VerySplBullet2.rotation += verySplRotationIncr2;
            SceneEnv.VerySplBullet1.scale += 1.5f;
            SceneEnv.VerySplBullet2.scale += 1;

            if(SceneEnv.VerySplBulletEffectCT.CheckTimeCounter(5))
            {
                SceneEnv.VerySplBullet1.body.Visibility = ObjectVisibility.Hidden;
                SceneEnv.VerySplBullet2.body.Visibility = ObjectVisibility.Hidden;
               
                SceneEnv.IsVerySplBulletEffectDone = true;
                SceneEnv.IsVerySplBulletEvenHappened = false;

                // Civilians whose body is hidden are skipped, and every visible one has its health
                // set to zero.
                for (var k = 0; k < SceneEnv.lstCivilians.Count; k++)
                {
                    if (!(SceneEnv.lstCivilians[k].civilBody.body.Visibility != ObjectVisibility.Hidden))
                        continue;
                    SceneEnv.lstCivilians[k].Health = 0;
                    
                }
                // Each visible helicopter that is not already collapsing starts collapsing, with
                // the same random value and start position as a normal kill. No sounds are played,
                // unlike the weapon hits.
                for (var k = 0; k < SceneEnv.lstHelis.Count; k++)
                {
                    if (SceneEnv.lstHelis[k].hCop.body.Visibility == ObjectVisibility.Hidden || SceneEnv.lstHelis[k].IsItCollapsing)
                        continue;

                    
                    SceneEnv.lstHelis[k].Health = 0;
                    if (SceneEnv.lstHelis[k].Health > 0) continue;
                    SceneEnv.lstHelis[k].IsItCollapsing = true;
                    SceneEnv.lstHelis[k].randomCollapseRot = RandomVarClass.GetRandomInt(0, 2);
                    SceneEnv.lstHelis[k].collapsingStartVec = SceneEnv.lstHelis[k].hCop.position;
                }
                // Only visible trucks are zeroed. Any truck at zero or below that is alive and not
                // yet burning is then set burning.
                for (var k = 0; k < SceneEnv.lstTrucks.Count; k++)
                {
                    if (SceneEnv.lstTrucks[k].realTruck.body.Visibility != ObjectVisibility.Hidden)
                        SceneEnv.lstTrucks[k].Health = 0;
                    
                    // A truck that is dead or already burning is left as it is.
                    if (SceneEnv.lstTrucks[k].Health > 0 || !SceneEnv.lstTrucks[k].IsAlive || SceneEnv.lstTrucks[k].IsItBurning) continue;
                    SceneEnv.lstTrucks[k].IsItBurning = true;
                    SceneEnv.lstTrucks[k].FireCT.timeFlagStart = false;
                }

            }
            // Updated on every call, including the one that hides the bodies, so the latest
            // rotation and scale are applied.
            SceneEnv.VerySplBullet1.UpdateWorld();
            SceneEnv.VerySplBullet2.UpdateWorld();
        }

        /// <summary>
        /// Places the aiming object above the player at heightOffset and turns it about Z by
        /// rotationValueToChange. The rotation is also stored in directionalObjectRotation, which
        /// FireUmbBullet1 reads to aim.
        /// </summary>
        private void UpdateTheDirectionalObject()
        {
            SceneEnv.directionalObjectRotation = new Vector3(0f, 0f,
                rotationValueToChange); //because model is loaded leaning towards z instead of x.
            SceneEnv.DirectionalObject.position = Engine.playerPosition + heightOffset;
            SceneEnv.DirectionalObject.rotation = SceneEnv.directionalObjectRotation;
            SceneEnv.DirectionalObject.body.Visibility = ObjectVisibility.Rendered;
            SceneEnv.DirectionalObject.UpdateWorld();
        }

        private void ParticleSystemUpdate()
        {
            // Shrinks the explosion particles by 5 per call with a floor of 1, so a size of 23
            // runs 18, 13, 8, 3, then 1.
            SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize -= 5;
            SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize =
                SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize < 1
                    ? 1
                    : SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize;
            // The explosion system keeps its own world translation but is drawn at 0.15 scale with
            // the current camera view and projection.
            SceneEnv.mcExplosionParticleSystem.SetWorldViewProjectionMatrices(
                Matrix.CreateScale(0.15f)*
                Matrix.CreateTranslation(SceneEnv.mcExplosionParticleSystem.World.Translation),
                Camera.view, Camera.projection);
            // Every particle system here advances by the same elapsed game time, in seconds.
            SceneEnv.mcExplosionParticleSystem.Update((float) Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);
            SceneEnv.FlashParticleSystem.Update((float) Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);
            SceneEnv.BloodGunFireParticleSystem.Update((float) Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);
            SceneEnv.DebrisParticleSystem.Update((float) Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);
            SceneEnv.smokeParticleSys1.Update((float) Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);
            SceneEnv.smokeParticleSys2.Update((float) Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);
            // Once smoke system 2 is emitting automatically, it is switched off when
            // smokePSCT.CheckTimeCounter(.05f) reports true, giving a short burst.
            if (SceneEnv.smokeParticleSys2.Emitter.EmitParticlesAutomatically)
            {
                if (SceneEnv.smokePSCT.CheckTimeCounter(.05f))
                {
                    SceneEnv.smokeParticleSys2.Emitter.EmitParticlesAutomatically = false;
                }
            }
            
        }

        private void CheckForSignedInProfile()
        {
            // Checks the profile at gamePlayerIndex, which SelectGamePadDevice sets. The sign-in
            // guide is shown with one pane and without requiring an online profile.
            if (Gamer.SignedInGamers[gamePlayerIndex] == null)
            {
                // If not, prompt for sign in.
                Guide.ShowSignIn(1, false);
            }
        }

        private void SelectGamePadDevice ()
        {
            // Runs only until a pad is locked. Pads 0 to 3 are polled, and any pad that shows
            // input and is not a guitar type sets Engine.gamePadDevice and gamePlayerIndex.
            if (Engine.LockGamePaddevice) return;
            for (int i = 0; i < 4; i++)
            {
                gamePadState = GamePad.GetState((PlayerIndex)i);
                if (!(IsControllerActive(gamePadState) &&
                      GamePad.GetCapabilities((PlayerIndex) i).GamePadType !=
                      GamePadType.Guitar
                      &&
                      GamePad.GetCapabilities((PlayerIndex) i).GamePadType !=
                      GamePadType.AlternateGuitar)) continue;
                // The loop does not stop at a match, so if several pads show input in the same
                // frame, the highest index wins.
                switch (i)
                {
                    case 0:
                        Engine.gamePadDevice = gamePadDevice1;
                        gamePlayerIndex = PlayerIndex.One;
                        break;
                    case 1:
                        Engine.gamePadDevice = gamePadDevice2;
                        gamePlayerIndex = PlayerIndex.Two;
                        break;
                    case 2:
                        Engine.gamePadDevice = gamePadDevice3;
                        gamePlayerIndex = PlayerIndex.Three;
                        break;
                    case 3:
                        Engine.gamePadDevice = gamePadDevice4;
                        gamePlayerIndex = PlayerIndex.Four;
                        break;
                }

                // The lock ends polling in later frames, and IsAvatarLoaded is cleared once the
                // player is chosen.
                Engine.LockGamePaddevice = true;
                IsAvatarLoaded = false;
            }
        }

        /// <summary>
        /// Reports whether the pad state shows any input: a pressed face, shoulder, stick, Start or
        /// Back button, a d-pad direction, a thumbstick off centre or a trigger above zero.
        /// </summary>
        private bool IsControllerActive(GamePadState gamePadState)
        {
            return gamePadState.IsConnected && gamePadState.Buttons.A == ButtonState.Pressed ||
                   gamePadState.Buttons.B ==
                   ButtonState.Pressed ||
                   gamePadState.Buttons.X ==
                   ButtonState.Pressed ||
                   gamePadState.Buttons.Y ==
                   ButtonState.Pressed ||
                   gamePadState.Buttons.Start ==
                   ButtonState.Pressed ||
                   gamePadState.Buttons.Back ==
                   ButtonState.Pressed ||
                   gamePadState.DPad.Down == ButtonState.Pressed ||
                   gamePadState.DPad.Up == ButtonState.Pressed ||
                   gamePadState.DPad.Left == ButtonState.Pressed ||
                   gamePadState.DPad.Right == ButtonState.Pressed ||
                   gamePadState.ThumbSticks.Left != Vector2.Zero ||
                   gamePadState.ThumbSticks.Right != Vector2.Zero ||
                   gamePadState.Triggers.Left > 0 ||
                   gamePadState.Triggers.Right > 0 ||
                   gamePadState.Buttons.RightShoulder == ButtonState.Pressed ||
                   gamePadState.Buttons.LeftShoulder == ButtonState.Pressed ||
                   gamePadState.Buttons.RightStick == ButtonState.Pressed ||
                   gamePadState.Buttons.LeftStick == ButtonState.Pressed;
        }


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Until the splash component finishes, only the components are drawn.
            if (SplashScreenGameComponent.DisplayComplete == false)
            {
                base.Draw(gameTime);
            }
            else
            {
                // The 3D scene is drawn before the sprite batch so the 2D layer sits on top.
                if (gameState == GamePlayState.MainGame)
                {
                    DrawPerGameSubState();
                }
                if (globalSpriteBatch != null)
                {
                    // One deferred, alpha-blended batch is shared by every 2D screen, and each of
                    // them must draw between this Begin and the End below.
                    globalSpriteBatch.Begin(SpriteSortMode.Deferred,
                        BlendState.AlphaBlend);
                    if (gameState == GamePlayState.Menu)
                    {
                        DrawMenuSystem();
                    }
                    else if (gameState == GamePlayState.PauseGame)
                    {
                        if (SceneEnv.IsControlScreenToBeDrawn)
                        {
                            DrawControlScreen();
                        }
                        else
                        {
                            DrawPauseScreen();
                        }
                    }
                    else
                    {
                        // This branch covers every state other than Menu and PauseGame, MainGame
                        // included.
                        DrawSpriteBatchPerSubState();
                    }
                    globalSpriteBatch.End();
                }

                // Components are drawn last, above both the scene and the sprite batch.
                base.Draw(gameTime);
            }
        }


        /// <summary>
        /// Renders the 3D frame only in the InGame sub-state after the level script scene is done.
        /// The other sub-states draw no 3D here.
        /// </summary>
        private void DrawPerGameSubState()
        {
            switch (gameSubState)
            {
                case GameMainGameSubState.InGame:
                    if (SceneEnv.LevelScriptSceneDone)
                    {   // in this section draw main game stuff
                        // The scene state is begun before the scene interface and they end in
                        // reverse order, with all rendering in between.
                        sceneState.BeginFrameRendering(Camera.view, Camera.projection, Engine.globalUpdateTime,
                            environment, frameBuffers, true);
                        sceneInterface.BeginFrameRendering(sceneState);

                        // Finish the underlying game rendering on the sceneState.
                        sceneInterface.RenderManager.Render();

                        if (SceneEnv.IsLoadingVariousAssetsDone)
                        {
                            // The skybox is drawn with clockwise culling, then counter-clockwise
                            // culling is restored for everything drawn after it.
                            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullClockwise;
                            skybox.Draw();
                            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
                        }

                        if (avatarRenderer != null)
                        {
                            // Bone world matrices are refreshed here, only when the avatar
                            // renderer is ready, and DrawProp reads them from bonesWorldSpace.
                            if (avatarRenderer.State == AvatarRendererState.Ready)
                                BonesToWorldSpace(avatarRenderer, currentBoneTransforms, bonesWorldSpace);
                        }
                        //End the rendering and draw.
                        sceneInterface.EndFrameRendering();
                        sceneState.EndFrameRendering();

                        if (SceneEnv.IsLoadingVariousAssetsDone)
                        {
                            // Particles are drawn after the frame ends, so they go over the
                            // rendered scene, and only once IsLoadingVariousAssetsDone is set.
                            DrawParticleSystems();
                        }
                    }
                    break;
                case GameMainGameSubState.LevelStart:
                    break;
                case GameMainGameSubState.LevelEnded:
                    break;
            }
        }

        /// <summary>
        /// Chooses the 2D layer by sub-state and, during the loading screen, also drives asset
        /// loading, so loading advances only while frames are drawn.
        /// </summary>
        private void DrawSpriteBatchPerSubState()
        {
            switch (gameSubState)
            {
                case GameMainGameSubState.InGame:
                    if (SceneEnv.LevelScriptSceneDone)
                    {
                        if (!SceneEnv.GameStartSplashScreen)
                        {
                            DrawLoadingScreen();
                            if (!SceneEnv.IsLoadingVariousAssetsDone)
                            {
                                // Each time loadAssetsCT.CheckTimeCounter(1) reports true,
                                // LoadAllTheAssetsInSequence is called again, and loading counts
                                // as finished once IsAsset20Loaded is set.
                                if (SceneEnv.loadAssetsCT.CheckTimeCounter(1))
                                {
                                    LoadAllTheAssetsInSequence();
                                    if (IsAsset20Loaded)
                                    {
                                        SceneEnv.IsLoadingVariousAssetsDone = true;
                                        
                                        // When loading finishes, the level health-check timer's
                                        // start flag is cleared and the player and civilian health
                                        // checks are turned off.
                                        SceneEnv.LevelPlayerHealthCheckCT.timeFlagStart = false;
                                        SceneEnv.CanCheckPlayerNCvlsHealth = false;
                                    }
                                }
                            }

                            if (SceneEnv.IsLoadingVariousAssetsDone)
                            {
                                // Set on the same call that loading completes, so the HUD replaces
                                // the loading screen from the next frame.
                                SceneEnv.GameStartSplashScreen = true;
                            }
                        }
                        else
                        {
                            DrawHudTextures();
                            DrawTestVariables();
                        }
                    }
                    else
                    {   //tut sceen
                        DrawTutorialScreens();
                    }
                    break;
                case GameMainGameSubState.LevelStart:
                    // Level 0 re-runs LevelStartParametersSet on every frame spent in LevelStart.
                    if (SceneEnv.currentLevel == 0)
                    {
                        LevelStartParametersSet();
                    }
                    DrawLoadingScreen();
                    break;
                case GameMainGameSubState.LevelEnded:
                    DrawLevelEndScreen();
                    break;
            }
        }

        /// <summary>
        /// Builds a 1×1 texture with mipmaps, filled with the given colour. Each call creates a new
        /// texture that the caller owns.
        /// </summary>
        private Texture2D DrawRectangle(Color color)
        {
            Texture2D texture = new Texture2D(graphics.GraphicsDevice, 1, 1, true,
                SurfaceFormat.Color);
            texture.SetData(new[]
            {new Color((int) color.R, (int) color.G, (int) color.B, (int) color.A)});
            return texture;
        }

        /// <summary>
        /// Draws a model attached to an avatar bone. Each mesh is rotated about Y, then X, then Z,
        /// scaled to 0.8 and moved by posOffset in the bone's frame, then placed by the bone's
        /// world matrix.
        /// </summary>
        public void DrawProp(Model propModel, int boneNumber, Vector3 posOffset, Vector3 rotation)
        {
            // The translation comes after the scale, so posOffset is not shrunk by the 0.8 factor.
            Matrix xFormsTrans = Matrix.CreateRotationY(rotation.Y)*Matrix.CreateRotationX(rotation.X)*
                                         Matrix.CreateRotationZ(rotation.Z)*Matrix.CreateScale(0.8f)*
                                         Matrix.CreateTranslation(posOffset);
            prevPropPosition = currentPropPosition;
            foreach (ModelMesh mesh in propModel.Meshes)
            {
                // Every effect on the model must be a BasicEffect, or the foreach cast throws an
                // InvalidCastException.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // boneNumber must be a valid index into bonesWorldSpace, which is filled in
                    // DrawPerGameSubState.
                    effect.World = xFormsTrans * bonesWorldSpace[boneNumber];
                    effect.View = Camera.view;
                    effect.Projection = Camera.projection;
                    // The previous position is kept once per draw, above, so it stays last
                    // frame's whatever the number of meshes.
                    currentPropPosition = effect.World.Translation;
                }
                mesh.Draw();
            }
        }


    }
}

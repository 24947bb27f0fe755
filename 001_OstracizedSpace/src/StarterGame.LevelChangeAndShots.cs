/*
 * Resets the scene between levels, picks the player's animation clip, and moves the player's
 * rounds each frame. LevelChangeParametersSet zeroes the SceneEnv counters, hides the collect
 * items, helis, the boss heli, trucks and their rounds, and then advances currentLevel. Fire
 * launches one pooled round from SceneEnv.lstBullets when IsGunFired is set. MoveBullet then steps
 * every active round and checks it against the boss heli on boss levels, or against civilians,
 * helis, trucks and their rounds otherwise. FireSplBullet1 and MoveSpecialBullet1 do the same for
 * a single special round that bursts into 20 sub-rounds. They share SceneEnv,
 * Engine.playerPosition, farPoint and fields of this partial class.
 */
#region Using Statements
using System;
using DPSF.ParticleSystems;
using Microsoft.Xna.Framework;
using SynapseGaming.LightingSystem.Core;
#endregion
namespace OstracizedSpace
{
    /// <summary>
    /// This is the main class for the game
    /// </summary>
    public partial class StarterGame : Game
    {
        /// <summary>
        /// Puts the scene back into a start-of-level state before the next level runs. Each
        /// visibility change is followed by UpdateWorld on the same object, the pattern the other
        /// methods here use after hiding or moving a body. It resets player health to fullHealth
        /// and every spawn and kill counter to zero. The per-level flags are cleared last, after
        /// currentLevel has been incremented.
        /// </summary>
        private void LevelChangeParametersSet()
        {
            SceneEnv.PlayerHealth = fullHealth;
            SceneEnv.NoOfCiviliansDied = 0;
            SceneEnv.NoOfCiviliansGenerated = 0;
            SceneEnv.NoofHelisGenerated = 0;
            SceneEnv.NoOfHelisShot = 0;
            SceneEnv.NoofTrucksGenerated = 0;
            SceneEnv.NoofTrucksShot = 0;
            SceneEnv.NoOfSplBulletsGenerated = 0;
            SceneEnv.NoOfUmbBulletsGenerated = 0;
            SceneEnv.NoOfVerySplBulletsGenerated = 0;
            SceneEnv.NoOfHealthCollectsGenerated = 0;
            bossTexCounter = 0;
            SceneEnv.IsBossTexDrawn = false;
            SceneEnv.IsBossTexInterOffNOn = false;
            // Only the height is reset to zero; the player's X and Z carry over into the next
            // level.
            Engine.playerPosition = new Vector3(Engine.playerPosition.X, 0.0f, Engine.playerPosition.Z);
            SceneEnv.HealthCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.HealthCollect.collectItem.UpdateWorld();

            SceneEnv.SplBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.SplBulletCollect.collectItem.UpdateWorld();

            SceneEnv.UmbBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.UmbBulletCollect.collectItem.UpdateWorld();

            SceneEnv.VerySplBulletCollect.collectItem.body.Visibility = ObjectVisibility.None;
            SceneEnv.VerySplBulletCollect.collectItem.UpdateWorld();

            // Each civilian gets fullHealth and is marked as neither born nor dead, then has
            // ResetAllCivilianParameters called before its body is hidden.
            for (int i = 0; i < SceneEnv.lstCivilians.Count; i++)
            {
                SceneEnv.lstCivilians[i].Health = fullHealth;
                SceneEnv.lstCivilians[i].HasTookBirth = false;
                SceneEnv.lstCivilians[i].HasDied = false;
                SceneEnv.lstCivilians[i].ResetAllCivilianParameters();
                SceneEnv.lstCivilians[i].civilBody.body.Visibility = ObjectVisibility.None;
            }

            // Regular helis are marked not alive, and the body, both propellers and the fire
            // effect are hidden. Only ammoBullets[0] is cleared, which matches MoveBullet, where
            // only index 0 of a regular heli's ammo is tested.
            for (int i = 0; i < SceneEnv.lstHelis.Count; i++)
            {
                SceneEnv.lstHelis[i].IsAlive = false;
                SceneEnv.lstHelis[i].hCop.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[i].frontPropeller.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[i].topPropeller.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[i].fireEff.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[i].fireEff.UpdateWorld();
                SceneEnv.lstHelis[i].hCop.UpdateWorld();
                SceneEnv.lstHelis[i].frontPropeller.UpdateWorld();
                SceneEnv.lstHelis[i].topPropeller.UpdateWorld();
                SceneEnv.lstHelis[i].ammoBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstHelis[i].ammoBullets[0].bulletBody.UpdateWorld();
            }


            // The boss heli has two extra protect effects, and all of its ammoBullets are hidden
            // in the loop below, not just the first one.
            SceneEnv.BossHeli.IsAlive = false;
            SceneEnv.BossHeli.hCop.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.frontPropeller.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.topPropeller.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.fireEff.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.protectEff1.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.protectEff2.body.Visibility = ObjectVisibility.None;
            SceneEnv.BossHeli.protectEff1.UpdateWorld();
            SceneEnv.BossHeli.protectEff2.UpdateWorld();
            SceneEnv.BossHeli.fireEff.UpdateWorld();
            SceneEnv.BossHeli.hCop.UpdateWorld();
            SceneEnv.BossHeli.frontPropeller.UpdateWorld();
            SceneEnv.BossHeli.topPropeller.UpdateWorld();
            for (int i = 0; i < SceneEnv.BossHeli.ammoBullets.Count; i++)
            {
                SceneEnv.BossHeli.ammoBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                SceneEnv.BossHeli.ammoBullets[i].bulletBody.UpdateWorld();
            }

            // Trucks are reset to not alive, zero health, not burning, not near the princess and
            // not started from the left. The first truck round is also hidden, which matches the
            // index 0 check in MoveBullet.
            for (int i = 0; i < SceneEnv.lstTrucks.Count; i++)
            {
                SceneEnv.lstTrucks[i].IsAlive = false;
                SceneEnv.lstTrucks[i].Health = 0.0f;
                SceneEnv.lstTrucks[i].IsItBurning = false;
                SceneEnv.lstTrucks[i].IsReachedNearPrincess = false;
                SceneEnv.lstTrucks[i].IsStartedFromLeft = false;
                SceneEnv.lstTrucks[i].realTruck.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstTrucks[i].fireEffect.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstTrucks[i].realTruck.UpdateWorld();
                SceneEnv.lstTrucks[i].fireEffect.UpdateWorld();
                SceneEnv.lstTrucks[i].truckBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstTrucks[i].truckBullets[0].bulletBody.UpdateWorld();
            }

            for (int i = 0; i < SceneEnv.lstCivilians.Count; i++)
            {
                SceneEnv.lstCivilians[i].Health = fullHealth;
                SceneEnv.lstCivilians[i].HasTookBirth = false;
                SceneEnv.lstCivilians[i].HasDied = false;
                SceneEnv.lstCivilians[i].ResetAllCivilianParameters();
                SceneEnv.lstCivilians[i].civilBody.body.Visibility = ObjectVisibility.None;
            }


            // Setting the princess state to None and calling Update at once applies the reset in
            // this call, without waiting for the next frame.
            SceneEnv.MainPrincess.state = PrincessState.None;
            SceneEnv.MainPrincess.Update();

            // currentLevel is advanced here, so the next MoveBullet call reads
            // NoOfBossPresencePerLevel at the new index. That array needs an entry for every level
            // this counter reaches.
            SceneEnv.currentLevel++;

            // Turns off the level health check timer and the player and civilian health check. It
            // also resets the aim rotation that Fire and FireSplBullet1 read to (0, 1.57, 0) and
            // zeroes rotationValueToChange.
            SceneEnv.LevelPlayerHealthCheckCT.timeFlagStart = false;
            SceneEnv.CanCheckPlayerNCvlsHealth = false;
            SceneEnv.directionalObjectRotation = new Vector3(0.0f, 1.57f, 0.0f);
            rotationValueToChange = 0.0f;
            // Clears the asset-loading and level-ending flags and empties the forced-end message,
            // so no ending state leaks into the new level.
            SceneEnv.IsLevelAssetsLoadingDone = false;
            SceneEnv.IsLevelEndedForTesting = false;

            SceneEnv.IsLevelForcedToEnd = false;
            SceneEnv.LevelForceEndingString = "";
        }

        /// <summary>
        /// Switches to a clip by using the enum value as an index into animations, so the enum
        /// order must match the order of that list. The clip's bone transforms become current, and
        /// its playback position is rewound to zero. The switch has only a default branch, so
        /// currentType is set for every animation type.
        /// </summary>
        void PlayAnimation(AnimationType animation)
        {
            this.currentBoneTransforms = animations[(int)animation].BoneTransforms;
            animations[(int)animation].CurrentPosition = TimeSpan.Zero;

            switch (animation)
            {
                default:
                    this.currentType = animation;

                    break;
            }
        }

        /// <summary>
        /// Always plays GunIdle; no random choice is made in this method.
        /// </summary>
        void PlayRandomIdle()
        {
            PlayAnimation(AnimationType.GunIdle);
        }

        /// <summary>
        /// Runs while IsGunFired is set and launches at most one round per call from the pool in
        /// SceneEnv.lstBullets. If every round in the pool is still active, nothing is launched and
        /// IsGunFired stays true, so the launch is tried again on the next call.
        /// </summary>
        void Fire()
        {
            if (SceneEnv.IsGunFired)
            {
                // The counter cycles 1, 2 … 10, then 11 wraps to 0. Over one cycle of 11 calls,
                // the modulo-4 test below is true at 4, 8 and 0, so the sound plays on three calls
                // out of eleven.
                bulletSoundCounter++;
                if (bulletSoundCounter > 10)
                {
                    bulletSoundCounter = 0;
                }
                // Takes the first inactive slot. The check at the end of each pass breaks out of
                // the loop as soon as NoOfBulletsFired is non-zero, so later free slots are left
                // untouched.
                for (int i = 0; i < SceneEnv.lstBullets.Count; i++)
                {
                    if (!SceneEnv.lstBullets[i].IsActive)
                    {
                        SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.Auto;
                            // The start point is the player position plus bulletStartOffset.
                            // farPoint is turned by the matrix built from the current aim
                            // rotation, and the round's ray direction is the normalized vector
                            // from the start point to that turned point.
                            currentPos = Engine.playerPosition + bulletStartOffset;
                            currentRot = SceneEnv.directionalObjectRotation;
                            rotationTempMatrix = MathUtil.Vector3ToMatrix(currentRot);
                            calcFarPoint = Vector3.Transform(farPoint, rotationTempMatrix);
                            // The non-zero count is the signal that ends the slot scan and clears
                            // IsGunFired below.
                            NoOfBulletsFired++;
                            SceneEnv.lstBullets[i].bulletRay.Direction = Vector3.Normalize(calcFarPoint - currentPos);
                            SceneEnv.lstBullets[i].bulletBody.position = currentPos;
                            SceneEnv.lstBullets[i].startPos = currentPos;
                            SceneEnv.lstBullets[i].bulletBody.scale = 5.0f;
                            SceneEnv.lstBullets[i].IsActive = true;
                            SceneEnv.lstBullets[i].bulletBody.UpdateWorld();
                            // Uses the counter value from the top of this call, so the sound is
                            // thinned to three calls in eleven while launches happen on every
                            // call.
                            if (bulletSoundCounter % 4 == 0)
                            {
                                Engine.GameSound.SoundName = "sword1";
                                Engine.GameSound.PlaySound();
                            }
							
							//  Update the Camera position so that we can see the particle
							SceneEnv.FlashParticleSystem.CameraPosition = Camera.viewPosition;
							
							//  Set the emitter to produce one burst
							SceneEnv.FlashParticleSystem.Emitter.BurstParticles = 1;
							
							//  Set the emitter's position above the player
							SceneEnv.FlashParticleSystem.Emitter.PositionData.Position =
								Engine.playerPosition + new Vector3(0, 2.5f, 0.0f) + Vector3.Transform(new Vector3(0.0f, 0.0f, 1.0f), Matrix.Identity) * 0.3f;
                    }
                    // Once a round has been launched, the scan stops here, which limits each Fire
                    // call to one round.
                    if (NoOfBulletsFired > 0)
                    {
                        break;
                    }
                    
                }
                // Clears the trigger and the count only when a round actually went out.
                if (NoOfBulletsFired > 0)
                {
                    SceneEnv.IsGunFired = false;
                    NoOfBulletsFired = 0;
                }

            }
        }
        /// <summary>
        /// Advances each active round and resolves its collisions, then calls UpdateWorld on every
        /// slot, active or not. Inside the checks, hiding a round's body marks it as spent for the
        /// rest of this frame. Every later test first checks visibility, so one round cannot score
        /// two hits in the same call.
        /// </summary>
        void MoveBullet()
        {

            for (int i = 0; i < SceneEnv.lstBullets.Count; i++)
            {

                if (SceneEnv.lstBullets[i].IsActive)
                {
                    // The distance is taken from the world translation of the last UpdateWorld,
                    // before this call's step. So the 200-unit limit below is judged on the
                    // previous position.
                    dist = Vector3.Distance(SceneEnv.lstBullets[i].bulletBody.body.World.Translation, SceneEnv.lstBullets[i].startPos);
                    // The step grows with the slot index: 0.15 × (i + 1) per call. Slot 0 moves
                    // 0.15, and slot 4 moves 0.75.
                    SceneEnv.lstBullets[i].bulletBody.position += (SceneEnv.lstBullets[i].bulletRay.Direction * 0.15f * (i + 1));
                    SceneEnv.lstBullets[i].bulletBody.rotation += rotationBulletSpeed;
                    // A value of 1 for the current level selects the boss branch; any other value
                    // tests civilians, helis and trucks instead.
                    if (SceneEnv.NoOfBossPresencePerLevel[SceneEnv.currentLevel] == 1)
                    {
                        // While super protection is on, any round within 30 units of the boss body
                        // is stopped with a metal sound. Because the round is hidden here, the box
                        // test below skips it, so the boss takes no damage then.
                        if (SceneEnv.BossHeli.IsSuperProtectionOn)
                        {
                            if (Vector3.Distance(SceneEnv.lstBullets[i].bulletBody.position, SceneEnv.BossHeli.hCop.position) <= 30.0f)
                            {
                                SceneEnv.lstBullets[i].IsActive = false;
                                SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                Engine.GameSound.SoundName = "metal_1";
                                Engine.GameSound.PlaySound();
                            }

                        }
                        if (!(SceneEnv.lstBullets[i].bulletBody.body.Visibility == ObjectVisibility.None))
                        {
                            // The round's current bounding box is tested against a box built
                            // around the boss position from bossheliBBOffset and bossheliBBBBSize.
                            if (SceneEnv.lstBullets[i].bulletBody.GetTheCurrentBB().Intersects(SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.BossHeli.hCop.position, SceneEnv.bossheliBBOffset, SceneEnv.bossheliBBBBSize)))
                            {
                                // Damage per hit depends on the level: 0.2 on levels 4, 9, 19, 24
                                // and 29, 0.1 on level 14, and 0.15 on any other level. A boss
                                // starting at 1.0 health would need 10 hits on level 14 and 5 on
                                // level 4.
                                if (SceneEnv.currentLevel == 4)
                                {
                                    SceneEnv.BossHeli.Health -= 0.2f;
                                }
                                else if (SceneEnv.currentLevel == 9)
                                {
                                    SceneEnv.BossHeli.Health -= 0.2f;
                                }
                                else if (SceneEnv.currentLevel == 14)
                                {
                                    SceneEnv.BossHeli.Health -= 0.1f;
                                }
                                else if (SceneEnv.currentLevel == 19 || SceneEnv.currentLevel == 24 || SceneEnv.currentLevel == 29)
                                {
                                    SceneEnv.BossHeli.Health -= 0.2f;
                                }
                                else
                                {
                                    SceneEnv.BossHeli.Health -= 0.15f;
                                }
                                // Health is clamped at zero so it never goes negative.
                                if (SceneEnv.BossHeli.Health <= 0.0f )
                                {
                                    SceneEnv.BossHeli.Health = 0.0f;
                                }
                                SceneEnv.lstBullets[i].IsActive = false;
                                SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                Engine.GameSound.SoundName = "hit_1";
                                Engine.GameSound.PlaySound();
                                // IsItCollapsing makes sure the collapse starts only once. It
                                // records a random collapse choice from GetRandomInt(0, 2) and the
                                // position where the fall begins.
                                if (SceneEnv.BossHeli.Health <= 0.0f && !SceneEnv.BossHeli.IsItCollapsing)
                                {
                                    SceneEnv.BossHeli.IsItCollapsing = true;
                                    SceneEnv.BossHeli.randomCollapseRot = RandomVarClass.GetRandomInt(0, 2);
                                    SceneEnv.BossHeli.collapsingStartVec = SceneEnv.BossHeli.hCop.position;
                                    Engine.GameSound.SoundName = "fire_1";
                                    Engine.GameSound.PlaySound();
                                }
                            }
                        }
                        // A live round that overlaps any visible boss round hides both of them, so
                        // the player can shoot down incoming fire.
                        for (int j = 0; j < SceneEnv.BossHeli.ammoBullets.Count; j++)
                        {
                            if (SceneEnv.lstBullets[i].bulletBody.body.Visibility != ObjectVisibility.None &&SceneEnv.BossHeli.ammoBullets[j].bulletBody.body.Visibility != ObjectVisibility.None)
                            {
                                if (SceneEnv.lstBullets[i].bulletBody.GetTheCurrentBB().Intersects(SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.BossHeli.ammoBullets[j].bulletBody.position, SceneEnv.heliBulletBBOffset, SceneEnv.heliBulletBBBBSize)))
                                {
                                    SceneEnv.BossHeli.ammoBullets[j].bulletBody.body.Visibility = ObjectVisibility.None;
                                    SceneEnv.BossHeli.ammoBullets[j].bulletBody.UpdateWorld();
                                    SceneEnv.lstBullets[i].IsActive = false;
                                    SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                    Engine.GameSound.SoundName = "pop_4";
                                    Engine.GameSound.PlaySound();
                                }

                            }
                        }
                    }
                    else
                    {
                        // Only civilians with health above zero are tested, so dead civilians no
                        // longer absorb rounds.
                        for (int j = 0; j < SceneEnv.lstCivilians.Count; j++)
                        {


                            if (SceneEnv.lstCivilians[j].Health > 0.0f)
                            {
                                // A round still in flight within 20 units of a living civilian
                                // takes 30 health and is sent back to the player position. No
                                // sound is played for this hit.
                                if (SceneEnv.lstBullets[i].bulletBody.body.Visibility != ObjectVisibility.None && Vector3.Distance(SceneEnv.lstCivilians[j].civilBody.position, SceneEnv.lstBullets[i].bulletBody.position) < 20.0f)
                                {
                                    SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                    SceneEnv.lstBullets[i].bulletBody.position = Engine.playerPosition;
                                    SceneEnv.lstBullets[i].IsActive = false;
                                    SceneEnv.lstCivilians[j].Health -= 30.0f;
                                }

                                // A round within 5 units of a civilian's visible bomb destroys the
                                // bomb. The round is hidden, moved back to the player position and
                                // deactivated.
                                if (SceneEnv.lstBullets[i].bulletBody.body.Visibility != ObjectVisibility.None && SceneEnv.lstCivilians[j].bomb.body.Visibility != ObjectVisibility.None)
                                {
                                    if (Vector3.Distance(SceneEnv.lstCivilians[j].bomb.position, SceneEnv.lstBullets[i].bulletBody.position) < 5.0f)
                                    {
                                        SceneEnv.lstCivilians[j].bomb.body.Visibility = ObjectVisibility.None;
                                        SceneEnv.lstCivilians[j].bomb.UpdateWorld();
                                        SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                        SceneEnv.lstBullets[i].bulletBody.position = Engine.playerPosition;
                                        SceneEnv.lstBullets[i].IsActive = false;
                                        Engine.GameSound.SoundName = "pop_1";
                                        Engine.GameSound.PlaySound();
                                    }
                                }
                                
                                
                            }

                        }
                        // Only helis that are alive and not already falling can be hit, so a
                        // collapsing heli no longer absorbs rounds.
                        for (int j = 0; j < SceneEnv.lstHelis.Count; j++)
                        {
                            if (SceneEnv.lstHelis[j].IsAlive && !SceneEnv.lstHelis[j].IsItCollapsing)
                            {
                                if (!(SceneEnv.lstBullets[i].bulletBody.body.Visibility == ObjectVisibility.None))
                                {
                                    if (SceneEnv.lstBullets[i].bulletBody.GetTheCurrentBB().Intersects(SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.lstHelis[j].hCop.position, SceneEnv.heliBBOffset, SceneEnv.heliBBBBSize)))
                                    {
                                        // Each hit removes 2.0 health; a heli at 10 health falls
                                        // on the fifth hit. Unlike the boss, health is not clamped
                                        // here, and the collapse is set up on the hit that brings
                                        // it to zero or below.
                                        SceneEnv.lstHelis[j].Health -= 2.0f;
                                        SceneEnv.lstBullets[i].IsActive = false;
                                        SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                        Engine.GameSound.SoundName = "hit_1";
                                        Engine.GameSound.PlaySound();
                                        if (SceneEnv.lstHelis[j].Health <= 0.0f)
                                        {
                                            SceneEnv.lstHelis[j].IsItCollapsing = true;
                                            SceneEnv.lstHelis[j].randomCollapseRot = RandomVarClass.GetRandomInt(0, 2);
                                            SceneEnv.lstHelis[j].collapsingStartVec = SceneEnv.lstHelis[j].hCop.position;
                                            Engine.GameSound.SoundName = "fire_1";
                                            Engine.GameSound.PlaySound();
                                        }
                                    }

                                }
                                // Intercepts only the heli's first round, index 0, using the
                                // heli-bullet box offset and size.
                                if (SceneEnv.lstBullets[i].bulletBody.body.Visibility != ObjectVisibility.None && SceneEnv.lstHelis[j].ammoBullets[0].bulletBody.body.Visibility != ObjectVisibility.None)
                                {
                                    if (SceneEnv.lstBullets[i].bulletBody.GetTheCurrentBB().Intersects(SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.lstHelis[j].ammoBullets[0].bulletBody.position, SceneEnv.heliBulletBBOffset, SceneEnv.heliBulletBBBBSize)))
                                    {
                                        SceneEnv.lstHelis[j].ammoBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                                        SceneEnv.lstHelis[j].ammoBullets[0].bulletBody.UpdateWorld();
                                        SceneEnv.lstBullets[i].IsActive = false;
                                        SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                        Engine.GameSound.SoundName = "pop_2";
                                        Engine.GameSound.PlaySound();
                                    }
                                    
                                }
                                


                            }
                        }
                        for (int j = 0; j < SceneEnv.lstTrucks.Count; j++)
                        {
                            // Trucks that are alive and not yet burning take 5.0 health per hit.
                            // When a truck reaches zero or below, it is marked burning, FireCT's
                            // start flag is cleared, and the fire sound plays.
                            if (SceneEnv.lstTrucks[j].IsAlive && !SceneEnv.lstTrucks[j].IsItBurning)
                            {
                                if (!(SceneEnv.lstBullets[i].bulletBody.body.Visibility == ObjectVisibility.None))
                                {
                                    if (SceneEnv.lstBullets[i].bulletBody.GetTheCurrentBB().Intersects(SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.lstTrucks[j].realTruck.position, SceneEnv.truckBBOffset, SceneEnv.truckBBBBSize)))
                                    {
                                        SceneEnv.lstTrucks[j].Health -= 5.0f;
                                        SceneEnv.lstBullets[i].IsActive = false;
                                        SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                        Engine.GameSound.SoundName = "hit_1";
                                        Engine.GameSound.PlaySound();
                                        if (SceneEnv.lstTrucks[j].Health <= 0.0f)
                                        {
                                            SceneEnv.lstTrucks[j].IsItBurning = true;
                                            SceneEnv.lstTrucks[j].FireCT.timeFlagStart = false;
                                            Engine.GameSound.SoundName = "fire_1";
                                            Engine.GameSound.PlaySound();

                                        }
                                    }

                                }
                                // Truck rounds are tested with the heli-bullet box sizes. Shooting
                                // one down hides both rounds without playing a sound.
                                if (SceneEnv.lstBullets[i].bulletBody.body.Visibility != ObjectVisibility.None && SceneEnv.lstTrucks[j].truckBullets[0].bulletBody.body.Visibility != ObjectVisibility.None)
                                {
                                    if (SceneEnv.lstBullets[i].bulletBody.GetTheCurrentBB().Intersects(SceneEnv.ReturnBoxindBoxWithInRange(SceneEnv.lstTrucks[j].truckBullets[0].bulletBody.position, SceneEnv.heliBulletBBOffset, SceneEnv.heliBulletBBBBSize)))
                                    {
                                        SceneEnv.lstTrucks[j].truckBullets[0].bulletBody.body.Visibility = ObjectVisibility.None;
                                        SceneEnv.lstTrucks[j].truckBullets[0].bulletBody.UpdateWorld();
                                        SceneEnv.lstBullets[i].IsActive = false;
                                        SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                                    }

                                }
                                


                            }
                        }
                    }
                    
                    // A round that has travelled 200 units or more from its start point is
                    // retired, even if it hit nothing.
                    if (dist >= 200.0f)
                    {
                        SceneEnv.lstBullets[i].IsActive = false;
                        SceneEnv.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;
                    }


                }
                else
                {
                }
                // Runs for every slot each call, so hides and moves made above reach the object's
                // world state.
                SceneEnv.lstBullets[i].bulletBody.UpdateWorld();

            }

        }

        /// <summary>
        /// The special round has one instance, so a launch waits until the previous round is
        /// inactive. Until then IsSplBullet1Fired stays set and the launch is retried. Aim is
        /// worked out the same way as in Fire, but from princessAmmoOffset, and each launch reduces
        /// NoOfSplBullets by one.
        /// </summary>
        void FireSplBullet1()
        {
            if (SceneEnv.IsSplBullet1Fired)
            {

                if (!SceneEnv.SplBullet1.IsActive)
                {
                    SceneEnv.SplBullet1.bulletBody.body.Visibility = ObjectVisibility.Auto;
                    splCurrentPos = Engine.playerPosition + princessAmmoOffset;
                    splCurrentRot = SceneEnv.directionalObjectRotation;
                    splRotationTempMatrix = MathUtil.Vector3ToMatrix(splCurrentRot);
                    splCalcFarPoint = Vector3.Transform(farPoint, splRotationTempMatrix);
                    SceneEnv.SplBullet1.bulletDirection = Vector3.Normalize(splCalcFarPoint - splCurrentPos);
                    SceneEnv.SplBullet1.bulletBody.position = splCurrentPos;
                    SceneEnv.SplBullet1.startPos = splCurrentPos;
                    SceneEnv.SplBullet1.bulletBody.scale = 5.0f;
                    SceneEnv.SplBullet1.IsActive = true;
                    SceneEnv.SplBullet1.bulletBody.UpdateWorld();
                    Engine.GameSound.SoundName = "missile";
                    Engine.GameSound.PlaySound();
                    SceneEnv.NoOfSplBullets--;
                    SceneEnv.IsSplBullet1Fired = false;

                }
            }
        }

        /// <summary>
        /// While visible, the round moves 1.5 units per call and is measured after the step, so the
        /// burst happens on the 34th call (34 × 1.5 = 51 ≥ 50, while 33 steps give only 49.5). It
        /// then hides itself and places 20 sub-rounds at its last position. Each sub-round aims at
        /// farPoint turned by a random angle of 6.28 × GetRandomFloat() on the Z component, so
        /// lstSubBullets must hold at least 20 entries.
        /// </summary>
        void MoveSpecialBullet1()
        {
            if (!(SceneEnv.SplBullet1.bulletBody.body.Visibility == ObjectVisibility.None))
            {
                SceneEnv.SplBullet1.bulletBody.position = SceneEnv.SplBullet1.bulletBody.position + SceneEnv.SplBullet1.bulletDirection * 1.5f;
                SceneEnv.SplBullet1.distanceFromStart = Vector3.Distance(SceneEnv.SplBullet1.bulletBody.position, SceneEnv.SplBullet1.startPos);
                if (SceneEnv.SplBullet1.distanceFromStart >= 50.0f)
                {

                    SceneEnv.SplBullet1.bulletBody.body.Visibility = ObjectVisibility.None;
                    SceneEnv.SplBullet1.IsActive = false;
                    for (int j = 0; j < 20; j++)
                    {
                        splSubCurrentPos = SceneEnv.SplBullet1.bulletBody.position;
                        splSubCurrentRot = new Vector3(0.0f, 0.0f, 6.28f * RandomVarClass.GetRandomFloat());
                        splSubRotationTempMatrix = MathUtil.Vector3ToMatrix(splSubCurrentRot);
                        splSubCalFarPoint = Vector3.Transform(farPoint, splSubRotationTempMatrix);

                        SceneEnv.SplBullet1.lstSubBullets[j].startPos = splSubCurrentPos;
                        SceneEnv.SplBullet1.lstSubBullets[j].bulletBody.position = splSubCurrentPos;
                        SceneEnv.SplBullet1.lstSubBullets[j].bulletRay.Direction = Vector3.Normalize(splSubCalFarPoint - splSubCurrentPos);
                        SceneEnv.SplBullet1.lstSubBullets[j].bulletBody.scale = 5.0f;
                        SceneEnv.SplBullet1.lstSubBullets[j].bulletBody.body.Visibility = ObjectVisibility.Auto;
                        SceneEnv.SplBullet1.lstSubBullets[j].bulletBody.UpdateWorld();
                    }
                    Engine.GameSound.SoundName = "w_blast1";
                    Engine.GameSound.PlaySound();
                }
                // Called on the burst frame too, so the hidden state set above is pushed to the
                // round's world state.
                SceneEnv.SplBullet1.bulletBody.UpdateWorld();
            }
            
        }
    }
}

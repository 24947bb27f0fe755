/*
 * Runs the per-frame game flow for levels, the shop, pistol shots and rendering, all sharing state
 * held on SceneEnv and Engine. A level ends once the zombie kill target is reached. The shop then
 * spends BloodSplatterCount on items, and pressing X calls LevelChangeParametersSet to reset
 * actors, raise the target and return to LevelStart. Fire arms pooled bullets from the player
 * pose, MoveBullet advances and retires them, and ParticleSystemUpdate ticks the effects. Draw
 * renders the 3D scene first, then a sprite-batch layer chosen by game state and sub-state, then
 * the base components.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;
using SynapseGaming.LightingSystem.Lights;
using DPSF;
using AvatarCustomAnimation;



namespace Zombominous
{
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Checks whether the current level is finished and does nothing until the practice part is
        /// done. Meeting the target moves to LevelEnded in both branches. The only difference is
        /// that from level 30 on, the game is also flagged as over and the saved civilians are
        /// counted. Example: with totalZombiesToBeShot at 15, the 15th zombie shot ends the level.
        /// </summary>
        private void CheckLevelEndedOrNot()
        {
            if (SceneEnv.IsPracticeModelDone)
            {
                if (SceneEnv.NoofZombiesShot >= SceneEnv.totalZombiesToBeShot)
                {
                    // Levels count up from 0 through LevelChangeParametersSet, so this branch is
                    // taken on level 30 and any later level.
                    if (SceneEnv.currentLevel >= 30)
                    {
                        //Game is won here
                        SceneEnv.IsLevelForcedToEnd = false;
                        SceneEnv.IsGameOver = true;
                        CalculateNoOfCiviliansSaved();
                        gameSubState = GameMainGameSubState.LevelEnded;
                    }
                    else
                    {
                        gameSubState = GameMainGameSubState.LevelEnded;
                    }

                }
            }
        }

        /// <summary>
        /// Puts a new game in its starting state. The level goes back to 0 and the player and every
        /// civilian get full health. Every zombie and trap is hidden. Unlike
        /// LevelChangeParametersSet, this leaves the level counters and the kill target untouched.
        /// </summary>
        private void LevelStartParametersSet()
        {
            SceneEnv.currentLevel = 0;
            SceneEnv.PlayerHealth = fullHealth;
            SceneEnv.IsLvlStartCivilianLocDisplayed = false;
            // Both civilian message positions return to their starting vectors, and the display
            // flags and effect counters clear, so the level-start civilian effects run again from
            // the beginning.
            SceneEnv.civilMsgStartVec = SceneEnv.civilMsgStartVec1;
            SceneEnv.civilMsgStartVecT = SceneEnv.civilMsgStartVec2;
            SceneEnv.IsLvlStartCvlTexEffectDisplayed = false;
            effectCounter1 = 0;
            effectCounter2 = 0;
            // Each zombie is reset, hidden and set to ZombieState.None, so no zombie from the
            // previous game stays in play.
            for (int i = 0; i < SceneEnv.lstZombies.Count; i++)
            {
                SceneEnv.lstZombies[i].ResetAllZombieParameters();
                SceneEnv.lstZombies[i].body.AnimationSceneObject.Visibility = ObjectVisibility.None;
                SceneEnv.lstZombies[i].state = ZombieState.None;
            }
            // UpdateWorld is called right after the visibility change, so each trap's world state
            // is refreshed along with it.
            for (int i = 0; i < SceneEnv.lstZombieTraps.Count; i++)
            {
                SceneEnv.lstZombieTraps[i].zTrap.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstZombieTraps[i].zTrap.UpdateWorld();
            }
            for (int i = 0; i < SceneEnv.lstCivilians.Count; i++)
            {
                // previousHealth is set to the same value as Health, so the two start equal.
                SceneEnv.lstCivilians[i].Health = fullHealth;
                SceneEnv.lstCivilians[i].HelpCryCounter = 0;
                SceneEnv.lstCivilians[i].previousHealth = fullHealth;
            }


        }

        /// <summary>
        /// Moves the game to the next level. Actors are reset the same way as at game start; then
        /// the level number rises by one, the kill counters clear and the target grows by 5.
        /// Shopping calls it when X is pressed, just before returning to LevelStart.
        /// </summary>
        private void LevelChangeParametersSet()
        {
            // This test runs before the increment below, so player health is refilled only when
            // leaving level 0. On later levels the player keeps the health carried over, including
            // anything bought in the shop.
            if (SceneEnv.currentLevel == 0)
            {
                SceneEnv.PlayerHealth = fullHealth;

            }
            for (int i = 0; i < SceneEnv.lstZombies.Count; i++)
            {
                SceneEnv.lstZombies[i].ResetAllZombieParameters();
                SceneEnv.lstZombies[i].body.AnimationSceneObject.Visibility = ObjectVisibility.None;
                SceneEnv.lstZombies[i].state = ZombieState.None;
            }
            for (int i = 0; i < SceneEnv.lstZombieTraps.Count; i++)
            {
                SceneEnv.lstZombieTraps[i].zTrap.body.Visibility = ObjectVisibility.None;
                SceneEnv.lstZombieTraps[i].zTrap.UpdateWorld();
            }
            for (int i = 0; i < SceneEnv.lstCivilians.Count; i++)
            {
                SceneEnv.lstCivilians[i].Health = fullHealth;
                SceneEnv.lstCivilians[i].HelpCryCounter = 0;
                SceneEnv.lstCivilians[i].previousHealth = fullHealth;
            }


            // The level increments after the actor resets. Example: leaving level 3 with a target
            // of 25 gives level 4 with a target of 30, with both the generated and the shot counts
            // back at 0.
            SceneEnv.currentLevel++;
            SceneEnv.totalZombiesGenerated = 0;
            SceneEnv.NoofZombiesShot = 0;
            SceneEnv.totalZombiesToBeShot += 5;
            // Clearing this flag marks the next level's assets as not yet loaded.
            IsLevelAssetsLoadingDone = false;
            SceneEnv.IsLevelForcedToEnd = false;
            SceneEnv.LevelForceEndingString = "";

            SceneEnv.IsLvlStartCivilianLocDisplayed = false;
            SceneEnv.civilMsgStartVec = SceneEnv.civilMsgStartVec1;
            SceneEnv.civilMsgStartVecT = SceneEnv.civilMsgStartVec2;
            SceneEnv.IsLvlStartCvlTexEffectDisplayed = false;
            effectCounter1 = 0;
            effectCounter2 = 0;
            // Any pending trap placement from the last level is dropped.
            SceneEnv.IsToPlaceTheZombieTrap = false;


        }

        /// <summary>
        /// Runs the shop screen on each update: the stick slides between item screens, A buys or
        /// refills the selected item, and X leaves for the next level. Every purchase follows the
        /// same pattern. It checks BloodSplatterCount against the price and checks the item's cap,
        /// then applies the gain and subtracts the price; if either check fails, a beep plays
        /// instead.
        /// </summary>
        private void Shopping()
        {
            // New navigation is ignored while a slide is still running, so one slide must finish
            // before another can start.
            if (!moveLeft && !moveRight)
            {
                // Stick right sets moveLeft because the item row slides left to bring the next
                // item (selectedIndex + 1) into view. The bounds check keeps that index inside the
                // list.
                if (input.IsNewButtonPress(Buttons.LeftThumbstickRight, gamePlayerIndex, out playerIndex))
                {
                    if (selectedIndex < SceneEnv.NoShoppingScreensPresent - 1)
                    {
                        moveLeft = true;

                        Engine.GameSound.SoundName = "select_2";
                        Engine.GameSound.PlaySound();
                    }

                }
                else if (input.IsNewButtonPress(Buttons.LeftThumbstickLeft, gamePlayerIndex, out playerIndex))
                {
                    // Stick left slides the row right toward selectedIndex - 1, and is allowed
                    // only when a previous item exists.
                    if (selectedIndex > 0)
                    {
                        moveRight = true;

                        Engine.GameSound.SoundName = "select_2";
                        Engine.GameSound.PlaySound();
                    }

                }
            }
            // Called on every update whether or not a slide was just started, so a running slide
            // keeps advancing 20 pixels per update.
            MoveShoppingItemScreen();

            //buy functionlaity comes here
            if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
            {

                // Purchases use selectedIndex as it stands at the press. During a slide it still
                // names the item being left, because the index only changes when the slide
                // completes.
                switch (selectedIndex)
                {
                    case 0:
                        // Item 0 has two stages: the first purchase unlocks it for BasePrice, and
                        // once IsBought is set, each later press buys ammo for AmmoPrice.
                        if (!SceneEnv.lstShoppingItems[selectedIndex].IsBought)
                        {
                            if (SceneEnv.BloodSplatterCount >= SceneEnv.lstShoppingItems[selectedIndex].BasePrice)
                            {
                                SceneEnv.lstShoppingItems[selectedIndex].IsBought = true;
                                // The (int) cast drops any fractional part of the price before it
                                // is subtracted, while the comparison above uses the price as it
                                // is.
                                SceneEnv.BloodSplatterCount -= (int)SceneEnv.lstShoppingItems[selectedIndex].BasePrice;
                            }
                            else
                            {
                                // The beep plays only when the last sound name set is not already
                                // the beep. Repeated failed presses therefore stay silent until
                                // another sound, such as the select sound or a shot, sets a
                                // different name.
                                if (Engine.GameSound.SoundName != "beep_sound_1")
                                {
                                    Engine.GameSound.SoundName = "beep_sound_1";
                                    Engine.GameSound.PlaySound();
                                }

                            }
                        }
                        else
                        {
                            // Ammo can be bought only while below 2500. Example: at 2480 a
                            // purchase adds 50 to reach 2530, the clamp below sets 2500, and the
                            // full AmmoPrice is still charged.
                            if (SceneEnv.pistolGun.totalBullets < 2500)
                            {
                                if (SceneEnv.BloodSplatterCount >= SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice)
                                {
                                    SceneEnv.pistolGun.totalBullets += 50;
                                    SceneEnv.BloodSplatterCount -= (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice;
                                    if (SceneEnv.pistolGun.totalBullets > 2500)
                                    {
                                        SceneEnv.pistolGun.totalBullets = 2500;
                                    }
                                }
                                else
                                {
                                    if (Engine.GameSound.SoundName != "beep_sound_1")
                                    {
                                        Engine.GameSound.SoundName = "beep_sound_1";
                                        Engine.GameSound.PlaySound();
                                    }

                                }
                            }
                            else
                            {
                                if (Engine.GameSound.SoundName != "beep_sound_1")
                                {
                                    Engine.GameSound.SoundName = "beep_sound_1";
                                    Engine.GameSound.PlaySound();
                                }

                            }

                        }
                        break;
                    case 1:
                        // Health is sold at the item's AmmoPrice. The price is checked first, so
                        // without enough BloodSplatterCount the beep plays even when health is
                        // already full.
                        if (SceneEnv.BloodSplatterCount >= SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice)
                        {
                            // Each purchase adds 10 health, but only while health is below
                            // fullHealth. The clamp below stops the 10 from going over the maximum.
                            if (SceneEnv.PlayerHealth < fullHealth)
                            {
                                SceneEnv.PlayerHealth += 10.0f;
                                SceneEnv.BloodSplatterCount -= (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice;

                            }
                            else
                            {
                                if (Engine.GameSound.SoundName != "beep_sound_1")
                                {
                                    Engine.GameSound.SoundName = "beep_sound_1";
                                    Engine.GameSound.PlaySound();
                                }

                            }
                            // Example: if fullHealth were 100, buying at 95 gives 105, which this
                            // lowers to 100 while the full price is still charged.
                            if (SceneEnv.PlayerHealth > fullHealth)
                            {
                                SceneEnv.PlayerHealth = fullHealth;
                            }
                        }
                        else
                        {
                            if (Engine.GameSound.SoundName != "beep_sound_1")
                            {
                                Engine.GameSound.SoundName = "beep_sound_1";
                                Engine.GameSound.PlaySound();
                            }
                        }
                        break;
                    case 2:
                        if (SceneEnv.BloodSplatterCount >= SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice)
                        {
                            // Traps are capped at 10 held at once; the eleventh purchase is
                            // refused with a beep and nothing is charged.
                            if (SceneEnv.NoOfZombieTrapsPresent < 10)
                            {
                                SceneEnv.NoOfZombieTrapsPresent++;
                                SceneEnv.BloodSplatterCount -= (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice;
                            }
                            else
                            {
                                if (Engine.GameSound.SoundName != "beep_sound_1")
                                {
                                    Engine.GameSound.SoundName = "beep_sound_1";
                                    Engine.GameSound.PlaySound();
                                }
                            }
                        }
                        else
                        {
                            if (Engine.GameSound.SoundName != "beep_sound_1")
                            {
                                Engine.GameSound.SoundName = "beep_sound_1";
                                Engine.GameSound.PlaySound();
                            }
                        }
                        break;
                    case 3:
                        if (SceneEnv.BloodSplatterCount >= SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice)
                        {
                            // Example: at 90, a purchase adds 20 to reach 110 and the clamp sets
                            // 100; at exactly 100 the purchase is refused. The full price is
                            // charged even when part of the 20 is clipped.
                            if (SceneEnv.OverAllBatPower < 100)
                            {
                                SceneEnv.OverAllBatPower += 20;
                                SceneEnv.BloodSplatterCount -= (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice;

                                if (SceneEnv.OverAllBatPower > 100)
                                    SceneEnv.OverAllBatPower = 100;

                            }
                            else
                            {
                                if (Engine.GameSound.SoundName != "beep_sound_1")
                                {
                                    Engine.GameSound.SoundName = "beep_sound_1";
                                    Engine.GameSound.PlaySound();
                                }
                            }
                        }
                        else
                        {
                            if (Engine.GameSound.SoundName != "beep_sound_1")
                            {
                                Engine.GameSound.SoundName = "beep_sound_1";
                                Engine.GameSound.PlaySound();
                            }
                        }
                        break;
                    case 4:
                        if (SceneEnv.BloodSplatterCount >= SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice)
                        {
                            // The shield is a one-time purchase: once IsBoughtTheCivilianShields
                            // is set, further presses only beep. Neither LevelStartParametersSet
                            // nor LevelChangeParametersSet clears this flag.
                            if (!SceneEnv.IsBoughtTheCivilianShields)
                            {
                                SceneEnv.IsBoughtTheCivilianShields = true;
                                SceneEnv.BloodSplatterCount -= (int)SceneEnv.lstShoppingItems[selectedIndex].AmmoPrice;
                            }
                            else
                            {
                                if (Engine.GameSound.SoundName != "beep_sound_1")
                                {
                                    Engine.GameSound.SoundName = "beep_sound_1";
                                    Engine.GameSound.PlaySound();
                                }
                            }
                        }
                        else
                        {
                            if (Engine.GameSound.SoundName != "beep_sound_1")
                            {
                                Engine.GameSound.SoundName = "beep_sound_1";
                                Engine.GameSound.PlaySound();
                            }
                        }
                        break;

                }


            }
            //continue to next level
            if (input.IsNewButtonPress(Buttons.X, gamePlayerIndex, out playerIndex))
            {
                // LevelChangeParametersSet runs before the sub-state changes, so LevelStart sees
                // the new level number and target.
                LevelChangeParametersSet();
                levelStartCT.timeFlagStart = false;
                gameSubState = GameMainGameSubState.LevelStart;

            }
        }

        /// <summary>
        /// Advances an item-screen slide by 20 pixels per call. The offsets 20 through 1280 each
        /// move every item, for 64 moves or 1280 pixels in total. The call that reaches 1300 ends
        /// the slide, steps the selection and resets the offset to 0. During the slide, both the
        /// old and the new item are marked selected.
        /// </summary>
        private void MoveShoppingItemScreen()
        {
            if (moveLeft)
            {

                // Marked on every slide step; Shopping only sets moveLeft when selectedIndex + 1
                // is a valid index.
                SceneEnv.lstShoppingItems[selectedIndex + 1].IsSelected = true;
                offsetPosLeft += 20;
                if (offsetPosLeft <= 1280)
                {
                    for (int i = 0; i < SceneEnv.lstShoppingItems.Count; i++)
                    {
                        SceneEnv.lstShoppingItems[i].position.X -= 20;

                    }
                }
                else
                {
                    SceneEnv.lstShoppingItems[selectedIndex].IsSelected = false;
                    moveLeft = false;
                    offsetPosLeft = 0;
                    // If the index is already at the last screen, the else branch keeps it there.
                    if (selectedIndex < SceneEnv.NoShoppingScreensPresent - 1)
                    {

                        selectedIndex++;
                    }
                    else
                    {
                        selectedIndex = SceneEnv.NoShoppingScreensPresent - 1;

                    }
                    SceneEnv.lstShoppingItems[selectedIndex].IsSelected = true;


                }


            }
            // Mirrors the left slide: items move right by 20 pixels per call, and the selection
            // steps back by one at the end.
            if (moveRight)
            {
                // Shopping only sets moveRight when selectedIndex is above 0, so selectedIndex - 1
                // is valid here.
                SceneEnv.lstShoppingItems[selectedIndex - 1].IsSelected = true;

                offsetPosRight += 20;
                if (offsetPosRight <= 1280)
                {
                    for (int i = 0; i < SceneEnv.lstShoppingItems.Count; i++)
                    {
                        SceneEnv.lstShoppingItems[i].position.X += 20;

                    }
                }
                else
                {
                    SceneEnv.lstShoppingItems[selectedIndex].IsSelected = false;
                    moveRight = false;
                    offsetPosRight = 0;
                    if (selectedIndex > 0)
                    {

                        selectedIndex--;
                    }
                    else
                    {
                        selectedIndex = 0;

                    }
                    SceneEnv.lstShoppingItems[selectedIndex].IsSelected = true;

                }

            }
        }

        /// <summary>
        /// The enum value is the index into animations, so the array order must match
        /// AnimationType. The clip is rewound to zero, and its bone transforms become
        /// currentBoneTransforms, which DrawPerGameSubState passes to BonesToWorldSpace.
        /// </summary>
        void PlayAnimation(AnimationType animation)
		{
			// Start the appropriate animation.
            currentBoneTransforms = animations[(int) animation].BoneTransforms;
			animations[(int)animation].CurrentPosition = TimeSpan.Zero;
            currentType = animation;
		}

        private void PlayRandomIdle()
        {
            // Always starts the GunIdle animation.
            PlayAnimation(AnimationType.GunIdle);
               

        }

        /// <summary>
        /// Fires pooled bullets while IsGunFired is set. Each inactive bullet is placed at a muzzle
        /// point offset from the player, given a ray direction, made visible and active, and one
        /// round is taken from totalBullets. NoOfBulletsFired persists between calls, and once it
        /// passes 2 the loop stops and the trigger flag clears. Example: with bullets 0, 1 and 2
        /// inactive, one call fires all three from the same point. If only one is free, the flag
        /// stays set and later calls fire the rest as bullets free up.
        /// </summary>
        private void Fire()
        {

            if (SceneEnv.IsGunFired)
            {
                for (int i = 0; i < SceneEnv.pistolGun.lstBullets.Count; i++)
                {
                    // With no rounds left, no bullet is armed.
                    if (SceneEnv.pistolGun.totalBullets > 0)
                    {
                        if (!SceneEnv.pistolGun.lstBullets[i].IsActive)
                        {
                            SceneEnv.pistolGun.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.Rendered;
                            currentPos = Engine.playerPosition;
                            currentRot = Engine.playerRotation;
                            NoOfBulletsFired++;

                            // In third person, the rotation vector keeps only playerRotation.Y,
                            // with X set to 0. As a result, aimRotation.X reaches the bullet
                            // body's rotation (newBulletRot) but not the ray direction.
                            if (!Engine.fpsCamOn)
                            {
                                currentRot = new Vector3(0, Engine.playerRotation.Y, 0);
                                newBulletRot = new Vector3(0, Engine.playerRotation.Y, -Engine.aimRotation.X);
                                bulletRot = MathUtil.Vector3ToMatrix(currentRot - rotationOffset);
                                localHeadOffset = Vector3.Transform(Engine.avatarHeadOffset, bulletRot);
                                localTransformedReference = Vector3.Transform(new Vector3(0, 0, 1), bulletRot);
                                localTransformedCurrentPos = Vector3.Transform(new Vector3(-0.3f, 0.5f, 2.5f), bulletRot);
                                currentPos = currentPos + localTransformedCurrentPos;
                                // heading minus currentPos equals localTransformedReference, so
                                // the normalized direction below is just the rotated (0, 0, 1)
                                // axis; the position offset cancels out.
                                heading = currentPos + localTransformedReference;


                                SceneEnv.pistolGun.lstBullets[i].bulletRay.Direction = Vector3.Normalize(heading - currentPos);
                            }
                            else
                            {

                                // In first person, aimRotation.X is negated into the rotation
                                // vector, so the ray direction also follows aim pitch, and the
                                // muzzle offset moves to -0.75 on X.
                                currentRot = new Vector3(-Engine.aimRotation.X, Engine.playerRotation.Y, 0);
                                newBulletRot = new Vector3(0, Engine.playerRotation.Y, -Engine.aimRotation.X);
                                bulletRot = MathUtil.Vector3ToMatrix(currentRot - rotationOffset);
                                localHeadOffset = Vector3.Transform(Engine.avatarHeadOffset, bulletRot);
                                localTransformedReference = Vector3.Transform(new Vector3(0, 0, 1), bulletRot);
                                localTransformedCurrentPos = Vector3.Transform(new Vector3(-0.75f, 0.5f, 2.5f), bulletRot);
                                currentPos = currentPos + localTransformedCurrentPos;
                                heading = currentPos + localTransformedReference;

                                SceneEnv.pistolGun.lstBullets[i].bulletRay.Direction = Vector3.Normalize(heading - currentPos);
                            }


                            bulletRandomStartPos = RandomVarClass.GetRandomInt(0, 3);


                            // startPos records where the bullet began; MoveBullet measures travel
                            // from it to pick the speed and to retire the bullet.
                            SceneEnv.pistolGun.lstBullets[i].bulletBody.position = currentPos;
                            SceneEnv.pistolGun.lstBullets[i].bulletBody.rotation = newBulletRot;
                            SceneEnv.pistolGun.lstBullets[i].startPos = currentPos;
                            SceneEnv.pistolGun.lstBullets[i].bulletBody.scale = 2.0f;
                            SceneEnv.pistolGun.lstBullets[i].IsActive = true;
                            // UpdateWorld runs right after position is set, because MoveBullet
                            // measures distance from body.World.Translation rather than from
                            // position.
                            SceneEnv.pistolGun.lstBullets[i].bulletBody.UpdateWorld();
                            SceneEnv.pistolGun.totalBullets--;

                            //sound effects

                            Engine.GameSound.SoundName = "machine_gun_sound_4";
                            Engine.GameSound.PlaySound();


                            //Particle effects gunfire

                            SceneEnv.FlashParticleSystem.CameraPosition = Camera.viewPosition;
                            // One flash particle bursts per bullet, at a point 2.5 units above the
                            // player and 0.3 units along the bullet's forward axis.
                            SceneEnv.FlashParticleSystem.Emitter.BurstParticles = 1;
                            SceneEnv.FlashParticleSystem.Emitter.PositionData.Position = Engine.playerPosition + new Vector3(0, 2.5f, 0) + Vector3.Transform(new Vector3(0, 0, 1), bulletRot) * 0.3f;
                        }
                        // Checked after each bullet in the loop, so the loop stops right after the
                        // third shot of the burst.
                        if (NoOfBulletsFired > 2)
                        {
                            break;
                        }
                    }

                }
                // The trigger flag clears only after three shots; with fewer free bullets or
                // rounds, the burst continues on later calls.
                if (NoOfBulletsFired > 2)
                {
                    SceneEnv.IsGunFired = false;
                    NoOfBulletsFired = 0;
                }
            }


        }

        /// <summary>
        /// Moves each active bullet along its ray and retires it after enough travel. Because Fire
        /// normalizes Direction, each step is 1.5 units while the measured distance is at most 10,
        /// and 2.5 units beyond that. If World.Translation follows position after each UpdateWorld,
        /// distances 0 through 10.5 take seven slow steps, then 52 fast steps reach 140.5, where
        /// the bullet is hidden and freed.
        /// </summary>
        private void MoveBullet()
        {
            for (int i = 0; i < SceneEnv.pistolGun.lstBullets.Count; i++)
            {
                if (SceneEnv.pistolGun.lstBullets[i].IsActive)
                {
                    // Distance is read from the world transform left by the last UpdateWorld, so
                    // it trails the move made below by one call.
                    dist = Vector3.Distance(SceneEnv.pistolGun.lstBullets[i].bulletBody.body.World.Translation, SceneEnv.pistolGun.lstBullets[i].startPos);

                    if (dist > 10.0f)
                    {
                        SceneEnv.pistolGun.lstBullets[i].bulletBody.position += SceneEnv.pistolGun.lstBullets[i].bulletRay.Direction * 2.5f;
                    }
                    else
                    {
                        SceneEnv.pistolGun.lstBullets[i].bulletBody.position += SceneEnv.pistolGun.lstBullets[i].bulletRay.Direction * 1.5f;
                        
                    }

                    // Retirement happens after the move, so the bullet takes one last step in the
                    // call where it crosses 140. It then returns to the pool for Fire to reuse.
                    if (dist >= 140.0f)
                    {
                        SceneEnv.pistolGun.lstBullets[i].IsActive = false;
                        SceneEnv.pistolGun.lstBullets[i].bulletBody.body.Visibility = ObjectVisibility.None;

                    }


                }
                // UpdateWorld runs for every bullet, active or not, so hidden bullets are
                // refreshed too.
                SceneEnv.pistolGun.lstBullets[i].bulletBody.UpdateWorld();
            }

        }

        /// <summary>
        /// Advances all four particle systems by the elapsed time of the last update. The explosion
        /// also shrinks its particle size by 5 per call, clamped to 1; a size of 50 reaches 1 after
        /// ten calls. Its world matrix is rebuilt on each call at 0.15 scale around its current
        /// translation.
        /// </summary>
        private void ParticleSystemUpdate()
        {
            //mc explosion
            SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize -= 5;
            if (SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize < 1)
                SceneEnv.mcExplosionParticleSystem.ExplosionParticleSize = 1;
            SceneEnv.mcExplosionParticleSystem.SetWorldViewProjectionMatrices(Matrix.CreateScale(0.15f) * Matrix.CreateTranslation(SceneEnv.mcExplosionParticleSystem.World.Translation), Camera.view, Camera.projection);
            SceneEnv.mcExplosionParticleSystem.Update((float)Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);

            // fire flash update
            SceneEnv.FlashParticleSystem.Update((float)Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);

            //Blood splatter update
            SceneEnv.BloodGunFireParticleSystem.Update((float)Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);

            //Debris update
            SceneEnv.DebrisParticleSystem.Update((float)Engine.globalUpdateTime.ElapsedGameTime.TotalSeconds);
        }

        /// <summary>
        /// Opens the sign-in guide when no profile is signed in on the selected player index.
        /// ShowSignIn(1, false) asks for one pane and does not limit sign-in to online profiles.
        /// </summary>
        private void CheckForSignedInProfile()
        {
            if (Gamer.SignedInGamers[gamePlayerIndex] == null)
            {

                Guide.ShowSignIn(1, false);
            }
        }

        /// <summary>
        /// Picks the controlling gamepad until one is locked. Each of the four player indices is
        /// polled and guitar-type controllers are skipped. A pad showing input sets
        /// Engine.gamePadDevice and gamePlayerIndex and sets the lock. The lock is checked only
        /// before the loop, so if several pads show input in the same call, the highest index is
        /// kept.
        /// </summary>
        private void SelectGamePadDevice()
        {
            if (!Engine.LockGamePaddevice)
            {
                for (int i = 0; i < 4; i++)
                {
                    gamePadState = GamePad.GetState((PlayerIndex)i);
                    // GetCapabilities is queried twice per pad to rule out both guitar types.
                    if (IsControllerActive(gamePadState) && GamePad.GetCapabilities((PlayerIndex)i).GamePadType != GamePadType.Guitar && GamePad.GetCapabilities((PlayerIndex)i).GamePadType != GamePadType.AlternateGuitar)
                    {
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
                        Engine.LockGamePaddevice = true;

                        // IsAvatarLoaded is cleared whenever a pad is taken, marking the avatar as
                        // not loaded for the chosen player.
                        IsAvatarLoaded = false;
                    }

                }
            }
        }

        private bool IsControllerActive(GamePadState gamePadState)
        {
            // Counts a pad as active when it shows any listed input this frame: face, shoulder,
            // stick or menu buttons, a d-pad direction, a stick off centre, or a trigger above 0.
            // By operator precedence, IsConnected is combined only with the A press; every other
            // input counts on its own.
            if ((gamePadState.IsConnected && gamePadState.Buttons.A == ButtonState.Pressed) ||
                (gamePadState.Buttons.B == ButtonState.Pressed) ||
                (gamePadState.Buttons.X == ButtonState.Pressed) ||
                (gamePadState.Buttons.Y == ButtonState.Pressed) ||
                (gamePadState.Buttons.Start == ButtonState.Pressed) ||
                (gamePadState.Buttons.Back == ButtonState.Pressed) ||
                 (gamePadState.DPad.Down == ButtonState.Pressed) ||
                (gamePadState.DPad.Up == ButtonState.Pressed) ||
                (gamePadState.DPad.Left == ButtonState.Pressed) ||
                (gamePadState.DPad.Right == ButtonState.Pressed) ||
                (gamePadState.ThumbSticks.Left != Vector2.Zero) ||
                (gamePadState.ThumbSticks.Right != Vector2.Zero) ||
                (gamePadState.Triggers.Left > 0) ||
                (gamePadState.Triggers.Right > 0) ||
                (gamePadState.Buttons.RightShoulder == ButtonState.Pressed) ||
                (gamePadState.Buttons.LeftShoulder == ButtonState.Pressed) ||
                (gamePadState.Buttons.RightStick == ButtonState.Pressed) ||
                (gamePadState.Buttons.LeftStick == ButtonState.Pressed))

                return true;
            else
                return false;
        }

        //draw function
        protected override void Draw(GameTime gameTime)
        {
            // Until the splash screen component finishes, only the registered components draw; the
            // game's own 3D and sprite layers are skipped.
            if (!SplashScreenGameComponent.DisplayComplete)
            {
                base.Draw(gameTime);

            }
            else
            {
                // 3D rendering happens before the sprite batch opens, so the 2D HUD and screens
                // are drawn over the scene.
                if (gameState == GamePlayState.MainGame)
                {
                    DrawPerGameSubState();
                }
                if (globalSpriteBatch != null)
                {
                    // Deferred sorting draws sprites in call order at End, so later draw calls
                    // appear on top, with alpha blending.
                    globalSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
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
                        DrawSpriteBatchPerSubState();

                    }
                    globalSpriteBatch.End();
                }

                // base.Draw runs last, so game components draw after both the scene and the sprite
                // layer.
                base.Draw(gameTime);
            }
        }

        /// <summary>
        /// Renders the 3D frame only for InGame, once the level script scene is done; the other
        /// sub-states draw nothing here and rely on the sprite layer.
        /// </summary>
        private void DrawPerGameSubState()
        {
            switch (gameSubState)
            {
                case GameMainGameSubState.InGame:
                    if (SceneEnv.LevelScriptSceneDone)
                    {
                        // The scene state begins its frame first and the scene interface second;
                        // they end in reverse order below.
                        sceneState.BeginFrameRendering(Camera.view, Camera.projection, Engine.globalUpdateTime, environment, frameBuffers, true);
                        sceneInterface.BeginFrameRendering(sceneState);

                        sceneInterface.RenderManager.Render();

                        // The skybox is drawn with clockwise culling, then the device returns to
                        // counter-clockwise culling for everything drawn after it.
                        graphics.GraphicsDevice.RasterizerState = RasterizerState.CullClockwise;

                        skybox.Draw();

                        graphics.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;


                        if (avatarRenderer != null)
                        {

                            // Bone world transforms are computed only when the avatar renderer is
                            // ready; otherwise bonesWorldSpace keeps its last contents.
                            if (avatarRenderer.State == AvatarRendererState.Ready)
                                BonesToWorldSpace(avatarRenderer, currentBoneTransforms, bonesWorldSpace);
                        }
                        sceneInterface.EndFrameRendering();
                        sceneState.EndFrameRendering();


                        // The held prop is drawn after the scene frame ends. In third person the
                        // pistol uses gunPistolModel with gunRotation. In first person it switches
                        // to gunPistolModelNoZoom with a small offset and gunRotationNoZoom, while
                        // the bat is drawn the same way in both views.
                        if (!Engine.fpsCamOn)
                        {
                            if (SceneEnv.IsAvatarGotGun)
                            {

                                DrawProp(gunPistolModel, 49, Vector3.Zero, gunRotation);
                            }
                            else
                            {
                                DrawProp(baseBallBatModel, 49, Vector3.Zero, gunRotation);
                            }
                        }
                        else
                        {
                            if (SceneEnv.IsAvatarGotGun)
                            {

                                DrawProp(gunPistolModelNoZoom, 49, new Vector3(0.1f, 0, -0.15f), gunRotationNoZoom);
                            }
                            else
                            {
                                DrawProp(baseBallBatModel, 49, Vector3.Zero, gunRotation);
                            }
                        }

                        // Particle systems draw last, after the props.
                        DrawParticleSystems();
                    }
                    break;
                case GameMainGameSubState.LevelStart:
                    break;
                case GameMainGameSubState.LevelEnded:
                    break;
                case GameMainGameSubState.Shop:
                    break;

            }

        }

        /// <summary>
        /// Chooses the 2D layer for the current sub-state; it runs inside the sprite batch opened
        /// in Draw.
        /// </summary>
        private void DrawSpriteBatchPerSubState()
        {
            switch (gameSubState)
            {
                case GameMainGameSubState.InGame:
                    if (SceneEnv.LevelScriptSceneDone)
                    {
                        // The loading screen shows until levelStartCT.CheckTimeCounter(7.0f)
                        // returns true; the HUD is drawn from then on.
                        if (!SceneEnv.GameStartSplashScreen)
                        {
                            DrawLoadingScreen();

                            if (levelStartCT.CheckTimeCounter(7.0f))
                            {
                                SceneEnv.GameStartSplashScreen = true;
                            }
                        }
                        else
                        {
                            EffectCivilianLocationTex();
                            // The civilian info effect draws only until
                            // IsLvlStartCivilianLocDisplayed is set.
                            if (!SceneEnv.IsLvlStartCivilianLocDisplayed)
                            {
                                EffectCivilianInfoTex();
                            }
                            DrawHudTextures();
                            DrawTestVariables();
                        }
                    }
                    else
                    {
                        // Before the level script scene is done, tutorial screens are shown
                        // instead.
                        DrawTutorialScreens();
                    }
                    break;
                case GameMainGameSubState.LevelStart:
                    // At level 0, the starting parameters are applied on each draw while the game
                    // stays in LevelStart, before the loading screen draws.
                    if (SceneEnv.currentLevel == 0)
                    {
                        LevelStartParametersSet();
                    }

                    DrawLoadingScreen();
                    break;
                case GameMainGameSubState.LevelEnded:
                    DrawLevelEndScreen();
                    break;
                case GameMainGameSubState.Shop:

                    DrawShoppingScreens();
                    break;

            }

        }

        /// <summary>
        /// Builds a 1 by 1 texture with mipmaps holding one pixel of the given colour, which a
        /// caller can stretch to draw a solid rectangle. A new texture is created on each call.
        /// </summary>
        private Texture2D DrawRectangle(Color color)
        {
            Texture2D wall = new Texture2D(graphics.GraphicsDevice, 1, 1, true, SurfaceFormat.Color);
            Color[] colorArray = { new Color((int)color.R, (int)color.G, (int)color.B, (int)color.A) };
            wall.SetData(colorArray);

            return wall;
        }


    }


}

/*
 * Turns one frame of gamepad input into hero state: weapon toggle, walking or pole climbing,
 * turning, camera pitch, attacks, jumps, the bat power meter and action flags for other code to
 * act on. UpdateHeroMovement reads the pad once into Engine, then writes position, rotation and
 * flags on Engine and SceneEnv. The jump later in the method aims along storedPlayerRotation,
 * which the camera section sets earlier in the same call. UpdateTheVibration and
 * MakeTheZeroVibration drive the pad motors through the device created here, and Convert3DTo2D
 * maps world points to screen pixels through Camera's view and projection.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using XNAnimation;
using XNAnimation.Controllers;
using DPSF;
using DPSF.ParticleSystems;
using AvatarCustomAnimation;

namespace Zombominous
{
    public partial class StarterGame : Game
    {
        public void UpdateHeroMovement()
        {
            // The raw state and a fresh GamepadDevice are taken every frame, so everything below
            // reads one snapshot of the stick and buttons.
            Engine.gamePadState = GamePad.GetState(gamePlayerIndex);
            // The vibration methods below use this device and do nothing while it is still null.
            Engine.gamePadDevice = new GamepadDevice(gamePlayerIndex);
            // Either D-pad side toggles the gun, so the left and right blocks behave the same.
            // Taking the gun needs shopping item 0 to be bought, but putting it away always works,
            // and each change plays the weapon sound.
            if (input.IsNewButtonPress(Buttons.DPadRight, gamePlayerIndex, out playerIndex))
            {
                if (!SceneEnv.IsAvatarGotGun)
                {
                    if (SceneEnv.lstShoppingItems[0].IsBought)
                    {
                        SceneEnv.IsAvatarGotGun = true;
                        Engine.GameSound.SoundName = "change_weapon";
                        Engine.GameSound.PlaySound();
                    }
                }
                else
                {
                    SceneEnv.IsAvatarGotGun = false;
                    Engine.GameSound.SoundName = "change_weapon";
                    Engine.GameSound.PlaySound();
                }
            }

            if (input.IsNewButtonPress(Buttons.DPadLeft, gamePlayerIndex, out playerIndex))
            {
                if (!SceneEnv.IsAvatarGotGun)
                {
                    if (SceneEnv.lstShoppingItems[0].IsBought)
                    {
                        SceneEnv.IsAvatarGotGun = true;
                        Engine.GameSound.SoundName = "change_weapon";
                        Engine.GameSound.PlaySound();
                    }
                }
                else
                {
                    SceneEnv.IsAvatarGotGun = false;
                    Engine.GameSound.SoundName = "change_weapon";
                    Engine.GameSound.PlaySound();
                }
            }

            // Walking is only allowed on the ground: not on the pole, ladder, in a jump or while
            // falling. On the pole the stick climbs instead.
            if (SceneEnv.IsAvatarOnPole == false)
            {
                if (SceneEnv.IsAvatarOnLadder == false && SceneEnv.IsAvatarJumping == false && SceneEnv.IsAvatarFallingFromTop == false)
                {
                    SceneEnv.IsAvatarMoving = false;
                    if ((Engine.gamePadDevice.LeftStickPosition.X != 0) || (Engine.gamePadDevice.LeftStickPosition.Y != 0))
                    {
                        if (SceneEnv.IsAvatarMoving == false)
                        {
                            delta = 0.25f;
                            SceneEnv.IsAvatarMoving = true;
                        }

                        // Each axis is scaled by 0.25 per frame. For example, a full push right
                        // gives stepX = 1 * 0.25 = 0.25.
                        stepX = Engine.gamePadDevice.LeftStickPosition.X * delta;
                        stepZ = Engine.gamePadDevice.LeftStickPosition.Y * delta;

                        // Stick up is positive Y, but forward here is negative Z, so Z is flipped.
                        // Rotating by the yaw then makes the step relative to where the hero
                        // faces. For example, stick (0, 1) at yaw 0 gives (0, 0, -0.25).
                        moveStep = new Vector3((stepX), 0, (stepZ * -1));

                        moveStep = Vector3.Transform(moveStep, Matrix.CreateRotationY(Engine.playerRotation.Y));

                        // Once the level's scripted scene is done, the step goes through
                        // CheckCollisionForHero. Before that it is added straight to the position
                        // with no collision test.
                        if (SceneEnv.LevelScriptSceneDone == true)
                        {
                            CheckCollisionForHero(moveStep);
                        }
                        else
                        {
                            Engine.playerPosition = Engine.playerPosition + moveStep;
                        }
                    }
                }
            }
            else
            {
                if ((Engine.gamePadDevice.LeftStickPosition.X != 0) || (Engine.gamePadDevice.LeftStickPosition.Y != 0))
                {
                    SceneEnv.IsAvatarOnPoleClimbing = true;
                    // Both stick axes add into one climb speed, so (0.5, 0.5) moves up 1.0 per
                    // frame and a negative sum moves down.
                    delta = (1.0f * Engine.gamePadDevice.LeftStickPosition.X) + (1.0f * (Engine.gamePadDevice.LeftStickPosition.Y));

                    moveStep = new Vector3(0, delta, 0);

                    {
                        // A climb step is applied only if the result stays at or below height 225.
                        // A step that would pass it is dropped whole, not shortened, and this code
                        // sets no lower bound.
                        if ((Engine.playerPosition + moveStep).Y <= 225)
                        {
                            Engine.playerPosition = Engine.playerPosition + moveStep;
                        }
                    }
                }
            }

            if (Engine.gamePadDevice.IsButtonDown(Buttons.RightThumbstickLeft))
            {
                // Turn speed is the stick deflection times turnSpeed. It is then scaled by 0.75
                // below 0.6 and by 1.5 above it. At exactly 0.6 neither branch runs and the hero
                // does not turn.
                rotationSpeed = Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) * this.turnSpeed;
                
                if (Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) > 0.0f && Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) < 0.6f)
                {
                    // Left adds to the yaw and the right-stick-right block subtracts. With |X| =
                    // 0.4 the yaw grows by 0.4 * turnSpeed * 0.75 = 0.3 * turnSpeed per frame.
                    Engine.playerRotation.Y = Engine.playerRotation.Y + (rotationSpeed * 0.75f);
                }
                else if (Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) > 0.6f)
                {
                    Engine.playerRotation.Y = Engine.playerRotation.Y + (rotationSpeed * 1.5f);
                }
            }

            if (Engine.gamePadDevice.IsButtonDown(Buttons.RightThumbstickRight))
            {
                rotationSpeed = Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) * this.turnSpeed;
                if (Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) > 0.0f && Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) < 0.6f)
                {
                    Engine.playerRotation.Y = Engine.playerRotation.Y - (rotationSpeed * 0.75f);
                }
                else if (Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.X) > 0.6f)
                {
                    Engine.playerRotation.Y = Engine.playerRotation.Y - (rotationSpeed * 1.5f);
                }
            }

            // Up and down pitch act differently per camera. In third person, playerRotation.X
            // moves a fixed 0.005 per frame within [-0.3, 0.1]. In first person, three aim values
            // move together within ±0.4. InvertY swaps the sign in each case.
            if (Engine.gamePadDevice.IsButtonDown(Buttons.RightThumbstickUp))
            {
                if (Engine.InvertY == false)
                {
                    if (Engine.fpsCamOn == false)
                    {
                        Engine.playerRotation.X -= 0.005f;
                        Engine.playerRotation.X = MathHelper.Clamp(Engine.playerRotation.X, -0.3f, 0.1f);
                    }
                    else
                    {
                        // First-person pitch speed depends on deflection: 0.01 * |Y| under 0.6,
                        // otherwise 0.02 * |Y|. So |Y| = 0.5 gives 0.005 per frame and a full push
                        // gives 0.02.
                        if ((Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) > 0.0f) && Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) < 0.6f)
                        {
                            upDownValue = 0.01f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }
                        else
                        {
                            upDownValue = 0.02f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }

                        // Engine.aimRotation, gunRotationNoZoom and aimRotationNoZoom get the same
                        // change and the same clamp, so they stay in step.
                        Engine.aimRotation.X += upDownValue;
                        gunRotationNoZoom.Y += upDownValue;
                        aimRotationNoZoom.X += upDownValue;

                        Engine.aimRotation.X = MathHelper.Clamp(Engine.aimRotation.X, -0.4f, 0.4f);
                        aimRotationNoZoom.X = MathHelper.Clamp(aimRotationNoZoom.X, -0.4f, 0.4f);
                        gunRotationNoZoom.Y = MathHelper.Clamp(gunRotationNoZoom.Y, -0.4f, 0.4f);
                    }
                }
                else
                {
                    if (Engine.fpsCamOn == false)
                    {
                        Engine.playerRotation.X += 0.005f;
                        Engine.playerRotation.X = MathHelper.Clamp(Engine.playerRotation.X, -0.3f, 0.1f);
                    }
                    else
                    {
                        if ((Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) > 0.0f) && Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) < 0.6f)
                        {
                            upDownValue = 0.01f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }
                        else
                        {
                            upDownValue = 0.02f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }

                        Engine.aimRotation.X -= upDownValue;
                        gunRotationNoZoom.Y -= upDownValue;
                        aimRotationNoZoom.X -= upDownValue;

                        Engine.aimRotation.X = MathHelper.Clamp(Engine.aimRotation.X, -0.4f, 0.4f);
                        aimRotationNoZoom.X = MathHelper.Clamp(aimRotationNoZoom.X, -0.4f, 0.4f);
                        gunRotationNoZoom.Y = MathHelper.Clamp(gunRotationNoZoom.Y, -0.4f, 0.4f);
                    }
                }
            }

            if (Engine.gamePadDevice.IsButtonDown(Buttons.RightThumbstickDown))
            {
                if (Engine.InvertY == false)
                {
                    if (Engine.fpsCamOn == false)
                    {
                        Engine.playerRotation.X += 0.005f;
                        Engine.playerRotation.X = MathHelper.Clamp(Engine.playerRotation.X, -0.3f, 0.1f);
                    }
                    else
                    {
                        if ((Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) > 0.0f) && Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) < 0.6f)
                        {
                            upDownValue = 0.01f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }
                        else
                        {
                            upDownValue = 0.02f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }


                        Engine.aimRotation.X -= upDownValue;
                        gunRotationNoZoom.Y -= upDownValue;
                        aimRotationNoZoom.X -= upDownValue;

                        Engine.aimRotation.X = MathHelper.Clamp(Engine.aimRotation.X, -0.4f, 0.4f);
                        aimRotationNoZoom.X = MathHelper.Clamp(aimRotationNoZoom.X, -0.4f, 0.4f);
                        gunRotationNoZoom.Y = MathHelper.Clamp(gunRotationNoZoom.Y, -0.4f, 0.4f);
                    }
                }
                else
                {
                    if (Engine.fpsCamOn == false)
                    {
                        Engine.playerRotation.X -= 0.005f;
                        Engine.playerRotation.X = MathHelper.Clamp(Engine.playerRotation.X, -0.3f, 0.1f);
                    }
                    else
                    {
                        if ((Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) > 0.0f) && Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y) < 0.6f)
                        {
                            upDownValue = 0.01f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }
                        else
                        {
                            upDownValue = 0.02f * Math.Abs(Engine.gamePadDevice.State.ThumbSticks.Right.Y);
                        }

                        Engine.aimRotation.X += upDownValue;
                        gunRotationNoZoom.Y += upDownValue;
                        aimRotationNoZoom.X += upDownValue;

                        Engine.aimRotation.X = MathHelper.Clamp(Engine.aimRotation.X, -0.4f, 0.4f);
                        aimRotationNoZoom.X = MathHelper.Clamp(aimRotationNoZoom.X, -0.4f, 0.4f);
                        gunRotationNoZoom.Y = MathHelper.Clamp(gunRotationNoZoom.Y, -0.4f, 0.4f);
                    }
                }
            }

            if (SceneEnv.IsAvatarOnPole == false)
            {
                // Angles are wrapped each frame so they stay bounded, and roll is forced to zero.
                Engine.playerRotation = new Vector3(Util.WrapAngle(Engine.playerRotation.X), Util.WrapAngle(Engine.playerRotation.Y), Util.WrapAngle(0.0f));
            }
            else
            {
                // On the pole only the yaw is kept; pitch and roll are zeroed.
                Engine.playerRotation = new Vector3(0, Util.WrapAngle(Engine.playerRotation.Y), 0);
            }

            // The first-person aim object sits at head height and uses the unzoomed aim pitch with
            // the hero's yaw. Its world matrix is rebuilt after both are set.
            SceneEnv.AimForFPS.position = (Engine.playerPosition + Engine.avatarHeadOffset);
            SceneEnv.AimForFPS.rotation = new Vector3(aimRotationNoZoom.X, Engine.playerRotation.Y, 0);
            SceneEnv.AimForFPS.UpdateWorld();


            if (Engine.fpsCamOn == false)
            {
                // storedPlayerRotation is what the jump below aims along. In first person it takes
                // its pitch from the aim instead of the hero.
                Engine.storedPlayerRotation = Engine.playerRotation;
            }
            else
            {
                Engine.storedPlayerRotation = new Vector3(Util.WrapAngle(Engine.aimRotation.X), Util.WrapAngle(Engine.playerRotation.Y), 0);
            }


            // The right trigger only raises flags for other code. With the gun it marks a shot;
            // without it, it starts a bat swing and plays the swing sound.
            if (input.IsNewButtonPress(Buttons.RightTrigger, gamePlayerIndex, out playerIndex))
            {
                if (SceneEnv.IsAvatarGotGun)
                {
                    SceneEnv.IsGunFired = true;
                }
                else
                {
                    SceneEnv.IsBatSwung = true;

                    Engine.GameSound.SoundName = "bat_swing_1";
                    Engine.GameSound.PlaySound();

                    // Both branches charge 2 bat power only when at least 2 remain, so the pool
                    // does not go below zero here. They differ only in the power-shot flag, set
                    // when the meter is at 50 or more.
                    if (SceneEnv.PowerValue >= 50)
                    {
                        if (SceneEnv.OverAllBatPower >= 2)
                        {
                            SceneEnv.OverAllBatPower -= 2;
                        }

                        SceneEnv.IsItAPowerShot = true;
                    }
                    else
                    {
                        if (SceneEnv.OverAllBatPower >= 2)
                        {
                            SceneEnv.OverAllBatPower -= 2;
                        }

                        SceneEnv.IsItAPowerShot = false;
                    }
                }
            }



            // A jump can start from the ground or the pole, but not during another jump, a fall or
            // while on a ladder.
            if (SceneEnv.IsAvatarJumping == false && SceneEnv.IsAvatarFallingFromTop == false && SceneEnv.IsAvatarOnLadder == false)
            {
                if (input.IsNewButtonPress(Buttons.A, gamePlayerIndex, out playerIndex))
                {
                    SceneEnv.jumpingStartPoint = Engine.playerPosition;

                    if (SceneEnv.PlayerFloorNo >= 10)
                    {
                        // The target lies ahead along -sin/-cos of the stored yaw: 200 units from
                        // floor 10 up, else 180. At yaw 0 from the origin, the target is (0, 0,
                        // -180).
                        SceneEnv.jumpingDest = Engine.playerPosition + new Vector3(-200 * (float)Math.Sin(Engine.storedPlayerRotation.Y), 0, -200 * (float)Math.Cos(Engine.storedPlayerRotation.Y));
                    }
                    else
                    {
                        SceneEnv.jumpingDest = Engine.playerPosition + new Vector3(-180 * (float)Math.Sin(Engine.storedPlayerRotation.Y), 0, -180 * (float)Math.Cos(Engine.storedPlayerRotation.Y));
                    }

                    // When the building check returns zero or less, the target height drops to
                    // ground level. The target is then snapped to the nearest floor level.
                    if (SceneEnv.VerifyTheBuildingNumberForJumpDestination(SceneEnv.jumpingDest) <= 0)
                    {
                        SceneEnv.jumpingDest = new Vector3(SceneEnv.jumpingDest.X, 0, SceneEnv.jumpingDest.Z);
                    }

                    SceneEnv.jumpingDest = SceneEnv.AdjustVectorForNearestFloorLevel(SceneEnv.jumpingDest);

                    // The arc's midpoint is halfway between start and target and raised 20 units.
                    // Start (0, 0, 0) with target (0, 0, -180) gives (0, 20, -90).
                    SceneEnv.jumpingMidPoint = (Engine.playerPosition + SceneEnv.jumpingDest) / 2f + new Vector3(0, 20, 0);

                    if (SceneEnv.IsJumpDestinationInBoundary(SceneEnv.jumpingDest) == true)
                    {
                        // Jumping off the pole starts its 2-second lock, as leaving it at the
                        // bottom does, so the pole does not catch the hero again on take-off.
                        if (SceneEnv.IsAvatarOnPole)
                        {
                            SceneEnv.IsAvatarVertPoleVerificationDone = true;
                        }
                        // Starting the jump also clears the pole state, so the walking block stays
                        // off until the jump ends.
                        SceneEnv.IsAvatarJumping = true;
                        SceneEnv.IsAvatarOnPole = false;

                        Engine.GameSound.SoundName = "avatar_jump_1";
                        Engine.GameSound.PlaySound();
                    }
                    else
                    {
                        // An out-of-bounds jump only beeps, and only when the last sound set was
                        // not the beep. Repeated blocked presses stay quiet until another sound
                        // replaces it.
                        if (Engine.GameSound.SoundName != "beep_sound_1")
                        {
                            Engine.GameSound.SoundName = "beep_sound_1";
                            Engine.GameSound.PlaySound();
                        }
                    }
                }
            }

            if (input.IsNewButtonPress(Buttons.RightShoulder, gamePlayerIndex, out playerIndex))
            {
                // The right shoulder only sets a flag for other code to free zombies.
                SceneEnv.IsFreeUpZombies = true;
            }

            // Holding the left trigger makes the meter rise 1.5 per frame until it passes
            // 100, then fall 1.7 per frame. It rises again once it drops below zero or 0.65
            // seconds of the counter have passed. Both bat power branches do the same thing.
            if (input.IsAButtonGotPressed(Buttons.LeftTrigger, gamePlayerIndex))
            {
                // Starting from 0 at 1.5 per frame, the meter reaches 100.5 after 67 frames. The
                // next frame sees it above 100 and starts the falling phase.
                if (SceneEnv.OverAllBatPower > 0)
                {
                    if (IsPowerReachedHighValue == false)
                    {
                        if (SceneEnv.PowerValue <= 100)
                        {
                            SceneEnv.PowerValue += 1.5f;
                        }
                        else
                        {
                            IsPowerReachedHighValue = true;
                            // The counter's start flag is cleared at the peak, before the falling
                            // phase starts polling CheckTimeCounter(0.65f).
                            powerValueCT.timeFlagStart = false;
                        }
                    }
                    else
                    {
                        if (SceneEnv.PowerValue >= 0)
                        {
                            SceneEnv.PowerValue -= 1.7f;
                        }
                        else
                        {
                            IsPowerReachedHighValue = false;
                        }

                        if (powerValueCT.CheckTimeCounter(0.65f))
                        {
                            IsPowerReachedHighValue = false;
                        }
                    }
                }
                else
                {
                    if (IsPowerReachedHighValue == false)
                    {
                        if (SceneEnv.PowerValue <= 100)
                        {
                            SceneEnv.PowerValue += 1.5f;
                        }
                        else
                        {
                            IsPowerReachedHighValue = true;
                            powerValueCT.timeFlagStart = false;
                        }
                    }
                    else
                    {
                        if (SceneEnv.PowerValue >= 0)
                        {
                            SceneEnv.PowerValue -= 1.7f;
                        }
                        else
                        {
                            IsPowerReachedHighValue = false;
                        }

                        if (powerValueCT.CheckTimeCounter(0.65f))
                        {
                            IsPowerReachedHighValue = false;
                        }
                    }
                }
            }
            else
            {
                // With the trigger released the meter drains 1.7 per frame while at or above zero.
                // It can stop just below zero: for example, 1.0 becomes -0.7.
                if (SceneEnv.OverAllBatPower > 0)
                {
                    if (SceneEnv.PowerValue >= 0)
                    {
                        SceneEnv.PowerValue -= 1.7f;
                    }
                }
                else
                {
                    if (SceneEnv.PowerValue >= 0)
                    {
                        SceneEnv.PowerValue -= 1.7f;
                    }
                }
            }

            if (input.IsNewButtonPress(Buttons.LeftShoulder, gamePlayerIndex, out playerIndex))
            {
                // The left shoulder only sets a flag for other code to place a zombie trap.
                SceneEnv.IsToPlaceTheZombieTrap = true;
            }
        }

        /// <summary>
        /// While either motor value is above zero, both are sent to the pad and then reduced by
        /// 0.01. So 0.5 on its own runs out after 50 calls. Once both are at or below zero, no more
        /// SetVibration calls are made; MakeTheZeroVibration sends explicit zeros.
        /// </summary>
        public void UpdateTheVibration()
        {
            if (Engine.gamePadDevice != null)
            {
                if (Engine.LeftMotorVal > 0f || Engine.RightMotorVal > 0f)
                {
                    Engine.gamePadDevice.SetVibration(gamePlayerIndex, Engine.LeftMotorVal, Engine.RightMotorVal);

                    Engine.LeftMotorVal -= 0.01f;
                    Engine.RightMotorVal -= 0.01f;
                }
            }
        }

        /// <summary>
        /// Sends zero to both motors directly, without touching the stored motor values.
        /// </summary>
        public void MakeTheZeroVibration()
        {
            if (Engine.gamePadDevice != null)
            {
                Engine.gamePadDevice.SetVibration(gamePlayerIndex, 0f, 0f);
            }
        }

        /// <summary>
        /// Projects a world point to pixels on a 1280 x 720 screen. Points with clip-space Z at or
        /// below zero are not projected and return (0, 0).
        /// </summary>
        public Vector2 Convert3DTo2D(Vector3 vector3D)
        {
            Vector2 result = new Vector2();

            Vector4 v = Vector4.Transform(vector3D, Camera.view * Camera.projection);
            if (v.Z > 0)
            {
                // A zero W is replaced by a tiny value so the perspective divide cannot divide by
                // zero.
                if (v.W == 0) v.W = 0.000001f;
                Vector3 v3 = new Vector3((v.X / v.W), (v.Y / v.W), (v.Z / v.W));

                // Normalized device coordinates in [-1, 1] map to pixels, with Y flipped because
                // screen Y grows downward. NDC (0.5, 0.5) becomes (960, 180).
                result.X = ((v3.X) * 640) + 640;
                result.Y = (-v3.Y * 360) + 360;
            }

            return result;
        }

        /// <summary>
        /// Only reads the left trigger for player one. On a new press it puts the explosion system
        /// 0.5 units above the hero in red, set to explode every 1.0 interval. The same trigger
        /// also drives the power meter in UpdateHeroMovement.
        /// </summary>
        public void TestVariousKeyBoardInputs()
        {
            if (input.IsNewButtonPress(Buttons.LeftTrigger, PlayerIndex.One, out playerIndex))
            {
                SceneEnv.mcExplosionParticleSystem.World = Matrix.CreateTranslation(Engine.playerPosition + new Vector3(0, 0.5f, 0));

                SceneEnv.mcExplosionParticleSystem.ExplosionColor = Color.Red;

                SceneEnv.mcExplosionParticleSystem.SetupToAutoExplodeEveryInterval(1.0f);
            }
        }
    }
}

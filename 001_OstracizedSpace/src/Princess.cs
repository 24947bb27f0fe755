/*
 * Drives one princess character through a frame-by-frame state machine. Update runs only while the
 * animated body is visible: MovePrincess plays the clip for the current state, advances it and
 * rebuilds the world matrix. Run, throw and die states count calls in RunToIdleCounter and drop
 * back to None after 20. Jump instead moves the shared Engine.playerPosition up and then down.
 * UpdateTheSplThrowEffect shows, spins and hides the effect object of SceneEnv.MainPrincess
 * according to this instance's state, and SceneEnv flags report when a jump or death has finished.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using DPSF.ParticleSystems;
using DPSF;
using SynapseGaming.LightingSystem.Core;

namespace OstracizedSpace
{
    public class Princess
    {
        /// <summary>
        /// Set from outside to start a behavior; MovePrincess sets it back to None when a timed
        /// state ends or a jump lands.
        /// </summary>
        public PrincessState state;

        /// <summary>
        /// Shared by every timed state and reset only when one of them ends, so a count left over
        /// from an interrupted state carries on. For example, switching from RunLeft at 12 to Throw
        /// ends Throw after 8 more calls.
        /// </summary>
        public int RunToIdleCounter = 0;

        public Vector3 princessScale = new Vector3(3f, 3f, 3f);

        public AnimationGO body;

        public float speed = 0.4f;
        public static string[] princessDeathSounds = new string[] { "girl_12", "girl_13" };
        public static int randPrincessDeathSound = 0;
        public bool deathSoundDone = false;

        /// <summary>
        /// Per-call jump steps: rising from ground level passes 15 after about 26 calls, and
        /// falling from about 15.6 at 0.8 reaches 0 in about 20.
        /// </summary>
        public Vector3 VeritcalIncr = new Vector3(0, 0.6f, 0);
        public Vector3 VeritcalDwnIncr = new Vector3(0, 0.8f, 0);

        /// <summary>
        /// The effect is placed 10 units above the body and turns 0.1 radians about Y on each call
        /// while it is visible.
        /// </summary>
        private Vector3 SplThrowEffectOffset = new Vector3(0, 10f, 0);
        private Vector3 SplThrowEffectRotIncr = new Vector3(0f, 0.1f, 0f);
        public SunburnObject SplThrowEffect;

        public BoundingBox bb = new BoundingBox(new Vector3(-300, 0, 300),
                                        new Vector3(300, 100, -300));

        /// <summary>
        /// False while a jump rises; set true once Y passes 15, which switches the jump to falling.
        /// </summary>
        public bool IsGoneUp = false;

        /// <summary>
        /// Tilt added about X on each call during death.
        /// </summary>
        private Vector3 fallRotationIncr = new Vector3(0.1f, 0f, 0f);

        /// <summary>
        /// A hidden body skips everything, so counters, jumps and tilts freeze until it is rendered
        /// again.
        /// </summary>
        public void Update()
        {
            if (body.AnimationSceneObject.Visibility != ObjectVisibility.None)
            {
                MovePrincess();
                body.Update();
            }
        }

        /// <summary>
        /// Works on SceneEnv.MainPrincess's effect rather than this instance's, but tests this
        /// instance's state.
        /// </summary>
        public void UpdateTheSplThrowEffect()
        {
            if (state == PrincessState.RunLeftThrow)
            {
                if (SceneEnv.MainPrincess.SplThrowEffect.body.Visibility == ObjectVisibility.None)
                {
                    // The position is set only when the effect is first shown, so afterward the
                    // effect stays put and does not follow the body.
                    SceneEnv.MainPrincess.SplThrowEffect.position = SceneEnv.MainPrincess.body.position + SplThrowEffectOffset;
                    SceneEnv.MainPrincess.SplThrowEffect.scale = 2f;
                    SceneEnv.MainPrincess.SplThrowEffect.body.Visibility = ObjectVisibility.Rendered;
                    SceneEnv.MainPrincess.SplThrowEffect.UpdateWorld();
                }
            }
            else
            {
                if (SceneEnv.MainPrincess.SplThrowEffect.body.Visibility != ObjectVisibility.None)
                {
                    SceneEnv.MainPrincess.SplThrowEffect.body.Visibility = ObjectVisibility.None;
                    SceneEnv.MainPrincess.SplThrowEffect.UpdateWorld();
                }
                
            }

            // This runs after the show/hide step, so a newly shown effect gets its first spin in
            // the same call.
            if (SceneEnv.MainPrincess.SplThrowEffect.body.Visibility != ObjectVisibility.None)
            {
                SceneEnv.MainPrincess.SplThrowEffect.rotation += SplThrowEffectRotIncr;
                SceneEnv.MainPrincess.SplThrowEffect.UpdateWorld();
            }
        }

        public void MovePrincess()
        {
            switch (state)
            {
                case PrincessState.Throw:
                    RunToIdleCounter++;
                    if (body.animationController.AnimationClip.Name != "ThrowAttackStatic")
                        body.PlayAnimation("ThrowAttackStatic", TimeSpan.Zero);

                    // Counting from 0, the counter ends the state on its 20th increment and then
                    // resets.
                    if (RunToIdleCounter % 20 == 0)
                    {
                        state = PrincessState.None;
                        RunToIdleCounter = 0;
                    }

                    // Pins the body to the ground if it is above it, for example after a jump was
                    // interrupted by another state.
                    if (body.position.Y > 0f)
                    {
                        body.position = new Vector3(body.position.X, 0f, body.position.Z);
                    }

                    break;
                case PrincessState.RunLeft:
                    RunToIdleCounter++;
                    if (body.animationController.AnimationClip.Name != "RunLeft")
                        body.PlayAnimation("RunLeft", TimeSpan.Zero);

                    if (RunToIdleCounter % 20 == 0)
                    {
                        state = PrincessState.None;
                        RunToIdleCounter = 0;
                    }

                    if (body.position.Y > 0f)
                    {
                        body.position = new Vector3(body.position.X, 0f, body.position.Z);
                    }

                    break;
                case PrincessState.RunRight:
                    RunToIdleCounter++;
                    if (body.animationController.AnimationClip.Name != "RunRight")
                        body.PlayAnimation("RunRight", TimeSpan.Zero);

                    if (RunToIdleCounter % 20 == 0)
                    {
                        state = PrincessState.None;
                        RunToIdleCounter = 0;
                    }

                    if (body.position.Y > 0f)
                    {
                        body.position = new Vector3(body.position.X, 0f, body.position.Z);
                    }

                    break;
                case PrincessState.RunLeftThrow:
                    RunToIdleCounter++;
                    if (body.animationController.AnimationClip.Name != "ThrowAttackLeft")
                        body.PlayAnimation("ThrowAttackLeft", TimeSpan.Zero);

                    if (RunToIdleCounter % 20 == 0)
                    {
                        state = PrincessState.None;
                        RunToIdleCounter = 0;
                    }

                    if (body.position.Y > 0f)
                    {
                        body.position = new Vector3(body.position.X, 0f, body.position.Z);
                    }

                    break;
                case PrincessState.Jump:
                    if (body.animationController.AnimationClip.Name != "Jump")
                        body.PlayAnimation("Jump", TimeSpan.Zero);

                    // The position is written into Engine.playerPosition and then copied to the
                    // body, so the body takes its X and Z from the shared player position too.
                    if (!IsGoneUp)
                    {
                        Engine.playerPosition += VeritcalIncr;
                        body.position = Engine.playerPosition;

                        if (Engine.playerPosition.Y > 15f)
                        {
                            IsGoneUp = true;
                        }
                    }
                    else
                    {
                        Engine.playerPosition -= VeritcalDwnIncr;
                        body.position = Engine.playerPosition;

                        if (Engine.playerPosition.Y <= 0f)
                        {
                            // The last fall step usually overshoots below ground (0.4 − 0.8 =
                            // −0.4), so Y is snapped to exactly 0.
                            Engine.playerPosition = new Vector3(body.position.X, 0f, body.position.Z);
                            body.position = Engine.playerPosition;
                            SceneEnv.IsPrincessJumping = false;
                            state = PrincessState.None;
                        }
                    }

                    break;
                case PrincessState.Die:
                    RunToIdleCounter++;
                    if (body.animationController.AnimationClip.Name != "Die")
                        body.PlayAnimation("Die", TimeSpan.Zero);

                    // The tilt stops near a quarter turn: starting from 0, 15 steps give 1.5, and
                    // a 16th gives 1.6, which halts it before the 20-call timeout. Leaving Die
                    // does not undo the tilt.
                    if (body.Rotation.X < 1.57f)
                    {
                        body.Rotation += fallRotationIncr;
                    }

                    if (RunToIdleCounter % 20 == 0)
                    {
                        state = PrincessState.None;
                        RunToIdleCounter = 0;
                        // Tells SceneEnv that the death sequence has run its 20 calls.
                        SceneEnv.IsPrincessDieAnimationDone = true;
                    }

                    if (body.position.Y > 0f)
                    {
                        body.position = new Vector3(body.position.X, 0f, body.position.Z);
                    }

                    break;
                case PrincessState.None:
                    // Idle leaves RunToIdleCounter untouched.
                    if (body.animationController.AnimationClip.Name != "Idle")
                        body.PlayAnimation("Idle", TimeSpan.Zero);

                    if (body.position.Y > 0f)
                    {
                        body.position = new Vector3(body.position.X, 0f, body.position.Z);
                    }

                    break;
                default:
                    break;
            }

            // Rebuilt after the state logic so the matrix reflects this call's position and tilt.
            UpDateWorld();
        }

        public void ExplodeParticlesForGunShoot()
        {
            // Prepares the shared debris system: a burst count of 5, a texture, an emitter 3 units
            // above the body and the current camera position.
            SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 5;
            SceneEnv.DebrisParticleSystem.SetTexture("Textures/General/danger_128");
            SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0f, 3f, 0f);
            SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;
        }

        /// <summary>
        /// The radius is drawn separately for X and Z, so the point falls in a band around the
        /// center rather than on one circle. Y is fixed 1 above center. For example, with an angle
        /// of 0 the result is center plus (r, 1, 0).
        /// </summary>
        public Vector3 GetPosInACircle(Vector3 center, int minRadius, int maxRadius, float angle)
        {
            return center +
                   new Vector3((float)(RandomVarClass.GetRandomInt(minRadius, maxRadius) * Math.Cos(angle)),
                               1,
                               (float)(RandomVarClass.GetRandomInt(minRadius, maxRadius) * Math.Sin(angle)));
        }

        public void UpDateWorld()
        {
            // XNA uses row vectors, so these transforms apply left to right: rotate about the
            // origin (Y, then X, then Z), scale uniformly by 3, then move to the body position.
            // Because the scale is uniform, swapping rotation and scale would not change the
            // result.
            body.AnimationSceneObject.World = Matrix.CreateRotationY(body.Rotation.Y) *
                                                  Matrix.CreateRotationX(body.Rotation.X) *
                                                  Matrix.CreateRotationZ(body.Rotation.Z) *
                                                  Matrix.CreateScale(princessScale) *
                                                  Matrix.CreateTranslation(body.position);
        }
    }
}

/*
 * Drives one civilian each frame while its animated body is visible. Update runs the steps in a
 * fixed order: a drop in Health marks the civilian as under attack, that flag picks CryHelp or
 * Idle, the shield is shown or expired, and then the chosen state plays its animation, sound and
 * relocation before the world matrix is rebuilt. The shield timer, the move timer and the shared
 * Engine.GameSound hold state across frames.
 */
namespace Zombominous
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using SynapseGaming.LightingSystem.Rendering;
    using SynapseGaming.LightingSystem.Core;
    using XNAnimation.Controllers;
    using XNAnimation;
    
    public class Civilian
    {
        public float Health = 100.0f;
        public float previousHealth = 100.0f;
        public int HelpCryCounter = 0;

        public CivilianState state;


        public AnimationGO body;

        public int CBuildingNumber;

        public int CFloorNumber;

        public SunburnObject CShieldObject;
        public bool CanPutTheShield = false;
        public bool IsHavingShield = false;
        private Vector3 posOffset = new Vector3(0, 1.7f, 0);
        private Vector3 rotOffset = new Vector3(0, 0.1f,0);
        public CheckTime shieldCT = new CheckTime();
        /// <summary>
        /// Nothing is updated while the body's scene object has visibility None, so health drops
        /// that happen while hidden are only noticed after the body becomes visible again.
        /// </summary>
        public void Update()
        {
            if (body.AnimationSceneObject.Visibility != ObjectVisibility.None)
            {
                body.Update();
                UpdateTheCivilianAttackState();
                UpdateTheCivilianState();
                UpdateTheShield();
                UpdateCivilian();
            }
        }

        public Vector3 originalLoc;
        public Vector3 originalLocLeft;
        public Vector3 originalLocRight;
        public Vector3 leftOffset = new Vector3(6, 0, 0);
        public Vector3 rightOffset = new Vector3(-6, 0, 0);

        public int randomLocationSelect;

        public bool createRandomPoint;

        public CheckTime moveCT = new CheckTime();

        private Vector3 curPos;
        private Vector3 dirVec3;
        private int randomInt;
        private float distance;
        /// <summary>
        /// Once CanPutTheShield is set, the shield becomes visible and then follows the body, 1.7
        /// units above it and spinning 0.1 around Y each update. When
        /// shieldCT.CheckTimeCounter(30.0f) returns true, the shield is hidden and both flags are
        /// cleared, so another shield needs CanPutTheShield to be set again.
        /// </summary>
        private void UpdateTheShield()
        {
            if (IsHavingShield)
            {
                CShieldObject.position = body.position + posOffset;
                CShieldObject.rotation += rotOffset;
                CShieldObject.UpdateWorld();
                if (shieldCT.CheckTimeCounter(30.0f))
                {
                    CShieldObject.body.Visibility = ObjectVisibility.None;
                    CShieldObject.UpdateWorld();
                    CanPutTheShield = false;
                    IsHavingShield = false;

                    //SFX to sound
                    Engine.GameSound.SoundName = "pop_6";
                    Engine.GameSound.PlaySound();
                }
            }
            else
            {
                if (CanPutTheShield)
                {
                    CShieldObject.body.Visibility = ObjectVisibility.Visible;
                    CShieldObject.UpdateWorld();
                    IsHavingShield = true;
                    shieldCT.timeFlagStart = false;
                }
            }
        }

        /// <summary>
        /// Only index 0 is read by UpdateCivilian.
        /// </summary>
        public static string[] CivilainCrySounds = { "help", "help" };
        /// <summary>
        /// State is reassigned every frame by UpdateTheCivilianState before this runs, so setting
        /// Idle in the CryHelp branch lasts only until the next frame.
        /// </summary>
        public void UpdateCivilian()
        {
            switch(state)
            {
                case CivilianState.CryHelp:
                    if (body.AnimationSceneObject.Visibility != ObjectVisibility.None)
                    {
                        if (body.animationController.AnimationClip.Name != "CryHelp") body.PlayAnimation("CryHelp", TimeSpan.Zero);
                    }
                   
                    // Civilian Sound.
                    HelpCryCounter++;
                    // The cry is started only during the first 19 counts and only when a different
                    // sound name is current, so the shared sound is not restarted every frame. The
                    // counter returns to 0 after passing 500 or when the civilian is moved.
                    if (HelpCryCounter < 20)
                    {
                        if (Engine.GameSound.SoundName != CivilainCrySounds[0])
                        {
                            Engine.GameSound.SoundName = CivilainCrySounds[0];
                            Engine.GameSound.PlaySound();
                        }
                    }
                    if (HelpCryCounter > 500)
                    {
                        HelpCryCounter = 0;
                    }

                    if (moveCT.CheckTimeCounter(2.0f))
                    {
                        // A result of 0 picks the left spot and 1 the original spot. Any other
                        // value picks the right spot.
                        randomLocationSelect = RandomVarClass.GetRandomInt(0, 3);
                        if (randomLocationSelect == 0)
                        {
                            body.position = originalLocLeft;
                        }
                        else if (randomLocationSelect == 1)
                        {
                            body.position = originalLoc;
                        }
                        else
                        {
                            body.position = originalLocRight;
                        }
                        state = CivilianState.Idle;
                        HelpCryCounter = 0;
                    }
                    break;
                case CivilianState.Idle:
                    if (body.animationController.AnimationClip.Name != "Idle") body.PlayAnimation("Idle", TimeSpan.Zero);
                    break;
                default:
                    break;
            }
            UpDateWorld();
        }

        /// <summary>
        /// A drop is reported for one update only, because previousHealth catches up with Health at
        /// once. For example, a drop from 100 to 90 sets the flag, and the next update with Health
        /// still at 90 clears it. Rises in Health are not copied into previousHealth, so a later
        /// loss counts only once Health falls below the last recorded value.
        /// </summary>
        public void UpdateTheCivilianAttackState()
        {
            if (previousHealth > Health)
            {
                IsUnderAttack = true;

                previousHealth = Health;
            }
            else
            {
                IsUnderAttack = false;
            }
        }
        public void UpdateTheCivilianState()
        {
            if (IsUnderAttack)
            {
                state = CivilianState.CryHelp;
            }
            else
            {
                state = CivilianState.Idle;
            }
        }
        public void ResetAllCivilianParameters()
        {
            
        }

        public void UpDateWorld()
        {
            // XNA uses row vectors, so the body is rotated around Y, then X, then Z, then scaled,
            // then moved to its position.
            body.AnimationSceneObject.World = Matrix.CreateRotationY(body.Rotation.Y) * Matrix.CreateRotationX(body.Rotation.X) * Matrix.CreateRotationZ(body.Rotation.Z) * Matrix.CreateScale(body.scale) * Matrix.CreateTranslation(body.position);
        }

        public bool IsUnderAttack;
    }
}

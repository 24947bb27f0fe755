/*
 * Drives one enemy civilian each frame: it switches between idling and throwing, throws a bomb at
 * the princess while in the throw state, and falls over and disappears once its health runs out.
 * Update first turns zero health into the Die state, then advances the current state, then moves
 * the bomb, and last refreshes the body's world transform. It shares global state through SceneEnv
 * (the princess, the level, death counts, player health) and Engine (sound and controller
 * vibration). The bomb field is read on every visible frame, so it must be assigned before Update
 * runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SynapseGaming.LightingSystem.Core;

namespace OstracizedSpace
{
    public class Civilian 
    {
        public CivilianState state;
        public SunburnObject civilBody;
        public SunburnObject bomb;
        public Vector3 bombStartPosition;
        public Vector3 bombDirection;
        public float bombDistanceTravelled;
        /// <summary>
        /// Cleared when the bomb goes out of range.
        /// </summary>
        public CheckTime bombCT = new CheckTime();
        public float bombSpeed = 0.5f;
        public int IdleToThrowNumber;
        public int ThrowToIdleNumber;
        public float Health = 100;
        public Vector3 originalLoc;
        /// <summary>
        /// Scales both state-change periods; a value of 0 makes the modulo in UpdateCivilian throw
        /// DivideByZeroException.
        /// </summary>
        public int randomChangeStateNumber = 1;
        public int HelpCryCounter = 0;
        public bool HasTookBirth;
        public bool HasDied;
        /// <summary>
        /// Added to the position when throwing starts and subtracted when it ends, so the
        /// civilian's resting position is unchanged.
        /// </summary>
        public Vector3 ThrowMoveOffset = new Vector3(1, 0, 0);
        public Vector3 dieFallRotIncr = new Vector3(0.1f, 0, 0);
        public Vector3 dieFallPosDecr = new Vector3(0, 0.2f, 0);
        public CheckTime moveCT = new CheckTime();
        public CheckTime deathCT = new CheckTime();
        int randomSoundNumber;
        public static string[] CivilainCrySounds =
        {
            "cry_1", "Scream", "cry_1"
        };

        public Civilian(Model localModel)
        {
            civilBody = new SunburnObject(localModel);
        }

        public void Update()
        {
            // A hidden body skips all logic, so once the death fall hides it, the civilian is
            // frozen for good.
            if (civilBody.body.Visibility != ObjectVisibility.Hidden)
            {
                // The health check runs first so that a civilian killed this frame already falls
                // instead of taking one more idle or throw step.
                UpdateTheCivilianState();
                UpdateCivilian();
                if (!SceneEnv.IsVerySplBulletEvenHappened)
                {
                    UpdateTheBomb();
                }
                civilBody.UpdateWorld();
            }
        }

        public void UpdateCivilian()
        {
            switch (state)
            {
                    #region Throw

                case CivilianState.Throw:
                    ThrowToIdleNumber++;
                    // With randomChangeStateNumber = 1, the throw lasts 100 frames;
                    // ThrowToIdleNumber keeps counting across cycles (100, 200, …), so it returns
                    // to Idle at each multiple of 100 and wraps after passing 1000.
                    if (ThrowToIdleNumber % (randomChangeStateNumber * 100) == 0)
                    {
                        civilBody.position -= ThrowMoveOffset;
                        state = CivilianState.Idle;
                    }
                    if (ThrowToIdleNumber > (1000 * randomChangeStateNumber))
                    {
                        ThrowToIdleNumber = 0;
                    }

                    break;

                    #endregion

                    #region Die

                case CivilianState.Die:
                    // Tips the body forward by 0.1 per frame until the X rotation reaches about a
                    // quarter turn; from 0 this takes 16 frames (1.6).
                    if (civilBody.rotation.X < 1.57f)
                    {
                        civilBody.rotation += dieFallRotIncr;
                    }
                    // The sinking continues every frame until the body is hidden.
                    civilBody.position -= dieFallPosDecr;

                    //Bullet Check
                    if (bomb.body.Visibility != ObjectVisibility.Hidden)
                    {
                        bomb.body.Visibility = ObjectVisibility.Hidden;
                        bomb.UpdateWorld();
                    }

                    if (deathCT.CheckTimeCounter(.5f))
                    {
                        civilBody.body.Visibility = ObjectVisibility.Hidden;
                    }

                    break;

                    #endregion

                    #region Idle

                case CivilianState.Idle:
                    IdleToThrowNumber++;
                    // With randomChangeStateNumber = 1, a throw starts every 150 idle frames (150,
                    // 300, … 900), and the counter wraps once it passes 900.
                    if (IdleToThrowNumber % (randomChangeStateNumber * 150) == 0)
                    {
                        state = CivilianState.Throw;
                        civilBody.position += ThrowMoveOffset;
                    }
                    if (IdleToThrowNumber > (randomChangeStateNumber * 900))
                    {
                        IdleToThrowNumber = 0;
                    }

                    break;
                    #endregion
            }
        }

        public void UpdateTheBomb()
        {

            if (state == CivilianState.Throw)
            {
                // A new bomb launches only when no earlier one is in flight, so one civilian has
                // at most one bomb at a time; while still throwing, a new bomb launches on the
                // next frame after a hit or a miss.
                if (bomb.body.Visibility == ObjectVisibility.Hidden)
                {
                    bomb.position = civilBody.position;
                    bombStartPosition = bomb.position;
                    // The direction is fixed at launch, so the bomb flies in a straight line
                    // toward where the princess was, not where she moves to.
                    bombDirection = Vector3.Normalize(SceneEnv.MainPrincess.body.position + SceneEnv.bulletDestinationOffset - bomb.position);

                    bomb.scale = 6;
                    bomb.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                    bomb.UpdateWorld();
                }
            }

            if (bomb.body.Visibility != ObjectVisibility.Hidden)
            {
                // The distance is measured before this frame's move, so the range check below lags
                // one step behind the actual position.
                bombDistanceTravelled = Vector3.Distance(bombStartPosition, bomb.position);

                // Levels 0 and 1 use 0.75 units per frame and level 2 uses 0.6; only later levels
                // use bombSpeed.
                if (SceneEnv.currentLevel == 0 || SceneEnv.currentLevel == 1)
                {
                    bomb.position += bombDirection * .75f;
                }
                else if (SceneEnv.currentLevel == 2)
                {
                    bomb.position += bombDirection * .6f;
                }
                else
                {
                    bomb.position += bombDirection * bombSpeed;
                }

                // A hit costs one health point, briefly sets both rumble motors and plays a random
                // princess cry.
                if (bomb.GetTheCurrentBB().Intersects(SceneEnv.MainPrincess.body.BoundingBox))
                {
                    SceneEnv.PlayerHealth--;
                    Engine.LeftMotorVal = .15f;
                    Engine.RightMotorVal = .15f;
                    bomb.body.Visibility = ObjectVisibility.Hidden;
                    randomSoundNumber = RandomVarClass.GetRandomInt(0, 4);
                    Engine.GameSound.SoundName = SceneEnv.PrincessCrySounds[randomSoundNumber];
                    Engine.GameSound.PlaySound();
                }

                if (bombDistanceTravelled > 100)
                {
                    bomb.body.Visibility = ObjectVisibility.Hidden;
                    bombCT.timeFlagStart = false;
                }
                bomb.UpdateWorld();
            }
        }

        public void UpdateTheCivilianState()
        {

            if (Health <= 0)
            {
                // Guards the one-time death effects, so NoOfCiviliansDied counts each civilian
                // once even though Health stays at or below zero.
                if (state != CivilianState.Die)
                {
                    randomSoundNumber = RandomVarClass.GetRandomInt(0, 3);
                    Engine.GameSound.SoundName = CivilainCrySounds[randomSoundNumber];
                    Engine.GameSound.PlaySound();
                    state = CivilianState.Die;
                    SceneEnv.NoOfCiviliansDied++;
                    HasDied = true;
                }
            }
        }

        public void ResetAllCivilianParameters()
        {
        }

        public void UpDateWorld()
        {
        }
    }
}

/*
 * Drives one enemy character through a per-frame state machine. Update skips hidden bodies. For
 * visible ones it measures the distance to the player, advances the animation, and calls
 * MoveZombies, which switches on state (walk, attack, hang, jump, backtrack, hurt, ladder, dead)
 * to move the body and change state from timers, distances and hit checks. Bat and bullet hits
 * subtract Health and raise flags, and CheckHealthAndSetTheState turns those flags into death,
 * knock-back or fall reactions with particle bursts. Ladder routing picks ladder ends from
 * floor-indexed lists in SceneEnv, and ReGenerateThisZombie respawns the instance. Much of the
 * state is shared through static SceneEnv and Engine fields, and UpDateWorld rebuilds the render
 * matrix at the end of every MoveZombies call.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using XNAnimation;
using XNAnimation.Controllers;

using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Lights;
using SynapseGaming.LightingSystem.Rendering;

namespace Zombominous
{
    /// <summary>
    /// One instance per enemy on screen. Its public fields are read and written both by its own
    /// update methods and through the static SceneEnv and Engine state, so the field values act as
    /// the contract between frames.
    /// </summary>
    public class Zombie
    {
        /// <summary>
        /// Drawn again on each respawn with RandomVarClass.GetRandomInt(0, 5).
        /// </summary>
        public int randomJumpTime;

        /// <summary>
        /// Drawn again on each respawn with RandomVarClass.GetRandomInt(0, 6).
        /// </summary>
        public int randJumpDestinationPlace = 0;
        /// <summary>
        /// Timer for the Dead state: once CheckTimeCounter(0.5f) reports true, the kill is counted
        /// and the state moves to LyingDead.
        /// </summary>
        public CheckTime deathTimer = new CheckTime();
        /// <summary>
        /// Timer for the LyingDead state: once CheckTimeCounter(1f) reports true, the state becomes
        /// None and the body is hidden.
        /// </summary>
        public CheckTime lyingDeadTimer = new CheckTime();
        public CheckTime jumpWaitTime = new CheckTime();

        /// <summary>
        /// Length of each per-frame step in Walk and in the normal BackTrack. On respawn it becomes
        /// 0.15 + GetRandomFloat() / 500 * level. For example, a draw of 0.5 on level 10 gives 0.15
        /// + 0.001 * 10 = 0.16.
        /// </summary>
        public float speed = 0.4f;
        /// <summary>
        /// Selects the branch MoveZombies runs this frame. The methods in this class move it
        /// between Walk, Attack, HangBefore, Hang, Hide, Jump, BackTrack, HurtDown, HurtUp,
        /// OnLadder, Dead, LyingDead and None.
        /// </summary>
        public ZombieState state;
        
        /// <summary>
        /// Keeps the scream in the Dead state to one play per death. ReGenerateThisZombie clears it
        /// for the next life.
        /// </summary>
        public bool deathSoundDone = false;

        /// <summary>
        /// Copied into SceneEnv.explosionCausedZombNum when a bat hit lands, so shared particle
        /// code can tell which instance was struck.
        /// </summary>
        public int zombieIndexNum = 0;
        /// <summary>
        /// Reset on every respawn to 40 + 2 * level. For example, level 5 gives 50.
        /// </summary>
        public float fireBallDistance = 40f;
        public  float deltaX = 0.6f;
        public float deltaY = 1.1f;
        /// <summary>
        /// Animated model whose position, Rotation and scale feed UpDateWorld. While its
        /// AnimationSceneObject visibility is None, Update does nothing for this instance.
        /// </summary>
        public AnimationGO body;

        /// <summary>
        /// Timer for the Hide state. After randomJumpTimeFactor, the zombie is asked to jump.
        /// </summary>
        public CheckTime ChkTimeForJump = new CheckTime();
        /// <summary>
        /// Timer for the HangBefore wait, checked against hangtimer1Counter. Respawn clears its
        /// timeFlagStart before the zombie enters HangBefore.
        /// </summary>
        public CheckTime HangTimer1 = new CheckTime();
        /// <summary>
        /// Timer for the pause after the hanging drop, checked against hangtimer2Counter. Its
        /// timeFlagStart is cleared at the moment Hang begins.
        /// </summary>
        public CheckTime HangTimer2 = new CheckTime();
        /// <summary>
        /// Displacement added to the body in the last Walk or BackTrack step: a unit direction
        /// scaled by the step length.
        /// </summary>
        public Vector3 moveStep;

        /// <summary>
        /// Point the Walk state heads for. The top of MoveZombies overwrites it every frame with
        /// the player or civilian position, and the ladder and script-scene helpers also assign it.
        /// </summary>
        public Vector3 targetPosition;
        /// <summary>
        /// Area returned by SceneEnv.GetAnAreaPerBuildingFloor for the start building and floor.
        /// Its lowerVec and upperVec bound the random spawn point on the non-hanging spawn path.
        /// </summary>
        public AreaPair startAreaPair = new AreaPair();
        public int NumGotHit = 0;
        /// <summary>
        /// Starts at 100. A bat hit takes 35, or 50 on a power shot, and a bullet takes 50.
        /// UpdateShiledForZombie refills it to 100 when a shield breaks.
        /// </summary>
        public float Health = 100f;

        /// <summary>
        /// Timer for how long the HurtDown state lies on the ground before getting up.
        /// </summary>
        public CheckTime hurtDownCT = new CheckTime();
        /// <summary>
        /// Timer for the 0.5 get-up phase in HurtUp before walking again.
        /// </summary>
        public CheckTime hurtDownUpCT = new CheckTime();

        public int randomPlanningToHandNumber;

        public bool IsPlanningToHang = false;
        /// <summary>
        /// A nonzero value sends DetermineZombiePositionsPerLevels down the hanging spawn path and
        /// makes ReGenerateThisZombie start the zombie in HangBefore, unless it spawned on floor 10
        /// or higher.
        /// </summary>
        public int ToDecideToHangOrNot;
        public static string[] alienDeathSounds = { "alien_sound_2", "alien_sound_3" };
        /// <summary>
        /// Static, so a draw made by any instance in the Dead state overwrites the value for all of
        /// them.
        /// </summary>
        public static int randAlienSound = 0;
        /// <summary>
        /// Set to true by every ladder-selection method that matches a building number. Cleared in
        /// the OnLadder state when a climb reaches its limit.
        /// </summary>
        public bool IsGoingForLadder = false;

        /// <summary>
        /// While true, the shield model is shown in Walk, BackTrack and Attack, and bat hits use
        /// the tighter shield hit caps. It is dropped once Health falls to 50 or less while still
        /// above 0.
        /// </summary>
        public bool IsItHasShield = false;

        public Vector3 jumpVectorForChimney;
        public Vector3 jumpDownVectorForChimeny;
        /// <summary>
        /// Until this is true, Walk only plays Idle and neither moves nor checks for hits. It
        /// becomes true through SceneEnv.IsFreeUpZombies, when a jump lands, or when the zombie
        /// respawns on floor 10 or higher. This class never sets it back to false except on respawn
        /// placement.
        /// </summary>
        public bool IsFreedUp = false;
        public BoundingBox bb = new BoundingBox(new Vector3(-300, 0, 300), new Vector3(300, 100, -300));
        /// <summary>
        /// Makes the Jump animation and swoosh sound start only on the first Jump frame. Cleared
        /// when the landing is handled.
        /// </summary>
        public bool isJumpHappenedOnce;

        private int randEnemyStartPosition;
        /// <summary>
        /// Holds the last GetRandomInt(0, 2) draw in LevelBasedScriptScenePoints. On level 1, 0
        /// picks the first point and any other value picks the second.
        /// </summary>
        private int randScriptBasePoint;
        /// <summary>
        /// Drawn on spawn. Only a value of 1 lets FindWhetherAvatarIsOnSameFloor switch the zombie
        /// from its civilian to the player.
        /// </summary>
        private int randWhomToAttackDecided;
        /// <summary>
        /// One-frame request to start a jump. At the top of MoveZombies, while in Jump, it lifts
        /// the body by SceneEnv.jumpUpOffset, clears itself and sets jumpIsOn.
        /// </summary>
        public bool moveUpEnemy = false;
        /// <summary>
        /// Set by DoJumpFromUp on landing. The check after the state switch in MoveZombies turns it
        /// into a return to Walk and clears it.
        /// </summary>
        public bool jumpDone = false;
        /// <summary>
        /// Tells the next DoJumpFromUp call to record the start point and midpoint and begin
        /// moving.
        /// </summary>
        public bool jumpIsOn = false;
        /// <summary>
        /// True while DoJumpFromUp is stepping the body along jumpDirection. Cleared on landing.
        /// </summary>
        public bool jumpStartNow = false;
        /// <summary>
        /// Unit direction of the jump step. It starts as straight up (start to a midpoint 2 units
        /// higher) and turns toward AfterHangFinalVector once the rise is complete.
        /// </summary>
        public Vector3 jumpDirection;
        public Vector3 jumpStartPosition;
        public Vector3 jumpMidPoint;
        public Vector3 jumpFinalDestination;
        /// <summary>
        /// Picks which of a building's two ladders to use: 0 selects the even list index and any
        /// other value the odd one. Building 1 maps to index 0 or 1, building 2 to 2 or 3, and so
        /// on up to building 4 with 6 or 7.
        /// </summary>
        public int randomLadderSelection = 0;

        /// <summary>
        /// Value passed to HangTimer1 in HangBefore. Drawn on respawn, with a shorter range from
        /// level 15 up.
        /// </summary>
        public float hangtimer1Counter = 0.0f;
        /// <summary>
        /// Value passed to HangTimer2 after the hanging drop. Drawn on respawn alongside
        /// hangtimer1Counter.
        /// </summary>
        public float hangtimer2Counter = 0.0f;
        /// <summary>
        /// Body position recorded when Hang begins. The drop stops once the body is 4.5 units away
        /// from it.
        /// </summary>
        public Vector3 hangStartingPos;
        /// <summary>
        /// Value passed to ChkTimeForJump in the Hide state.
        /// </summary>
        public float randomJumpTimeFactor;

        public bool specialSpeedDecision = false;

        public bool IsCloseToHero = false;
        /// <summary>
        /// Refreshed on every Update of a visible zombie, before any movement that frame.
        /// </summary>
        public float distanceBetweenHero;

        /// <summary>
        /// Landing point of the jump from a hang. On a hanging spawn at Y 20 or higher, it is set
        /// to the spawn point minus SceneEnv.floorOffset. DoJumpFromUp snaps the body to it once
        /// the body's Y falls to its Y.
        /// </summary>
        public Vector3 AfterHangFinalVector;

        public int startBuildingNumber;
        /// <summary>
        /// Compared with SceneEnv.BuildingNumber to decide whether the player can be chased. Ladder
        /// snapping updates it from SceneEnv.GetTheBuildingNumber.
        /// </summary>
        public int currentBuildingNumber;
        public int startFloorNumber;
        /// <summary>
        /// Floor the zombie stands on. It is replaced by DestinationFloorNumber when a climb ends
        /// and is compared with SceneEnv.PlayerFloorNo for target choice.
        /// </summary>
        public int currentFloorNumber;

        /// <summary>
        /// Gates all movement in the OnLadder state. Once it is false, OnLadder does nothing until
        /// the state changes.
        /// </summary>
        public bool IsClimbingLadder = false;
        /// <summary>
        /// Direction of the current climb. True moves from startLadderPos toward endLadderPos until
        /// upperLimit; false moves back down until lowerLimit.
        /// </summary>
        public bool IsMovingUp = false;

        /// <summary>
        /// Bottom and top of the ladder being used. The climb step is the normalized difference
        /// between them times 0.05.
        /// </summary>
        public Vector3 startLadderPos;
        public Vector3 endLadderPos;

        public bool IsLadderClimbingDone = false;
        /// <summary>
        /// Y values at which a climb stops. In the values VerifyClosenessOfAlienToLadder assigns,
        /// floor n sits at 20 * n. For example, climbing up from floor 2 sets upperLimit to 60 for
        /// floor 3, and climbing down from floor 2 sets lowerLimit to 20 for floor 1.
        /// </summary>
        public float upperLimit = 0.0f;
        public float lowerLimit = 0.0f;

        public bool IfMovingFloorsNBuildings = false;

        public bool IsItOnTopFloor = false;

        /// <summary>
        /// Floor written into currentFloorNumber when the climb reaches its limit.
        /// </summary>
        public int DestinationFloorNumber;

        /// <summary>
        /// Building and floor the ladder routing aims for. ChooosingTheRightLadders resets them to
        /// the player's building and floor when the zombie is already on FinalFloorNumber but not
        /// on the level's check floor.
        /// </summary>
        public int FinalBuildingNumber;
        public int FinalFloorNumber;



        /// <summary>
        /// Chooses the target: true chases lstCivilians[civilianTargetNumber], false chases the
        /// player. Each Walk step sets it to true, and FindWhetherAvatarIsOnSameFloor may then
        /// clear it.
        /// </summary>
        public bool IsGoingAfterCivilian = false;

        /// <summary>
        /// Index into SceneEnv.lstCivilians: 0, or 0 or 1 when SceneEnv.TwoCiviliansPresent.
        /// </summary>
        public int civilianTargetNumber = 0;


        /// <summary>
        /// Set when a bat hit lands. While true, no further bat hit can register on this zombie.
        /// CheckHealthAndSetTheState clears it after playing the reaction.
        /// </summary>
        public bool IsZombieGotHit = false;

        /// <summary>
        /// Set together with IsZombieGotHit on a bat hit. The reaction in CheckHealthAndSetTheState
        /// runs only while this, IsZombieGotHit and IsLocCanStartParticles are all true.
        /// </summary>
        public bool IsLocTriggerForParticles = false;
        public bool IsLocCanStartParticles = false;
        /// <summary>
        /// False on the first HurtDown frame, which plays HurtFall and draws the random extra lying
        /// time. Later frames play HurtLying until the state moves to HurtUp.
        /// </summary>
        public bool hurtDownAnim = false;

        /// <summary>
        /// Knock-back destination, kept at the body's own Y so the retreat stays level.
        /// </summary>
        public Vector3 backTrackVec;

        /// <summary>
        /// Selects the stronger knock-back: a fixed slower step with spinning that ends in Dead
        /// instead of Walk.
        /// </summary>
        public bool IsItSuperBackTrack = false;

        /// <summary>
        /// Object shown above the head during the strong knock-back. It is repositioned and spun
        /// there, then hidden on arrival or on respawn.
        /// </summary>
        public SunburnObject ZRotObject;
        /// <summary>
        /// Shield model that follows the body 1.7 units up. Its visibility is driven by
        /// IsItHasShield and the current state.
        /// </summary>
        public SunburnObject ZShieldObject;

        public bool createRandomPoint;

        /// <summary>
        /// Snapshot of the position and target at the start of a Walk step. The step direction and
        /// facing both use the same pair.
        /// </summary>
        private Vector3 curPos;
        private Vector3 walkTarget;

        /// <summary>
        /// Per-frame entry point. It does nothing while the body is hidden, so a zombie in state
        /// None stays idle until ReGenerateThisZombie makes it visible again.
        /// </summary>
        public void Update()
        {
            // Signed difference of the absolute Y rotations of player and zombie.
            // CheckDifferenceBetweenRotations reads it from the field.
            diff = Math.Abs(Engine.playerRotation.Y) - Math.Abs(body.Rotation.Y);

            if (!IsFreedUp)
            {
                // UnlockZombiePerLevel only reads SceneEnv.IsFreeUpZombies, so once that global is
                // set, every updated zombie becomes free to walk.
                UnlockZombiePerLevel(SceneEnv.currentLevel);
            }
            if (body.AnimationSceneObject.Visibility != ObjectVisibility.None)
            {
                distanceBetweenHero = Vector3.Distance(body.position, Engine.playerPosition);

                // The animation advances before MoveZombies, so the clip checks there see this
                // frame's controller state.
                body.Update();
                
                // Movement and hit detection come first. Health and flags changed here are handled
                // by the shield and health steps below in the same frame.
                MoveZombies();

                // Runs after movement so the shield is placed at the body's new position. If a hit
                // left Health at 50 or less, it can also break the shield and refill Health before
                // the health check runs.
                UpdateShiledForZombie();

                // Reacts to a hit registered in MoveZombies this frame. This can switch state to
                // Dead, BackTrack or HurtDown for the next frame.
                CheckHealthAndSetTheState();

                // The spinning object only needs its world matrix rebuilt while it is shown, which
                // happens during the strong knock-back.
                if(ZRotObject.body.Visibility != ObjectVisibility.None)
                {
                    ZRotObject.UpdateWorld();
                }

            }

        }

        /// <summary>
        /// One-way switch: it can set IsFreedUp to true but never back to false. levelNumber is not
        /// read.
        /// </summary>
        public void UnlockZombiePerLevel(int levelNumber)
        {
            
            if (SceneEnv.IsFreeUpZombies)
            {
                IsFreedUp = true;
            }
        }

        /// <summary>
        /// Shows the shield only while the zombie has one and is walking, backtracking or
        /// attacking, and hides it in every other state. While a shield exists, it also moves and
        /// spins it and breaks it when Health is low.
        /// </summary>
        public void UpdateShiledForZombie()
        {
            // Visibility is only written when it differs from the wanted value, so a stable state
            // causes no repeated writes.
            if ((state == ZombieState.Walk) || (state == ZombieState. BackTrack ) || (state == ZombieState.Attack))
            {
                if (IsItHasShield)
                {
                    if (ZShieldObject.body.Visibility == ObjectVisibility.None)
                    {
                        ZShieldObject.body.Visibility = ObjectVisibility.Rendered;
                    }
                }
                else
                {
                    if (ZShieldObject.body.Visibility != ObjectVisibility.None)
                    {
                        ZShieldObject.body.Visibility = ObjectVisibility.None;
                    }
                }

            }
            else
            {

                if (ZShieldObject.body.Visibility != ObjectVisibility.None)
                {
                    ZShieldObject.body.Visibility = ObjectVisibility.None;
                }

                
            }

            if (IsItHasShield)
            {
                // Kept 1.7 units above the body and turned 0.1 radians more on every call, so the
                // spin speed is tied to the frame rate.
                ZShieldObject.position = body.position + new Vector3(0, 1.7f,0);
                ZShieldObject.rotation = ZShieldObject.rotation + new Vector3(0, 0.1f, 0);
                ZShieldObject.UpdateWorld();


                // The shield breaks when Health is in (0, 50], and Health is refilled to 100. For
                // example, two 35-point bat hits take a shielded zombie from 100 to 65 and then
                // 30, so on the second hit the shield is removed and Health returns to 100 before
                // CheckHealthAndSetTheState runs.
                if (Health > 0)
                {
                    if (Health <= 50)
                    {
                        IsItHasShield = false;
                        Health = 100;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the walk target to a level-specific point chosen by LevelBasedScriptScenePoints.
        /// </summary>
        public void ChooseRightTargetPoistionsForScriptScene()
        {
            targetPosition = LevelBasedScriptScenePoints();
        }

        /// <summary>
        /// Level 1 returns one of two fixed points from a fresh GetRandomInt(0, 2) draw, level 2
        /// has a single point, and every other level returns Vector3.Zero.
        /// </summary>
        public Vector3 LevelBasedScriptScenePoints()
        {
            randScriptBasePoint = RandomVarClass.GetRandomInt(0, 2);

            switch (SceneEnv.currentLevel)
            {
                case 1:
                    if (randScriptBasePoint == 0)
                    {
                        return new Vector3(-360f, 0f, -420f);
                    }
                    else
                    {
                        return new Vector3(-280f, 0f, -250f);
                    }
                    
                case 2:
                    return new Vector3(-120f, 0f, -420f);

                   

                default:

                    return Vector3.Zero;

                    
            }
        }

        /// <summary>
        /// While the avatar is on a ladder or jumping, the previous target is kept. Otherwise the
        /// zombie aims at the player or at its chosen civilian, depending on IsGoingAfterCivilian.
        /// </summary>
        public void ChooseRightTargetPositions()
        {
            if ((!SceneEnv.IsAvatarOnLadder) && (!SceneEnv.IsAvatarJumping))
            {
                if (!IsGoingAfterCivilian)
                {
                        targetPosition = Engine.playerPosition;


                }
                else
                {
                    targetPosition = SceneEnv.lstCivilians[civilianTargetNumber].body.position;
                }

                
            }
        }

        /// <summary>
        /// Routes a zombie toward the ladder that moves it one floor closer to FinalFloorNumber.
        /// Going up, it calls the Choice method for the current floor with FinalBuildingNumber.
        /// Going down, it uses the Down method with currentBuildingNumber. On the same floor, it
        /// either heads for the civilian or retargets the player's floor.
        /// </summary>
        public void ChooosingTheRightLadders()
        {
            // For example, with currentFloorNumber 2, FinalFloorNumber 4, randomLadderSelection 1
            // and FinalBuildingNumber 3, this calls CorrectLadderToGoPerLevel2Choice2(3), which
            // aims at lstBaseLadderSet2nd[5].ladderStart.
            if (currentFloorNumber < FinalFloorNumber)
            {
                switch (currentFloorNumber)
                {
                    case 0:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel0Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel0Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 1:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel1Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel1Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 2:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel2Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel2Choice2(FinalBuildingNumber);
                        }
                        break;

                    case 3:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel3Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel3Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 4:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel4Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel4Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 5:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel5Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel5Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 6:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel6Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel6Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 7:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel7Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel7Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 8:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel8Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel8Choice2(FinalBuildingNumber);
                        }

                        break;

                    case 9:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel9Choice1(FinalBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel9Choice2(FinalBuildingNumber);
                        }
                        break;

                    // Floor 10 has no upward ladder lists, so going up from it leaves the target
                    // unchanged.
                    case 10:

                        break;

                    default:

                        break;




                }
            }

            /////////////  MOVING DOWN

            else if (currentFloorNumber > FinalFloorNumber)
            {
                switch (currentFloorNumber)
                {
                    // Floor 0 has nothing below it, so no downward ladder is chosen.
                    case 0:

                        break;

                    case 1:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel1DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel1DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 2:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel2DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel2DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 3:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel3DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel3DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 4:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel4DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel4DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 5:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel5DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel5DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 6:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel6DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel6DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 7:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel7DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel7DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 8:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel8DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel8DownChoice2(currentBuildingNumber);
                        }

                        break;

                    case 9:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel9DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel9DownChoice2(currentBuildingNumber);
                        }
                        break;

                    case 10:

                        if (randomLadderSelection == 0)
                        {
                            CorrectLadderToGoPerLevel10DownChoice1(currentBuildingNumber);
                        }
                        else
                        {
                            CorrectLadderToGoPerLevel10DownChoice2(currentBuildingNumber);
                        }
                        break;

                    default:

                        break;




                }
            }
            else
            {
                // Already on the final floor: on the level's check floor the zombie walks to its
                // civilian. Otherwise the destination becomes the player's building and floor, and
                // a new ladder choice is drawn for the next routing call.
                if (currentFloorNumber == SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel])
                {
                    state = ZombieState.Walk;
                    targetPosition = SceneEnv.lstCivilians[civilianTargetNumber].body.position;
                }
                else
                {
                    FinalBuildingNumber = SceneEnv.BuildingNumber;
                    FinalFloorNumber = SceneEnv.PlayerFloorNo;

                    randomLadderSelection = RandomVarClass.GetRandomInt(0, 2);
                }
            }
        }

        /// <summary>
        /// Building n from 1 to 4 selects BaseLadderSet[2n - 2].ladderStart, the first ladder up
        /// from the ground. Any other number leaves targetPosition and IsGoingForLadder unchanged.
        /// </summary>
        public void CorrectLadderToGoPerLevel0Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.BaseLadderSet[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.BaseLadderSet[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.BaseLadderSet[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.BaseLadderSet[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }


        }
        /// <summary>
        /// Building n from 1 to 4 selects BaseLadderSet[2n - 1].ladderStart, the second ladder up
        /// from the ground. Any other number changes nothing.
        /// </summary>
        public void CorrectLadderToGoPerLevel0Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.BaseLadderSet[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.BaseLadderSet[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.BaseLadderSet[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.BaseLadderSet[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Building n from 1 to 4 selects lstBaseLadderSet1st[2n - 2].ladderStart for the climb
        /// from floor 1. Any other number changes nothing.
        /// </summary>
        public void CorrectLadderToGoPerLevel1Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }

            
        }

        /// <summary>
        /// Building n from 1 to 4 selects lstBaseLadderSet1st[2n - 1].ladderStart for the climb
        /// from floor 1. Any other number changes nothing.
        /// </summary>
        public void CorrectLadderToGoPerLevel1Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Descending from floor 1 uses the top end of the ground-floor ladders: building n selects
        /// BaseLadderSet[2n - 2].ladderEnd. Any other number changes nothing.
        /// </summary>
        public void CorrectLadderToGoPerLevel1DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.BaseLadderSet[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.BaseLadderSet[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.BaseLadderSet[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.BaseLadderSet[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Descending from floor 1: building n selects BaseLadderSet[2n - 1].ladderEnd, the other
        /// ladder of the same building.
        /// </summary>
        public void CorrectLadderToGoPerLevel1DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.BaseLadderSet[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.BaseLadderSet[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.BaseLadderSet[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.BaseLadderSet[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }
 
        /// <summary>
        /// Descending from floor 2 uses the tops of the floor-1 ladders: building n selects
        /// lstBaseLadderSet1st[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel2DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Descending from floor 2: building n selects lstBaseLadderSet1st[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel2DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet1st[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Descending from floor 3: building n selects lstBaseLadderSet2nd[2n - 2].ladderEnd. The
        /// list is always the one whose ladders start one floor below the current floor.
        /// </summary>
        public void CorrectLadderToGoPerLevel3DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Descending from floor 3: building n selects lstBaseLadderSet2nd[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel3DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Descending from floor 4: building n selects lstBaseLadderSet3rd[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel4DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }


        /// <summary>
        /// Descending from floor 4: building n selects lstBaseLadderSet3rd[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel4DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Descending from floor 5: building n selects lstBaseLadderSet4th[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel5DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }


        }


        /// <summary>
        /// Descending from floor 5: building n selects lstBaseLadderSet4th[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel5DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }


        /// <summary>
        /// Descending from floor 6: building n selects lstBaseLadderSet5th[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel6DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Descending from floor 6: building n selects lstBaseLadderSet5th[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel6DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }
        /// <summary>
        /// Descending from floor 7: building n selects lstBaseLadderSet6th[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel7DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Descending from floor 7: building n selects lstBaseLadderSet6th[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel7DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Descending from floor 8: building n selects lstBaseLadderSet7th[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel8DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }

        }
        /// <summary>
        /// Descending from floor 8: building n selects lstBaseLadderSet7th[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel8DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Descending from floor 9: building n selects lstBaseLadderSet8th[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel9DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }


        /// <summary>
        /// Descending from floor 9: building n selects lstBaseLadderSet8th[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel9DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Descending from floor 10, the highest floor handled: building n selects
        /// lstBaseLadderSet9th[2n - 2].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel10DownChoice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[0].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[2].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[4].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[6].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }

        }

        /// <summary>
        /// Descending from floor 10: building n selects lstBaseLadderSet9th[2n - 1].ladderEnd.
        /// </summary>
        public void CorrectLadderToGoPerLevel10DownChoice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[1].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[3].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[5].ladderEnd;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[7].ladderEnd;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 2: building n selects lstBaseLadderSet2nd[2n - 2].ladderStart.
        /// Numbers outside 1 to 4 change nothing.
        /// </summary>
        public void CorrectLadderToGoPerLevel2Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Climbing from floor 2: building n selects lstBaseLadderSet2nd[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel2Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet2nd[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 3: building n selects lstBaseLadderSet3rd[2n - 2].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel3Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Climbing from floor 3: building n selects lstBaseLadderSet3rd[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel3Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet3rd[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 4: building n selects lstBaseLadderSet4th[2n - 2].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel4Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }


        }


        /// <summary>
        /// Climbing from floor 4: building n selects lstBaseLadderSet4th[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel4Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet4th[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 5: building n selects lstBaseLadderSet5th[2n - 2].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel5Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }


        }

        /// <summary>
        /// Climbing from floor 5: building n selects lstBaseLadderSet5th[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel5Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet5th[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 6: building n selects lstBaseLadderSet6th[2n - 2].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel6Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }


        }


        /// <summary>
        /// Climbing from floor 6: building n selects lstBaseLadderSet6th[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel6Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet6th[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 7: building n selects lstBaseLadderSet7th[2n - 2].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel7Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }

        }
        /// <summary>
        /// Climbing from floor 7: building n selects lstBaseLadderSet7th[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel7Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet7th[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 8: building n selects lstBaseLadderSet8th[2n - 2].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel8Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }

        }
        /// <summary>
        /// Climbing from floor 8: building n selects lstBaseLadderSet8th[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel8Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet8th[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// Climbing from floor 9, the last upward step: building n selects lstBaseLadderSet9th[2n -
        /// 2].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel9Choice1(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[0].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[2].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[4].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[6].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }

        }
        /// <summary>
        /// Climbing from floor 9: building n selects lstBaseLadderSet9th[2n - 1].ladderStart.
        /// </summary>
        public void CorrectLadderToGoPerLevel9Choice2(int buildingLocalNumber)
        {
            switch (buildingLocalNumber)
            {
                case 1:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[1].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 2:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[3].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 3:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[5].ladderStart;
                    IsGoingForLadder = true;

                    break;

                case 4:

                    targetPosition = SceneEnv.lstBaseLadderSet9th[7].ladderStart;
                    IsGoingForLadder = true;


                    break;
            }
        }

        /// <summary>
        /// For the current floor, checks the 8 ladders that reach down to this floor (by their top
        /// end) and the 8 that start here (by their bottom end). Within 4 units of one, it snaps
        /// the body onto that end and sets the climb direction, destination floor, stop height and
        /// building. The loops do not stop early, so the last matching ladder wins, and an upward
        /// match overrides a downward one.
        /// </summary>
        public void VerifyClosenessOfAlienToLadder()
        {
            switch (currentFloorNumber)
            {
                case 0:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.BaseLadderSet[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.BaseLadderSet[i].ladderStart;
                            endLadderPos = SceneEnv.BaseLadderSet[i].ladderEnd;

                            // Facing depends on which side of the building the ladder is on: -2.7
                            // or 0.4 radians. When descending, the mapping is swapped so the body
                            // still faces the ladder. Floors 3 and up leave the rotation
                            // unchanged.
                            if (!SceneEnv.BaseLadderSet[i].IsItFrontOne)
                            {
                                body.Rotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                body.Rotation = new Vector3(0, 0.4f, 0);
                            }

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 1;
                            // The climb ends once the body's Y reaches 20, the height of floor 1.
                            upperLimit = 20f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }

                    break;

                case 1:



                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.BaseLadderSet[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.BaseLadderSet[i].ladderStart;
                            endLadderPos = SceneEnv.BaseLadderSet[i].ladderEnd;

                            if (SceneEnv.BaseLadderSet[i].IsItFrontOne)
                            {
                                body.Rotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                body.Rotation = new Vector3(0, 0.4f, 0);
                            }

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 0;
                            lowerLimit = 0;
                            // Reaching the ground counts as building 0 instead of the building
                            // looked up from the ladder index.
                            currentBuildingNumber = 0;
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet1st[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet1st[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet1st[i].ladderEnd;

                            if (!SceneEnv.lstBaseLadderSet1st[i].IsItFrontOne)
                            {
                                body.Rotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                body.Rotation = new Vector3(0, 0.4f, 0);
                            }

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 2;
                            upperLimit = 40f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    break;

                case 2:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet1st[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet1st[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet1st[i].ladderEnd;

                            if (SceneEnv.lstBaseLadderSet1st[i].IsItFrontOne)
                            {
                                body.Rotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                body.Rotation = new Vector3(0, 0.4f, 0);
                            }

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 1;

                            lowerLimit = 20f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet2nd[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet2nd[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet2nd[i].ladderEnd;

                            if (!SceneEnv.lstBaseLadderSet2nd[i].IsItFrontOne)
                            {
                                body.Rotation = new Vector3(0, -2.7f, 0);
                            }
                            else
                            {
                                body.Rotation = new Vector3(0, 0.4f, 0);
                            }

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 3;
                            upperLimit = 60f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }



                    break;

                case 3:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet2nd[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet2nd[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet2nd[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 2;
                            lowerLimit = 40f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet3rd[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet3rd[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet3rd[i].ladderEnd;

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 4;
                            upperLimit = 80f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }



                    break;

                case 4:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet3rd[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet3rd[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet3rd[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 3;
                            lowerLimit = 60f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet4th[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet4th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet4th[i].ladderEnd;

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 5;
                            upperLimit = 100f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }

                    break;

                case 5:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet4th[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet4th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet4th[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 4;
                            lowerLimit = 80f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet5th[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet5th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet5th[i].ladderEnd;

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 6;
                            upperLimit = 120f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }

                    break;

                case 6:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet5th[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet5th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet5th[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 5;
                            lowerLimit = 100f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet6th[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet6th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet6th[i].ladderEnd;

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 7;
                            upperLimit = 140f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }

                    break;

                case 7:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet6th[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet6th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet6th[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 6;
                            lowerLimit = 120f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet7th[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet7th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet7th[i].ladderEnd;

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 8;
                            upperLimit = 160f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }

                    break;

                case 8:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet7th[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet7th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet7th[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 7;
                            lowerLimit = 140f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet8th[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet8th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet8th[i].ladderEnd;

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 9;
                            upperLimit = 180f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }

                    break;

                case 9:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet8th[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet8th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet8th[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 8;
                            lowerLimit = 160f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet9th[i].ladderStart) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet9th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet9th[i].ladderEnd;

                            body.position = startLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = true;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 10;
                            upperLimit = 200f;

                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);

                        }
                    }

                    break;

                case 10:

                    for (int i = 0; i < 8; i++)
                    {
                        if (Vector3.Distance(body.position, SceneEnv.lstBaseLadderSet9th[i].ladderEnd) <= 4f)
                        {
                            startLadderPos = SceneEnv.lstBaseLadderSet9th[i].ladderStart;
                            endLadderPos = SceneEnv.lstBaseLadderSet9th[i].ladderEnd;

                            body.position = endLadderPos;
                            IsClimbingLadder = true;
                            IsMovingUp = false;
                            IsLadderClimbingDone = true;

                            DestinationFloorNumber = 9;
                            lowerLimit = 180f;
                            currentBuildingNumber = SceneEnv.GetTheBuildingNumber(i);
                        }
                    }

                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Tests the active pistol bullets against the body's box. The first bullet that hits is
        /// hidden, moved to the player and deactivated, and the method returns true at once, so one
        /// call consumes at most one bullet.
        /// </summary>
        private bool CheckCollwidBullets()
        {
            for(int j = 0; j < SceneEnv.pistolGun.lstBullets.Count; j++)
            {

                if (SceneEnv.pistolGun.lstBullets[j].IsActive)
                {
                        if (body.BoundingBox.Intersects(SceneEnv.pistolGun.lstBullets[j].bulletBody.GetTheCurrentBB()))
                        {

                            SceneEnv.pistolGun.lstBullets[j].bulletBody.body.Visibility = ObjectVisibility.None;
                            SceneEnv.pistolGun.lstBullets[j].bulletBody.position = Engine.playerPosition;
                            SceneEnv.pistolGun.lstBullets[j].IsActive = false;

                            return true;
                        }
                    }

                }

            return false;
        }

        /// <summary>
        /// Runs the per-frame behaviour of the current state, then handles a finished jump and
        /// rebuilds the world matrix. Any state change made here takes effect in the next frame's
        /// switch, apart from the landing check after the switch.
        /// </summary>
        public void MoveZombies()
        {



            // The target is refreshed from the flag as it stands at the start of the frame. A flag
            // change made later this frame by FindWhetherAvatarIsOnSameFloor only redirects the
            // walk from the next frame on.
            if (!IsGoingAfterCivilian)
            {
                    targetPosition = Engine.playerPosition;
            }
            else
            {
                targetPosition = SceneEnv.lstCivilians[civilianTargetNumber].body.position;
            }



            // The lift happens before the switch so that DoJumpFromUp, called in the Jump case of
            // this same frame, finds jumpIsOn set and records a start point that already includes
            // the lift.
            if (state == ZombieState.Jump)
            {
                if (moveUpEnemy)
                {
                    body.position = body.position + SceneEnv.jumpUpOffset;
                    moveUpEnemy = false;
                    jumpIsOn = true;
                }
            }
            switch (state)
            {
                case ZombieState.Walk:

                    if (body.animationController.AnimationClip.Name != "Walk")
                        body.PlayAnimation("Walk", TimeSpan.Zero);

                    if (body.AnimationSceneObject.Visibility != ObjectVisibility.None)
                    {
                        if (IsFreedUp)
                        {
                            // Attack starts inside 2 units but only ends at 2.5 or more, so the
                            // zombie does not flicker between the two states at the boundary. No
                            // step is taken on the frame it switches.
                            if (Vector3.Distance(body.position, targetPosition) < 2f)
                            {
                                state = ZombieState.Attack;
                                Engine.GameSound.SoundName = "zombie_attack_1";
                                Engine.GameSound.PlaySound();
                            }
                            else
                            {
                               
                                if (body.animationController.AnimationClip.Name != "Walk")
                                    body.PlayAnimation("Walk", TimeSpan.Zero);

                                // The civilian is the default on every step.
                                // FindWhetherAvatarIsOnSameFloor switches to the player only when
                                // both are on the same building and floor, randWhomToAttackDecided
                                // is 1, and the avatar is not jumping, climbing, falling or on a
                                // pole.
                                IsGoingAfterCivilian = true;

                                FindWhetherAvatarIsOnSameFloor();

                                curPos = body.position;
                                walkTarget = targetPosition;


                                // The distance is at least 2 here, so the difference is never zero
                                // and Normalize has a direction. For example, with speed 0.16 and
                                // a target 10 units along +X, the body moves 0.16 along +X this
                                // frame.
                                moveStep = Vector3.Normalize(walkTarget - curPos) * speed;
                                body.position += moveStep;

                                body.Rotation = new Vector3(0, Util.AngleTo(walkTarget, curPos).Y, 0);
                            }
                            // Hits are only checked once the zombie is freed; a zombie still held
                            // in Idle cannot be struck here.
                            CheckTheCollisionWithBatNBullets();
                        }
                        else
                        {


                            if (body.animationController.AnimationClip.Name != "Idle")
                                    body.PlayAnimation("Idle", TimeSpan.Zero);


                        }


                    }

                    break;
                case ZombieState.HurtDown:

                    if (!hurtDownAnim)
                    {
                        if (body.animationController.AnimationClip.Name != "HurtFall")
                            body.PlayAnimation("HurtFall", TimeSpan.Zero);

                        // The lying time is 1 plus this draw, so a draw of 3 waits on
                        // hurtDownCT.CheckTimeCounter(4).
                        randHurtDownCounterValue = RandomVarClass.GetRandomInt(0, 5);

                        hurtDownAnim = true;
                    }
                    else
                    {
                        if (body.animationController.AnimationClip.Name != "HurtLying")
                            body.PlayAnimation("HurtLying", TimeSpan.Zero);
                    }

                    // After the wait the zombie gets up, and hurtDownAnim is cleared so the next
                    // knock-down replays the fall.
                    if (hurtDownCT.CheckTimeCounter(1f + randHurtDownCounterValue))
                    {
                        state = ZombieState.HurtUp;
                        hurtDownAnim = false;
                    }


                    break;

                case ZombieState.HurtUp:

                    if (body.animationController.AnimationClip.Name != "HurtFallUp")
                        body.PlayAnimation("HurtFallUp", TimeSpan.Zero);

                    // A fixed 0.5 get-up phase before the zombie walks again.
                    if (hurtDownUpCT.CheckTimeCounter( 0.5f))
                    {
                        state = ZombieState.Walk;
                    }


                    break;

                case ZombieState.BackTrack:

                    if (body.animationController.AnimationClip.Name != "Hurt")
                        body.PlayAnimation("Hurt", TimeSpan.Zero);

                    if (body.AnimationSceneObject.Visibility != ObjectVisibility.None)
                    {

                        if (!IsItSuperBackTrack)
                        {
                            // Normal knock-back: retreat at walking speed and return to Walk once
                            // within 0.5 units of backTrackVec.
                            moveStep = Vector3.Normalize(backTrackVec - body.position) * speed;
                            body.position += moveStep;

                            body.Rotation = new Vector3(0, Util.AngleTo(body.position, backTrackVec).Y, 0);

                            if (Vector3.Distance(body.position, backTrackVec) <= 0.5f)
                            {
                                state = ZombieState.Walk;
                            }
                        }
                        else
                        {
                            // Strong knock-back: a fixed 0.2 step while the body spins 0.2 and the
                            // rotor above it 0.3 radians per frame. Reaching the point hides the
                            // rotor and shield and kills the zombie.
                            moveStep = Vector3.Normalize(backTrackVec - body.position) * 0.2f;
                            body.position += moveStep;

                            body.Rotation = body.Rotation + new Vector3(0, 0.2f, 0);

                            if(ZRotObject.body.Visibility != ObjectVisibility.None)
                            {
                                ZRotObject.position = body.position + new Vector3(0, 3, 0);
                                ZRotObject.rotation = ZRotObject.rotation + new Vector3(0, 0.3f, 0);
                            }
                            

                            if (Vector3.Distance(body.position, backTrackVec) <= 0.5f)
                            {
                                ZRotObject.body.Visibility = ObjectVisibility.None;

                                ZShieldObject.body.Visibility = ObjectVisibility.None;

                                IsItSuperBackTrack = false;

                                state = ZombieState.Dead;
                            }
                        }



                       
                    }
                    break;

                case ZombieState.OnLadder:
                    if (IsClimbingLadder)
                    {
                        if (body.animationController.AnimationClip.Name != "Climb")
                            body.PlayAnimation("Climb", TimeSpan.Zero);

                        if (IsMovingUp)
                        {
                            // Each frame moves 0.05 along the ladder until Y reaches upperLimit.
                            // On a vertical ladder, climbing from Y 20 to 40 therefore takes 400
                            // frames.
                            if (body.position.Y < upperLimit)
                            {
                                body.position += Vector3.Normalize(endLadderPos - startLadderPos) * 0.05f;
                            }
                            else
                            {
                                IsClimbingLadder = false;
                                IsGoingForLadder = false;


                                // The climb is over: the floor number advances, and either the
                                // zombie retargets on the level's check floor or a fresh ladder
                                // choice is drawn for the next routing step.
                                currentFloorNumber = DestinationFloorNumber;

                                if (currentFloorNumber == SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel])
                                {
                                    state = ZombieState.Walk;
                                    ChooseRightTargetPositions();
                                }
                                else
                                {
                                    randomLadderSelection = RandomVarClass.GetRandomInt(0, 2);


                                    state = ZombieState.Walk;
                                }

                            }

                        }
                        else
                        {
                            // The mirror of the upward climb: step 0.05 back toward the ladder's
                            // start until Y is no longer above lowerLimit.
                            if (body.position.Y > lowerLimit)
                            {
                                body.position += Vector3.Normalize(startLadderPos - endLadderPos) * 0.05f;
                            }
                            else
                            {
                                IsClimbingLadder = false;
                                IsGoingForLadder = false;

                                currentFloorNumber = DestinationFloorNumber;

                                if (currentFloorNumber == SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel])
                                {
                                    state = ZombieState.Walk;
                                    ChooseRightTargetPositions();
                                }
                                else
                                {
                                    randomLadderSelection = RandomVarClass.GetRandomInt(0, 2);


                                    state = ZombieState.Walk;
                                }
                            }
                        }



                    }


                    break;

                case ZombieState.Attack:
                    if (!IsGoingAfterCivilian)
                    {
                        // Leaves the attack once the player is 2.5 units or more away and re-picks
                        // a target.
                        if (Vector3.Distance(body.position, Engine.playerPosition) >= 2.5f)
                        {
                            state = ZombieState.Walk;

                            ChooseRightTargetPositions();
                        }
                        else
                        {
                            // Damage is taken on every Attack frame, not per swing, and only once
                            // practice mode is done. For example, at 0.025 a frame, 40 frames cost
                            // the player 1 point; above level 15 the rate doubles.
                            if (SceneEnv.PlayerHealth > 0)
                            {
                                if (SceneEnv.IsPracticeModelDone)
                                {

                                    if (SceneEnv.currentLevel > 15)
                                    {
                                        SceneEnv.PlayerHealth -= 0.05f;
                                    }
                                    else
                                    {
                                        SceneEnv.PlayerHealth -= 0.025f;
                                    }
                                }
                            }
                            // Light gamepad rumble while the player is being hit.
                            Engine.LeftMotorVal = 0.1f;
                            Engine.RightMotorVal = 0.1f;

                            if (body.animationController.AnimationClip.Name != "Attack")
                                body.PlayAnimation("Attack", TimeSpan.Zero);

                            // Re-evaluates the target on each Attack frame so a player who leaves
                            // the floor or climbs is dropped for the civilian.
                            FindWhetherAvatarIsOnSameFloorForAttack();

                        }
                    }
                    else
                    {

                        // Civilian attacks use a wider release distance of 3 units.
                        if (Vector3.Distance(body.position, SceneEnv.lstCivilians[civilianTargetNumber].body.position) >= 3f)
                        {
                            state = ZombieState.Walk;
                            ChooseRightTargetPositions();
                        }
                        else
                        {
                            // A shielded civilian takes no damage and causes no rumble, although
                            // the attack animation still plays.
                            if ((SceneEnv.lstCivilians[civilianTargetNumber].Health > 0) && (!SceneEnv.lstCivilians[civilianTargetNumber].IsHavingShield))
                            {
                                if (SceneEnv.IsPracticeModelDone)
                                {

                                    if (SceneEnv.currentLevel > 15)
                                    {
                                        SceneEnv.lstCivilians[civilianTargetNumber].Health -= 0.05f;
                                    }
                                    else
                                    {
                                        SceneEnv.lstCivilians[civilianTargetNumber].Health -= 0.025f;
                                    }
                                }
                                    Engine.gamePadDevice.leftMotor = 0.2f;
                                    Engine.gamePadDevice.rightMotor = 0.2f;
                                
                            }

                            if (body.animationController.AnimationClip.Name != "Attack")
                                body.PlayAnimation("Attack", TimeSpan.Zero);

                        }

                    }

                    // The attacking zombie can still be hit by a bat or bullet.
                    CheckTheCollisionWithBatNBullets();


                    break;

                case ZombieState.HangBefore:


                    if (body.animationController.AnimationClip.Name != "Idle")
                        body.PlayAnimation("Idle", TimeSpan.Zero);


                    if (!SceneEnv.IsAvatarGotGun)
                    {

                        // After the first wait, the hang starts from the current position and
                        // HangTimer2 is cleared so its pause is measured from the drop.
                        if (HangTimer1.CheckTimeCounter(hangtimer1Counter))
                        {
                            hangStartingPos = body.position;

                            state = ZombieState.Hang;
                            HangTimer2.timeFlagStart = false;
                        }
                    }
                    else
                    {
                        if (HangTimer1.CheckTimeCounter(hangtimer1Counter))
                        {
                            hangStartingPos = body.position;

                            state = ZombieState.Hang;
                            HangTimer2.timeFlagStart = false;
                        }
                    }

                    break;

               

                case ZombieState.Hang:

                    if (body.animationController.AnimationClip.Name != "HangDown")
                        body.PlayAnimation("HangDown", TimeSpan.Zero);

                    // Drops 0.1 per frame until 4.5 units below the start, which takes 45 frames,
                    // and then waits hangtimer2Counter before jumping.
                    if (Vector3.Distance(hangStartingPos, body.position) < 4.5f)
                    {
                        body.position = body.position - new Vector3(0, 0.1f, 0);


                    }
                    else
                    {

                        // Sets the jump request that the top of MoveZombies handles on the next
                        // frame, and plays the swoosh.
                        if (HangTimer2.CheckTimeCounter(hangtimer2Counter))
                        {
                            moveUpEnemy = true;
                            state = ZombieState.Jump;

                            Engine.GameSound.SoundName = "swosh1";
                            Engine.GameSound.PlaySound();
                        }
                    }


                    break;

                case ZombieState.Hide:
                
                    if (body.animationController.AnimationClip.Name != "Idle")
                        body.PlayAnimation("Idle", TimeSpan.Zero);

                    // After randomJumpTimeFactor, a jump is requested exactly as after a hang.
                    if (ChkTimeForJump.CheckTimeCounter(randomJumpTimeFactor))
                    {

                        moveUpEnemy = true;

                        state = ZombieState.Jump;
                    }

                    break;


                case ZombieState.Jump:

                    if (!isJumpHappenedOnce)
                    {
                        if (body.animationController.AnimationClip.Name != "Jump")
                            body.PlayAnimation("Jump", TimeSpan.Zero);

                        isJumpHappenedOnce = true;

                        // The Hang path has already played "swosh1", so the sound is not started a
                        // second time when the jump follows a hang.
                        if (Engine.GameSound.SoundName != "swosh1")
                        {
                            Engine.GameSound.SoundName = "swosh1";
                            Engine.GameSound.PlaySound();
                        }

                    }


                    body.position = body.position + Vector3.Zero;

                    DoJumpFromUp();

                    // A bullet can strike mid-jump. This path takes 50 Health and kills at 0 or
                    // below without looking at the shield, and it does not raise the hit flags
                    // used by CheckHealthAndSetTheState.
                    if (CheckCollwidBullets())
                    {

                        Health = Health - 50;
                        if (Health <= 0)
                            state = ZombieState.Dead;

                        SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 10;
                        ExplodeParticlesForGunShoot();

                    }
                    
                    break;

                case ZombieState.LyingDead:
                    if (body.animationController.AnimationClip.Name != "Idle")
                        body.PlayAnimation("Idle", TimeSpan.Zero);

                    // The body stays on the ground for one timer period, then moves to None.
                    if (lyingDeadTimer.CheckTimeCounter(1f))
                    {
                        state = ZombieState.None;
                    }
                    break;

                case ZombieState.Dead:
                    if (body.animationController.AnimationClip.Name != "Die2")
                        body.PlayAnimation("Die2", TimeSpan.Zero);

                    // The scream plays once per death because deathSoundDone stays set until
                    // respawn.
                    if (!deathSoundDone)
                    {
                        randAlienSound = RandomVarClass.GetRandomInt(0, 2);
                        Engine.GameSound.SoundName = "Scream";
                        Engine.GameSound.PlaySound();
                        deathSoundDone = true;
                    }

                    // After the timer, the kill is counted in SceneEnv.NoofZombiesShot and the
                    // body is laid flat: about 1.57 radians about X and 3.14 about Y.
                    if (deathTimer.CheckTimeCounter(0.5f))
                    {
                        SceneEnv.NoofZombiesShot++;
                        state = ZombieState.LyingDead;

                        body.Rotation = new Vector3(1.57f, 3.14f, 0);

                        createRandomPoint = false;
                        createRandomPoint = false;
                    }

                    break;

                case ZombieState.None:
                    if (body.animationController.AnimationClip.Name != "Idle")
                        body.PlayAnimation("Idle", TimeSpan.Zero);

                    // Hiding the body makes Update skip this instance entirely until
                    // ReGenerateThisZombie shows it again.
                    body.Rotation = Vector3.Zero;
                    body.AnimationSceneObject.Visibility = ObjectVisibility.None;


                    break;

                default:
                    break;
            }

            // Checked after the switch so a landing in this frame's DoJumpFromUp becomes Walk at
            // once. Landing also frees the zombie and re-arms the jump flags for the next jump.
            if (state == ZombieState.Jump)
            {

                if (jumpDone)
                {
                    isJumpHappenedOnce = false;
                    IsFreedUp = true;
                    body.position += Vector3.Zero;

                    state = ZombieState.Walk;

                    jumpDone = false;

                    

                    jumpTowardsGnd = false;

                }
            }

            // Runs last so the matrix reflects every position and rotation change made above.
            UpDateWorld();
        }

        /// <summary>
        /// False while the jump rises. DoJumpFromUp sets it once the body is 2 units above the
        /// start, and the landing handler clears it.
        /// </summary>
        public bool jumpTowardsGnd = false;

        /// <summary>
        /// Applies one bat hit or one bullet hit. A bat swing is checked when SceneEnv.IsBatSwung,
        /// otherwise bullets. The shared SceneEnv.NoOfBatHits caps how many bat hits count; this
        /// method only increments it. Without a shield, a normal swing allows up to 7 hits with bat
        /// power or 5 without, for 35 damage, and a power shot allows 9 or 7 for 50 damage.
        /// </summary>
        public void CheckTheCollisionWithBatNBullets()
        {
            if (!IsItHasShield)
            {
                if (SceneEnv.IsBatSwung)
                {
                    if (!SceneEnv.IsItAPowerShot)
                    {
                        if (SceneEnv.OverAllBatPower > 0)
                        {
                            // For example, with NoOfBatHits at 6 this hit still counts and raises
                            // it to 7. Any other zombie in reach is then refused until the counter
                            // is lowered.
                            if (SceneEnv.NoOfBatHits < 7)
                            {

                                if (!IsZombieGotHit)
                                {
                                    // The player must be within 2.5 units for the swing to
                                    // connect.
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 2.5f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {

                                            IsLocTriggerForParticles = true;
                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                           

                                            Health = Health - 35;

                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            if (SceneEnv.NoOfBatHits < 5)
                            {

                                if (!IsZombieGotHit)
                                {
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 2.5f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {

                                            IsLocTriggerForParticles = true;

                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                            Health = Health - 35;
                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;

                                        }
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        if (SceneEnv.OverAllBatPower > 0)
                        {
                            if (SceneEnv.NoOfBatHits < 9)
                            {

                                if (!IsZombieGotHit)
                                {
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 2.5f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {
                                            IsLocTriggerForParticles = true;

                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                            Health = Health - 50;
                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;

                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            if (SceneEnv.NoOfBatHits < 7)
                            {

                                if (!IsZombieGotHit)
                                {
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 2.5f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {
                                            IsLocTriggerForParticles = true;
                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                            Health = Health - 50;
                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;

                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Bullets are only checked when no bat swing is under way. Each bullet hit
                    // takes 50 Health and can kill directly without going through the hit
                    // reaction.
                    if (CheckCollwidBullets())
                    {
                        Health = Health - 50;
                        if (Health <= 0)
                            state = ZombieState.Dead;

                        SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 10;
                        ExplodeParticlesForGunShoot();

                    }
                }

            }
            else
            {
                // Against a shielded zombie, the power-shot flag in SceneEnv is forced off. This
                // also affects any zombie checked after this one in the same frame. Caps are lower
                // (5 or 3, with or without bat power), and a swing without bat power reaches 4
                // units.
                if (SceneEnv.IsBatSwung)
                {
                    SceneEnv.IsItAPowerShot = false;

                    if (!SceneEnv.IsItAPowerShot)
                    {
                        if (SceneEnv.OverAllBatPower > 0)
                        {
                            if (SceneEnv.NoOfBatHits < 5)
                            {

                                if (!IsZombieGotHit)
                                {
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 2.5f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {

                                            IsLocTriggerForParticles = true;


                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                            


                                            Health = Health - 35;

                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            if (SceneEnv.NoOfBatHits < 3)
                            {

                                if (!IsZombieGotHit)
                                {
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 4f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {

                                            IsLocTriggerForParticles = true;

                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                            Health = Health - 35;
                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;

                                        }
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        if (SceneEnv.OverAllBatPower > 0)
                        {
                            if (SceneEnv.NoOfBatHits < 7)
                            {

                                if (!IsZombieGotHit)
                                {
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 4f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {
                                            IsLocTriggerForParticles = true;

                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                            Health = Health - 50;
                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;

                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            if (SceneEnv.NoOfBatHits < 5)
                            {

                                if (!IsZombieGotHit)
                                {
                                    if (Vector3.Distance(body.position, Engine.playerPosition) <= 4f)
                                    {
                                        if (CheckDifferenceBetweenRotations(body.Rotation.Y, Engine.playerRotation.Y))
                                        {
                                            IsLocTriggerForParticles = true;
                                            SceneEnv.explodeParticlesPos = body.position;
                                            SceneEnv.explosionCausedZombNum = zombieIndexNum;

                                            Health = Health - 50;
                                            SceneEnv.NoOfBatHits = SceneEnv.NoOfBatHits + 1;

                                            IsZombieGotHit = true;

                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    if (CheckCollwidBullets())
                    {

                        Health = Health - 50;
                        if (Health <= 0)
                            state = ZombieState.Dead;

                        SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 10;

                        ExplodeParticlesForGunShoot();
                    }
                }

            }
        }


        public float diff;
        public float tempVal1;
        public float tempVal2;
        

        public bool CheckDifferenceBetweenRotations(float value1, float value2)
        {

            if (Math.Abs(diff) < 0.99f)
            {
                return true;
            }
            else
                return true;
        }

        public void ExplodeParticlesForGunShoot()
        {
            // Bursts 10 particles of the danger texture 3 units above the body for a bullet hit.
            SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 10;
            SceneEnv.DebrisParticleSystem.SetTexture("Textures/General/danger_128");

            SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0, 3, 0);
            SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;
        }

        /// <summary>
        /// Plays the reaction to a bat hit once IsZombieGotHit, IsLocTriggerForParticles and
        /// IsLocCanStartParticles are all set, then clears all three. Health at 0 or below kills.
        /// Otherwise SceneEnv.PowerValue and the shield decide between a short knock-back, a hurt
        /// fall, or a long spinning knock-back, each with its own particle burst and blood count.
        /// </summary>
        public void CheckHealthAndSetTheState()
        {
            if (IsZombieGotHit)
            {if (IsLocTriggerForParticles)
                { if (IsLocCanStartParticles)
                    {
                        // A lethal hit: red burst of 20, blood count +10, Dead state and death
                        // sound.
                        if (Health <= 0)
                        {
                            SceneEnv.DebrisParticleSystem.ChangeExplosionColor(Color.Red);
                            SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 20;
                            SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 10;
                            SceneEnv.DebrisParticleSystem.ExplosionIntensity = 0;



                            SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0, 3, 0);
                            SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;


                            state = ZombieState.Dead;

                            Engine.GameSound.SoundName = "zombie_death_2";
                            Engine.GameSound.PlaySound();
                        }
                        else
                        {
                            if (!IsItHasShield)
                            {

                                // A weak swing below 35 power pushes the zombie back to a point 10
                                // to 12 units away.
                                if (SceneEnv.PowerValue < 35f)
                                {

                                    SceneEnv.DebrisParticleSystem.ChangeExplosionColor(Color.Red);
                                    SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 20;
                                    SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 10;
                                    SceneEnv.DebrisParticleSystem.ExplosionIntensity = 0;



                                    SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0, 3, 0);
                                    SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;

                                    backTrackVec = GetPosInACircle(body.position, 10, 12, RandomVarClass.GetRandomFloat() * (3.14f));
                                    // GetPosInACircle lifts its result by 1, so Y is reset to the
                                    // body's height to keep the retreat level.
                                    backTrackVec = new Vector3(backTrackVec.X, body.position.Y, backTrackVec.Z);

                                    state = ZombieState.BackTrack;

                                    Engine.GameSound.SoundName = "zombie_got_hit_1";
                                    Engine.GameSound.PlaySound();
                                }
                                else
                                {
                                    // A swing of 70 power or more shows "Hyper Shot" when bat
                                    // power remains and "Super Shot" otherwise. It pushes the
                                    // zombie 20 to 25 units away with the spinning rotor, and that
                                    // knock-back ends in Dead.
                                    if (SceneEnv.PowerValue >= 70f)
                                    {

                                        if (SceneEnv.OverAllBatPower > 0)
                                        {
                                            SceneEnv.scoreString = "Hyper Shot";
                                            SceneEnv.showScore = true;
                                        }
                                        else
                                        {
                                            SceneEnv.scoreString = "Super Shot";
                                            SceneEnv.showScore = true;
                                        }

                                        Engine.GameSound.SoundName = "pop_7";
                                        Engine.GameSound.PlaySound();

                                        SceneEnv.DebrisParticleSystem.ChangeExplosionColor(Color.Red);
                                        SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 50;
                                        SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 30;
                                        SceneEnv.DebrisParticleSystem.ExplosionIntensity = 0;



                                        SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0, 3, 0);
                                        SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;

                                        backTrackVec = GetPosInACircle(body.position, 20, 25, RandomVarClass.GetRandomFloat() * (3.14f));
                                        backTrackVec = new Vector3(backTrackVec.X, body.position.Y, backTrackVec.Z);

                                        IsItSuperBackTrack = true;

                                        ZRotObject.position = body.position;
                                        ZRotObject.body.Visibility = ObjectVisibility.Rendered;

                                        state = ZombieState.BackTrack;

                                        Engine.GameSound.SoundName = "electric_effect_1";
                                        Engine.GameSound.PlaySound();
                                    }
                                    else
                                    {
                                        // Power from 35 to below 70: a draw of 0 knocks the zombie
                                        // down with a random turn and a 1-unit shift along X; any
                                        // other draw pushes it 12 to 15 units back.
                                        randomDecisionForHit = RandomVarClass.GetRandomInt(0, 2);

                                        if (randomDecisionForHit == 0)
                                        {
                                            SceneEnv.DebrisParticleSystem.ChangeExplosionColor(Color.Red);
                                            SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 40;
                                            SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 20;
                                            SceneEnv.DebrisParticleSystem.ExplosionIntensity = 0;



                                            SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0, 3, 0);
                                            SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;

                                            body.Rotation = body.Rotation + new Vector3(0, 3.14f * RandomVarClass.GetRandomFloat(),0);
                                            body.position = body.position + new Vector3( 1, 0, 0);

                                            state = ZombieState.HurtDown;
                                            Engine.GameSound.SoundName = "zombie_pain_1";
                                            Engine.GameSound.PlaySound();
                                        }
                                        else
                                        {
                                            SceneEnv.DebrisParticleSystem.ChangeExplosionColor(Color.Red);
                                            SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 25;
                                            SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 15;
                                            SceneEnv.DebrisParticleSystem.ExplosionIntensity = 0;



                                            SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0, 3, 0);
                                            SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;

                                            backTrackVec = GetPosInACircle(body.position, 12, 15, RandomVarClass.GetRandomFloat() * (3.14f));
                                            backTrackVec = new Vector3(backTrackVec.X, body.position.Y, backTrackVec.Z);


                                            state = ZombieState.BackTrack;

                                            Engine.GameSound.SoundName = "zombie_hit_1";
                                            Engine.GameSound.PlaySound();
                                        }

                                    }

                                }

                            }
                            else
                            {
                                // A shielded zombie that survives is only pushed 3 to 7 units back
                                // with a smaller burst.
                                SceneEnv.DebrisParticleSystem.ChangeExplosionColor(Color.Red);
                                SceneEnv.DebrisParticleSystem.Emitter.BurstParticles = 20;
                                SceneEnv.BloodSplatterCount = SceneEnv.BloodSplatterCount + 10;
                                SceneEnv.DebrisParticleSystem.ExplosionIntensity = 0;



                                SceneEnv.DebrisParticleSystem.Emitter.PositionData.Position = body.position + new Vector3(0, 3, 0);
                                SceneEnv.DebrisParticleSystem.CameraPosition = Camera.viewPosition;


     

                                {

                                    backTrackVec = GetPosInACircle(body.position, 3, 7, RandomVarClass.GetRandomFloat() * (3.14f));
                                    backTrackVec = new Vector3(backTrackVec.X, body.position.Y, backTrackVec.Z);

                                    state = ZombieState.BackTrack;

                                    Engine.GameSound.SoundName = "zombie_got_hit_2";
                                    Engine.GameSound.PlaySound();
                                }
                            }
                        }

                        // Clearing the flags reopens this zombie to the next bat hit in
                        // CheckTheCollisionWithBatNBullets.
                        IsLocTriggerForParticles = false;
                        IsLocCanStartParticles = false;
                        IsZombieGotHit = false;
                    }
                }
                
            }

           

        }

        /// <summary>
        /// Decides between player and civilian by updating IsGoingAfterCivilian. A different
        /// building or floor always means the civilian. On the same floor, only
        /// randWhomToAttackDecided equal to 1 turns to the player, and an avatar that is jumping,
        /// climbing, falling or on a pole sends the zombie back to the civilian.
        /// </summary>
        public void FindWhetherAvatarIsOnSameFloor()
        {
            if (currentBuildingNumber == SceneEnv.BuildingNumber)
            {
                if (currentFloorNumber == SceneEnv.PlayerFloorNo)
                {
                    if (IsGoingAfterCivilian)
                    {
                        if (randWhomToAttackDecided == 1)
                        {
                            IsGoingAfterCivilian = false;
                        }

                    }

                    if (!IsGoingAfterCivilian)
                    {
                        if (SceneEnv.IsAvatarJumping || SceneEnv.IsAvatarOnLadder || SceneEnv.IsAvatarFallingFromTop || SceneEnv.IsAvatarOnPole)
                        {
                            IsGoingAfterCivilian = true;
                        }
                    }

                }
                else
                {
                    IsGoingAfterCivilian = true;
                }
            }
            else
            {
                IsGoingAfterCivilian = true;
            }
        }

        /// <summary>
        /// Same rule as FindWhetherAvatarIsOnSameFloor, applied on each Attack frame against the
        /// player so a player who leaves the floor or starts climbing is released.
        /// </summary>
        public void FindWhetherAvatarIsOnSameFloorForAttack()
        {
            if (currentBuildingNumber == SceneEnv.BuildingNumber)
            {
                if (currentFloorNumber == SceneEnv.PlayerFloorNo)
                {
                    if (IsGoingAfterCivilian)
                    {
                        if (randWhomToAttackDecided == 1)
                        {
                            IsGoingAfterCivilian = false;
                        }

                    }

                    if (!IsGoingAfterCivilian)
                    {
                        if (SceneEnv.IsAvatarJumping || SceneEnv.IsAvatarOnLadder || SceneEnv.IsAvatarFallingFromTop || SceneEnv.IsAvatarOnPole)
                        {
                            IsGoingAfterCivilian = true;
                        }
                    }

                }
                else
                {
                    IsGoingAfterCivilian = true;
                }
            }
            else
            {
                IsGoingAfterCivilian = true;
            }
        }

        /// <summary>
        /// Respawns this instance once the level's script scene is finished. After practice mode,
        /// spawns are capped by SceneEnv.totalZombiesToBeShot; during practice the cap is 100. At
        /// the cap, the body is hidden instead, and with state None or otherwise it stays out of
        /// Update.
        /// </summary>
        public void ReGenerateThisZombie()
        {
            if (SceneEnv.LevelScriptSceneDone)
            {
                if (SceneEnv.IsPracticeModelDone)
                {
                    if (SceneEnv.totalZombiesGenerated < SceneEnv.totalZombiesToBeShot)
                    {
                        // The shared counter rises before the reset, so each respawn uses up one
                        // slot of the level's total.
                        SceneEnv.totalZombiesGenerated++;
                        ResetAllZombieParameters();

                        ToDecideToHangOrNot = RandomVarClass.GetRandomInt(0, 2);

                            ToDecideToHangOrNot = 1;
                        
                        ChooseZombiePositionsPerLevel();
                        // Speed grows with the level. For example, level 20 with a draw of 0.25
                        // gives 0.15 + 0.25 / 500 * 20 = 0.16.
                        speed = 0.15f + RandomVarClass.GetRandomFloat() / 500f * SceneEnv.currentLevel;

                        randomJumpTime = RandomVarClass.GetRandomInt(0, 5);
                        randJumpDestinationPlace = RandomVarClass.GetRandomInt(0, 6);

                        fireBallDistance = 40f + 2f * SceneEnv.currentLevel;

                        deathSoundDone = false;
                        // Making the body visible is what lets Update run for this instance again.
                        body.AnimationSceneObject.Visibility = ObjectVisibility.Rendered | ObjectVisibility.CastShadows | ObjectVisibility.Occluder;
                        body.position += Vector3.Zero;


                        if (ToDecideToHangOrNot != 0)
                        {
                            // Below floor 10, the zombie waits and hangs first, with shorter wait
                            // ranges from level 15 up. On floor 10 or higher, it walks at once and
                            // is freed.
                            if (currentFloorNumber < 10)
                            {
                                if (SceneEnv.currentLevel < 15)
                                {
                                    hangtimer1Counter = RandomVarClass.GetRandomInt(3, 12);
                                    hangtimer2Counter = RandomVarClass.GetRandomInt(3, 6);

                                    state = ZombieState.HangBefore;
                                    HangTimer1.timeFlagStart = false;
                                    body.Rotation = Vector3.Zero;
                                }
                                else
                                {
                                    hangtimer1Counter = RandomVarClass.GetRandomInt(3, 7);
                                    hangtimer2Counter = RandomVarClass.GetRandomInt(1, 4);

                                    state = ZombieState.HangBefore;
                                    HangTimer1.timeFlagStart = false;
                                    body.Rotation = Vector3.Zero;
                                }
                            }
                            else
                            {
                                hangtimer1Counter = RandomVarClass.GetRandomInt(3, 12);
                                hangtimer2Counter = RandomVarClass.GetRandomInt(3, 6);

                                state = ZombieState.Walk;
                                IsFreedUp = true;
                                HangTimer1.timeFlagStart = false;
                                body.Rotation = Vector3.Zero;
                            }

                        }
                        else
                        {
                            state = ZombieState.Walk;
                        }
                    }
                    else
                    {
                        body.AnimationSceneObject.Visibility = ObjectVisibility.None;
                    }


                }
                else
                {
                    // Practice path: the same respawn setup with a fixed cap of 100 zombies.
                    if (SceneEnv.totalZombiesGenerated < 100)
                    {
                        SceneEnv.totalZombiesGenerated++;
                        ResetAllZombieParameters();

                        ToDecideToHangOrNot = RandomVarClass.GetRandomInt(0, 2);

                        ToDecideToHangOrNot = 1;

                        ChooseZombiePositionsPerLevel();
                        speed = 0.15f + RandomVarClass.GetRandomFloat() / 500f * SceneEnv.currentLevel;

                        randomJumpTime = RandomVarClass.GetRandomInt(0, 5);
                        randJumpDestinationPlace = RandomVarClass.GetRandomInt(0, 6);

                        

                        fireBallDistance = 40f + 2f * SceneEnv.currentLevel;

                        deathSoundDone = false;
                        body.AnimationSceneObject.Visibility = ObjectVisibility.Rendered | ObjectVisibility.CastShadows | ObjectVisibility.Occluder;
                        body.position += Vector3.Zero;


                        if (ToDecideToHangOrNot != 0)
                        {
                            if (currentFloorNumber < 10)
                            {
                                if (SceneEnv.currentLevel < 15)
                                {
                                    hangtimer1Counter = RandomVarClass.GetRandomInt(3, 12);
                                    hangtimer2Counter = RandomVarClass.GetRandomInt(3, 6);

                                    state = ZombieState.HangBefore;
                                    HangTimer1.timeFlagStart = false;
                                    body.Rotation = Vector3.Zero;
                                }
                                else
                                {
                                    hangtimer1Counter = RandomVarClass.GetRandomInt(3, 7);
                                    hangtimer2Counter = RandomVarClass.GetRandomInt(1, 4);

                                    state = ZombieState.HangBefore;
                                    HangTimer1.timeFlagStart = false;
                                    body.Rotation = Vector3.Zero;
                                }
                            }
                            else
                            {
                                hangtimer1Counter = RandomVarClass.GetRandomInt(3, 12);
                                hangtimer2Counter = RandomVarClass.GetRandomInt(3, 6);

                                state = ZombieState.Walk;
                                IsFreedUp = true;
                                HangTimer1.timeFlagStart = false;
                                body.Rotation = Vector3.Zero;
                            }

                        }
                        else
                        {
                            state = ZombieState.Walk;
                        }
                    }
                    else
                    {
                        body.AnimationSceneObject.Visibility = ObjectVisibility.None;
                    }
                }
            }
            
        }

        /// <summary>
        /// Clears the hit, jump and knock-back flags, restores Health to 100, removes the shield
        /// and hides the rotor. Position, floors, timers and state are left for the caller to set.
        /// </summary>
        public void ResetAllZombieParameters()
        {
            IsItHasShield = false;
            IsGoingAfterCivilian = false;
            NumGotHit = 0;
            IsZombieGotHit = false;
            Health = 100;

            isJumpHappenedOnce = false;
            jumpIsOn = false;
            moveUpEnemy = false;
            jumpDone = false;
            jumpStartNow = false;
            jumpTowardsGnd = false;

            IsItSuperBackTrack = false;

            hurtDownAnim = false;

            IsItOnTopFloor = false;

            ZRotObject.body.Visibility = ObjectVisibility.None;
            
        }
        /// <summary>
        /// Moves the body through a jump. It first steps straight up 0.35 per call from the
        /// recorded start. Once 2 units up, it turns toward AfterHangFinalVector. It lands and
        /// snaps there when Y falls to the target's height. For example, 6 steps of 0.35 give 2.1
        /// units, so the turn happens on the sixth rising step.
        /// </summary>
        public void DoJumpFromUp()
        {
            if (jumpIsOn)
            {

                jumpStartNow = true;
                jumpIsOn = false;

                jumpStartPosition = body.position;
                // The midpoint sits 2 units straight above the start, so the first direction is
                // the unit up vector.
                jumpMidPoint = body.position + new Vector3(0, 2, 0);

                jumpDirection = Vector3.Normalize(jumpMidPoint - jumpStartPosition);
            }

            if (!jumpTowardsGnd)
            {
                if (body.position.Y >= jumpStartPosition.Y + 2)
                {
                    // The descent direction is measured from the midpoint, not from the body's
                    // actual position at the turn.
                    jumpDirection = Vector3.Normalize(AfterHangFinalVector - jumpMidPoint);

                    jumpTowardsGnd = true;
                }
            }


            if (jumpStartNow)
            {

                body.position = body.position + (jumpDirection * 0.35f);

                // Landing is judged by height alone, and the final snap removes any overshoot from
                // the last 0.35 step.
                if (body.position.Y <= AfterHangFinalVector.Y)
                {
                    jumpStartNow = false;

                    jumpDone = true;

                    body.position = AfterHangFinalVector;
                }
            }




        }

        /// <summary>
        /// 0 selects the hurt fall; any other draw selects the medium knock-back.
        /// </summary>
        private int randomDecisionForHit;
        /// <summary>
        /// Extra lying time drawn with GetRandomInt(0, 5) on the first HurtDown frame.
        /// </summary>
        private int randHurtDownCounterValue = 0;
        
        /// <summary>
        /// In Adventure mode, places the zombie on the level's check building and floor and targets
        /// civilian 0, or a random one of two when SceneEnv.TwoCiviliansPresent. In Wipeout mode,
        /// placement is left unchanged.
        /// </summary>
        public void ChooseZombiePositionsPerLevel()
        {
            if (SceneEnv.gameTheme == GameTheme.Adventure)
            {
                if (!SceneEnv.TwoCiviliansPresent)
                {
                    DetermineZombiePositionsPerLevels(SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel], SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel], 0);
                }
                else
                {
                    randomCivilTargetNumber = RandomVarClass.GetRandomInt(0, 2);

                    if (randomCivilTargetNumber == 0)
                    {
                        DetermineZombiePositionsPerLevels(SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel], SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel], 0);
                    }
                    else
                    {
                        DetermineZombiePositionsPerLevels(SceneEnv.ZombieCheckBuildingNumberForLevel[SceneEnv.currentLevel], SceneEnv.ZombieCheckFloorNumberForLevel[SceneEnv.currentLevel], 1);
                    }


                }

            }
            else if (SceneEnv.gameTheme == GameTheme.Wipeout)
            {

            }

        }

        private int randomCivilTargetNumber;

        /// <summary>
        /// Sets the start and current building and floor, the civilian target, and the civilian as
        /// the default chase, and holds the zombie unfreed. The hanging path places it with
        /// SceneEnv.GetARandomVectorAroundTheFloor and, from Y 20 up, sets its landing point one
        /// floorOffset lower.
        /// </summary>
        public void DetermineZombiePositionsPerLevels(int BuildingsNumber, int FloorsNumber, int CTargetNumber)
        {
            if (ToDecideToHangOrNot == 0)
            {
                randEnemyStartPosition = RandomVarClass.GetRandomInt(0, 2);

                randWhomToAttackDecided = RandomVarClass.GetRandomInt(0, 2);
                    randEnemyStartPosition = 0;

                if (randEnemyStartPosition == 0)
                {
                    startBuildingNumber = BuildingsNumber;
                    startFloorNumber = FloorsNumber;
                    currentBuildingNumber = BuildingsNumber;
                    currentFloorNumber = FloorsNumber;
                    civilianTargetNumber = CTargetNumber;

                    IfMovingFloorsNBuildings = false;
                    IsGoingAfterCivilian = true;






                    startAreaPair = SceneEnv.GetAnAreaPerBuildingFloor(startBuildingNumber, startFloorNumber);
                    // Non-hanging spawn: a random point inside the area box for that building and
                    // floor.
                    body.position = RandomVarClass.GetRandomVector3(startAreaPair.lowerVec, startAreaPair.upperVec);

                    IsFreedUp = false;
                }
                else
                {
                    
                }
            }
            else
            {
                randWhomToAttackDecided = RandomVarClass.GetRandomInt(0, 2);

                startBuildingNumber = BuildingsNumber;
                startFloorNumber = FloorsNumber;
                currentBuildingNumber = BuildingsNumber;
                currentFloorNumber = FloorsNumber;
                civilianTargetNumber = CTargetNumber;

                IfMovingFloorsNBuildings = false;
                IsGoingAfterCivilian = true;






                startAreaPair = SceneEnv.GetAnAreaPerBuildingFloor(startBuildingNumber, startFloorNumber);
                // startAreaPair is still looked up, but the hanging spawn position comes from the
                // floor-wide random point instead of the area box.
                body.position = SceneEnv.GetARandomVectorAroundTheFloor();

                // Below Y 20, AfterHangFinalVector keeps whatever value it already had.
                if (body.position.Y >= 20)
                {
                    AfterHangFinalVector = body.position - SceneEnv.floorOffset;
                }
                IsFreedUp = false;

            }




        }

        /// <summary>
        /// Both themes place the body 50 to 200 units from the player, using SceneEnv's circle
        /// helper with an angle of GetRandomFloat() times 3.14.
        /// </summary>
        public void SelectRandomBaseForEnemies()
        {
            if (SceneEnv.gameTheme == GameTheme.Adventure)
            {
                body.position = SceneEnv.GetPosInACircle(Engine.playerPosition, 50, 200, RandomVarClass.GetRandomFloat() * (3.14f));
            }
            else if (SceneEnv.gameTheme == GameTheme.Wipeout)
            {
                body.position = SceneEnv.GetPosInACircle(Engine.playerPosition, 50, 200, RandomVarClass.GetRandomFloat() * (3.14f));
            }

        }

        /// <summary>
        /// Returns a point around the given center at a random distance between the two radii, along the given angle.
        /// </summary>
        /// <param name="center">Center of the circle.</param>
        /// <param name="minRadius">Smallest distance from the center.</param>
        /// <param name="maxRadius">Largest distance from the center.</param>
        /// <param name="angle">Direction in radians.</param>
        /// <returns>The point, raised by one unit.</returns>
        public Vector3 GetPosInACircle(Vector3 center, int minRadius, int maxRadius, float angle)
        {
            // X and Z use two separate radius draws. For example, center (5, 0, 5), radii 10 to 12
            // and angle 0 give X = 5 + r and Z = 5 + r2 * 0 = 5, so the point is (5 + r, 1, 5). At
            // other angles the distance from the center mixes both draws.
            return center + new Vector3((float)(RandomVarClass.GetRandomInt(minRadius, maxRadius) * Math.Cos(angle)), 1, (float)(RandomVarClass.GetRandomInt(minRadius, maxRadius) * Math.Sin(angle)));

        }

        /// <summary>
        /// XNA multiplies row vectors from the left, so the body is rotated about Y, then X, then
        /// Z, then scaled and finally moved to its position. This order lets the Dead pose tilt the
        /// already turned body about X.
        /// </summary>
        public void UpDateWorld()
        {
            body.AnimationSceneObject.World = Matrix.CreateRotationY(body.Rotation.Y) *
                                                Matrix.CreateRotationX(body.Rotation.X) *
                                                Matrix.CreateRotationZ(body.Rotation.Z) *
                                                Matrix.CreateScale(body.scale) *
                                                Matrix.CreateTranslation(body.position);
        }





    }
}

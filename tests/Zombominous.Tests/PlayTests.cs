/*
 * Plays the hero's actions through GameRun and VirtualGamePad: the tutorial, practice, level
 * hints, moving and turning, the gun, the bat, jumps, the ladder and the crane. Most tests start
 * from Level.Start and park one zombie away from the hero with Level.OneZombie so that no attack
 * interferes, then place the hero by writing Engine.playerPosition and playerRotation directly.
 * Distances and angles are checked against per-update rates multiplied by the updates counted by
 * run.Updates, not by frames. Private game fields such as the current animation clip or the hint
 * counters are read by name through run.Get.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Stubs;
using Xunit;
using static Zombominous.SceneEnv;
using static Zombominous.StarterGame;
using static Zombominous.StarterGame.GameMainGameSubState;

namespace Zombominous.Tests
{
    // The hero's jobs in play and the rules they rest on, through the game and the virtual pad.
    public class PlayTests
    {
        [Fact]
        public void TutorialPagesStepWithABAndXThenLoadingShows()
        {
            using var run = new GameRun(trial: false);
            run.Tap(Buttons.Start);
            run.Tap(Buttons.A);
            // A on Play opens the difficulty screen; A on Normal starts.
            Assert.Equal(2, run.Get<int>("ActiveScreenNumber"));
            Assert.Equal(GamePlayState.Menu, Level.State(run));
            run.Tap(Buttons.A);
            // B steps back a page, so A, A, B, A, A, A goes 1, 2, 1, 2, 3, 4 and ends on page 4.
            // One more A finishes the script scene, and X finishes it as well.
            foreach (Buttons button in new[] { Buttons.A, Buttons.A, Buttons.B, Buttons.A, Buttons.A, Buttons.A })
                run.Tap(button);
            Assert.Equal(4, currentScriptSceneTexIndex);
            run.Tap(Buttons.A);
            Assert.True(LevelScriptSceneDone);
            LevelScriptSceneDone = false;
            run.Tap(Buttons.X);
            Assert.True(LevelScriptSceneDone);

            // The first time in play the loading screen turns its spinner and the HUD waits.
            float angle = run.Get<float>("rotationAngle");
            run.Frames(5);
            Assert.True(run.Get<float>("rotationAngle") > angle);
            // pracCounter is still 0 while the loading screen runs.
            Assert.Equal(0, run.Get<int>("pracCounter"));
        }

        [Fact]
        public void PracticeShowsTipsHarmsNobodyAndBEndsIt()
        {
            // In the practice round a zombie 1.5 ahead attacks, yet after 130 frames health is
            // still 100 and the first and third tips have played their sounds. B then ends the
            // round and clears the blood.
            using var run = Level.Start(level: 0, practiceDone: false);
            Zombie zombie = Level.OneZombie(Engine.playerPosition + Level.Forward() * 1.5f);
            BloodSplatterCount = 40;
            run.Frames(130);
            Assert.True(run.Get<bool>("firstMsgSoundPlayed") && run.Get<bool>("thirdMsgSoundPlayed"));
            Assert.Equal(ZombieState.Attack, zombie.state);
            Assert.Equal(100f, PlayerHealth);
            run.Tap(Buttons.B);
            Assert.Equal(0, BloodSplatterCount);
            Assert.Equal(LevelEnded, Level.Sub(run));
        }

        [Fact]
        public void BannerSlidesInThenLevelsOneTwoAndSixHint()
        {
            // With the banner asked for, it beeps while sliding in and the LT/RT hint counter
            // stays at 0 until the banner is marked shown.
            using var run = Level.Start(level: 1, banner: true);
            run.Frames(20);
            Assert.Equal("beep_beep_1", Engine.GameSound.SoundName);
            Assert.Equal(0, run.Get<int>("ltrtMsgCounter"));
            run.FramesUntil(() => IsLvlStartCivilianLocDisplayed, 70);
            run.Frames(13);
            Assert.Equal("merge_1", Engine.GameSound.SoundName);
            Assert.True(run.Get<int>("ltrtMsgCounter") > 10);

            // On level 2 the jump hint counts five frames and on level 6 the crane hint does,
            // while on level 3 neither the LT/RT counter nor the jump counter moves.
            foreach (var hint in new[] { (2, "jumpMsgCounter"), (6, "craneMsgCounter") })
            {
                currentLevel = hint.Item1;
                run.Frames(5);
                Assert.Equal(5, run.Get<int>(hint.Item2));
            }
            currentLevel = 3;
            int ltrt = run.Get<int>("ltrtMsgCounter");
            run.Frames(3);
            Assert.Equal(ltrt, run.Get<int>("ltrtMsgCounter"));
            Assert.Equal(5, run.Get<int>("jumpMsgCounter"));
        }

        [Fact]
        public void LeftStickMovesRightStickTurnsAndLooksCameraFollows()
        {
            using var run = Level.Start();
            Level.OneZombie(new Vector3(-45, 20, -160));
            Vector3 start = Engine.playerPosition;
            long updates = run.Updates;
            // The stick is held through plain frames here, and Stick with zero and no frames only
            // releases it and steps one frame.
            VirtualGamePad.SetLeftStick(new Vector2(0, 1));
            run.Frames(8);
            updates = run.Updates - updates;
            Level.Stick(run, Vector2.Zero, 0);
            // Full forward moves 0.25 per update along the facing, so 8 updates give 2 units.
            Assert.Equal(0.25f * updates, Vector3.Dot(Engine.playerPosition - start, Level.Forward()), 2);

            float yaw = Engine.playerRotation.Y;
            updates = run.Updates;
            VirtualGamePad.SetRightStick(new Vector2(1, 0));
            run.Frames(5);
            // Full right lowers the yaw by 0.02 × 1.5 = 0.03 per update, for example 0.15 over 5
            // updates.
            Assert.Equal(yaw - (run.Updates - updates) * 0.02f * 1.5f, Engine.playerRotation.Y, 3);
            VirtualGamePad.SetRightStick(new Vector2(0, 1));
            run.Frames(4);
            VirtualGamePad.SetRightStick(Vector2.Zero);
            run.Frames(1);
            // Without invert Y, pushing the right stick up leaves the pitch below -0.015.
            Assert.True(Engine.playerRotation.X < -0.015f);

            // Behind the hero and above, looking at it.
            Vector3 hero = Vector3.Transform(Engine.playerPosition, Camera.view);
            // In view space the hero sits √136 (about 11.66) straight ahead of the camera, and the
            // camera is more than 9 units behind along the facing.
            Assert.True(Vector3.Distance(new Vector3(0, 0, -(float)Math.Sqrt(136)), hero) < 0.01f);
            Assert.True(Vector3.Dot(Camera.viewPosition - Engine.playerPosition, Level.Forward()) < -9f);
        }

        [Fact]
        public void InvertYComesFromTheSignedInProfile()
        {
            // Nobody signs in on the stand-in, so a profile is put on pad one by hand.
            var gamer = (SignedInGamer)typeof(SignedInGamer).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes).Invoke(null);
            typeof(GameDefaults).GetProperty("InvertYAxis").SetValue(gamer.GameDefaults, true);
            var slots = (SignedInGamer[])typeof(SignedInGamerCollection).GetField("gamers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Gamer.SignedInGamers);
            slots[0] = gamer;
            try
            {
                using var run = Level.Start();
                Assert.True(Engine.InvertY);
                    // With invert Y on, the same push up leaves the pitch above 0.015, the
                    // opposite sign of the uninverted case.
                    VirtualGamePad.SetRightStick(new Vector2(0, 1));
                run.Frames(4);
                Assert.True(Engine.playerRotation.X > 0.015f);
            }
            finally
            {
                // Clearing the slot in finally leaves nobody signed in for later tests, as
                // TitleStartPicksThePadAndAsksForSignIn expects.
                slots[0] = null;
            }
        }

        [Fact]
        public void GunFiresBurstsFromItsAmmunitionAndKills()
        {
            using var run = Level.Start();
            // Right on the pad changes nothing until the gun item is bought, and then it switches
            // to the gun with a sound.
            run.Tap(Buttons.DPadRight);
            Assert.False(IsAvatarGotGun);
            lstShoppingItems[0].IsBought = true;
            run.Tap(Buttons.DPadRight);
            Assert.True(IsAvatarGotGun);
            Assert.Equal("change_weapon", Engine.GameSound.SoundName);

            Zombie zombie = Level.OneZombie(Engine.playerPosition + Level.Forward() * 12);
            // One frame of RT followed by a release fires once and leaves 197 rounds.
            Level.Trigger(run, false, true);
            Level.Trigger(run, false, false);
            Assert.Equal(197, pistolGun.totalBullets);
            Assert.Equal("machine_gun_sound_4", Engine.GameSound.SoundName);
            // The zombie 12 ahead dies within 20 frames, and blood then reads 20.
            run.FramesUntil(() => zombie.state == ZombieState.Dead, 20);
            Assert.Equal(ZombieState.Dead, zombie.state);
            Assert.Equal(20, BloodSplatterCount);

            // With no rounds left, RT launches no bullet: none is active within 3 units of its
            // start.
            pistolGun.totalBullets = 0;
            Level.Trigger(run, false, true);
            Level.Trigger(run, false, false);
            Assert.DoesNotContain(pistolGun.lstBullets, b => b.IsActive && Vector3.Distance(b.startPos, b.bulletBody.position) < 3);
        }

        [Fact]
        public void BatChargesWithLTSwingsWithRTHitsFiveAtMostAndHyperShots()
        {
            using var run = Level.Start();
            // Six zombies 1.2 ahead, 0.2 apart in X: 20 frames of LT charge power above 25, and
            // the RT swing brings exactly five of them to 65 health.
            Zombie zombie = Level.OneZombie(Engine.playerPosition + Level.Forward() * 1.2f, count: 6);
            Level.Trigger(run, true, false, 20);
            Assert.True(PowerValue > 25f);
            Level.Trigger(run, false, false);
            long swing = run.Updates;
            Level.Trigger(run, false, true);
            Assert.True(IsBatSwung);
            Assert.Equal("bat_swing_1", Engine.GameSound.SoundName);
            // During the swing the bat's body uses the game's bat model.
            Assert.Same(run.Get<Microsoft.Xna.Framework.Graphics.Model>("baseBallBatModel"), baseBallBat.gun.body.Model);
            Assert.Equal(5, lstZombies.FindAll(z => z.Health == 65f).Count);

            // A hit turns into a knockback near the end of the 0.6 s swing clip, whose end frees
            // the bat.
            Level.Trigger(run, false, false);
            run.FramesUntil(() => zombie.state == ZombieState.BackTrack, 60);
            Assert.InRange(run.Updates - swing, 28, 35);
            Assert.Equal(50, BloodSplatterCount);
            run.FramesUntil(() => !IsBatSwung, 20);
            Assert.InRange(run.Updates - swing, 37, 45);
            // The bat-hit count is back to 0 once the swing ends.
            Assert.Equal(0, NoOfBatHits);

            Zombie sixth = lstZombies[5];
            // With bat power 10 and LT held until power reaches 75, the next swing is a power
            // shot. It costs 2 bat power, brings the sixth zombie to 50 health and knocks it back
            // with the super flag and the Hyper Shot text.
            OverAllBatPower = 10;
            VirtualGamePad.SetTriggers(1, 0);
            run.FramesUntil(() => PowerValue >= 75, 60);
            Level.Trigger(run, true, true);
            Assert.True(IsItAPowerShot);
            Assert.Equal(50f, sixth.Health);
            Assert.Equal(8, OverAllBatPower);
            Level.Trigger(run, true, false);
            run.FramesUntil(() => sixth.state == ZombieState.BackTrack, 40);
            Assert.True(sixth.IsItSuperBackTrack);
            Assert.Equal("Hyper Shot", scoreString);
        }

        [Fact]
        public void ASuperJumpsThroughThreeClipsButNotOutOfTheLevel()
        {
            using var run = Level.Start();
            Level.OneZombie(new Vector3(-45, 20, -160));
            // A starts a jump toward a ground destination at Y 0. Each frame records the clip
            // while the jump lasts, skipping GunIdle and repeats, up to 150 entries.
            run.Tap(Buttons.A);
            Assert.True(IsAvatarJumping);
            Assert.Equal("avatar_jump_1", Engine.GameSound.SoundName);
            Vector3 dest = jumpingDest;
            Assert.Equal(0f, dest.Y);
            var clips = new List<AnimationType>();
            while (IsAvatarJumping && clips.Count < 150)
            {
                run.Frames(1);
                AnimationType type = run.Get<AnimationType>("currentType");
                if (IsAvatarJumping && type != AnimationType.GunIdle && (clips.Count == 0 || clips[clips.Count - 1] != type))
                    clips.Add(type);
            }
            Assert.Equal(new[] { AnimationType.JumpUP, AnimationType.JumpInBetween, AnimationType.JumpLanding }, clips);
            // The hero lands exactly on the destination, with BuildingNumber 0.
            Assert.Equal(dest, Engine.playerPosition);
            Assert.Equal(0, BuildingNumber);
            Assert.Equal("avatar_jump_end_1", Engine.GameSound.SoundName);

            // A jump that would land out of the level only beeps.
            Engine.playerPosition = new Vector3(-49, 0, -400);
            // Facing yaw 0 from this spot, the jump is refused with a beep.
            Engine.playerRotation = Vector3.Zero;
            run.Tap(Buttons.A);
            Assert.False(IsAvatarJumping);
            Assert.Equal("beep_sound_1", Engine.GameSound.SoundName);
        }

        [Fact]
        public void LadderClimbsOneFloorAndWalkingOffItFalls()
        {
            using var run = Level.Start();
            Level.OneZombie(new Vector3(-45, 20, -160));
            // The hero is put on the ground by the ladder, facing yaw 0, and six frames of forward
            // push get it on the ladder and climbing.
            BuildingNumber = PlayerFloorNo = 0;
            Engine.playerPosition = new Vector3(-40, 0, -230);
            Engine.playerRotation = Vector3.Zero;
            Level.Stick(run, new Vector2(0, 1), 6);
            Assert.True(IsAvatarOnLadder);
            Assert.Equal(AnimationType.Climb, run.Get<AnimationType>("currentType"));
            // The climb ends within 90 frames on building 1, floor 1, at Y 20 or above.
            run.FramesUntil(() => !IsAvatarOnLadder, 90);
            Assert.Equal(1, BuildingNumber);
            Assert.Equal(1, PlayerFloorNo);
            Assert.True(Engine.playerPosition.Y >= 20f);

            // Walking off the floor falls to the ground.
            Engine.playerRotation = new Vector3(0, MathHelper.PiOver2, 0);
            // Stick stops as soon as falling starts, and within 20 more frames the hero is at Y 0
            // with building and floor both 0.
            Level.Stick(run, new Vector2(0, 1), 60, () => IsAvatarFallingFromTop);
            Assert.True(IsAvatarFallingFromTop);
            run.FramesUntil(() => !IsAvatarFallingFromTop, 20);
            Assert.Equal(0f, Engine.playerPosition.Y);
            Assert.Equal(0, BuildingNumber + PlayerFloorNo);
        }

        [Fact]
        public void CraneIsClimbedWithTheStickAndLeftWithAJump()
        {
            using var run = Level.Start();
            Level.OneZombie(new Vector3(-45, 20, -160));
            BuildingNumber = PlayerFloorNo = 0;
            // Facing -90° of yaw at the crane's foot, forward gets the hero onto the pole, and
            // more forward climbs past Y 40 with the climb clip. When climbing stops, the idle
            // clip plays one frame later.
            Engine.playerPosition = new Vector3(88, 0, -100);
            Engine.playerRotation = new Vector3(0, -MathHelper.PiOver2, 0);
            Level.Stick(run, new Vector2(0, 1), 30, () => IsAvatarOnPole);
            Assert.True(IsAvatarOnPole);

            Level.Stick(run, new Vector2(0, 1), 60, () => Engine.playerPosition.Y > 40);
            Assert.Equal(AnimationType.CraneClimb, run.Get<AnimationType>("currentType"));
            run.FramesUntil(() => !IsAvatarOnPoleClimbing, 70);
            run.Frames(1);
            Assert.Equal(AnimationType.CraneIdle, run.Get<AnimationType>("currentType"));

            // After the pole's lock from the grab, a jump facing block A lands on its floor 2.
            run.FramesUntil(() => !IsAvatarVertPoleVerificationDone, 130);
            Engine.playerRotation = new Vector3(0, MathHelper.PiOver4, 0);
            run.Tap(Buttons.A);
            // Three frames pass before the jump flag is checked, so the jump may begin a little
            // after the tap; it lands on building 1, floor 2, off the pole.
            run.Frames(3);
            Assert.True(IsAvatarJumping);
            run.FramesUntil(() => !IsAvatarJumping, 120);
            Assert.False(IsAvatarOnPole);
            Assert.Equal(1, BuildingNumber);
            Assert.Equal(2, PlayerFloorNo);
        }
    }
}

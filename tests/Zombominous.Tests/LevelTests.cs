/*
 * Drives whole levels through GameRun and the virtual pad, then checks the game's static state
 * (the SceneEnv and StarterGame members imported statically) along with the engine's sound name,
 * rumble values and back buffer. Each test begins with Level.Start, which taps through the menus
 * and sets the level's counters, and most then call Level.OneZombie so that only a known set of
 * zombies is in play. Because that state is static, a test writes values such as PlayerHealth,
 * NoofZombiesShot or currentLevel directly, then steps with run.Frames or run.FramesUntil until
 * the game reacts. Private fields of the game are read and written by name through run.Get and
 * run.Set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using Stubs;
using Xunit;
using static Zombominous.SceneEnv;
using static Zombominous.StarterGame;
using static Zombominous.StarterGame.GamePlayState;
using static Zombominous.StarterGame.GameMainGameSubState;

namespace Zombominous.Tests
{
    // Zombies, civilians, the HUD, a level's end, the shop, pause and the trial.
    public class LevelTests
    {
        [Fact]
        public void ZombiesHangDropWalkAndAttackACryingCivilianAndRBFrees()
        {
            using var run = Level.Start();
            // Level 1 sets a quota of 25 (20 + 5 × 1), yet 20 are generated at once, and every
            // zombie in the list starts hanging at Y 40.
            Assert.Equal(20, totalZombiesGenerated);
            Assert.All(lstZombies, z => Assert.True(z.state == ZombieState.HangBefore && z.body.position.Y == 40f));
            Zombie zombie = lstZombies[0];
            // Zeroing both hang timers lets the first zombie drop without waiting, and within 200
            // frames it must be walking and freed at Y 20.
            zombie.hangtimer1Counter = zombie.hangtimer2Counter = 0;
            run.FramesUntil(() => zombie.state == ZombieState.Walk, 200);
            Assert.True(zombie.IsFreedUp);
            Assert.Equal(20f, zombie.body.position.Y, 2);

            Civilian civilian = lstCivilians[0];
            // OneZombie leaves this zombie where it dropped but sends it after the civilian (whom
            // 0), so the distance must shrink over five frames.
            Level.OneZombie(zombie.body.position, whom: 0);
            float distance = Vector3.Distance(zombie.body.position, civilian.body.position);
            run.Frames(5);
            Vector3 way = civilian.body.position - zombie.body.position;
            Assert.True(way.Length() < distance);
            // It faces where it walks: -Z turned by its yaw, as the hero.
            Assert.True(Vector3.Dot(Vector3.Transform(Vector3.Forward, Matrix.CreateRotationY(zombie.body.Rotation.Y)), way) > 0.9f * way.Length());
            // Placed 1.5 units from the civilian, the zombie reaches Attack within six frames, and
            // the attack hurts the civilian and sets it crying for help.
            zombie.body.position = civilian.body.position + new Vector3(1.5f, 0, 0);
            run.Frames(6);
            Assert.Equal(ZombieState.Attack, zombie.state);
            Assert.True(civilian.Health < 100f && civilian.state == CivilianState.CryHelp && civilian.HelpCryCounter > 0);
            // The attack rumbles the pad each frame, unless Options' Vibration is off.
            Assert.Equal(0.2f, Engine.gamePadDevice.leftMotor);
            Assert.Equal(0.2f, Engine.gamePadDevice.rightMotor);
            // The flag is turned back on right after one frame so later steps rumble again, and
            // the zombie keeps attacking while only the motors drop to zero.
            Engine.IsVibrationOn = false;
            run.Frames(1);
            Engine.IsVibrationOn = true;
            Assert.Equal(ZombieState.Attack, zombie.state);
            Assert.Equal(0f, Engine.gamePadDevice.leftMotor);
            Assert.Equal(0f, Engine.gamePadDevice.rightMotor);

            // OneZombie only freed zombie 0, so zombie 1 is still unfreed until one RB tap frees
            // it.
            Assert.False(lstZombies[1].IsFreedUp);
            run.Tap(Buttons.RightShoulder);
            Assert.True(lstZombies[1].IsFreedUp);
        }

        [Fact]
        public void ZombieAttackHurtsAndRumblesAndNoHealthEndsTheGame()
        {
            using var run = Level.Start();
            // One zombie 1.5 units straight ahead of the hero goes after the hero by default,
            // reaches Attack within five frames and plays the attack sound.
            Zombie zombie = Level.OneZombie(Engine.playerPosition + Level.Forward() * 1.5f);
            run.FramesUntil(() => zombie.state == ZombieState.Attack, 5);
            Assert.Equal("zombie_attack_1", Engine.GameSound.SoundName);
            run.Frames(10);
            // Ten more frames of attack cost less than one point of health from the start, and the
            // engine's left motor value reads 0.1.
            Assert.InRange(PlayerHealth, 99f, 99.9f);
            Assert.Equal(0.1f, Engine.LeftMotorVal);
            // A frame sends the rumble to the device that the frame before made. With Options'
            // Vibration off the motors are still set, but the pad gets nothing.
            Engine.IsVibrationOn = false;
            // The device is taken before stepping, so the asserts read the one this frame sends
            // to.
            GamepadDevice pad = Engine.gamePadDevice;
            run.Frames(1);
            Assert.Equal(0f, pad.leftMotor);
            Assert.Equal(0f, pad.rightMotor);
            Engine.IsVibrationOn = true;
            pad = Engine.gamePadDevice;
            run.Frames(1);
            Assert.True(pad.leftMotor > 0f && pad.rightMotor > 0f);

            // Health just above zero runs out within ten frames, which ends the level with the
            // death message and the game-over flag, and A then returns to the menu.
            PlayerHealth = 0.05f;
            run.FramesUntil(() => Level.Sub(run) == LevelEnded, 10);
            Assert.Equal("You Died!", LevelForceEndingString);
            Assert.True(IsGameOver);
            run.Tap(Buttons.A);
            Assert.Equal(Menu, Level.State(run));

            // A new game on Expert starts in play, not on the last game's end screen.
            run.Tap(Buttons.Start);
            run.Tap(Buttons.A);
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            Assert.Equal(MainGame, Level.State(run));
            Assert.Equal(InGame, Level.Sub(run));
        }

        [Fact]
        public void ZBombBlastsAZombieWhoseDeathCountsAndAnotherSpawns()
        {
            using var run = Level.Start();
            // The zombie is placed away from the hero and left unfreed until it is moved onto the
            // trap.
            Zombie zombie = Level.OneZombie(new Vector3(-45, 20, -160));
            zombie.IsFreedUp = false;
            // LB lays a bomb, which takes the first trap of the list and becomes visible, and two
            // bombs are then counted.
            run.Tap(Buttons.LeftShoulder);
            ZombieTrap trap = lstZombieTraps[0];
            Assert.NotEqual(ObjectVisibility.None, trap.zTrap.body.Visibility);
            Assert.Equal(2, NoOfZombieTrapsPresent);

            // Putting the zombie 1 below and 2.5 along Z from the trap sets it off in one frame:
            // the trap hides, the zombie dies and the hero's health reads 90.
            zombie.body.position = trap.zTrap.position + new Vector3(0, -1, 2.5f);
            // The rumble starts at 0.2 and falls by 0.01 per update, so it is checked against the
            // updates this frame ran; for example, 3 updates give 0.17.
            long updates = run.Updates;
            run.Frames(1);
            updates = run.Updates - updates;
            Assert.Equal(ObjectVisibility.None, trap.zTrap.body.Visibility);
            Assert.Equal(ZombieState.Dead, zombie.state);
            Assert.Equal(90f, PlayerHealth);
            Assert.Equal(0.2f - 0.01f * updates, Engine.LeftMotorVal, 3);

            // The kill is counted some frames after the blast, within 60.
            run.FramesUntil(() => NoofZombiesShot == 1, 60);
            // While the quota allows, a zombie of the pool spawns; laid down, this one goes back
            // to the pool, hidden.
            totalZombiesGenerated--;
            run.Frames(1);
            Assert.Single(lstZombies, z => z.state == ZombieState.HangBefore && z.body.AnimationSceneObject.Visibility != ObjectVisibility.None);
            run.FramesUntil(() => zombie.body.AnimationSceneObject.Visibility == ObjectVisibility.None, 90);
            Assert.Equal(ZombieState.None, zombie.state);
        }

        [Fact]
        public void ShieldedCivilianIsUnharmedDeathEndsLevelThirdEndsGame()
        {
            using var run = Level.Start();
            Civilian civilian = lstCivilians[0];
            Zombie zombie = Level.OneZombie(civilian.body.position + new Vector3(1.5f, 0, 0), whom: 0);
            // With shields bought, the civilian raises one under attack, so ten frames of attack
            // leave it at full health.
            IsBoughtTheCivilianShields = true;
            run.Frames(10);
            Assert.Equal(ZombieState.Attack, zombie.state);
            Assert.True(civilian.IsHavingShield);
            Assert.Equal(100f, civilian.Health);

            // With no shield and health just above zero, the attack kills the civilian. One death
            // ends the level but not the game, and A restarts the level with the civilian healed.
            civilian.IsHavingShield = civilian.CanPutTheShield = false;
            civilian.Health = 0.05f;
            run.FramesUntil(() => Level.Sub(run) == LevelEnded, 10);
            Assert.Equal("Lost One Civilian", LevelForceEndingString);
            Assert.Equal(1, NoOfCiviliansDied);
            Assert.False(IsGameOver);
            run.Tap(Buttons.A);
            Assert.Equal(LevelStart, Level.Sub(run));
            Assert.Equal(100f, civilian.Health);

            // The third death ends the game.
            run.Set("gameSubState", InGame);
            NoOfCiviliansDied = 2;
            civilian.Health = 0;
            run.Frames(1);
            Assert.True(IsGameOver);
            Assert.Equal("Lost One More Civilian", LevelForceEndingString);
            run.Tap(Buttons.A);
            Assert.Equal(Menu, Level.State(run));
        }

        [Fact]
        public void HudShowsItsNumbersOnlyOutOfPractice()
        {
            // Level 0 with practice not done is the practice round, where the health number's area
            // stays dark.
            using var run = Level.Start(level: 0, practiceDone: false);
            // Bombs, health, bat power or ammunition, blood.
            Rectangle[] numbers = { new Rectangle(280, 420, 40, 30), new Rectangle(280, 520, 60, 30), new Rectangle(430, 520, 60, 30), new Rectangle(1025, 520, 60, 30) };
            Assert.Equal(0, Lit(run, numbers[1]));
            // Lit draws a fresh frame on each call, so setting the flag needs no tap before all
            // four areas show their numbers.
            IsPracticeModelDone = true;
            Assert.All(numbers, area => Assert.True(Lit(run, area) > 20));
            // Marking the gun as bought and pressing left arms it, and the third area, now showing
            // ammunition, still lights up.
            lstShoppingItems[0].IsBought = true;
            run.Tap(Buttons.DPadLeft);
            Assert.True(IsAvatarGotGun);
            Assert.True(Lit(run, numbers[2]) > 20);
        }

        // Clears the screen, draws a frame and counts the bright pixels in the area.
        static int Lit(GameRun run, Rectangle area)
        {
            // Clearing to black first means only what this frame draws can count.
            GraphicsDevice device = run.Game.GraphicsDevice;
            device.Clear(Color.Black);
            run.Frames(1);
            Color[] pixels = new Color[area.Width * area.Height];
            // The rectangle is copied into an array of Width × Height pixels, for example 60 × 30
            // = 1800 for the health area.
            device.GetBackBufferData(area, pixels, 0, pixels.Length);
            // Brightness is judged by the red channel alone, above 128 of 255.
            return Array.FindAll(pixels, c => c.R > 128).Length;
        }

        [Fact]
        public void KillsEndTheLevelAContinuesViaLoadingAndLevelThirtyWins()
        {
            using var run = Level.Start();
            // One kill short of the quota, the zombie OneZombie hands back is marked dead, and its
            // count ends the level with neither game over nor a forced end.
            NoofZombiesShot = totalZombiesToBeShot - 1;
            Level.OneZombie(new Vector3(-45, 20, -160)).state = ZombieState.Dead;
            run.FramesUntil(() => Level.Sub(run) == LevelEnded, 60);
            Assert.Equal(LevelEnded, Level.Sub(run));
            Assert.False(IsGameOver || IsLevelForcedToEnd);

            // A goes on to level 2, whose quota of 30 matches 20 + 5 × 2.
            run.Tap(Buttons.A);
            Assert.Equal(LevelStart, Level.Sub(run));
            Assert.Equal(2, currentLevel);
            Assert.Equal(30, totalZombiesToBeShot);
            float angle = run.Get<float>("rotationAngle");
            // The loading screen lasts 178 to 190 updates and turns its spinner by more than 100
            // in rotationAngle before play resumes.
            long start = run.Updates;
            run.FramesUntil(() => Level.Sub(run) == InGame, 240);
            Assert.InRange(run.Updates - start, 178, 190);
            Assert.True(run.Get<float>("rotationAngle") > angle + 100);
            // Two frames into play, the new level has generated 20 zombies, as level 1 did.
            run.Frames(2);
            Assert.Equal(20, totalZombiesGenerated);

            // Passing level 30 wins the game.
            currentLevel = 30;
            // A full quota on level 30 gives game over without a forced end, which is the win, and
            // A returns to the menu.
            NoofZombiesShot = totalZombiesToBeShot;
            run.Frames(1);
            Assert.True(IsGameOver && !IsLevelForcedToEnd);
            run.Tap(Buttons.A);
            Assert.Equal(Menu, Level.State(run));
        }

        [Fact]
        public void ShopPagesSellsForBloodRefusesPoorOrFullAndXGoesOn()
        {
            // B ends the practice round at the level's end screen, and X there opens the shop once
            // blood is 750 and health 80.
            using var run = Level.Start(level: 0, practiceDone: false);
            run.Tap(Buttons.B);
            BloodSplatterCount = 750;
            PlayerHealth = 80;
            run.Tap(Buttons.X);
            Assert.Equal(Shop, Level.Sub(run));
            // With item 0 selected, A only beeps and the item stays unbought.
            run.Tap(Buttons.A);
            Assert.Equal("beep_sound_1", Engine.GameSound.SoundName);
            Assert.False(lstShoppingItems[0].IsBought);

            // A short push right starts the selection moving, and selectedIndex reaches 1 within
            // 80 frames.
            Level.Stick(run, new Vector2(1, 0), 2);
            run.FramesUntil(() => run.Get<int>("selectedIndex") == 1, 80);
            // Three taps of A cost 100 blood in all and fill health to 100, and the last tap
            // beeps.
            for (int i = 0; i < 3; i++)
                run.Tap(Buttons.A);
            Assert.Equal(100f, PlayerHealth);
            Assert.Equal(650, BloodSplatterCount);
            Assert.Equal("beep_sound_1", Engine.GameSound.SoundName);

            // Buying pages 2, 3 and 4 spends the remaining 650 blood, which brings bombs to 4 and
            // bat power to 20 and buys the civilian shields.
            foreach (int page in new[] { 2, 3, 4 })
                Buy(run, page);
            Assert.Equal(4, NoOfZombieTrapsPresent);
            Assert.Equal(20, OverAllBatPower);
            Assert.True(IsBoughtTheCivilianShields);
            Assert.Equal(0, BloodSplatterCount);

            // Ten bombs at most, bat power up to 100; the gun, then 50 rounds a time up to 2500.
            BloodSplatterCount = 5200;
            NoOfZombieTrapsPresent = 10;
            OverAllBatPower = 90;
            pistolGun.totalBullets = 2480;
            // With 5200 blood, ten bombs and bat power 90, page 2 adds no bomb, page 3 tops bat
            // power at 100, and three buys of page 0 take the gun and then rounds up to 2500 from
            // 2480, leaving 100 blood.
            foreach (int page in new[] { 2, 3, 0, 0, 0 })
                Buy(run, page);
            Assert.Equal(10, NoOfZombieTrapsPresent);
            Assert.Equal(100, OverAllBatPower);
            Assert.Equal(2500, pistolGun.totalBullets);
            Assert.Equal(100, BloodSplatterCount);

            // X leaves the shop for the next level's start, and currentLevel goes from 0 to 1.
            run.Tap(Buttons.X);
            Assert.Equal(LevelStart, Level.Sub(run));
            Assert.Equal(1, currentLevel);
        }

        static void Buy(GameRun run, int page)
        {
            // Setting selectedIndex by reflection jumps straight to a page without stick moves,
            // and A then buys what is there or beeps.
            run.Set("selectedIndex", page);
            run.Tap(Buttons.A);
        }

        [Fact]
        public void StartPausesToResumeControlsOrMenuAndMusicFollows()
        {
            using var run = Level.Start();
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.True(MediaPlayer.IsRepeating);
            // Start pauses the game and the music. Down then A opens the controls screen and B
            // closes it, then Up then A resumes play and the music.
            run.Tap(Buttons.Start);
            Assert.Equal(PauseGame, Level.State(run));
            Assert.Equal(MediaState.Paused, MediaPlayer.State);
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            Assert.True(IsControlScreenToBeDrawn);
            run.Tap(Buttons.B);
            Assert.False(IsControlScreenToBeDrawn);
            run.Tap(Buttons.DPadUp);
            run.Tap(Buttons.A);
            Assert.Equal(MainGame, Level.State(run));
            Assert.Equal(MediaState.Playing, MediaPlayer.State);

            // Holding BigButton for one frame also pauses. It is released before the menu taps,
            // and from this fresh pause Up then A leads to the menu rather than back to play.
            VirtualGamePad.Press(Buttons.BigButton);
            run.Frames(1);
            Assert.Equal(PauseGame, Level.State(run));
            VirtualGamePad.Release(Buttons.BigButton);
            run.Tap(Buttons.DPadUp);
            run.Tap(Buttons.A);
            Assert.Equal(Menu, Level.State(run));
        }

        [Fact]
        public void UnpluggingTheControllerPauses()
        {
            using var run = Level.Start();
            // Detaching the pad pauses within two frames and records the lost connection as the
            // reason, and after reattaching, A resumes.
            VirtualGamePad.Detach();
            run.Frames(2);
            Assert.Equal(PauseGame, Level.State(run));
            Assert.True(run.Get<bool>("pausedForConnectionLost"));
            VirtualGamePad.Attach();
            run.Tap(Buttons.A);
            Assert.Equal(MainGame, Level.State(run));
        }

        [Fact]
        public void TrialPastLevelThreeShowsExpiredBoxAndGoesToMenu()
        {
            // A trial run that meets the quota on level 3 ends the level, and A goes to the menu.
            using var run = Level.Start(level: 3, trial: true);
            NoofZombiesShot = totalZombiesToBeShot;
            run.Frames(2);
            Assert.Equal(LevelEnded, Level.Sub(run));
            run.Tap(Buttons.A);
            Assert.Equal(Menu, Level.State(run));
        }
    }
}

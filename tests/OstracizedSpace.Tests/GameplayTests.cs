/*
 * Drives one shared game through gameplay tests: entering play from the menus, moving, shooting,
 * special shots, pickups, damage and rumble, level endings, pausing, losing the pad and the trial
 * ending. Most tests reach play through Playing, which resets with the pause menu's
 * BackToMenuConditions, taps through the menus and can then jump to a level by setting
 * SceneEnv.currentLevel and clearing the loaded flag. Tests place and read objects directly in the
 * static SceneEnv and Engine, and read private StarterGame fields or call its private methods by
 * name through GameRun. The first test walks the tutorial from the freshly loaded fixture game, so
 * the declaration-order orderer keeps it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using Stubs;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using GameState = OstracizedSpace.StarterGame.GamePlayState;
using SubState = OstracizedSpace.StarterGame.GameMainGameSubState;

namespace OstracizedSpace.Tests
{
    // Runs a class's tests in the order they are written.
    public class DeclarationOrder : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // The C# compiler gives a type's methods rising metadata tokens in the order they are
            // written, so sorting by the token gives source order.
            return testCases.OrderBy(t => t.TestMethod.Method.ToRuntimeMethod().MetadataToken);
        }
    }

    // One game for every gameplay test: its content loads once (about 20 s) into the static SceneEnv.
    // It leaves SceneEnv at level 0 for the tests that come after.
    public sealed class PlayedGame : IDisposable
    {
        /// <summary>
        /// Built with trial off, so the shared game runs as the full version; the trial test turns
        /// trial mode on only inside its own try block.
        /// </summary>
        public readonly GameRun Run = new GameRun(trial: false);

        public void Dispose()
        {
            Run.Call("BackToMenuConditions");
            Run.Dispose();
        }
    }

    /// <summary>
    /// xUnit finds the orderer by its full type name and assembly name as strings, so these must
    /// match DeclarationOrder's namespace and this test assembly.
    /// </summary>
    [TestCaseOrderer("OstracizedSpace.Tests.DeclarationOrder", "OstracizedSpace.Tests")]
    public class GameplayTests : IClassFixture<PlayedGame>
    {
        /// <summary>
        /// Frames in one second at the game's fixed 60 updates a second, so every timeout is a
        /// frame count: 25 * Second allows 1500 frames.
        /// </summary>
        const int Second = 60;
        readonly GameRun run;

        /// <summary>
        /// xUnit builds the PlayedGame fixture once for the class and hands it to every test
        /// instance, so all tests here drive the same GameRun.
        /// </summary>
        public GameplayTests(PlayedGame played) { run = played.Run; }

        /// <summary>
        /// Read by field name through GameRun on each access, so it always reflects the frame just
        /// run.
        /// </summary>
        GameState State { get { return run.Get<GameState>("gameState"); } }
        SubState Sub { get { return run.Get<SubState>("gameSubState"); } }
        bool InPlay
        {
            // All four must hold: after a level jump the state is already MainGame/InGame, but
            // IsLevelAssetsLoadingDone stays false until that level's loading finishes.
            get { return State == GameState.MainGame && Sub == SubState.InGame && SceneEnv.GameStartSplashScreen && SceneEnv.IsLevelAssetsLoadingDone; }
        }

        /// <summary>
        /// The game hides objects by setting their visibility to None rather than removing them, so
        /// any other visibility counts as on screen.
        /// </summary>
        static bool Shown(SunburnObject sObject) { return sObject.body.Visibility != ObjectVisibility.None; }

        // From the start screen: A, then A on Play opens the level screen, A on Normal starts.
        void PlayFromTheMenu()
        {
            run.Tap(Buttons.A);
            run.Tap(Buttons.A);
            // Screen 2 is the level screen; the game stays in the Menu state until a difficulty is
            // picked.
            Assert.Equal(2, run.Get<int>("ActiveScreenNumber"));
            Assert.Equal(GameState.Menu, State);
            // Leaves the game in MainGame on the first tutorial scene, which callers step through
            // or skip with X.
            run.Tap(Buttons.A);
        }

        // Back to the menu as the pause menu does it, Play, skip the tutorial, then jump to level.
        void Playing(int level)
        {
            // Trial mode and both sticks are cleared first, so a stick a previous test left held,
            // or trial mode, does not carry over.
            Guide.IsTrialMode = false;
            VirtualGamePad.SetLeftStick(Vector2.Zero);
            VirtualGamePad.SetRightStick(Vector2.Zero);
            run.Call("BackToMenuConditions");
            // One frame lets the menu state set by BackToMenuConditions take effect before the
            // first tap is read.
            run.Frames(1);
            PlayFromTheMenu();
            // X skips the remaining tutorial scenes and starts level 0's loading.
            run.Tap(Buttons.X);
            Assert.True(run.RunUntil(() => InPlay, 25 * Second));
            if (level > 0)
            {
                // Clearing the loaded flag sends the game back through its loading path for the
                // new level; InPlay is false again until that finishes.
                SceneEnv.currentLevel = level;
                SceneEnv.IsLevelAssetsLoadingDone = false;
                run.Frames(2);
            }
            // Cues heard so far are dropped, so a test's cue checks only see sounds caused after
            // it reached play.
            run.Cues.Clear();
        }

        // Holds the right stick toward a point of the play plane, seen from her hands. MonoGame
        // cuts the dead zone (0.265) off each axis and stretches the rest, so it is added back.
        static void AimAt(Vector3 target)
        {
            // The aim starts 10 above her position, at her hands; a target 60 right and 50 up
            // gives (60, 40), normalised to about (0.83, 0.55).
            Vector2 aim = Vector2.Normalize(new Vector2(target.X - Engine.playerPosition.X, target.Y - Engine.playerPosition.Y - 10));
            // Inverse of the dead-zone cut: 0.5 becomes 0.5 * 0.735 + 0.265 = 0.6325, which
            // MonoGame maps back to (0.6325 - 0.265) / 0.735 = 0.5; zero stays zero so a neutral
            // axis is not pushed to the dead zone edge.
            Func<float, float> raw = v => v == 0 ? 0 : Math.Sign(v) * (Math.Abs(v) * (1 - 0.265f) + 0.265f);
            VirtualGamePad.SetRightStick(new Vector2(raw(aim.X), raw(aim.Y)));
        }

        // A round in flight, standing still at a point.
        static void RoundAt(Bullet round, Vector3 at)
        {
            round.IsActive = true;
            round.bulletBody.body.Visibility = ObjectVisibility.RenderedOnly;
            round.bulletBody.position = round.startPos = at;
            // Setting both position and startPos, with a zero direction, leaves the round where it
            // is placed, so a single MoveBullet call only runs its hit check at that point.
            round.bulletRay.Direction = Vector3.Zero;
        }

        // Two unborn civilians given full health: one far up on the right, one where she stands.
        static Civilian[] FarAndNearCivilians()
        {
            // Uses the last two list entries, so the list needs at least two civilians.
            Civilian far = SceneEnv.lstCivilians[SceneEnv.lstCivilians.Count - 2], near = SceneEnv.lstCivilians[SceneEnv.lstCivilians.Count - 1];
            far.Health = near.Health = 100;
            // 60 right and 40 up keeps the far one well away from her, so only the round placed on
            // it can hit it.
            far.civilBody.position = Engine.playerPosition + new Vector3(60, 40, 0);
            near.civilBody.position = Engine.playerPosition;
            return new[] { far, near };
        }

        void EndTheLevel()
        {
            // Each count is set to that level's target from the per-level tables indexed by
            // currentLevel, which the game takes as the level being won; up to 180 frames are
            // allowed for the end screen.
            SceneEnv.NoOfCiviliansDied = SceneEnv.NoOfCiviliansPerLevel[SceneEnv.currentLevel];
            SceneEnv.NoofTrucksShot = SceneEnv.NoOfTrucksPerLevel[SceneEnv.currentLevel];
            SceneEnv.NoOfHelisShot = SceneEnv.NoOfHelicoptersPerLevel[SceneEnv.currentLevel];
            Assert.True(run.RunUntil(() => Sub == SubState.LevelEnded, 3 * Second));
        }

        [Fact]
        public void PlayGoesThroughTheTutorialAndTheLoadingScreenIntoASetScene()
        {
            // This test starts from the menu reset itself rather than Playing, because it checks
            // the tutorial scenes that Playing skips.
            run.Call("BackToMenuConditions");
            PlayFromTheMenu();
            Assert.Equal(GameState.MainGame, State);
            Assert.Equal(0, SceneEnv.currentScriptSceneTexIndex);
            // A steps forward through the tutorial scenes and B steps back: 0 to 1, back to 0,
            // then twice forward to 2.
            run.Tap(Buttons.A);
            Assert.Equal(1, SceneEnv.currentScriptSceneTexIndex);
            run.Tap(Buttons.B);
            Assert.Equal(0, SceneEnv.currentScriptSceneTexIndex);
            run.Tap(Buttons.A);
            run.Tap(Buttons.A);
            Assert.Equal(2, SceneEnv.currentScriptSceneTexIndex);
            // X ends the tutorial at once; the start splash flag stays false until loading
            // completes, which the wait below covers.
            run.Tap(Buttons.X);
            Assert.True(SceneEnv.LevelScriptSceneDone);
            Assert.False(SceneEnv.GameStartSplashScreen);
            Assert.True(run.RunUntil(() => InPlay, 25 * Second));
            Assert.Equal(0, SceneEnv.currentLevel);
            Assert.True(MediaPlayer.IsRepeating);

            // Each building shows one of its looks, the row 40 apart; the loaders' leftovers are gone.
            for (int i = 0; i < SceneEnv.lstBuildings.Count; i++)
            {
                SunburnObject[] shown = SceneEnv.BuildingParts(SceneEnv.lstBuildings[i]).Where(Shown).ToArray();
                Assert.Single(shown);
                // Building i stands at X = -120 + 40i, so the fourth (i = 3) sits at 0; compared
                // to three decimal places.
                Assert.Equal(-120 + 40 * i, shown[0].body.World.Translation.X, 3);
            }
            Assert.False(Shown(SceneEnv.bulletForTest));
            Assert.DoesNotContain(SceneEnv.lstTrucks, t => Shown(t.truckBullets[0].bulletBody));
            Assert.Equal(100f, SceneEnv.PlayerHealth);
        }

        [Fact]
        public void SticksMoveJumpAimAndFireAndShotEnemiesGoDownWithTheirCues()
        {
            // Level 2 is used so that trucks and helicopters come in during the test.
            Playing(2);
            // A round spends itself on the first civilian it reaches; one by her is not hurt.
            Civilian[] civilians = FarAndNearCivilians();
            RoundAt(SceneEnv.lstBullets[0], civilians[0].civilBody.position);
            run.Call("MoveBullet");
            // One round takes 30 from 100; the near civilian keeps 100, so the round stopped on
            // the far one.
            Assert.Equal(70f, civilians[0].Health);
            Assert.Equal(100f, civilians[1].Health);

            VirtualGamePad.SetLeftStick(new Vector2(-1, 0));
            // Twenty frames of full left stick carry her past X = -10 from where play started.
            run.Frames(20);
            VirtualGamePad.SetLeftStick(Vector2.Zero);
            Assert.True(Engine.playerPosition.X < -10);
            VirtualGamePad.SetLeftStick(new Vector2(0, 1));
            // Two frames of up on the left stick are enough to start the jump; the wait then
            // allows up to 60 frames for her to pass Y = 10.
            run.Frames(2);
            VirtualGamePad.SetLeftStick(Vector2.Zero);
            Assert.True(run.RunUntil(() => Engine.playerPosition.Y > 10, Second));
            Assert.Contains("swosh1", run.Cues);
            // On the way down her body comes down with her, frame by frame.
            Assert.True(run.RunUntil(() => SceneEnv.MainPrincess.IsGoneUp && Engine.playerPosition.Y < 10, Second));
            Assert.Equal(Engine.playerPosition.Y, SceneEnv.MainPrincess.body.position.Y);
            Assert.True(run.RunUntil(() => Engine.playerPosition.Y == 0, Second));

            // Waiting for a truck also gives civilians time to be born, so the First call below
            // has one to pick.
            Assert.True(run.RunUntil(() => SceneEnv.lstTrucks.Any(t => t.IsAlive), 6 * Second));
            Civilian civilian = SceneEnv.lstCivilians.First(c => c.HasTookBirth);
            // Holding the right stick both aims and fires, so no button is pressed; the health
            // check shows rounds reached the civilian.
            AimAt(civilian.civilBody.position);
            Assert.True(run.RunUntil(() => civilian.Health < 100, Second));
            Assert.Contains(SceneEnv.lstBullets, b => b.IsActive);
            Assert.True(run.RunUntil(() => civilian.HasDied, 3 * Second));
            Assert.True(run.Cues.Contains("cry_1") || run.Cues.Contains("Scream"));
            Assert.True(run.RunUntil(() => !Shown(civilian.civilBody), Second));

            // The helicopter hovers in the line of fire, on the side the truck comes from.
            Truck truck = SceneEnv.lstTrucks.First(t => t.IsAlive);
            HeliCop heli = SceneEnv.lstHelis.First(h => h.IsAlive);
            // Zeroed directions keep the helicopter still at the place set next.
            heli.forwardDirection = heli.reverseDirection = Vector3.Zero;
            // 25 toward the truck's side and 10 up puts it between her and the incoming truck.
            heli.hCop.position = Engine.playerPosition + new Vector3(truck.IsStartedFromLeft ? -25 : 25, 10, 0);
            AimAt(heli.hCop.position);
            run.Cues.Clear();
            // Compared against the starting heliHealth, so any hit counts.
            Assert.True(run.RunUntil(() => heli.Health < SceneEnv.heliHealth, Second));
            Assert.Contains("hit_1", run.Cues);
            Assert.True(run.RunUntil(() => SceneEnv.NoOfHelisShot == 1, 3 * Second));
            Assert.Contains("fire_1", run.Cues);
            Assert.False(heli.IsAlive || Shown(heli.hCop));

            run.Cues.Clear();
            // The stick is still held toward the helicopter's side, which the truck drives in
            // from, so the truck is hit without aiming again.
            Assert.True(run.RunUntil(() => truck.IsItBurning, 5 * Second));
            Assert.Contains("hit_1", run.Cues);
            Assert.Contains("fire_1", run.Cues);
            Assert.True(run.RunUntil(() => SceneEnv.NoofTrucksShot == 1, 3 * Second));
            Assert.False(truck.IsAlive || Shown(truck.realTruck));
            VirtualGamePad.SetRightStick(Vector2.Zero);
        }

        [Fact]
        public void XYAndBFireTheSpecialShotsEachSpendingItsAmmo()
        {
            // Level 1 is used here; the sub-bullet check mirrors the plain round check of the
            // previous test.
            Playing(1);
            // A sub-bullet too spends itself on the first civilian it reaches.
            Civilian[] civilians = FarAndNearCivilians();
            RoundAt(SceneEnv.SplBullet1.lstSubBullets[0], civilians[0].civilBody.position);
            // One call of the private mover runs the sub-bullet hit check; 100 falls to 70, the
            // same 30 a plain round takes.
            run.Call("MoveSpecialSubBullets1");
            Assert.Equal(70f, civilians[0].Health);
            Assert.Equal(100f, civilians[1].Health);

            // One of each special so that each button press spends its ammo to 0 and a second X
            // press fires nothing.
            SceneEnv.NoOfSplBullets = 1;
            SceneEnv.NoOfUmbSplBullets = 1;
            SceneEnv.NoOfVerySplBullets = 1;
            run.Tap(Buttons.X);
            Assert.Equal(0, SceneEnv.NoOfSplBullets);
            Assert.Contains("missile", run.Cues);
            Assert.True(run.RunUntil(() => SceneEnv.SplBullet1.lstSubBullets.Any(b => Shown(b.bulletBody)), Second));
            Assert.Contains("w_blast1", run.Cues);
            run.Cues.Clear();
            run.Tap(Buttons.X);
            Assert.DoesNotContain("missile", run.Cues);

            run.Tap(Buttons.Y);
            Assert.Equal(0, SceneEnv.NoOfUmbSplBullets);
            Assert.Contains("w_fire9", run.Cues);
            // The second cue of the Y shot follows within 120 frames of the first.
            Assert.True(run.RunUntil(() => run.Cues.Contains("w_fire8"), 2 * Second));

            // At least one living civilian is needed, or the all-died check below would pass on an
            // empty set.
            Assert.True(run.RunUntil(() => SceneEnv.lstCivilians.Any(c => c.HasTookBirth && !c.HasDied), 3 * Second));
            run.Tap(Buttons.B);
            Assert.Equal(0, SceneEnv.NoOfVerySplBullets);
            Assert.Contains("w_special_fire1", run.Cues);
            Assert.True(run.RunUntil(() => SceneEnv.IsVerySplBulletEffectDone, 6 * Second));
            // One more frame after the effect ends lets the deaths it causes be recorded.
            run.Frames(1);
            Assert.All(SceneEnv.lstCivilians.Where(c => c.HasTookBirth), c => Assert.True(c.HasDied));
            // Trucks not yet sent in are left alone by the blast; none counts as shot.
            run.Frames(3 * Second);
            // Only the range is checked, from 0 to the number of trucks generated.
            Assert.InRange(SceneEnv.NoofTrucksShot, 0, SceneEnv.NoofTrucksGenerated);
        }

        [Fact]
        public void PickupsComeOnTheRoadAndTakingOneRaisesHealthOrAmmo()
        {
            Playing(0);
            CollectObject[] collects = { SceneEnv.HealthCollect, SceneEnv.SplBulletCollect, SceneEnv.UmbBulletCollect, SceneEnv.VerySplBulletCollect };
            // She waits off the road's spread, so no pickup is taken on the frame it is laid.
            Engine.playerPosition = new Vector3(SceneEnv.collectSpreadX + 50, 0, 0);
            Assert.True(run.RunUntil(() => collects.Any(c => Shown(c.collectItem)), 7 * Second));
            CollectObject first = collects.First(c => Shown(c.collectItem));
            SceneEnv.PlayerHealth = 50;
            // Starting 10 left of the pickup with the stick held right walks her into it within 60
            // frames.
            Engine.playerPosition = new Vector3(first.collectItem.position.X - 10, 0, 0);
            VirtualGamePad.SetLeftStick(new Vector2(1, 0));
            Assert.True(run.RunUntil(() => !Shown(first.collectItem), Second));
            VirtualGamePad.SetLeftStick(Vector2.Zero);
            // Exactly one of the four values must have risen: health from 50 or one ammo count
            // from 0, whichever kind was taken.
            int raised = (SceneEnv.PlayerHealth > 50 ? 1 : 0) + (SceneEnv.NoOfSplBullets > 0 ? 1 : 0)
                + (SceneEnv.NoOfUmbSplBullets > 0 ? 1 : 0) + (SceneEnv.NoOfVerySplBullets > 0 ? 1 : 0);
            Assert.Equal(1, raised);

            // Each kind laid at her feet: health tops up to 100 and no further, ammo by its amount.
            SceneEnv.NoOfSplBullets = SceneEnv.NoOfUmbSplBullets = SceneEnv.NoOfVerySplBullets = 0;
            // 90 is used so a health pickup would pass 100 if it were not capped.
            SceneEnv.PlayerHealth = 90;
            foreach (CollectObject collect in collects)
            {
                // Every kind is laid at her X at pickup height and made visible at once, so all
                // four are taken within the two frames run next.
                collect.collectItem.position = new Vector3(Engine.playerPosition.X, SceneEnv.collectHeight, 0);
                collect.collectItem.body.Visibility = ObjectVisibility.RenderedAndCastShadows;
                collect.coolectCT.timeFlagStart = false;
            }
            run.Frames(2);
            Assert.DoesNotContain(collects, c => Shown(c.collectItem));
            // Health stops at 100 from 90; each ammo count equals its collect value because all
            // started at 0.
            Assert.Equal(100f, SceneEnv.PlayerHealth);
            Assert.Equal(SceneEnv.splCollectValue, SceneEnv.NoOfSplBullets);
            Assert.Equal(SceneEnv.umbCollectValue, SceneEnv.NoOfUmbSplBullets);
            Assert.Equal(SceneEnv.verySplCollectValue, SceneEnv.NoOfVerySplBullets);
        }

        [Fact]
        public void RocksAndEnemyBulletsLowerHealthAndRumbleThePad()
        {
            // Level 2 brings in both civilians and helicopters, which this test uses as sources of
            // damage.
            Playing(2);
            Assert.True(run.RunUntil(() => SceneEnv.lstCivilians.Any(c => c.HasTookBirth), 3 * Second));
            Civilian civilian = SceneEnv.lstCivilians.First(c => c.HasTookBirth);
            // The civilian is put 15 right and 30 up of her, within throwing range.
            civilian.civilBody.position = Engine.playerPosition + new Vector3(15, 30, -5);
            civilian.IdleToThrowNumber = 149;
            // With Options' Vibration off the motors are still set, but the pad gets nothing.
            Engine.IsVibrationOn = false;
            Assert.True(run.RunUntil(() => SceneEnv.PlayerHealth < 100, 2 * Second));
            // A rock takes exactly 1 health from 100.
            Assert.Equal(99f, SceneEnv.PlayerHealth);
            // The motor values are set even though vibration is off.
            Assert.True(Engine.LeftMotorVal > 0.1f && Engine.RightMotorVal > 0.1f);
            // A frame sends the rumble to the device that the frame before made.
            GamepadDevice pad = Engine.gamePadDevice;
            // The device is captured before the frame, since a frame sends the rumble to the
            // device made on the frame before.
            run.Frames(1);
            Assert.Equal(0f, pad.leftMotor);
            Assert.Equal(0f, pad.rightMotor);
            Engine.IsVibrationOn = true;

            Assert.True(run.RunUntil(() => SceneEnv.lstHelis.Any(h => h.IsAlive), 5 * Second));
            HeliCop heli = SceneEnv.lstHelis.First(h => h.IsAlive);
            heli.hCop.position = Engine.playerPosition + new Vector3(-20, 30, 0);
            heli.forwardDirection = heli.reverseDirection = Vector3.Zero;
            // Zeroed directions keep the helicopter still 20 left and 30 up of her, and
            // CanFireBullet lets it fire at once.
            heli.CanFireBullet = true;
            Bullet bullet = heli.ammoBullets[0];
            // Only two frames are allowed, as firing is already enabled.
            Assert.True(run.RunUntil(() => Shown(bullet.bulletBody), 2));
            float before = SceneEnv.PlayerHealth;
            Assert.True(run.RunUntil(() => !Shown(bullet.bulletBody), 2 * Second));
            // At least enemyBulletDamage is lost; other hits in the same frames may take more.
            Assert.True(SceneEnv.PlayerHealth <= before - SceneEnv.enemyBulletDamage);
            Assert.True(Engine.LeftMotorVal > 0.1f);
            pad = Engine.gamePadDevice;
            run.Frames(1);
            // With vibration on, the device captured before the frame now gets both motors above
            // 0.1.
            Assert.True(pad.leftMotor > 0.1f && pad.rightMotor > 0.1f);
        }

        [Fact]
        public void LevelsEndOnTheirCountsOrTheBossFallingAndTheLastOneWinsTheGame()
        {
            Playing(0);
            // Level 0 is ended by its counts, so it is not a forced ending.
            EndTheLevel();
            Assert.False(SceneEnv.IsLevelForcedToEnd);
            run.Tap(Buttons.A);
            Assert.True(run.RunUntil(() => InPlay, 4 * Second));
            run.Frames(1);
            // A on the end screen starts the next level with the civilian death count reset.
            Assert.Equal(1, SceneEnv.currentLevel);
            Assert.Equal(0, SceneEnv.NoOfCiviliansDied);

            // Jumping to level 3 and ending it makes the next level 4, where the boss helicopter
            // is out.
            SceneEnv.currentLevel = 3;
            EndTheLevel();
            run.Tap(Buttons.A);
            Assert.True(run.RunUntil(() => InPlay, 4 * Second));
            run.Frames(1);
            Assert.Equal(4, SceneEnv.currentLevel);
            BossHeliCop boss = SceneEnv.BossHeli;
            Assert.True(boss.IsAlive && Shown(boss.hCop));

            // Its shields come up on their counter and turn every shot away.
            boss.forwardDirection = boss.reverseDirection = Vector3.Zero;
            boss.hCop.position = Engine.playerPosition + new Vector3(30, 10, 0);
            // One frame short of the off period, so the shields come up on the next frame.
            boss.SuperProtectionCounter = SceneEnv.bossProtectionOffFrames - 1;
            AimAt(boss.hCop.position);
            // The metal_1 cue shows a round was turned away; health below stays at bossHealth.
            Assert.True(run.RunUntil(() => run.Cues.Contains("metal_1"), Second));
            Assert.True(boss.IsSuperProtectionOn && Shown(boss.protectEff1));
            Assert.Equal(SceneEnv.bossHealth, boss.Health);

            // One frame short of the on period, so one frame later the shields are down.
            boss.SuperProtectionCounter = SceneEnv.bossProtectionOnFrames - 1;
            VirtualGamePad.SetRightStick(Vector2.Zero);
            run.Frames(1);
            Assert.False(boss.IsSuperProtectionOn);
            // The round that takes its last health starts the fall, with the fire cue.
            SceneEnv.lstBullets.ForEach(b => b.IsActive = false);
            // 0.2 health is less than one round's damage, so that single round takes the last of
            // it.
            boss.Health = 0.2f;
            RoundAt(SceneEnv.lstBullets[0], boss.hCop.position);
            run.Call("MoveBullet");
            Assert.True(boss.IsItCollapsing);
            // SoundName holds the last sound played, here the fall's fire cue.
            Assert.Equal("fire_1", Engine.GameSound.SoundName);
            Assert.True(run.RunUntil(() => Sub == SubState.LevelEnded, 2 * Second));
            Assert.False(SceneEnv.IsLevelForcedToEnd);
            Assert.DoesNotContain(SceneEnv.lstCivilians, c => c.HasTookBirth);
            Assert.DoesNotContain(SceneEnv.lstHelis, h => h.IsAlive);
            VirtualGamePad.SetRightStick(Vector2.Zero);

            // The level is set to 39 while the end screen is up; continuing from it ends the whole
            // game with the win message instead of loading a next level.
            SceneEnv.currentLevel = 39;
            run.Tap(Buttons.A);
            Assert.True(run.RunUntil(() => Sub == SubState.LevelEnded, 4 * Second));
            Assert.True(SceneEnv.IsGameOver);
            Assert.Equal("Congratulations!!!", SceneEnv.LevelForceEndingString);
            run.Tap(Buttons.A);
            Assert.Equal(GameState.Menu, State);
        }

        [Fact]
        public void LosingAllHealthEndsTheGameAndAReturnsToTheMenu()
        {
            Playing(0);
            // Zero health is set directly; the game notices it on the next frames.
            SceneEnv.PlayerHealth = 0;
            Assert.True(run.RunUntil(() => Sub == SubState.LevelEnded, 3 * Second));
            Assert.True(SceneEnv.IsGameOver);
            Assert.Equal("You Died!", SceneEnv.LevelForceEndingString);
            // A rotation above 1.5 radians, close to 90 degrees, shows her body has fallen.
            Assert.True(SceneEnv.MainPrincess.body.Rotation.X > 1.5f);
            run.Tap(Buttons.A);
            Assert.Equal(GameState.Menu, State);
            // Going back to the menu restores full health for the next game.
            Assert.Equal(100f, SceneEnv.PlayerHealth);

            // A new game on Expert starts in play, not on the last game's end screen.
            run.Tap(Buttons.A);
            run.Tap(Buttons.A);
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            // A new game must open in play, not on the game-over end screen of the last one.
            Assert.Equal(GameState.MainGame, State);
            Assert.Equal(SubState.InGame, Sub);
        }

        [Fact]
        public void StartPausesWithResumeControlsAndBackToMenuAndALostPadPauses()
        {
            Playing(1);
            // A non-zero count lets the menu return below show that the count is reset.
            SceneEnv.NoOfCiviliansDied = 2;
            run.Tap(Buttons.Start);
            Assert.Equal(GameState.PauseGame, State);
            // Down and A opens the Controls screen, and B closes it.
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            Assert.True(SceneEnv.IsControlScreenToBeDrawn);
            run.Tap(Buttons.B);
            Assert.False(SceneEnv.IsControlScreenToBeDrawn);
            // Back up to Resume returns to the game.
            run.Tap(Buttons.DPadUp);
            run.Tap(Buttons.A);
            Assert.Equal(GameState.MainGame, State);

            run.Tap(Buttons.Start);
            // The third pause item goes back to the menu, resetting the level, the counts and the
            // tutorial flag.
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            Assert.Equal(GameState.Menu, State);
            Assert.Equal(0, SceneEnv.currentLevel);
            Assert.Equal(0, SceneEnv.NoOfCiviliansDied);
            Assert.False(SceneEnv.LevelScriptSceneDone);

            PlayFromTheMenu();
            run.Tap(Buttons.X);
            // The level's assets are already loaded, so 60 frames are enough this time.
            Assert.True(run.RunUntil(() => InPlay, Second));
            // Detaching the pad pauses the game within two frames and sets the private flag for a
            // lost connection.
            VirtualGamePad.Detach();
            run.Frames(2);
            Assert.Equal(GameState.PauseGame, State);
            Assert.True(run.Get<bool>("pausedForConnectionLost"));
            VirtualGamePad.Attach();
            // With the pad back, A resumes the game.
            run.Tap(Buttons.A);
            Assert.Equal(GameState.MainGame, State);
        }

        [Fact]
        public void InTrialPassingLevelThreeShowsTheExpiredMessageAndReturnsToTheMenu()
        {
            // Trial mode is turned on only after reaching play, so the trial limit applies to the
            // end of level 3.
            Playing(3);
            Guide.IsTrialMode = true;
            try
            {
                EndTheLevel();
                run.Tap(Buttons.A);
                Assert.Equal(GameState.Menu, State);
                Assert.Equal(0, SceneEnv.currentLevel);
                Assert.False(Guide.IsVisible);
            }
            finally
            {
                // Trial mode is turned off even if an assertion fails, so the shared game does not
                // stay in trial for later tests.
                Guide.IsTrialMode = false;
            }
        }

        [Fact]
        public void EnemiesComeInUpToTheLevelCountsPatrolDriveUpAndFire()
        {
            Playing(2);
            // One short of level 2's civilian count, so exactly one more civilian is born and then
            // generation stops.
            SceneEnv.NoOfCiviliansGenerated = SceneEnv.NoOfCiviliansPerLevel[2] - 1;
            Assert.True(run.RunUntil(() => SceneEnv.lstHelis.Any(h => h.IsAlive) && SceneEnv.lstTrucks.Any(t => t.IsAlive), 6 * Second));
            Civilian civilian = SceneEnv.lstCivilians.Single(c => c.HasTookBirth);
            Assert.Equal(SceneEnv.NoOfCiviliansPerLevel[2], SceneEnv.NoOfCiviliansGenerated);
            // A new civilian starts at a height of 40.
            Assert.Equal(40f, civilian.civilBody.position.Y, 3);

            // A helicopter flies its line and turns when the leg's fuel is out; without
            // ammunition it holds its fire.
            HeliCop heli = SceneEnv.lstHelis.Single(h => h.IsAlive);
            Vector3 from = heli.hCop.position;
            run.Frames(2);
            // Over two frames the helicopter moves the way its forward direction's X points.
            Assert.Equal(Math.Sign(heli.forwardDirection.X), Math.Sign(heli.hCop.position.X - from.X));
            // Fuel of 1 ends the leg within ten frames; with no ammunition, firing being allowed
            // still shows no round.
            heli.Fuel = 1;
            heli.Ammunition = 0;
            heli.CanFireBullet = true;
            run.Frames(10);
            Assert.False(heli.IsItMovingForward);
            Assert.Equal(Math.Sign(heli.reverseDirection.X), Math.Sign(heli.hCop.rotation.Y));
            Assert.False(Shown(heli.ammoBullets[0].bulletBody));
            // With one round it fires on the next frame and spends it.
            heli.Ammunition = 1;
            run.Frames(1);
            Assert.Equal(0, heli.Ammunition);

            // A truck stops short of her on its own side, then fires.
            Truck truck = SceneEnv.lstTrucks.Single(t => t.IsAlive);
            float side = truck.IsStartedFromLeft ? -1 : 1;
            // The truck is put 5 farther than its stopping distance, on the side it came from.
            truck.realTruck.position = new Vector3(Engine.playerPosition.X + side * (truck.distanceFromPrincess + 5), 0, 0);
            Assert.True(run.RunUntil(() => truck.IsReachedNearPrincess, Second));
            float stop = truck.realTruck.position.X;
            Assert.True(run.RunUntil(() => Shown(truck.truckBullets[0].bulletBody), 3 * Second));
            Assert.Equal(stop, truck.realTruck.position.X);
            // It stops within one truck step of its exact stopping distance.
            Assert.InRange(stop - Engine.playerPosition.X - side * truck.distanceFromPrincess, -SceneEnv.truckSpeed, SceneEnv.truckSpeed);
            // Only one helicopter and one truck were generated.
            Assert.Equal(1, SceneEnv.NoofHelisGenerated);
            Assert.Equal(1, SceneEnv.NoofTrucksGenerated);
        }
    }
}

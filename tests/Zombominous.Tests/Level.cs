using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SynapseGaming.LightingSystem.Core;
using Stubs;
using static Zombominous.StarterGame;

namespace Zombominous.Tests
{
    // Starts a game from the menu and sets up what a gameplay test needs.
    static class Level
    {
        // Title, Play, Normal, X past the tutorial; the first loading screen and (unless asked for) the
        // civilian banner count as shown. The hero is in block A, floor 1, at (-11, 20, -200).
        public static GameRun Start(int level = 1, bool practiceDone = true, bool trial = false, bool banner = false)
        {
            var run = new GameRun(trial);
            run.Tap(Buttons.Start);
            run.Tap(Buttons.A);
            run.Tap(Buttons.A);
            run.Tap(Buttons.X);
            SceneEnv.GameStartSplashScreen = true;
            SceneEnv.IsPracticeModelDone = practiceDone;
            SceneEnv.currentLevel = level;
            SceneEnv.totalZombiesToBeShot = 20 + 5 * level;
            SceneEnv.IsLvlStartCivilianLocDisplayed = !banner;
            run.Set("IsLevelAssetsLoadingDone", false);
            run.Frames(2);
            return run;
        }

        // Takes the zombies out of play, stops respawns and puts the first count of them from the
        // point, 0.2 apart in X, walking and freed, after the hero (whom 1) or civilian (0).
        public static Zombie OneZombie(Vector3 at, int whom = 1, int count = 1)
        {
            SceneEnv.totalZombiesGenerated = SceneEnv.totalZombiesToBeShot;
            for (int i = 0; i < SceneEnv.lstZombies.Count; i++)
            {
                Zombie zombie = SceneEnv.lstZombies[i];
                zombie.state = ZombieState.None;
                zombie.body.AnimationSceneObject.Visibility = ObjectVisibility.None;
                if (i >= count)
                    continue;
                zombie.ResetAllZombieParameters();
                zombie.body.position = at + new Vector3(i * 0.2f, 0, 0);
                zombie.currentBuildingNumber = SceneEnv.BuildingNumber;
                zombie.currentFloorNumber = SceneEnv.PlayerFloorNo;
                typeof(Zombie).GetField("randWhomToAttackDecided", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zombie, whom);
                zombie.state = ZombieState.Walk;
                zombie.IsFreedUp = true;
                zombie.body.AnimationSceneObject.Visibility = ObjectVisibility.Rendered;
            }
            return SceneEnv.lstZombies[0];
        }

        // The hero's forward direction: -Z turned by the yaw.
        public static Vector3 Forward()
        {
            return Vector3.Transform(Vector3.Forward, Matrix.CreateRotationY(Engine.playerRotation.Y));
        }

        public static GameMainGameSubState Sub(GameRun run)
        {
            return run.Get<GameMainGameSubState>("gameSubState");
        }

        public static GamePlayState State(GameRun run)
        {
            return run.Get<GamePlayState>("gameState");
        }

        public static void Trigger(GameRun run, bool left, bool right, int frames = 1)
        {
            VirtualGamePad.SetTriggers(left ? 1f : 0f, right ? 1f : 0f);
            run.Frames(frames);
        }

        // Holds the left stick for the frames, or until the condition holds, then lets go.
        public static void Stick(GameRun run, Vector2 left, int frames, Func<bool> until = null)
        {
            VirtualGamePad.SetLeftStick(left);
            run.FramesUntil(until ?? (() => false), frames);
            VirtualGamePad.SetLeftStick(Vector2.Zero);
            run.Frames(1);
        }
    }
}

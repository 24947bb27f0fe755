using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using OstracizedSpace;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OstracizedSpace.Tests
{
    /// <summary>
    /// Runs the real StarterGame one frame at a time, driven by the virtual controller (player one)
    /// or the keyboard, and reads its private state back.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public readonly StarterGame Game;

        public GameRun(bool trial = true)
        {
            Guide.IsTrialMode = trial;
            Game = new StarterGame();
            Game.Components.Add(new CueListener(Game, Cues));
            VirtualGamePad.Attach();
            Frames(3);
        }

        // The cue last set in each update, for tests of what was heard
        public readonly HashSet<string> Cues = new HashSet<string>();

        // Game components update at the end of each game update, so this sees every update's last cue.
        sealed class CueListener : Microsoft.Xna.Framework.GameComponent
        {
            readonly HashSet<string> cues;

            public CueListener(Microsoft.Xna.Framework.Game game, HashSet<string> cues) : base(game) { this.cues = cues; }

            public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
            {
                if (Engine.GameSound != null && Engine.GameSound.SoundName != null)
                    cues.Add(Engine.GameSound.SoundName);
            }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        // Runs frames until done holds, at most maxFrames (60 a second of game time); true if it held.
        public bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !done(); i++)
                Game.RunOneFrame();
            return done();
        }

        public void Tap(Buttons button)
        {
            VirtualGamePad.Press(button);
            Frames(1);
            VirtualGamePad.Release(button);
            Frames(1);
        }

        public void TapKey(Keys key)
        {
            SetKeys(key);
            Frames(1);
            SetKeys();
            Frames(1);
        }

        static void SetKeys(params Keys[] keys)
        {
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new List<Keys>(keys) });
        }

        public T Get<T>(string field)
        {
            return (T)FieldOf(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            FieldOf(field).SetValue(Game, value);
        }

        public void Call(string method, params object[] args)
        {
            typeof(StarterGame).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, args);
        }

        static FieldInfo FieldOf(string field)
        {
            return typeof(StarterGame).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
        }

        public void Dispose()
        {
            Game.Dispose();
            Guide.IsTrialMode = true;
            // Disposing a game closes OpenAL but leaves MonoGame's sound system marked as ready;
            // marking it not initialised lets the next game open it again.
            FieldInfo state = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
        }
    }
}

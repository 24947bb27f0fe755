using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Zombominous;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zombominous.Tests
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
            ResetStatics();
            Guide.IsTrialMode = trial;
            Game = new StarterGame();
            VirtualGamePad.Attach();
            Frames(3);
        }

        // The game keeps its state in static fields, as one game a process expects. Each field's
        // first value is kept before any game runs, and every game starts from it again: a copy
        // of an array, a new empty object (lists, timers), or the value. (Invoking a type
        // initializer again does nothing.)
        static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();

        static GameRun()
        {
            foreach (Type type in new[] { typeof(SceneEnv), typeof(Engine), typeof(Camera), typeof(Zombie), typeof(Civilian) })
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                        initialStatics[field] = field.GetValue(null);
                }
            }
        }

        static void ResetStatics()
        {
            foreach (KeyValuePair<FieldInfo, object> entry in initialStatics)
            {
                object value = entry.Value;
                if (value is Array array)
                    value = array.Clone();
                else if (value != null && !(value is string) && !value.GetType().IsValueType)
                    value = Activator.CreateInstance(value.GetType());
                entry.Key.SetValue(null, value);
            }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        // Runs frames until the condition holds, at most max of them.
        public void FramesUntil(Func<bool> done, int max)
        {
            for (int i = 0; i < max && !done(); i++)
                Game.RunOneFrame();
        }

        // Updates the game has run: at a fixed 60 a second, a frame runs more than one when the
        // last took long.
        public long Updates
        {
            get { return Engine.globalUpdateTime.TotalGameTime.Ticks / Game.TargetElapsedTime.Ticks; }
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

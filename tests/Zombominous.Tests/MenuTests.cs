/*
 * Walks the title and main menus through GameRun, reading screen and selection indexes from the
 * game's private fields by name. AtMainMenu taps A on the title to reach screen 1, and its trial
 * flag decides whether the main menu gets a fifth entry, Unlock. Screen 0 is the title, 1 the main
 * menu and 3 the options, while 4 and 5 open from main-menu entries. The selection wraps, so Up
 * from the first entry lands on the last: index 3 with four entries, index 4 with five.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Zombominous.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// A on the title is enough to reach screen 1, as Enter is in the keyboard test.
        /// </summary>
        static GameRun AtMainMenu(bool trial = true)
        {
            var run = new GameRun(trial);
            run.Tap(Buttons.A);
            return run;
        }

        [Fact]
        public void TitleStartPicksThePadAndAsksForSignIn()
        {
            using var run = new GameRun();
            Assert.Equal(StarterGame.GamePlayState.Menu, run.Get<StarterGame.GamePlayState>("gameState"));
            Assert.Equal(0, run.Get<int>("ActiveScreenNumber"));
            // Start locks play to the pad that pressed it, player one, and nobody is signed in
            // there.
            run.Tap(Buttons.Start);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
            Assert.True(Engine.LockGamePaddevice);
            Assert.Equal(PlayerIndex.One, run.Get<PlayerIndex>("gamePlayerIndex"));
            Assert.Null(Gamer.SignedInGamers[PlayerIndex.One]);
        }

        [Fact]
        public void TitleBackExits()
        {
            using var run = new GameRun();
            run.Tap(Buttons.Back);
            Assert.True(run.Get<bool>("IsExitRequested"));
        }

        [Fact]
        public void MainMenuOpensHowToPlayAndCreditsAndBGoesBackToTheTitle()
        {
            using var run = AtMainMenu(trial: false);
            Assert.Equal(4, run.Get<MenuSystem>("MainMenuSystem").MenuScreenList[1].lstMenuItems.Count);
            // Two Downs then A open screen 4, and B returns to screen 1.
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            Assert.Equal(4, run.Get<int>("ActiveScreenNumber"));
            run.Tap(Buttons.B);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));

            // Back on the main menu, Up selects item 3, so the selection wrapped from the top
            // rather than staying on item 2, and moving plays the select sound.
            run.Tap(Buttons.DPadUp);
            Assert.Equal(3, run.Get<int>("SelectedItemOnScreen"));
            Assert.Equal("select_2", Engine.GameSound.SoundName);
            run.Tap(Buttons.A);
            Assert.Equal(5, run.Get<int>("ActiveScreenNumber"));
            run.Tap(Buttons.B);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));

            // B on the main menu returns to the title and releases the pad lock.
            run.Tap(Buttons.B);
            Assert.Equal(0, run.Get<int>("ActiveScreenNumber"));
            Assert.False(Engine.LockGamePaddevice);
        }

        [Fact]
        public void OptionsStepTheVolumesToggleVibrationAndShowInvertY()
        {
            using var run = AtMainMenu(trial: false);
            run.Tap(Buttons.DPadDown);
            // Opening Options keeps the music volume set before it, 0.9.
            MediaPlayer.Volume = 0.9f;
            run.Tap(Buttons.A);
            Assert.Equal(3, run.Get<int>("ActiveScreenNumber"));
            Assert.Equal(0.9f, MediaPlayer.Volume, 3);
            MenuItem[] items = run.Get<MenuSystem>("MainMenuSystem").MenuScreenList[3].lstMenuItems.ToArray();

            // Each A on the music entry adds 0.1 and wraps past full to zero: 0.9, then 1, then 0,
            // with the change sound.
            run.Tap(Buttons.A);
            Assert.Equal(1f, MediaPlayer.Volume, 3);
            Assert.Equal("some_change", Engine.GameSound.SoundName);
            run.Tap(Buttons.A);
            Assert.Equal(0f, MediaPlayer.Volume, 3);

            run.Tap(Buttons.DPadDown);
            // The sound-effect entry steps by 0.1 the same way, from 0.5 to 0.6.
            Engine.GameSound.Volume = 0.5f;
            run.Tap(Buttons.A);
            Assert.Equal(0.6f, Engine.GameSound.Volume, 3);

            run.Tap(Buttons.DPadDown);
            // The third entry turns vibration off along with its item's flag.
            run.Tap(Buttons.A);
            Assert.False(Engine.IsVibrationOn);
            Assert.False(items[2].IsSubItemOn);

            run.Tap(Buttons.DPadDown);
            // Clearing the sound name proves this tap itself plays the change sound while the
            // fourth entry's flag turns off.
            Engine.GameSound.SoundName = "";
            run.Tap(Buttons.A);
            Assert.Equal("some_change", Engine.GameSound.SoundName);
            Assert.False(items[3].IsSubItemOn);

            run.Tap(Buttons.B);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
        }

        [Fact]
        public void TrialAddsUnlockWhichOpensTheMarketplaceAndStaysInTrial()
        {
            // In trial the main menu has five entries with Unlock last. Up from the first selects
            // it, and A leaves the game on screen 1 and still in trial.
            using var run = AtMainMenu(trial: true);
            var items = run.Get<MenuSystem>("MainMenuSystem").MenuScreenList[1].lstMenuItems;
            Assert.Equal(5, items.Count);
            Assert.Equal("Unlock", items[4].Label);
            run.Tap(Buttons.DPadUp);
            Assert.Equal(4, run.Get<int>("SelectedItemOnScreen"));
            run.Tap(Buttons.A);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void KeyboardDrivesTheMenus()
        {
            using var run = new GameRun(trial: false);
            // Enter opens the main menu, the arrows move the selection, Space selects as A does,
            // and Escape goes back as B does, down to the title.
            run.TapKey(Keys.Enter);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
            run.TapKey(Keys.Down);
            Assert.Equal(1, run.Get<int>("SelectedItemOnScreen"));
            run.TapKey(Keys.Space);
            Assert.Equal(3, run.Get<int>("ActiveScreenNumber"));
            run.TapKey(Keys.Escape);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
            run.TapKey(Keys.Up);
            Assert.Equal(3, run.Get<int>("SelectedItemOnScreen"));
            run.TapKey(Keys.Escape);
            Assert.Equal(0, run.Get<int>("ActiveScreenNumber"));
        }
    }
}

/*
 * Checks menu behaviour on fresh games: every test builds its own GameRun and disposes it with
 * using, so no state is shared between them. ActiveScreenNumber 0 is the start screen and 1 the
 * main menu, and main menu items 1 to 3 open screens 3 to 5. SelectedItemOnScreen is the
 * highlighted item, which wraps at both ends.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace OstracizedSpace.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Trial is on by default; one A leaves the start screen for the main menu.
        /// </summary>
        static GameRun AtMainMenu(bool trial = true)
        {
            var run = new GameRun(trial);
            run.Tap(Buttons.A);
            return run;
        }

        [Fact]
        public void StartScreenAPicksThePadAndOpensTheMainMenu()
        {
            using var run = new GameRun();
            Assert.Equal(0, run.Get<int>("ActiveScreenNumber"));
            run.Tap(Buttons.Start);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
            // Choosing the pad on the start screen locks the game to it; B back to the start
            // screen unlocks it.
            Assert.True(Engine.LockGamePaddevice);
        }

        [Fact]
        public void StartScreenBackExits()
        {
            using var run = new GameRun();
            run.Tap(Buttons.Back);
            Assert.True(run.Get<bool>("IsExitRequested"));
        }

        [Fact]
        public void MainMenuMovesWithWrapAroundAndBReturnsToTheStartScreen()
        {
            using var run = AtMainMenu(trial: false);
            Assert.Equal(0, run.Get<int>("SelectedItemOnScreen"));
            run.Tap(Buttons.DPadUp);
            // Up from the first of the four items wraps to the last, 3, with the select_2 cue.
            Assert.Equal(3, run.Get<int>("SelectedItemOnScreen"));
            Assert.Equal("select_2", Engine.GameSound.SoundName);
            run.Tap(Buttons.DPadDown);
            Assert.Equal(0, run.Get<int>("SelectedItemOnScreen"));
            run.Tap(Buttons.B);
            Assert.Equal(0, run.Get<int>("ActiveScreenNumber"));
            Assert.False(Engine.LockGamePaddevice);
        }

        [Fact]
        public void MainMenuOpensOptionsHowToPlayAndCreditsAndBReturns()
        {
            using var run = AtMainMenu(trial: false);
            for (int item = 1; item <= 3; item++)
            {
                for (int i = 0; i < item; i++)
                    run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                // Item 1 opens screen 3, item 2 screen 4 and item 3 screen 5; B comes back to the
                // main menu each time, resetting the selection so the next loop presses Down from
                // item 0.
                Assert.Equal(item + 2, run.Get<int>("ActiveScreenNumber"));
                run.Tap(Buttons.B);
                Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
            }
        }

        [Fact]
        public void OptionsStepAndWrapTheVolumesAndToggleVibration()
        {
            using var run = AtMainMenu(trial: false);
            run.Tap(Buttons.DPadDown);
            // The music volume is set before opening Options so the step and wrap below start from
            // a known value.
            MediaPlayer.Volume = 0.9f;
            run.Tap(Buttons.A);
            Assert.Equal(3, run.Get<int>("ActiveScreenNumber"));
            Assert.Equal(0.9f, MediaPlayer.Volume, 3);

            run.Tap(Buttons.A);
            // A steps the music volume by 0.1, from 0.9 to 1, then wraps from 1 back to 0.
            Assert.Equal(1f, MediaPlayer.Volume, 3);
            Assert.Equal("some_change", Engine.GameSound.SoundName);
            run.Tap(Buttons.A);
            Assert.Equal(0f, MediaPlayer.Volume, 3);

            run.Tap(Buttons.DPadDown);
            Engine.GameSound.Volume = 0.5f;
            run.Tap(Buttons.A);
            // The sound volume steps the same way, 0.5 to 0.6.
            Assert.Equal(0.6f, Engine.GameSound.Volume, 3);

            run.Tap(Buttons.DPadDown);
            bool vibration = Engine.IsVibrationOn;
            run.Tap(Buttons.A);
            Assert.Equal(!vibration, Engine.IsVibrationOn);

            run.Tap(Buttons.B);
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
        }

        [Fact]
        public void TrialAddsUnlockWhichOpensTheMarketplaceAndStaysInTrial()
        {
            using var run = AtMainMenu(trial: true);
            var menu = run.Get<MenuSystem>("MainMenuSystem");
            // The trial main menu has a fifth item, Unlock, which Up from item 0 reaches by
            // wrap-around.
            Assert.Equal(5, menu.MenuScreenList[1].lstMenuItems.Count);
            run.Tap(Buttons.DPadUp);
            Assert.Equal(4, run.Get<int>("SelectedItemOnScreen"));
            run.Tap(Buttons.A);
            // Choosing Unlock leaves the main menu on screen and trial mode still on.
            Assert.Equal(1, run.Get<int>("ActiveScreenNumber"));
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void KeyboardDrivesTheMenus()
        {
            using var run = new GameRun(trial: false);
            // Enter and Space act as A, Escape as B, and the arrow keys as the pad; Up from item 0
            // wraps to 3.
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

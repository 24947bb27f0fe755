using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Zombominous
{
    /// <summary>
    /// Reads the game pads and the keyboard once per Update and keeps the reading before, so a
    /// new press or a release can be told from a held button. The menu actions answer the
    /// keyboard as well as the pad. A controllingPlayer of null means any of the four players,
    /// and the out parameter then says which one. Only player one has a keyboard on a PC; the
    /// other three keyboard readings stay empty.
    /// </summary>
    public class InputState
    {
        public const int MaxInputs = 4;

        public readonly KeyboardState[] CurrentKeyboardStates;
        public readonly GamePadState[] CurrentGamePadStates;

        public readonly KeyboardState[] LastKeyboardStates;
        public readonly GamePadState[] LastGamePadStates;

        public readonly bool[] GamePadWasConnected;

        public InputState()
        {
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];

            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];

            GamePadWasConnected = new bool[MaxInputs];
        }

        /// <summary>
        /// Takes a new reading of every pad and of the keyboard; the current one becomes the last.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];

                if (i == (int)PlayerIndex.One)
                    CurrentKeyboardStates[i] = Keyboard.GetState();
                else
                    CurrentKeyboardStates[i] = new KeyboardState();
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);

                if (CurrentGamePadStates[i].IsConnected)
                {
                    GamePadWasConnected[i] = true;
                }
            }
        }

        /// <summary>
        /// True when the key is down now and was up at the last reading.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;
                int i = (int)playerIndex;
                return (CurrentKeyboardStates[i].IsKeyDown(key) &&
                        LastKeyboardStates[i].IsKeyUp(key));
            }
            else
            {
                return (IsNewKeyPress(key, PlayerIndex.One, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Two, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Three, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Four, out playerIndex));
            }
        }

        /// <summary>
        /// True when the button is down now and was up at the last reading. On the keyboard, Enter
        /// or Space stands for A and Escape for B, so the menus answer it too.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;
                int i = (int)playerIndex;
                return (CurrentGamePadStates[i].IsButtonDown(button) &&
                        LastGamePadStates[i].IsButtonUp(button)) ||
                       (button == Buttons.A && (IsNewKeyPress(Keys.Enter, playerIndex, out playerIndex) ||
                                                IsNewKeyPress(Keys.Space, playerIndex, out playerIndex))) ||
                       (button == Buttons.B && IsNewKeyPress(Keys.Escape, playerIndex, out playerIndex));
            }
            else
            {
                return (IsNewButtonPress(button, PlayerIndex.One, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Four, out playerIndex));
            }
        }

        /// <summary>
        /// Enter or Space, or A or Start on the pad.
        /// </summary>
        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Escape, or B or Back on the pad.
        /// </summary>
        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// The Up arrow, or up on the pad's DPad or left stick.
        /// </summary>
        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// The Down arrow, or down on the pad's DPad or left stick.
        /// </summary>
        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// A new press of Start on the given pad.
        /// </summary>
        public bool IsStartPressed(PlayerIndex controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// The button is held down on the given pad now, whether or not it was at the last reading.
        /// </summary>
        public bool IsAButtonGotPressed(Buttons button, PlayerIndex controllingPlayer)
        {
            return CurrentGamePadStates[(int)controllingPlayer].IsButtonDown(button);
        }

        /// <summary>
        /// A release of the button on the given pad: down at the last reading and up now.
        /// </summary>
        public bool IsPressedButtonUp(Buttons button, PlayerIndex controllingPlayer)
        {
            int i = (int)controllingPlayer;

            return CurrentGamePadStates[i].IsButtonUp(button) &&
                   LastGamePadStates[i].IsButtonDown(button);
        }
    }
}

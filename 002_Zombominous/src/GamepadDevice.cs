using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Zombominous
{
    /// <summary>
    /// One player's game pad. It reads the pad when it is made and on each Update, and keeps the
    /// reading before that, so a release can be told from a button that is simply up.
    /// </summary>
    public class GamepadDevice
    {
        public PlayerIndex PlayerIndex;
        //The reading of this frame and of the frame before
        public GamePadState State;
        public GamePadState LastState;
        //Motor strengths, 0..1, last sent to the pad. Setting one sends both.
        float mLeftMotor;
        float mRightMotor;

        public float leftMotor
        {
            get { return mLeftMotor; }
            set { mLeftMotor = Strength(value); GamePad.SetVibration(PlayerIndex, mLeftMotor, mRightMotor); }
        }

        public float rightMotor
        {
            get { return mRightMotor; }
            set { mRightMotor = Strength(value); GamePad.SetVibration(PlayerIndex, mLeftMotor, mRightMotor); }
        }

        // The Options "Vibration" setting: while it is off, the pad gets no rumble.
        static float Strength(float motorValue)
        {
            return Engine.IsVibrationOn ? MathHelper.Clamp(motorValue, 0f, 1f) : 0f;
        }

        public GamepadDevice(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
            State = GamePad.GetState(playerIndex);
            LastState = State;
        }

        /// <summary>
        /// Takes a new reading; the current one becomes the last.
        /// </summary>
        public void Update()
        {
            LastState = State;
            State = GamePad.GetState(PlayerIndex);
        }

        /// <summary>
        /// Read from the pad now, so a pad plugged back in counts at once.
        /// </summary>
        public bool IsConnected
        {
            get { return GamePad.GetState(PlayerIndex).IsConnected; }
        }

        /// <summary>
        /// The left stick, X to the right and Y up, each in -1..1; zero inside the dead zone.
        /// </summary>
        public Vector2 LeftStickPosition
        {
            get { return State.ThumbSticks.Left; }
        }

        /// <summary>
        /// The right stick, X to the right and Y up, each in -1..1; zero inside the dead zone.
        /// </summary>
        public Vector2 RightStickPosition
        {
            get { return State.ThumbSticks.Right; }
        }

        public bool IsButtonDown(Buttons button)
        {
            return State.IsButtonDown(button);
        }

        /// <summary>
        /// True when the button was down at the last reading and is up now.
        /// </summary>
        public bool WasButtonReleased(Buttons button)
        {
            return LastState.IsButtonDown(button) && State.IsButtonUp(button);
        }

        public void SetVibration(PlayerIndex playerIndex, float leftMotorValue, float rightMotorValue)
        {
            PlayerIndex = playerIndex;
            leftMotor = leftMotorValue;
            rightMotor = rightMotorValue;
        }
    }
}

/*
 * Holds static game-wide state that any class can read or write without a reference to its owner:
 * the current frame's timing, the controller, player pose and camera offsets, and shared sound and
 * rumble outputs. Nothing here initializes globalUpdateTime or GameSound, so they must be assigned
 * before code such as FrameRateCounter.Update or Civilian reads them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace OstracizedSpace
{
    /// <summary>
    /// Container class used to store globally needed information that these classes will need.
    /// </summary>
    public class Engine
    {
        public static GameTime globalUpdateTime;
        public static GamePadState gamePadState;
        public static GamepadDevice gamePadDevice;

        public static bool InvertY = false;
        public static string PlayerName;

        public static bool IsVibrationOn = true;
        public static bool LockGamePaddevice = false;

        public static Vector3 storedPlayerRotation = new Vector3();
        public static Vector3 aimRotation = new Vector3();
        public static Vector3 playerRotation = new Vector3();
        public static Vector3 playerPosition = new Vector3();

        //Third Person camera offsets
        public static Vector3 thirdPersonReference = new Vector3(0, 40, -110);
        public static Vector3 thirdPersonReference1 = new Vector3(0, 60, -50);

        public static Vector3 avatarHeadOffset = new Vector3(0f, 2.5f, 0f);

        public static bool fpsCamOn;

        /// <summary>
        /// Callers set SoundName and then call PlaySound, so the last name written before the call
        /// is the one played.
        /// </summary>
        public static Sound GameSound;
        /// <summary>
        /// Civilian sets both motors to 0.15 when a bomb hits the princess.
        /// </summary>
        public static float LeftMotorVal;
        public static float RightMotorVal;
    }
}

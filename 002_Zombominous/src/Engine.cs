namespace Zombominous
{
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using SynapseGaming.LightingSystem.Core;
    using SynapseGaming.LightingSystem.Rendering;
    using SynapseGaming.LightingSystem.Lights;
    using Microsoft.Xna.Framework.Audio;

    using XNAnimation.Controllers;//For the skeletal animation library
    using XNAnimation;

    /// <summary>
    /// Holds only static state shared across the game; instances carry no data.
    /// </summary>
    public class Engine
    {
        public Engine()
        {
        }
        /// <summary>
        /// Expected to be set once per frame before other objects read it.
        /// </summary>
        public static GameTime globalUpdateTime;
        //The Gamepad state
        public static GamePadState gamePadState;
        //The controller define
        public static GamepadDevice gamePadDevice;
        
        //The location offset of the third party camera.
        public static Vector3 thirdPersonReference = new Vector3(0, 6, -10);

        //The head location of the Avatar
        public static Vector3 avatarHeadOffset = new Vector3(0f, 2.5f, 0f);

        //The rotation of the Avartar
        public static Vector3 storedPlayerRotation,aimRotation;
        //The rotation and position of the player
        public static Vector3 playerRotation, playerPosition;
        //Invert Y
        public static bool InvertY = false;

        //The name of the Player
        public static string PlayerName;
        //The fpsCam is on
        public static bool fpsCamOn;
        //Lockt he Gamepad device
        public static bool LockGamePaddevice = false;
        //Game sound
        public static Sound GameSound;

        //The flag to turn off and on the Gamepad
        public static bool IsVibrationOn = true;
        //Left and right motor vilbration
        public static float LeftMotorVal;
        public static float RightMotorVal;
    }
}

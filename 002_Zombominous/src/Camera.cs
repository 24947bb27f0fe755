using Microsoft.Xna.Framework;

namespace Zombominous
{
    /// <summary>
    /// The one camera of the game. StarterGame writes view and projection each frame, and
    /// everything that draws or places effects reads them from here.
    /// </summary>
    public static class Camera
    {
        //Where the eye is and where it looks
        public static Vector3 viewPosition;
        public static Vector3 viewRotation;
        public static Vector3 viewLookAt;
        //Offset of the look point for the follow camera
        public static Vector3 CamLookOffset;

        //The matrices handed to the renderer
        public static Matrix view = Matrix.Identity;
        public static Matrix projection = Matrix.Identity;
    }
}

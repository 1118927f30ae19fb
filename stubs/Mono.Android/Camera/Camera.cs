// Stand-in for the phone's camera itself: what is in front of the lens (faces, as the sensor's face detection finds them) and the photo its still capture takes.
using System.Collections.Generic;
using Android.Graphics;

namespace StandIn
{
    public static class Camera
    {
        internal const string Id = "0";

        /// <summary>The sensor's active area: face bounds are in these coordinates (4000 x 3000).</summary>
        public static Rect ActiveArraySize { get; } = new Rect(0, 0, 4000, 3000);

        /// <summary>The faces in front of the lens now, each with its score (1 to 100); set a new list to change the scene.</summary>
        public static List<(Rect Bounds, int Score)> Faces = new List<(Rect Bounds, int Score)>();

        /// <summary>A JPEG file on disk: the photo that a still capture delivers.</summary>
        public static string PhotoFile;

        /// <summary>Whether an app has the camera open now.</summary>
        public static bool IsOpen => Device != null;

        internal static Android.Hardware.Camera2.CameraDevice Device;
    }
}

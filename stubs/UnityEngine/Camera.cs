/*
 * Stand-in for the engine's camera and screen: an orthographic camera whose aspect comes from the
 * screen size the start sets, turning screen pixels into world units around the camera.
 */
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        // Half the view's height in world units.
        public float orthographicSize = 5;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        public float aspect => (float)Screen.width / Screen.height;

        float unit => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            var at = transform.position;
            return new Vector3(at.x + (point.x - Screen.width / 2f) * unit, at.y + (point.y - Screen.height / 2f) * unit, at.z + point.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var at = transform.position;
            return new Vector3((point.x - at.x) / unit + Screen.width / 2f, (point.y - at.y) / unit + Screen.height / 2f, point.z - at.z);
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static ScreenOrientation orientation;
    }

    public enum ScreenOrientation
    {
        Portrait,
        LandscapeLeft,
    }
}

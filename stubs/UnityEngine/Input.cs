/*
 * Stand-in for the engine's input: the phone's touches, the mouse and the back key, which the start
 * sets before each frame.
 */
namespace UnityEngine
{
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        // Whether the left mouse button is held this frame.
        public static bool mouseHeld;
        // The key pressed this frame.
        public static KeyCode keyPressed;
        static bool mouseWasHeld;

        public static int touchCount => touches.Length;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseWasHeld;

        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseWasHeld;

        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyPressed;

        internal static void EndFrame() => mouseWasHeld = mouseHeld;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public enum KeyCode
    {
        None,
        Escape,
    }
}

/*
 * Stand-in for the engine's sound, rendering and text components. Nothing is drawn or heard: an
 * AudioSource prints the clip it plays or stops, so sound and music on and off can be seen; art and
 * sounds are named placeholders.
 */
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip?.name + (pitch == 1 ? "" : " at pitch " + pitch.ToString("0.###")));
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.WriteLine("sound stopped: " + clip?.name);
            }
            isPlaying = false;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        Material ownMaterial;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        public Material material => ownMaterial ??= new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TrailRenderer : Renderer
    {
        public float time;
        public float startWidth;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

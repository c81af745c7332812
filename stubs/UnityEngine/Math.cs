/*
 * Stand-in for the engine's math types (Vector2, Vector3, Quaternion, Color, Mathf, Random) and
 * Time, with the members the scripts in src/ call.
 */
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        // t is clamped to [0, 1].
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// All four parts are zero in this stub, unlike Unity, whose identity has w equal to 1.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        // 1 for zero and above, -1 below.
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // max is exclusive.
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second in this stub; Unity gives the time the last frame really
        /// took.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }
}

// Stand-in for the Unity engine, which these machines lack: math, input, time, physics, audio, UI and navigation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

        public void Set(float newX, float newY, float newZ) => this = new Vector3(newX, newY, newZ);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float y, w;

        public static Quaternion identity => new Quaternion { w = 1 };

        // Turns about the up axis only, which is all that a look along the floor needs.
        public static Quaternion LookRotation(Vector3 forward)
        {
            float half = MathF.Atan2(forward.x, forward.z) / 2;
            return new Quaternion { y = MathF.Sin(half), w = MathF.Cos(half) };
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// Never reaches 1, unlike Unity's, which includes both 0 and 1.
        /// </summary>
        public static float value => (float)random.NextDouble();
    }

    public static class Time
    {
        /// <summary>
        /// Fixed, unlike Unity's frame time; every frame adds it to time, so 50 frames make one
        /// second.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public enum KeyCode
    {
        Space, O, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// Any axis name other than Horizontal reads the vertical keys; Unity throws for an axis it
        /// does not define.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
            ? Held(KeyCode.D, KeyCode.RightArrow) - Held(KeyCode.A, KeyCode.LeftArrow)
            : Held(KeyCode.W, KeyCode.UpArrow) - Held(KeyCode.S, KeyCode.DownArrow);

        static int Held(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Moves at once, rather than during the next physics step as Unity's does.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;

        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
    }

    public class Animator : Component
    {
        public string state;

        public void Play(string stateName) => state = stateName;
    }

    public class Camera : Component
    {
        /// <summary>
        /// The first camera found, whatever its tag; Unity looks for one tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class ParticleSystem : Component
    {
    }

    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        // Boxes of size times scale, centred on their objects.
        internal bool Touches(Collider other)
        {
            Vector3 gap = transform.position - other.transform.position, mine = transform.localScale, theirs = other.transform.localScale;
            return Math.Abs(gap.x) * 2 < size.x * mine.x + other.size.x * theirs.x
                && Math.Abs(gap.y) * 2 < size.y * mine.y + other.size.y * theirs.y
                && Math.Abs(gap.z) * 2 < size.z * mine.z + other.size.z * theirs.z;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // There is no speaker: every clip played is recorded.
    public class AudioSource : Component
    {
        public static List<AudioClip> played = new();
        public AudioClip clip;
        public bool loop;
        float end;

        public bool isPlaying => Time.time < end || loop && end > 0;

        public void Play()
        {
            end = Time.time + clip.length;
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    // Kept as key=value lines in a small text file, so that they outlive a run.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only sets a flag, which the host's loop checks; Unity closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        // Walks straight toward the destination: there is no mesh to path around.
        internal void Step()
        {
            if (destination is Vector3 target)
            {
                Vector3 way = target - transform.position;
                float step = speed * Time.deltaTime;
                transform.position = way.magnitude <= step ? target : transform.position + way.normalized * step;
            }
        }
    }
}

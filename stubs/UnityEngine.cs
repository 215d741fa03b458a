// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members the game's
// scripts call, as plain objects with no physics and no rendering. PlayerLoop.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only a null reference tests false here; Unity also treats a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.ActiveComponents().OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.Objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        /// <summary>
        /// Reports only the object's own flag; Unity's activeInHierarchy also goes false when a
        /// parent is inactive.
        /// </summary>
        public bool activeInHierarchy { get { return active; } }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            return PlayerLoop.Objects.FirstOrDefault(o => o.active && o.name == name);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            // A missing required receiver throws here, where Unity logs an error instead.
            if (!PlayerLoop.Send(gameObject, methodName) && options == SendMessageOptions.RequireReceiver)
                throw new MissingMethodException(name, methodName);
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { PlayerLoop.Run(routine); }
    }

    public class Transform : Component
    {
        public Quaternion localRotation { get; set; }

        public void Rotate(Vector3 eulers) { localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers); }
    }

    public class Camera : Component { }
    public class Collider : Component { }
    public class Collision { }
    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Component
    {
        internal readonly List<AudioClip> Played = new List<AudioClip>();

        /// <summary>
        /// Only records the clip: no sound plays and volumeScale is ignored, unlike Unity, which
        /// plays it scaled.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { Played.Add(clip); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AnimationState
    {
        public float time, length, speed = 1;
    }

    public class Animation : Component
    {
        internal readonly Dictionary<string, AnimationState> Clips = new Dictionary<string, AnimationState>();
        internal string Playing;

        public AnimationState this[string name] { get { return Clips[name]; } }

        public void Play(string animation) { Playing = animation; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
    }

    // Keeps Euler angles, each reported in 0..360 as the engine does.
    public struct Quaternion
    {
        private Vector3 euler;

        public Vector3 eulerAngles { get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); } }

        public static Quaternion Euler(Vector3 euler) { return new Quaternion { euler = euler }; }
        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }

        private static float Wrap(float angle) { return (angle % 360 + 360) % 360; }
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws when min exceeds max, where Unity's Mathf.Clamp returns a value.
        /// </summary>
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at the 0.02 s frame length, where Unity's deltaTime is the measured time of the
        /// last frame.
        /// </summary>
        public static float deltaTime { get { return PlayerLoop.FrameLength; } }
    }

    public enum KeyCode { Return, Escape, KeypadEnter }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            float value;
            // Returns the last value set, with no smoothing; Unity eases keyboard axes toward
            // their target.
            PlayerLoop.Axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetKeyDown(KeyCode key) { return PlayerLoop.KeysDown.Contains(key); }
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    public static class Application
    {
        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) { PlayerLoop.PendingScene = name; }
        public static void Quit() { PlayerLoop.Quit = true; }
    }

    // Kept in a file in the working directory, read back at each start.
    public static class PlayerPrefs
    {
        private const string Path = "PlayerPrefs.txt";
        internal static readonly SortedDictionary<string, string> Values = new SortedDictionary<string, string>();

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            int number;
            return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value)); }

        internal static void Load()
        {
            Values.Clear();
            if (!File.Exists(Path)) return;
            foreach (var line in File.ReadAllLines(Path))
            {
                int i = line.IndexOf('=');
                Values[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }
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
        public Sprite sprite;
    }
}

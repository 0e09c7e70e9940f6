// Stand-in for the Unity engine (UnityEngine): math types, the built-in components and the static services
// (time, input, screen, application, player prefs, render settings, physics). Only what is called.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0f) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        /// <summary>
        /// Unity returns zero for any magnitude below a small threshold, while this stub divides by
        /// any magnitude above zero.
        /// </summary>
        public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : zero; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
    }

    /// <summary>Kept as Euler angles; turns a vector around z, then x, then y, as Unity does.</summary>
    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
        public Vector3 eulerAngles { get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); } }
        static float Wrap(float a) { return (a % 360 + 360) % 360; }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double rx = q.euler.x * Math.PI / 180, ry = q.euler.y * Math.PI / 180, rz = q.euler.z * Math.PI / 180;
            double x = v.x * Math.Cos(rz) - v.y * Math.Sin(rz), y = v.x * Math.Sin(rz) + v.y * Math.Cos(rz), z = v.z;
            double y2 = y * Math.Cos(rx) - z * Math.Sin(rx), z2 = y * Math.Sin(rx) + z * Math.Cos(rx);
            return new Vector3((float)(x * Math.Cos(ry) + z2 * Math.Sin(ry)), (float)y2, (float)(-x * Math.Sin(ry) + z2 * Math.Cos(ry)));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// NextDouble is always below 1, so max itself is never returned, whereas Unity's float
        /// Range can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        /// <summary>The maximum is exclusive.</summary>
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
    }

    /// <summary>deltaTime and every wait are scaled by timeScale.</summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape, J, L }

    /// <summary>A key the host pressed, or a button it held, this frame.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
        public static bool GetButton(string buttonName) { return Host.buttons.Contains(buttonName); }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool fullScreen;
        public static ScreenOrientation orientation;
        public static bool lockCursor;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }

    public static class Application
    {
        /// <summary>The scene loads at the end of the frame; the last one asked for wins.</summary>
        public static void LoadLevel(string name) { Host.next = name; }
        /// <summary>
        /// Only logs the address, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Host.Log("OpenURL " + url); }
    }

    /// <summary>Kept in memory; the example may keep them in a file of key=value lines between runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static int GetInt(string key) { return values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); Save(); }

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>Reads the prefs from a file of key=value lines, and writes them back there on every change.</summary>
        public static void Open(string path)
        {
            file = path;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
                if (line.Contains('=')) values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Particle" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    public static class Physics
    {
        /// <summary>The enabled colliders on active objects whose position lies within the radius.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Only the transform's position is tested. Unlike Unity, the collider's size and shape
            // play no part, so a large box whose centre lies outside the radius is missed.
            return Host.Colliders().Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
        }
    }

    public enum ForceMode { Force, Impulse }

    // Named assets.
    public class Material : Object { public Material(string name) { this.name = name; } }
    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
    public class AnimationClip : Object { public AnimationClip(string name) { this.name = name; } }

    public class Mesh : Object
    {
        List<int[]> submeshes = new List<int[]> { new int[0] };
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int subMeshCount { get { return submeshes.Count; } }
        public int[] triangles { get { return submeshes.SelectMany(t => t).ToArray(); } set { submeshes = new List<int[]> { value }; } }
        public int[] GetTriangles(int submesh) { return submeshes[submesh]; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual Vector3 extent { get { return Vector3.one; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 extent { get { return size; } }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Velocity changes at once, with Force scaled by this frame's deltaTime, rather than
            // at Unity's next physics step with its fixed time step.
            velocity = velocity + force * ((mode == ForceMode.Impulse ? 1f : Time.deltaTime) / mass);
        }

        /// <summary>Pushes away from the centre, less the farther it is, nothing past the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            // The whole falloff amount is added to velocity at once, like an impulse, whereas
            // Unity's default mode for this call is Force.
            if (away.magnitude <= explosionRadius) velocity = velocity + away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius) / mass);
        }
    }

    public class MeshFilter : Component { public Mesh mesh; }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
        /// <summary>
        /// Returns the shared first material, whereas Unity's renderer.material makes a copy for
        /// this renderer.
        /// </summary>
        public Material material { get { return materials.FirstOrDefault(); } set { materials = new[] { value }; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
    public class Light : Behaviour { public float intensity = 1f; }
    public class Canvas : Behaviour { }
    public class ParticleSystem : Component { public float startSize = 1f; }

    /// <summary>Layer names are given by whoever builds the animator.</summary>
    public class Animator : Behaviour
    {
        public string[] layers = new string[0];
        public string state;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public void Play(string stateName) { state = stateName; }
        public void SetBool(string parameter, bool value) { bools[parameter] = value; }
        public bool GetBool(string parameter) { return bools.TryGetValue(parameter, out bool v) && v; }
        public int GetLayerIndex(string layerName) { return Array.IndexOf(layers, layerName); }
        public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
        public float GetLayerWeight(int layerIndex) { return weights.TryGetValue(layerIndex, out float w) ? w : 0f; }
    }

    public class Animation : Behaviour
    {
        string playing;
        /// <summary>
        /// Always returns true, even for a name with no clip, where Unity returns false.
        /// </summary>
        public bool Play(string animationName) { playing = animationName; return true; }
        public bool IsPlaying(string animationName) { return playing == animationName; }
    }

    /// <summary>Keeps what it played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
        /// <summary>
        /// The volume scale is ignored and nothing sounds; the clip is only recorded.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float fill = 1f;
        /// <summary>
        /// This is a separate object, not the game object's transform as in Unity.
        /// </summary>
        public readonly RectTransform rectTransform = new RectTransform();
        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class RectTransform { public Vector2 sizeDelta; }
    public class Text : MonoBehaviour { public string text = ""; }
    public class Button : MonoBehaviour { }
}

// Namespaces the scripts only name in their using lines.
namespace UnityEngine.SceneManagement { public class SceneManager { } }
namespace UnityEngine.Events { public class UnityEvent { } }
namespace UnityEngine.Video { public class VideoPlayer { } }
namespace UnityEngine.Advertisements { public class Advertisement { } }
namespace UnityEngine.SocialPlatforms { public class Local { } }
namespace UnityEngine.EventSystems { public class EventSystem { } }

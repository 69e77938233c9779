// Stand-in for the Unity engine's platform, time, logging, resource, rendering and device classes.
// Time moves only with the frames the host runs; rendering, movie, Android and shader calls keep plain state
// and draw nothing; the player is a desktop (Linux) player whose persistent data folder the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt) { frameCount++; deltaTime = dt; time += dt; }
        internal static void ResetTime() { time = deltaTime = 0f; }
    }

    public static partial class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        /// <summary>
        /// The context object is dropped and only the message is logged, whereas Unity also links
        /// the entry to that object in the editor console.
        /// </summary>
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static partial class Application
    {
        /// <summary>
        /// This always reports LinuxPlayer, whatever the host runs on, whereas Unity reports the
        /// platform the player is actually running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// This is always true, whereas Unity returns false in the editor when play mode is not
        /// running.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        /// <summary>A writable folder of the player's; the host sets it.</summary>
        public static string persistentDataPath = System.IO.Path.GetTempPath();
    }

    public static partial class Screen
    {
        /// <summary>
        /// These are plain writable fields that start at 1136 by 640 and keep whatever a test sets,
        /// whereas Unity's Screen.width and Screen.height are read-only and give the real window
        /// size.
        /// </summary>
        public static int width = 1136, height = 640;
    }

    public static partial class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
    }

    public static partial class Resources
    {
        /// <summary>The player holds no packed resources: a load finds nothing.</summary>
        public static Object Load(string path) { return null; }
        public static Object LoadAssetAtPath(string path, Type type) { return null; }
        public static void UnloadAsset(Object asset) { }
    }

    public partial class TextAsset : Object
    {
        public string text = "";
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public partial class ScriptableObject : Object { }

    public partial class Shader : Object
    {
        static readonly HashSet<string> s_Keywords = new HashSet<string>();
        /// <summary>
        /// This gives a new shader for any name, whereas Unity returns null when no shader by that
        /// name is found.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static void EnableKeyword(string keyword) { s_Keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { s_Keywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return s_Keywords.Contains(keyword); }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 3000;
        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
        public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; name = source.name; m_Values = new Dictionary<string, object>(source.m_Values); }
        public void SetColor(string n, Color c) { m_Values[n] = c; }
    }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public partial class RenderTexture : Texture
    {
        public int depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    public static partial class Graphics
    {
        /// <summary>
        /// Nothing is copied and the destination is left as it was, whereas Unity renders the
        /// source into the destination through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public partial class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Instanced;
        public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { sharedMaterials = value == null ? new Material[0] : new[] { value }; } }
        public Material[] sharedMaterials { get { return m_Materials; } set { m_Materials = value; m_Instanced = false; } }
        /// <summary>The renderer's own copies of its materials, made on first use as the engine does.</summary>
        public Material[] materials
        {
            get
            {
                if (!m_Instanced) { m_Materials = Array.ConvertAll(m_Materials, m => m == null ? null : new Material(m)); m_Instanced = true; }
                return m_Materials;
            }
            set { sharedMaterials = value; }
        }
        public Material material { get { return materials.Length > 0 ? materials[0] : null; } set { sharedMaterial = value; } }
    }
    public partial class MeshRenderer : Renderer { }

    public partial class Collider : Component
    {
        public bool enabled = true;
    }
    public partial class BoxCollider : Collider
    {
        public Vector3 size, center;
    }

    public partial struct RaycastHit
    {
        public Vector3 point;
    }

    public partial class Camera : Behaviour
    {
        public RenderTexture targetTexture;
    }

    public partial class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public partial class AnimationState { public string name; }

    /// <summary>Keeps which clip plays; nothing is animated.</summary>
    public partial class Animation : Behaviour
    {
        string m_Playing;
        public bool Play(string name) { m_Playing = name; return true; }
        public AnimationState CrossFadeQueued(string name) { m_Playing = name; return new AnimationState { name = name }; }
        public bool IsPlaying(string name) { return m_Playing == name; }
    }

    public sealed partial class AnimationEvent
    {
        public string stringParameter = "", functionName = "";
    }

    /// <summary>Keeps its play state and start colour; no particles are made.</summary>
    public partial class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    // ---- Android, iOS and movie calls: none of these exist on a desktop player ----
    public partial class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { throw new Exception("AndroidJavaObject: no Java VM on this platform"); }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
    }
    public enum FullScreenMovieControlMode { CancelOnInput }
    public enum FullScreenMovieScalingMode { AspectFit }
    public static partial class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode control, FullScreenMovieScalingMode scaling) { return false; }
    }
    public enum iPhoneMovieControlMode { Hidden }
    public enum iPhoneMovieScalingMode { AspectFit }
    public static partial class iPhoneUtils
    {
        public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode control, iPhoneMovieScalingMode scaling) { }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn and no button is ever pressed.</summary>
    public static partial class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed partial class ContextMenu : Attribute { public ContextMenu(string name) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed partial class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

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
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time; } }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt; unscaledTime += dt;
            deltaTime = dt * timeScale; time += deltaTime;
        }
        internal static void ResetTime() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0f; timeScale = 1f; }
    }

    public static partial class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static partial class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        /// <summary>A writable folder of the player's; the host sets it.</summary>
        public static string persistentDataPath = System.IO.Path.GetTempPath();
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static string loadedLevelName = "";
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit() { }
    }

    public static partial class Screen
    {
        public static int width = 1136, height = 640;
        public static int sleepTimeout;
    }

    public static partial class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
        public static bool supportsRenderTextures { get { return true; } }
        public static string deviceUniqueIdentifier { get { return "host"; } }
    }

    public static partial class Resources
    {
        /// <summary>The player holds no packed resources: a load finds nothing.</summary>
        public static Object Load(string path) { return null; }
        public static Object Load(string path, Type type) { return null; }
        public static T Load<T>(string path) where T : Object { return null; }
        public static Object LoadAssetAtPath(string path, Type type) { return null; }
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public partial class AsyncOperation : YieldInstruction { public bool isDone { get { return true; } } }

    public partial class TextAsset : Object
    {
        public string text = "";
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
    }

    public partial class Shader : Object
    {
        static readonly HashSet<string> s_Keywords = new HashSet<string>();
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static void EnableKeyword(string keyword) { s_Keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { s_Keywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return s_Keywords.Contains(keyword); }
        public int maximumLOD;
        public bool isSupported { get { return true; } }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 3000;
        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
        public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; name = source.name; m_Values = new Dictionary<string, object>(source.m_Values); }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetColor(string n, Color c) { m_Values[n] = c; }
        public Color GetColor(string n) { object v; return m_Values.TryGetValue(n, out v) ? (Color)v : Color.white; }
        public void SetFloat(string n, float f) { m_Values[n] = f; }
        public float GetFloat(string n) { object v; return m_Values.TryGetValue(n, out v) ? (float)v : 0f; }
        public void SetVector(string n, Vector4 f) { m_Values[n] = f; }
        public Vector4 GetVector(string n) { object v; return m_Values.TryGetValue(n, out v) ? (Vector4)v : Vector4.zero; }
        public void SetTexture(string n, Texture t) { m_Values[n] = t; }
        public Texture GetTexture(string n) { object v; return m_Values.TryGetValue(n, out v) ? (Texture)v : null; }
        public bool HasProperty(string n) { return true; }
        public void CopyPropertiesFromMaterial(Material m) { foreach (KeyValuePair<string, object> p in m.m_Values) m_Values[p.Key] = p.Value; }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }

    public partial class Texture2D : Texture
    {
        Color[] m_Pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; m_Pixels = new Color[width * height]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public void SetPixel(int x, int y, Color c) { m_Pixels[y * width + x] = c; }
        public Color GetPixel(int x, int y) { return m_Pixels[y * width + x]; }
        public void SetPixels(Color[] c) { m_Pixels = (Color[])c.Clone(); }
        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
    }

    public partial class RenderTexture : Texture
    {
        public int depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public static RenderTexture active;
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static void ReleaseTemporary(RenderTexture t) { }
        public bool Create() { return true; }
        public void Release() { }
    }

    public static partial class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public partial class Renderer : Component
    {
        Material m_Material;
        Material[] m_Materials = new Material[0];
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; m_Materials = value == null ? new Material[0] : new[] { value }; } }
        public Material[] sharedMaterials { get { return m_Materials; } set { m_Materials = value; m_Material = value.Length > 0 ? value[0] : null; } }
        public Material material
        {
            get { if (m_Material != null && !m_Material.name.EndsWith(" (Instance)")) { sharedMaterial = new Material(m_Material); m_Material.name += " (Instance)"; } return m_Material; }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) if (m_Materials[i] != null && !m_Materials[i].name.EndsWith(" (Instance)")) { m_Materials[i] = new Material(m_Materials[i]); m_Materials[i].name += " (Instance)"; } m_Material = m_Materials.Length > 0 ? m_Materials[0] : null; return m_Materials; }
            set { sharedMaterials = value; }
        }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer { }

    public partial class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public partial class BoxCollider : Collider
    {
        public Vector3 size, center;
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public partial class Camera : Behaviour
    {
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public static Camera current;
        public float depth, orthographicSize = 1f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, aspect = 16f / 9f;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor;
        public RenderTexture targetTexture;
        public Rect rect = new Rect(0, 0, 1, 1);
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return p; }
        public void Render() { }
    }

    public partial class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material;
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public partial class AnimationClip : Object { public float length; public WrapMode wrapMode; }

    public partial class AnimationState
    {
        public string name;
        public float time, speed = 1f, length, normalizedTime;
        public bool enabled;
        public WrapMode wrapMode;
        public AnimationClip clip;
    }

    /// <summary>Keeps which clip plays; nothing is animated.</summary>
    public partial class Animation : Behaviour, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        string m_Playing;
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public bool isPlaying { get { return m_Playing != null; } }
        public AnimationState this[string name] { get { AnimationState s; if (!m_States.TryGetValue(name, out s)) m_States[name] = s = new AnimationState { name = name }; return s; } }
        public bool Play() { return Play(clip == null ? "" : clip.name); }
        public bool Play(string name) { m_Playing = name; this[name].enabled = true; return true; }
        public bool Play(string name, PlayMode mode) { return Play(name); }
        public bool Play(PlayMode mode) { return Play(); }
        public void CrossFade(string name) { Play(name); }
        public AnimationState CrossFadeQueued(string name) { Play(name); return this[name]; }
        public void Stop() { m_Playing = null; }
        public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
        public bool IsPlaying(string name) { return m_Playing == name; }
        public void Sample() { }
        public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
        public AnimationClip GetClip(string name) { return this[name].clip; }
        public System.Collections.IEnumerator GetEnumerator() { return m_States.Values.GetEnumerator(); }
    }

    public sealed partial class AnimationEvent
    {
        public string stringParameter = "", functionName = "";
        public float floatParameter, time;
        public int intParameter;
        public Object objectReferenceParameter;
    }

    /// <summary>Keeps its play state and start values; no particles are made.</summary>
    public partial class ParticleSystem : Component
    {
        bool m_Playing;
        public Color startColor = Color.white;
        public float startSpeed, startSize, startLifetime, playbackSpeed = 1f, duration = 5f, time;
        public bool loop = true, playOnAwake = true;
        public bool isPlaying { get { return m_Playing; } }
        public bool isStopped { get { return !m_Playing; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { m_Playing = true; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void Stop(bool withChildren) { Stop(); }
        public void Pause() { m_Playing = false; }
        public void Clear() { }
        public void Simulate(float t) { time += t; }
    }

    [Serializable]
    public partial class Keyframe { public float time, value, inTangent, outTangent; public Keyframe() { } public Keyframe(float time, float value) { this.time = time; this.value = value; } }

    /// <summary>A piecewise-linear curve through its keys.</summary>
    [Serializable]
    public partial class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve() { keys = new Keyframe[0]; }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public float Evaluate(float t)
        {
            if (keys == null || keys.Length == 0) return t;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time) { Keyframe a = keys[i - 1], b = keys[i]; return Mathf.Lerp(a.value, b.value, (t - a.time) / (b.time - a.time)); }
            return keys[keys.Length - 1].value;
        }
    }

    // ---- Android, iOS and movie calls: none of these exist on a desktop player ----
    public partial class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new Exception("AndroidJavaObject: no Java VM on this platform"); }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void Call(string methodName, params object[] args) { }
        public void Dispose() { }
    }
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
    public static partial class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode control, FullScreenMovieScalingMode scaling) { return false; }
        public static void Vibrate() { }
    }
    public enum iPhoneMovieControlMode { Full, Minimal, CancelOnTouch, Hidden }
    public enum iPhoneMovieScalingMode { None, AspectFit, AspectFill, Fill }
    public static partial class iPhoneUtils
    {
        public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode control, iPhoneMovieScalingMode scaling) { }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn and no button is ever pressed.</summary>
    public static partial class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
        public static void Label(Rect position, string text) { }
        public static Color color = Color.white;
    }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed partial class ContextMenu : Attribute { public readonly string menuItem; public ContextMenu(string name) { menuItem = name; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed partial class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type a, Type b) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class DisallowMultipleComponent : Attribute { }
}

// Stand-in for the Unity engine: time, input, camera, renderers, sprites, animators (clip events), sound,
// resources, application, WWW, coroutine yields, scene management, attributes and UI text. Sound, video and
// URLs print lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log", message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.Print("error", message == null ? "Null" : message.ToString()); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool down, pressPending, releasePending, movePending, touchLive;
        static Vector2 pos;
        static TouchPhase phase;
        static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static bool pressedThisFrame, releasedThisFrame;
        internal static GameObject pressedObject;

        // The host's side: one pointer and typed keys, taking effect at the next frame.
        public static void Press(Vector2 screen) { pos = screen; pressPending = true; down = true; }
        public static void Move(Vector2 screen) { pos = screen; movePending = true; }
        public static void Release() { releasePending = true; down = false; }
        public static void Key(KeyCode key) { keysPending.Add(key); }

        internal static void BeginFrame()
        {
            pressedThisFrame = pressPending;
            releasedThisFrame = releasePending && !pressPending;
            if (pressPending) { phase = TouchPhase.Began; touchLive = true; }
            else if (releasePending) phase = TouchPhase.Ended;
            else if (movePending) phase = TouchPhase.Moved;
            else phase = TouchPhase.Stationary;
            if (pressPending) releasePending = releasePending && !down;
            else releasePending = false;
            pressPending = movePending = false;
            keysDown.Clear();
            keysDown.UnionWith(keysPending);
            keysPending.Clear();
        }
        internal static void EndFrame()
        {
            if (phase == TouchPhase.Ended) touchLive = false;
        }

        public static Vector3 mousePosition { get { return new Vector3(pos.x, pos.y, 0); } }
        /// <summary>
        /// Only button 0 can read as held, so any other index gives false here, while Unity also
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && down; }
        public static Touch[] touches { get { return touchLive ? new[] { new Touch { fingerId = 0, position = pos, phase = phase } } : new Touch[0]; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// An unknown key name gives false in this stub, unlike Unity, which throws an
        /// ArgumentException for a name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) { return keysDown.Any(k => k.ToString().ToLowerInvariant() == name.ToLowerInvariant()); }
    }

    public static class Screen
    {
        /// <summary>
        /// These stay at 1920 by 1080 unless the host assigns the fields, whereas in Unity they are
        /// read-only and report the real window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5.4f;
        public float nearClipPlane = 0.3f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }
        /// <summary>
        /// The camera is treated as orthographic and unrotated, mapping only through its position,
        /// orthographicSize and aspect, while Unity's conversion uses the camera's full projection
        /// and transform, perspective included.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                               ((w.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), Vector3.forward);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; }
        /// <summary>
        /// The property name is ignored and the offset always goes to mainTextureOffset, where
        /// Unity sets the offset of the named texture property.
        /// </summary>
        public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Material sharedMaterial = new Material();
        [NonSerialized] Material instance;
        public Material material
        {
            get { if (instance == null) { instance = new Material(sharedMaterial); sharedMaterial = instance; } return instance; }
            set { instance = value; sharedMaterial = value; }
        }
        internal virtual Vector2 LocalSize { get { return Vector2.zero; } }
        /// <summary>
        /// The box is centred on the transform's position, with zero depth, ignoring the sprite's
        /// pivot and the object's rotation, whereas Unity's renderer bounds enclose the rendered
        /// geometry in world space.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 l = LocalSize;
                return new Bounds(transform.position, new Vector3(Math.Abs(l.x * s.x), Math.Abs(l.y * s.y), 0));
            }
        }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal override Vector2 LocalSize { get { return sprite == null ? Vector2.zero : new Vector2(sprite.rect.width / sprite.pixelsPerUnit, sprite.rect.height / sprite.pixelsPerUnit); } }
    }
    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { public float velocityScale; }
    public class LineRenderer : Renderer { }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public float pixelsPerUnit = 100f;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture.name };
        }
    }

    /// <summary>
    /// Plays a state by name. A state plays its controller's clip of that name when the scene declares one: each
    /// frame (after Update) its time runs on at the Animator's speed, up to the clip's end, where it holds, and
    /// each event the time passes is sent by name to the object's scripts, as Unity sends an AnimationEvent.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string state;
        public RuntimeAnimatorController runtimeAnimatorController;
        float time;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            state = stateName;
            time = normalizedTime * (Clip()?.length ?? 0);
        }
        AnimationClip Clip() { return runtimeAnimatorController?.animationClips.FirstOrDefault(c => c.name == state); }

        internal static void Step(List<GameObject> objs, float dt)
        {
            foreach (Animator a in objs.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animator>()).ToList())
            {
                AnimationClip clip = a.Clip();
                if (clip == null || !a.enabled || a.destroyed) continue;
                float from = a.time;
                a.time = Math.Min(clip.length, from + dt * a.speed);
                foreach (AnimationEvent e in clip.events)
                    if (e.time > from && e.time <= a.time) Engine.SendToObject(a.gameObject, e.functionName);
            }
        }
    }
    /// <summary>The states' clips, declared by the scene in place of the controller asset.</summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }
    public class AnimationClip : Object
    {
        public float length = 1f;
        public AnimationEvent[] events = new AnimationEvent[0];
    }
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }
    public class Animation : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        /// <summary>
        /// Only the flag is set and no particles are emitted, unlike Unity's ParticleSystem.Play.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop, since nothing here ends playback, while in Unity it
        /// turns false once a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; Engine.Print("sound", clip == null ? "(none)" : clip.name); }
        public void PlayOneShot(AudioClip c) { Engine.Print("sound", c == null ? "(none)" : c.name); }
        public void Stop() { if (isPlaying) Engine.Print("sound", "stop " + clip.name); isPlaying = false; }
    }

    public static class Resources
    {
        /// <summary>
        /// A new AudioClip named by the path comes back whatever the path or requested type, while
        /// Unity returns null when no asset is at that path and loads the asset as its own type.
        /// </summary>
        public static Object Load(string path) { return new AudioClip { name = path }; }
        public static Object Load(string path, Type type) { return Load(path); }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate;
        public static void OpenURL(string url) { Engine.Print("url", url); }
        public static void Quit() { Engine.Print("quit", ""); Engine.QuitRequested = true; }
        public static NetworkReachability internetReachability
        {
            get
            {
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                          && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
        internal SceneData scene;
        internal void Step()
        {
            if (isDone) return;
            if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.45f);
            else if (allowSceneActivation)
            {
                Engine.ActivateScene(scene);
                progress = 1f;
                isDone = true;
            }
        }
    }

    /// <summary>Loads file:// (at once, so that frames do not race the clock) and http(s):// addresses; an image
    /// is decoded with StbImageSharp.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly System.Threading.Tasks.Task<byte[]> task;
        public string url;
        public WWW(string url)
        {
            this.url = url;
            if (!url.StartsWith("file://")) task = http.GetByteArrayAsync(url);
            else try { task = System.Threading.Tasks.Task.FromResult(System.IO.File.ReadAllBytes(new Uri(url).LocalPath)); }
                 catch (Exception e) { task = System.Threading.Tasks.Task.FromException<byte[]>(e); }
        }
        public bool isDone { get { return task.IsCompleted; } }
        public void Dispose() { }
        public string error { get { return task.IsFaulted ? task.Exception.GetBaseException().Message : null; } }
        public byte[] bytes { get { return error == null ? task.Result : new byte[0]; } }
        public string data { get { return text; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get
            {
                try
                {
                    StbImageSharp.ImageInfo? info = StbImageSharp.ImageInfo.FromStream(new System.IO.MemoryStream(bytes));
                    if (info.HasValue) return new Texture2D(info.Value.Width, info.Value.Height) { name = url };
                }
                catch (Exception) { }
                return new Texture2D(8, 8) { name = url };
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Additive }

    public struct Scene { }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) { return Load(Engine.Registered(name, -1)); }
        public static AsyncOperation LoadSceneAsync(int index, LoadSceneMode mode) { return Load(Engine.Registered(null, index)); }
        static AsyncOperation Load(SceneData reg)
        {
            AsyncOperation op = new AsyncOperation { scene = reg };
            if (reg == null) { Debug.LogError("Scene couldn't be loaded: it is not in the build settings"); op.isDone = true; }
            else Engine.operations.Add(op);
            return op;
        }
        public static bool UnloadScene(string name) { return Engine.UnloadScene(Engine.Registered(name, -1)); }
        public static bool UnloadScene(int index) { return Engine.UnloadScene(Engine.Registered(null, index)); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Rendering
{
    // SoundCtrl imports this namespace but uses nothing from it; a namespace needs a type to be seen.
    class Placeholder { }
}

// Stand-in for the Unity engine: plain stand-ins that keep what callers set and read back -
// cameras, audio, colliders, textures, materials, animation, particle systems, the Android
// bridge (each call printed; the activity's share calls answer as shared) and the ContextMenu
// attribute.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Depth = 3,
    }

    // A fixed linear mapping: a screen of ScreenWidth x ScreenHeight pixels spans 2 world units
    // in height around the camera's position (an orthographic camera of size 1, as NGUI's).
    public sealed class Camera : Behaviour
    {
        internal const float ScreenWidth = 1280, ScreenHeight = 720, UnitsPerPixel = 2f / ScreenHeight;

        public CameraClearFlags clearFlags { get; set; }
        public RenderTexture targetTexture { get; set; }
        public float depth { get; set; }
        public float fieldOfView { get; set; }
        public int cullingMask { get; set; }

        internal Vector3 Origin { get { return gameObject_ == null ? Vector3.zero : transform.position; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return Origin + new Vector3((position.x - ScreenWidth / 2) * UnitsPerPixel, (position.y - ScreenHeight / 2) * UnitsPerPixel, position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ScreenToWorldPoint(new Vector3(position.x * ScreenWidth, position.y * ScreenHeight, position.z));
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 screen = WorldToScreen(position - Origin);
            return new Vector3(screen.x / ScreenWidth, screen.y / ScreenHeight, position.z);
        }

        // The screen point of a world position for a camera at the origin (used for touches).
        internal static Vector3 WorldToScreen(Vector3 position)
        {
            return new Vector3(position.x / UnitsPerPixel + ScreenWidth / 2, position.y / UnitsPerPixel + ScreenHeight / 2, 0);
        }

        public void Render() { }
    }

    public sealed class AudioClip : Object
    {
        // Blank audio: no length.
        public float length { get { return 0; } }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing_;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float spatialBlend { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get { return playing_ && clip != null && (loop || clip.length > 0); } }

        public void Play() { playing_ = true; }
        public void Pause() { playing_ = false; }
    }

    public class Collider : Behaviour
    {
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        RGB24 = 3,
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG() { return new byte[0]; }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { }

        public static RenderTexture active { get; set; }
    }

    public class Material : Object
    {
        public void SetTextureOffset(string name, Vector2 offset) { }
        public void SetTextureScale(string name, Vector2 scale) { }
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }

    public sealed class Animation : Behaviour
    {
        public WrapMode wrapMode { get; set; }

        // No clips: nothing plays.
        public bool Play() { return false; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool loop { get; set; }
        public void Play() { }
    }

    // The device side of Android: each call is printed and returns its default (an object for an
    // object-typed field, so that calls on it can be printed too).
    public class AndroidJavaObject : IDisposable
    {
        readonly string name_;

        internal AndroidJavaObject(string name) { name_ = name; }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Console.WriteLine("[Android] " + name_ + "." + fieldName);
            if (typeof(FieldType) == typeof(AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject(name_ + "." + fieldName);
            return default(FieldType);
        }

        // The game's activity shares (ShareWX, ShareWeibo) and reports success as its native side
        // does, by UnitySendMessage to "Main Camera".
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[Android] " + name_ + "." + methodName + "(" + string.Join(", ", args) + ")");
            GameObject camera = methodName.StartsWith("Share") ? GameObject.Find("Main Camera") : null;
            if (camera != null) camera.SendMessage("ShareSuccess");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}

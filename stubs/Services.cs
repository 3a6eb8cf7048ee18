// Stand-in for Unity's services (UnityEngine): PlayerPrefs, physics, cameras, screen, application,
// system info, Debug, immediate-mode GUI, materials, editor attributes, and Social as a sign-in
// stand-in that signs this machine's user in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>Values are kept for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
    }

    /// <summary>A box collider: its bounds are size around the object's world position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Each collider is tested as an axis-aligned box from its position and size, ignoring
        /// rotation and scale, and the nearest hit within maxDistance wins; Unity tests the real
        /// collider shapes.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var c in Engine.Live<Collider>())
            {
                var p = c.transform.position;
                float near = 0, far = best;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] lo = { p.x - c.size.x / 2, p.y - c.size.y / 2, p.z - c.size.z / 2 }, hi = { p.x + c.size.x / 2, p.y + c.size.y / 2, p.z + c.size.z / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) { best = near; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 1;
        public Rect rect = new Rect(0, 0, 1, 1);
        public int cullingMask = -1;
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        float Aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// Uses only the camera's position, orthographicSize and the screen aspect, ignoring its
        /// rotation and rect, unlike Unity.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * Aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * Aspect) + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
        /// <summary>
        /// The ray always points along +z from the camera, whichever way the camera faces.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p), direction = new Vector3(0, 0, 1) };
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height stay 0 until SetResolution sets them, and fullscreen is ignored, while
        /// Unity reports the real window size.
        /// </summary>
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>The game's own platform.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; }
        public static void Quit() => Engine.Quit = true;
    }

    public static class SystemInfo
    {
        public static string graphicsDeviceVersion => "Stand-in renderer (no GPU)";
        public static int graphicsMemorySize => 0;
        public static bool graphicsMultiThreaded => false;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output rather than Unity's log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Records each box drawn this frame in Engine.Drawn.</summary>
    public static class GUI
    {
        public static void Box(Rect position, string text, GUIStyle style) =>
            Engine.Drawn.Add($"box \"{text}\" at {position} font {style.fontSize} {style.fontStyle} {style.normal.textColor} {style.alignment}");
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public FontStyle fontStyle;
        public bool wordWrap, richText;
        public int fontSize;
        public TextAnchor alignment;
        /// <summary>Each character is 0.6 of the font size wide; a line is 1.2 of it high.</summary>
        public Vector2 CalcSize(GUIContent content) => new Vector2(content.text.Length * fontSize * 0.6f, fontSize * 1.2f);
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public enum FontStyle { Normal, Bold }

    public enum TextAnchor { MiddleLeft, MiddleRight }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(string name) { this.name = name; }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    /// <summary>Sign-in stand-in: this machine's user signs in and stays signed in for the run.</summary>
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        /// <summary>Keeps the highest percent per achievement; fails when no one is signed in.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated && (!Social.progress.TryGetValue(achievementID, out var old) || progress > old))
                Social.progress[achievementID] = progress;
            callback(localUser.authenticated);
        }
        public static void LoadAchievements(Action<IAchievement[]> callback) =>
            callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());

        internal static void Reset()
        {
            localUser.authenticated = false;
            localUser.userName = null;
            progress.Clear();
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }
    }

    public class LocalUser
    {
        public bool authenticated;
        public string userName;
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            userName = Environment.UserName;
            callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
    }
}

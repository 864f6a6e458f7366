// Stand-in for the part of the Unity engine that the game's scripts call (UnityEngine).
// Plain data and a fixed-step clock: no renderer, no sound device, no scenes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.UI { }
namespace UnityEngine.EventSystems { }
namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
	public class YieldInstruction { }

	/// <summary>A started coroutine; a script that yields it waits until it has finished.</summary>
	public class Coroutine : YieldInstruction
	{
		internal readonly PowerTools.Quest.CoroutineRunner Runner;
		internal Coroutine(PowerTools.Quest.CoroutineRunner runner) { Runner = runner; }
		public bool Done => Runner.Done;
	}

	public class Object { }

	public class Component : Object
	{
		readonly List<Component> m_components = new List<Component>();
		Transform m_transform;
		public Transform transform => m_transform ?? (m_transform = this as Transform ?? new Transform { Owner = this });
		public Component GetComponent(Type type) { return type.IsInstanceOfType(this) ? this : m_components.Find(c => type.IsInstanceOfType(c)) ?? (Component)(transform != this ? transform.GetComponent(type) : null); }
		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }
		public T AddComponent<T>() where T : Component, new() { var c = new T(); c.m_transform = transform; transform.m_components.Add(c); return c; }
	}

	public class MonoBehaviour : Component { }

	/// <summary>
	/// Derives from Component here; in Unity, GameObject derives from Object and is not a
	/// Component.
	/// </summary>
	public class GameObject : Component { }

	public class Transform : Component
	{
		internal Component Owner;
		readonly List<Transform> m_children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Transform GetChild(int index)
		{
			// Scene content is not written: children are made on first use, each holding a text.
			while (m_children.Count <= index)
			{
				var child = new RectTransform { parent = this };
				child.AddComponent<PowerTools.Quest.QuestText>();
				m_children.Add(child);
			}
			return m_children[index];
		}
		internal IEnumerable<Transform> Children => m_children;
		internal void SetParent(Transform p) { parent = p; }
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(Rect source) { x = source.x; y = source.y; width = source.width; height = source.height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		[System.Text.Json.Serialization.JsonIgnore] public float magnitude => (float)Math.Sqrt(x * x + y * y);
		[System.Text.Json.Serialization.JsonIgnore] public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2(0, 0); } }
		public static Vector2 ClampMagnitude(Vector2 v, float max) { float m = v.magnitude; return m > max ? v * (max / m) : v; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
		public static explicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
	}

	public class Sprite : Object { }

	public class Camera : Component
	{
		/// <summary>
		/// Returns the position unchanged, while Unity maps screen coordinates to world space
		/// through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public enum KeyCode { None, A, B, C, D, E, M, O, P, Q, R, S, W, X, Z, Tab, UpArrow, DownArrow, LeftArrow, RightArrow, F1, F11 }

	/// <summary>The keys of the current frame, set by the host for one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();
		internal static bool MouseDown;
		public static bool GetKeyDown(KeyCode key) { return Down.Contains(key); }
		/// <summary>
		/// Reads the same set as GetKeyDown, unlike Unity, where GetKey stays true for as long as
		/// the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && MouseDown; }
		public static bool anyKeyDown => Down.Count > 0;
		/// <summary>
		/// Always (-1, -1, 0) in this stub; Unity gives the pointer's pixel position.
		/// </summary>
		public static Vector3 mousePosition => new Vector3(-1, -1, 0);
	}

	public static class Time
	{
		public const float Step = 0.05f;
		/// <summary>
		/// A fixed step, unlike Unity's measured time since the last frame.
		/// </summary>
		public static float deltaTime => Step;
		/// <summary>
		/// Settable from this assembly, which the restore of a saved game uses; Unity's Time.time
		/// is read-only.
		/// </summary>
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = s_random.NextDouble() * Math.PI * 2, r = Math.Sqrt(s_random.NextDouble());
				return new Vector2((float)(Math.Cos(angle) * r), (float)(Math.Sin(angle) * r));
			}
		}
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	}

	public static class Debug
	{
		/// <summary>False unless the start is asked for a development build.</summary>
		public static bool isDebugBuild { get; internal set; }
		/// <summary>
		/// Writes only when isDebugBuild is set; Unity's Debug.Log also logs in release builds.
		/// </summary>
		public static void Log(object message) { if (isDebugBuild) Console.Error.WriteLine(message); }
	}

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, OSXPlayer }
	public enum SystemLanguage { English, Italian, Unknown }

	public static class Application
	{
		public static string version => "1.0";
		public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? System.Globalization.CultureInfo.CurrentUICulture.Name;
				return lang.StartsWith("it") ? SystemLanguage.Italian : lang.StartsWith("en") || lang == "C" || lang.StartsWith("C.") || lang == "" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}
		internal static bool QuitRequested;
		public static void Quit() { QuitRequested = true; }
	}

	public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }
	public struct Resolution { public int width, height; }

	public static class Screen
	{
		public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };
		/// <summary>
		/// The fullscreen argument is ignored, unlike Unity, which switches the mode with it.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class Tooltip : Attribute { public Tooltip(string text) { } }
	[AttributeUsage(AttributeTargets.Field)] public class Header : Attribute { public Header(string text) { } }
}

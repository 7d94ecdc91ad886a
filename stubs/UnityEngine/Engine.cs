// Stand-in for UnityEngine's static services (Time, Input, Application, PlayerPrefs, Random, Debug, Screen,
// QualitySettings, GUI, Camera, Physics2D, WWW) and value types, kept in memory and fed by Host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Host.FrameStep * timeScale; } }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.MousePosition; } }
		public static bool GetKeyDown(KeyCode key) { return Host.KeysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return Host.MouseDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return Host.MouseUp.Contains(button); }
	}

	public enum KeyCode { Escape }

	public enum SystemLanguage { Chinese, English, Japanese, Korean, French }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;

		public static void LoadLevel(string name) { World.PendingLevel = name; }
		public static void OpenURL(string url) { Host.Record("OpenURL " + url); }
		/// <summary>
		/// Quit does not end this process, whereas a Unity player build would close.
		/// </summary>
		public static void Quit() { Host.Record("Quit"); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless a caller sets them; Unity reports the real screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> Values = new Dictionary<string, object>();

		public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
	}

	public static class Random
	{
		internal static System.Random Source = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : Source.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * (Source.Next() / (float)(int.MaxValue - 1)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class GUI
	{
		internal static List<string> Labels = new List<string>();

		/// <summary>
		/// A button counts as pressed when Host lists its caption, so with no GuiPoint every button
		/// with that text reports pressed; Unity instead reacts to a click inside the rect.
		/// </summary>
		public static bool Button(Rect position, string text) { return Host.GuiPressed.Contains(text) && (Host.GuiPoint == null || position.Contains(Host.GuiPoint.Value)); }
		public static void Label(Rect position, string text) { Labels.Add(text); }
		/// <summary>
		/// Draws nothing.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Unity returns null when no camera is tagged MainCamera; here it falls back to any
		/// Camera, then to a new one, so it is never null.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				Camera cam = go != null ? go.GetComponent<Camera>() : null;
				return cam ?? (Camera)Object.FindObjectOfType(typeof(Camera)) ?? new Camera();
			}
		}
		/// <summary>
		/// Screen coordinates become the world origin with a fixed forward direction, whatever the
		/// camera; Unity projects the point through the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, 0f), new Vector3(0f, 0f, 1f)); }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// The collider hit is the one whose object lies nearest the point, within half a unit of it.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// The direction is not used, so only objects near the origin itself can be hit; Unity
			// casts along the direction.
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (GameObject go in World.Objects)
			{
				if (!go.activeInHierarchy) continue;
				Collider2D c = go.GetComponent<Collider2D>();
				if (c == null || !c.enabled) continue;
				Vector3 p = go.transform.position;
				float dx = p.x - origin.x, dy = p.y - origin.y;
				if (Math.Abs(dx) <= 0.5f && Math.Abs(dy) <= 0.5f && dx * dx + dy * dy < best) { hit.collider = c; best = dx * dx + dy * dy; }
			}
			return hit;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	// No network here: every request completes with an error.
	public sealed class WWW
	{
		readonly string url;
		public WWW(string url) { this.url = url; }
		public string error { get { return "No network: " + url; } }
		public string text { get { return ""; } }
		public Texture2D texture { get { return null; } }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class AudioClip : Object { }
	public class Font : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AnimationClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class Material : Object
	{
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Mathf
	{
		public static float PingPong(float t, float length) { float m = t % (2f * length); if (m < 0) m += 2f * length; return length - Math.Abs(m - length); }
		public static float InverseLerp(float a, float b, float value) { return a == b ? 0f : Math.Clamp((value - a) / (b - a), 0f, 1f); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact comparison, whereas Unity's Vector3 == treats vectors within about 1e-5 of each
		/// other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Kept as Euler angles: nothing here turns objects by it.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f); } }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color c && c == this; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.UI { }
namespace UnityEngine.SocialPlatforms { }

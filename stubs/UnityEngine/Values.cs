// Stand-in for Unity's value types and small static services: vectors, quaternion, colour, Mathf, Random,
// Time, Input, Screen, PlayerPrefs (kept in a file), Application, audio, WWW and the engine's exception.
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
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).x * (a - b).x + (a - b).y * (a - b).y < 1e-10f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override bool Equals(object o) => o is Vector2 v && this == v;
		public override int GetHashCode() => HashCode.Combine(x, y);
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		// Degrees about z, then x, then y, as Unity applies them.
		public static Quaternion Euler(float x, float y, float z)
		{
			float r = MathF.PI / 360f;
			return new Quaternion(0, MathF.Sin(y * r), 0, MathF.Cos(y * r)) * new Quaternion(MathF.Sin(x * r), 0, 0, MathF.Cos(x * r))
				* new Quaternion(0, 0, MathF.Sin(z * r), MathF.Cos(z * r));
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color red => new Color(1, 0, 0);
		/// <summary>
		/// Only white, red and gray print as names, and other colours print as lowercase "rgba"
		/// with unrounded channels, unlike Unity, which prints every colour as "RGBA" with three
		/// decimals.
		/// </summary>
		public override string ToString() => this.Equals(white) ? "white" : this.Equals(red) ? "red" : this.Equals(gray) ? "gray" : $"rgba({r}, {g}, {b}, {a:F2})";
	}

	public static class Mathf
	{
		public static float Floor(float f) => MathF.Floor(f);
		public static float Abs(float f) => MathF.Abs(f);
		public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) => generator = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
		/// <summary>
		/// NextDouble never gives 1, so max itself is never returned, unlike Unity's float Range,
		/// which includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Time
	{
		public const float frame = 1f / 60f;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Advance()
		{
			unscaledDeltaTime = frame;
			deltaTime = frame * timeScale;
			time += deltaTime;
			// This adds one fixed frame per step, unlike Unity, where realtimeSinceStartup follows
			// wall-clock time.
			realtimeSinceStartup += frame;
		}
	}

	public enum KeyCode { None, Space, Escape, Return, Z, M, Mouse0 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed unless the host assigns it, unlike Unity, which reports the real
		/// window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode k) => down.Contains(k);
		public static bool GetKeyUp(KeyCode k) => up.Contains(k);

		public static void Press(KeyCode k) { if (held.Add(k)) down.Add(k); }
		public static void Release(KeyCode k) { if (held.Remove(k)) up.Add(k); }
		public static void Tap(float x, TouchPhase phase) =>
			touches = touches.Append(new Touch { phase = phase, position = new Vector2(x * Screen.width, Screen.height / 2) }).ToArray();

		public static void Reset()
		{
			held.Clear();
			EndFrame();
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			touches = new Touch[0];
		}
	}

	// Kept in a file, one "key=value" a line, so the choices survive a restart.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("GJALLARHORN_PREFS") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".gjallarhorn-prefs");
		static Dictionary<string, int> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();
		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value)
		{
			var d = Read();
			d[key] = value;
			File.WriteAllLines(path, d.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, LinuxPlayer, Android, IPhonePlayer, WP8Player, WebGLPlayer }
	public enum SystemLanguage { English, Spanish }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage =>
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;
		public static void Quit() { Engine.Print("quit"); Engine.quit = true; }
		/// <summary>
		/// This only prints the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) => Engine.Print("open url: " + url);
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		/// <summary>
		/// Play only prints the object's name and Stop does nothing, so no sound plays, unlike
		/// Unity.
		/// </summary>
		public void Play() => Engine.Print("sound: " + name);
		public void Stop() { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class WWW
	{
		// Letters, digits and "-_." stay, a space is "+", every other UTF-8 byte is %XX.
		public static string EscapeURL(string s) => string.Concat(System.Text.Encoding.UTF8.GetBytes(s).Select(b =>
			char.IsAsciiLetterOrDigit((char)b) || "-_.".Contains((char)b) ? ((char)b).ToString() : b == ' ' ? "+" : "%" + b.ToString("X2")));
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}
}

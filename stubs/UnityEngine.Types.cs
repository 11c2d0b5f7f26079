// Stand-in for the rest of the Unity engine's API that this game's scripts call (UnityEngine,
// UnityEngine.UI): math types, time, input, PlayerPrefs, scene loading, resources and the plain
// components. Nothing is drawn or heard: log lines go to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		/// <summary>
		/// Prints at most two decimals, so zero shows as (0, 0, 0), which Program.Show tests for.
		/// Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Vector2
	{
		public float x, y;

		public static implicit operator Vector2(Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1); }

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion { x = ax * s, y = ay * s, z = az * s, w = (float)Math.Cos(half) };
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion
			{
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w
			};
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			float uv = u.x * v.x + u.y * v.y + u.z * v.z, uu = u.x * u.x + u.y * u.y + u.z * u.z;
			Vector3 cross = new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
			return u * (2f * uv) + v * (q.w * q.w - uu) + cross * (2f * q.w);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame lasts a fixed 0.02 s times timeScale, whereas Unity measures real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	/// <summary>
	/// Only K and L exist here, whereas Unity's KeyCode lists every key.
	/// </summary>
	public enum KeyCode { K, L }

	/// <summary>The host sets what is pressed for one frame; Engine.Frame clears it.</summary>
	public static class Input
	{
		public static KeyCode? PressedKey;
		public static bool MouseDown, MouseUp;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return PressedKey == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && MouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && MouseUp; }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1080 here, whereas Unity reports the real screen height.
		/// </summary>
		public static int height { get { return 1080; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Empty here, unlike Unity's Random.
	/// </summary>
	public static class Random
	{
	}

	/// <summary>Kept in playerprefs.txt in the working folder, one "key TAB value" a line.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.txt";
		static Dictionary<string, string> values;

		/// <summary>
		/// The file is read once, and every set or DeleteAll rewrites it. Unity writes on Save or
		/// quit.
		/// </summary>
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FileName))
					{
						foreach (string line in File.ReadAllLines(FileName))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name) { Engine.Load(name); }

		/// <summary>The scene is loaded at the start of the next frame.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.LoadAsync(name);
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	/// <summary>
	/// Has no progress or isDone here, unlike Unity's.
	/// </summary>
	public class AsyncOperation
	{
	}

	public static class Resources
	{
		/// <summary>An AudioClip for a file Resources/path.* beside the program, null where there is none.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(dir) && Directory.GetFiles(dir, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		/// <summary>
		/// Both do nothing here, whereas Unity plays and stops the clip.
		/// </summary>
		public void Play() { }
		public void Stop() { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("PlayClipAtPoint " + (clip ? clip.name : "null") + " at " + position); }
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Camera : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.SceneManagement
{
}

// Stand-in for the game engine's input, screen, settings store and asset loading (Input, Touch,
// KeyCode, Screen, PlayerPrefs, QualitySettings, Resources, TextAsset, WWW). The host sets the input
// state before each frame; PlayerPrefs keep their values in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The stub knows only these three keys; Unity's KeyCode names every key of the keyboard, mouse
	/// and joysticks.
	/// </summary>
	public enum KeyCode { None, Space, Escape }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		static readonly bool[] buttons = new bool[3], before = new bool[3];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		static Touch[] m_touches = new Touch[0];

		public static Vector3 mousePosition;
		public static Touch[] touches { get { return m_touches; } }
		public static int touchCount { get { return m_touches.Length; } }

		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !before[button]; }
		public static bool GetMouseButtonUp(int button) { return !buttons[button] && before[button]; }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysBefore.Contains(key); }

		// Host side: the state for the next frame.
		public static void SetMouseButton(int button, bool down) { buttons[button] = down; }
		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		public static void SetTouches(params Touch[] t) { m_touches = t; }

		internal static void EndFrame()
		{
			Array.Copy(buttons, before, buttons.Length);
			keysBefore.Clear();
			keysBefore.UnionWith(keys);
		}
		internal static void Reset()
		{
			Array.Clear(buttons, 0, 3); Array.Clear(before, 0, 3);
			keys.Clear(); keysBefore.Clear();
			m_touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values that the host may overwrite, whereas Unity's Screen.width and
		/// height are read-only and report the real window size.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class QualitySettings
	{
		public static float shadowDistance = 40f;
	}

	/// <summary>Settings kept between runs, in one file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					values = new Dictionary<string, string>();
					loadedFrom = FilePath;
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		internal static void Reload() { values = null; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(byte[] bytes) { this.bytes = bytes; }
		public byte[] bytes { get; private set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	/// <summary>Assets by path: what the host registers, then the game's data files under Resources/.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>Host side: the folder that holds the game's Resources (text and data files).</summary>
		public static string Folder = "Resources";
		/// <summary>Host side: makes what is neither registered nor a file (prefabs, clips, placeholder art).</summary>
		public static Func<string, Object> Provider;

		public static void Register(string path, Object asset) { assets[path] = asset; }
		internal static void Reset() { assets.Clear(); Provider = null; }

		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out Object asset)) return asset;
			string file = Path.Combine(Folder, path + ".txt");
			if (File.Exists(file)) return assets[path] = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			Object made = Provider?.Invoke(path);
			if (made != null) assets[path] = made;
			return made;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		/// <summary>
		/// Nothing is freed here: the operation comes back already done. Unity's UnloadUnusedAssets
		/// instead frees unreferenced assets over the following frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
	}

	/// <summary>Reads a file:// address; an image becomes a blank placeholder texture (no image decoding).</summary>
	public class WWW
	{
		public WWW(string url)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (File.Exists(path)) { bytes = File.ReadAllBytes(path); texture = new Texture2D(2, 2) { name = Path.GetFileName(path) }; }
			else error = "Couldn't open file " + path;
			// The file is read at once in the constructor, so isDone is already true. With Unity's
			// WWW, isDone stays false until a download that runs over frames has finished.
			isDone = true;
		}
		public string url { get; private set; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public Texture2D texture { get; private set; }
	}
}

// Stand-in for the Unity engine (not the engine itself): time, input held by the host, screen,
// application, PlayerPrefs in a file, the debug log, OnGUI drawing and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Advance()
		{
			frameCount++;
			// Each frame advances by the fixed Engine.Step times timeScale, unlike Unity, where
			// deltaTime follows the real time the frame took.
			deltaTime = Engine.Step * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; timeScale = 1; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>Input as the host holds it: the touches of this frame.</summary>
	public static class Input
	{
		/// <summary>Touches for the next frame only.</summary>
		public static readonly List<Touch> Touches = new List<Touch>();

		public static float GetAxis(string name) { return 0; } // a touch device has no mouse or keyboard axes
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch(int i) { return Touches[i]; }
		internal static void EndFrame() { Touches.Clear(); }
		internal static void Clear() { Touches.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed, writable 960 by 640 screen, unlike Unity, where Screen.width and Screen.height
		/// are read-only and report the actual display.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static string loadedLevelName { get { return Engine.LoadedScene; } }
		public static int loadedLevel { get { return Engine.LoadedIndex; } }
		/// <summary>
		/// Only writes a line to the host's output, unlike Unity, which opens the URL in a browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Output("open " + url); }
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("GAME_DATA") ?? Directory.GetCurrentDirectory(); }
		}
		/// <summary>There is no renderer: the screenshot is a blank image of the screen's size.</summary>
		public static void CaptureScreenshot(string fileName)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	/// <summary>PlayerPrefs kept in a text file (GAME_PREFS, default playerprefs.txt), written on each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues;
		static string sPath;

		public static string FilePath
		{
			get { return sPath ?? (sPath = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt"); }
			set { sPath = value; sValues = null; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (sValues != null) return sValues;
				sValues = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = Unescape(p[2]);
						sValues[Unescape(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
							: p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return sValues;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.OrderBy(k => k.Key, StringComparer.Ordinal).Select(k =>
				(k.Value is int ? "i" : k.Value is float ? "f" : "s") + "\t" + Escape(k.Key) + "\t" + Escape(Format(k.Value))));
		}

		public static string Format(object v) { return Convert.ToString(v, CultureInfo.InvariantCulture); }
		public static IEnumerable<KeyValuePair<string, object>> All { get { return Values.OrderBy(k => k.Key, StringComparer.Ordinal).ToList(); } }

		static void Set(string key, object value) { Values[key] = value; Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int def = 0) { return Values.TryGetValue(key, out object v) && v is int ? (int)v : def; }
		public static float GetFloat(string key, float def = 0) { return Values.TryGetValue(key, out object v) && v is float ? (float)v : def; }
		public static string GetString(string key, string def = "") { return Values.TryGetValue(key, out object v) && v is string ? (string)v : def; }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
	}

	public class GUIStyle
	{
		/// <summary>A texture's own size; text at 8 by 20 pixels a character.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			if (content.image != null) return new Vector2(content.image.width, content.image.height);
			return new Vector2(8 * (content.text ?? "").Length, 20);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>OnGUI's drawing, recorded for the frame.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static void Label(Rect position, string text) { Engine.GuiLines.Add("gui label \"" + text + "\""); }
		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.GuiLines.Add("gui texture " + (image == null ? "none" : image.name) + " " + position.width.ToString("0.##", CultureInfo.InvariantCulture));
		}
	}

	public static class Resources
	{
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Engine.AllComponents(true).Where(type.IsInstanceOfType).Cast<Object>().ToArray();
		}
		/// <summary>
		/// An empty body that releases nothing, unlike Unity, which unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

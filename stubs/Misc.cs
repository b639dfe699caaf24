// Stand-in for the game engine's API (not the engine): time, screen, input, preferences, application, and script-runtime and effect shims.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)World.time;
		/// <summary>
		/// Fixed at a sixtieth of a second times timeScale in this stub, whereas Unity measures how
		/// long the previous frame actually took.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 480;
		public static int height { get; internal set; } = 800;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public float deltaTime { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	/// <summary>Fed by the host through Engine; one frame's values are cleared at its end.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static bool mouseDown, mouseHeld, mouseUp;
		internal static Touch? touch;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyDown(string name) => keys.Contains(name);
		/// <summary>
		/// Only button 0 is modelled here, so any other button always reads false, while Unity also
		/// reports the right and middle buttons as 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => index == 0 && touch.HasValue ? touch.Value : throw new ArgumentOutOfRangeException(nameof(index));
		internal static void EndFrame() { keys.Clear(); mouseDown = mouseUp = false; touch = null; }
		internal static void Reset() { EndFrame(); mouseHeld = false; mousePosition = acceleration = Vector3.zero; }
	}

	/// <summary>Ints and strings, kept in a JSON file once Engine.OpenPrefs names one, else in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) => values.ContainsKey(key);

		static void Set(string key, object value)
		{
			values[key] = value;
			if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(values));
		}
		internal static void Open(string file)
		{
			values.Clear();
			path = file;
			if (!File.Exists(file)) return;
			using var doc = JsonDocument.Parse(File.ReadAllText(file));
			foreach (var p in doc.RootElement.EnumerateObject())
				if (p.Value.ValueKind == JsonValueKind.String) values[p.Name] = p.Value.GetString();
				else if (p.Value.ValueKind == JsonValueKind.Number && p.Value.TryGetInt32(out int i)) values[p.Name] = i;
		}
		internal static void Reset() { values.Clear(); path = null; }
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static void Quit() => Engine.quit = true;
		/// <summary>
		/// Only logged in this stub; Unity asks the operating system to open the URL.
		/// </summary>
		public static void OpenURL(string url) => World.Log("OpenURL " + url);
	}
}

namespace UnityScript.Lang
{
	/// <summary>The script runtime's untyped, growable array.</summary>
	public class Array : System.Collections.ArrayList
	{
	}
}

/// <summary>A visual effect script; only its target is kept.</summary>
public class LightningBolt : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;
}

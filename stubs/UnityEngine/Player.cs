// Stand-in for the Unity engine's player services: input, time, screen, application and scene
// loading, resources, logging, PlayerPrefs kept in a file (PLAYERPREFS_FILE, default
// PlayerPrefs.txt), and the Android bridge, which only prints what it is asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		static bool button, buttonBefore;

		/// <summary>In pixels from the bottom left.</summary>
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !heldBefore.Contains(key);
		}

		/// <summary>Holds or lets go of a key, from the next frame on.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) held.Add(key);
			else held.Remove(key);
		}

		/// <summary>Moves the mouse (pixels, y up) and holds or lets go of its button.</summary>
		public static void SetMouse(Vector2 position, bool down)
		{
			mousePosition = position;
			button = down;
		}

		internal static bool MouseWentDown { get { return button && !buttonBefore; } }
		internal static bool MouseHeld { get { return button && buttonBefore; } }
		internal static bool MouseWentUp { get { return !button && buttonBefore; } }

		internal static void EndFrame()
		{
			heldBefore.Clear();
			heldBefore.UnionWith(held);
			buttonBefore = button;
		}

		internal static void Clear()
		{
			held.Clear();
			heldBefore.Clear();
			button = buttonBefore = false;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.DeltaTime; } }
		public static float realtimeSinceStartup { get { return (float)Engine.time; } }
		public static float timeSinceLevelLoad { get { return (Engine.frame - Engine.loadFrame) * Engine.DeltaTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, whereas Unity reports the size of the actual window or
		/// display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public sealed class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer in this stub, whereas Unity returns the platform the player actually
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>Loads the scene at the end of the frame, destroying what is not kept.</summary>
		public static void LoadLevel(string name)
		{
			Engine.QueueLoad(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.QueueLoad(name, true);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var operation = new AsyncOperation();
			Engine.QueueLoad(name, false, operation);
			return operation;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.Resource(path);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log(message == null ? "Null" : message.ToString());
		}
	}

	public static class StaticBatchingUtility
	{
		/// <summary>A renderer optimisation: nothing to do without a renderer.</summary>
		public static void Combine(GameObject staticBatchRoot)
		{
		}
	}

	public class UnityException : Exception
	{
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message)
		{
		}
	}

	public static class PlayerPrefs
	{
		sealed class Values
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static string path;
		static Values values;

		static Values Current()
		{
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			if (string.IsNullOrEmpty(file)) file = "PlayerPrefs.txt";
			if (file != path)
			{
				path = file;
				values = File.Exists(file) && new FileInfo(file).Length > 0 ? JsonSerializer.Deserialize<Values>(File.ReadAllText(file)) : new Values();
			}
			return values;
		}

		/// <summary>
		/// Every Set call rewrites the whole file at once, whereas Unity keeps changes in memory
		/// and writes them at PlayerPrefs.Save or when the application quits.
		/// </summary>
		static void Save()
		{
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}

		static T Get<T>(Dictionary<string, T> d, string key, T defaultValue)
		{
			return d.TryGetValue(key, out T v) ? v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue) { return Get(Current().Ints, key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(Current().Floats, key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(Current().Strings, key, defaultValue); }

		public static void SetInt(string key, int value)
		{
			Current().Ints[key] = value;
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			Current().Floats[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Current().Strings[key] = value;
			Save();
		}
	}

	/// <summary>Stands in for a Java object across the Android bridge, and for the ad service
	/// behind it: each call is printed and nothing else happens.</summary>
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) : this(className)
		{
			Engine.Log("Android: new " + className + "(" + string.Join(", ", args) + ")");
		}

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Engine.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			Engine.Log("Android: " + className + "." + fieldName);
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
			Engine.Log("Android: class " + className);
		}
	}
}

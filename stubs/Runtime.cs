// Stand-in for Unity's runtime services: Time, Screen, Input, Application, AsyncOperation, PlayerPrefs and Debug.
// The host sets the input for the next frame (Input.Click, Input.Press) and steps the frames through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public enum KeyCode { Escape }

	/// <summary>Mouse position in pixels from the bottom left; a click or key is down for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool mouseDown;
		static KeyCode? keyDown;

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;

		/// <summary>The host's side: the left button goes down at this pixel in the next frame.</summary>
		public static void Click(Vector3 position)
		{
			mousePosition = position;
			mouseDown = true;
		}

		/// <summary>The host's side: the key goes down in the next frame.</summary>
		public static void Press(KeyCode key) => keyDown = key;

		internal static void EndFrame()
		{
			mouseDown = false;
			keyDown = null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>The address last opened, kept by the stand-in in place of a browser or store.</summary>
		public static string openedURL { get; internal set; }

		/// <summary>The scene replaces this one at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingLoad = name;

		/// <summary>The progress climbs with game time to 0.9 over the next frames, then the scene replaces this one.</summary>
		public static AsyncOperation LoadLevelAsync(string name) => Engine.pendingAsync = new AsyncOperation { scene = name };

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	/// <summary>Kept in memory, one value a key; a key keeps the type it was set with, and a read of the other type gets the default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object value) && value is T stored ? stored : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key) => Get(key, 0f);
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		internal static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}

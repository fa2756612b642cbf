// Stand-in for the Unity engine's scripting API (UnityEngine): the engine's services, assets and
// attributes. The host's part sets Time.deltaTime, Application.platform and Input.keyUp.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; set; } = 0.02f;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; private set; } = "";
		// Unloads the current scene's objects and records the new level's name.
		public static void LoadLevel(string name)
		{
			GameObject.scene.Clear();
			loadedLevelName = name;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// The key released this frame; the host sets it.
		public static KeyCode keyUp;
		public static bool GetKeyUp(KeyCode key) => key == keyUp;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		// What was played on this source, so a scene can show what sounded.
		public readonly List<AudioClip> played = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

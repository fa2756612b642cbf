/*
 * Shared test helpers over the engine's static state: Load starts a fresh scene and resets each
 * static the tests change (prefs, platform, released key, frame time), and Add builds an object
 * with an AudioSource before the script so its sounds are recorded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each in a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	public static void Load()
	{
		Application.LoadLevel("test");
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.keyUp = KeyCode.None;
		Time.deltaTime = 0.02f;
	}

	public static T Add<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent<AudioSource>();
		return gameObject.AddComponent<T>();
	}

	public static Texture2D[] Blank(string name, int count) =>
		Enumerable.Range(0, count).Select(i => new Texture2D { name = name + i }).ToArray();

	public static void Send(Component component, string message) => component.gameObject.SendMessage(message);

	public static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual);
}

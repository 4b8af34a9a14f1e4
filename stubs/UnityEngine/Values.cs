// Stand-in for Unity: the value types and static services that the scripts call.
// It keeps state and does the arithmetic; it draws nothing and plays no sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	// Keeps the Euler angles it was made from, which is all the scripts read back.
	public struct Quaternion
	{
		private Vector3 mEuler;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { mEuler = new Vector3(x, y, z) }; }
		public Vector3 eulerAngles { get { return new Vector3(Wrap(mEuler.x), Wrap(mEuler.y), Wrap(mEuler.z)); } }
		private static float Wrap(float angle) { angle %= 360; return angle < 0 ? angle + 360 : angle; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;
		public const float Deg2Rad = PI / 180;
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
	}

	public static class Random
	{
		private static System.Random sRandom = new System.Random();
		public static int seed { set { sRandom = new System.Random(value); } }
		/// <summary>
		/// NextDouble stays below 1, so this never returns 1, while Unity's value can.
		/// </summary>
		public static float value { get { return (float)sRandom.NextDouble(); } }
		public static int Range(int min, int max) { return sRandom.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)sRandom.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
		/// <summary>
		/// A key counts as held only while something has put it in Held, and no device is read.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Held.Contains(key); }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string persistentDataPath = ".";
		public static bool Quitted;
		public static readonly List<string> OpenedURLs = new List<string>();
		/// <summary>
		/// Only sets the flag, while Unity closes the player.
		/// </summary>
		public static void Quit() { Quitted = true; }
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
	}

	public static class Screen
	{
		public static bool fullScreen;
	}

	public static class Debug
	{
		// The stand-in player is a development build.
		public static bool isDebugBuild = true;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static readonly List<string> OneShots = new List<string>();
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, even when loop is off, while in Unity it clears when
		/// the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { OneShots.Add(clip.name); }
	}

	// Missing art and sound are blank placeholders named after their path, not placed in the scene.
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject asset = new GameObject(path);
			FrameLoop.Remove(asset);
			return asset;
		}

		public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
	}
}

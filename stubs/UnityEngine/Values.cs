// Stand-in for Unity 4's UnityEngine value types and static helpers: only the members that the
// game's scripts use, in the form they use them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0f) { }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>t is clamped to 0..1, as in Unity.</summary>
		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 size { get { return new Vector2(width, height); } }
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }

		public static int Abs(int value) { return Math.Abs(value); }

		public static float Min(float a, float b) { return Math.Min(a, b); }

		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }

		/// <summary>t is clamped to 0..1, as in Unity.</summary>
		public static float Lerp(float from, float to, float t) { return from + (to - from) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>A number from 0 to 1.</summary>
		public static float value { get { return (float)source.NextDouble(); } }
	}

	public static class Time
	{
		/// <summary>Seconds of game time since the start; the player advances it 1/60 s a frame.</summary>
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public enum ScreenOrientation { Portrait }

	public static class Screen
	{
		public static int width { get { return 720; } }

		public static int height { get { return 1280; } }

		public static ScreenOrientation orientation { get; set; }
	}

	/// <summary>Touches, keys and tilt as the player last set them through PlayerLoop.</summary>
	public static class Input
	{
		internal static bool touching;
		internal static KeyCode? keyDown;

		public static Vector3 mousePosition { get; internal set; }

		public static Vector3 acceleration { get; internal set; }

		/// <summary>"Fire1" is held while a touch is down.</summary>
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && touching; }

		/// <summary>True for the one frame in which the key was pressed.</summary>
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}

	public static class Application
	{
		/// <summary>The folder that UNITY_PERSISTENT_DATA_PATH names, else persistentData under the working directory.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = System.IO.Path.Combine(Environment.CurrentDirectory, "persistentData");
				System.IO.Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>The player ends after the current frame, once every script had OnApplicationQuit.</summary>
		public static void Quit() { PlayerLoop.QuitRequested = true; }
	}
}

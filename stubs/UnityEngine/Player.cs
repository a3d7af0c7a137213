// Stand-in for Unity's player services: Time, Input (one pointer, also touch 0), Screen, the
// orthographic Camera, Debug, PlayerPrefs (in memory and in a file), Application and Random.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Host.FrameTime; } }

		public static float time { get { return Host.frameCount * Host.FrameTime; } }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.pointer; } }

		public static int touchCount { get { return Host.pointerHeld || Host.buttonUp ? 1 : 0; } }

		public static bool GetButtonDown(string buttonName)
		{
			return buttonName == "Fire1" && Host.buttonDown;
		}

		public static bool GetButtonUp(string buttonName)
		{
			return buttonName == "Fire1" && Host.buttonUp;
		}

		public static Touch GetTouch(int index)
		{
			if (index >= touchCount)
			{
				throw new ArgumentException("Index out of bounds.");
			}
			Touch touch = new Touch();
			touch.position = Host.pointer;
			touch.phase = Host.touchPhase;
			return touch;
		}
	}

	/// <summary>
	/// Fixed 1024 by 768; Unity reports the real window size.
	/// </summary>
	public static class Screen
	{
		public const int width = 1024;
		public const int height = 768;
	}

	/// <summary>
	/// An orthographic camera looking along +z; orthographicSize is half the view's height.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 3.84f;

		/// <summary>
		/// First enabled, active camera in object order, with no tag check; Unity's main needs the
		/// MainCamera tag.
		/// </summary>
		public static Camera main
		{
			get
			{
				for (int i = 0; i < Host.objects.Count; i++)
				{
					Camera camera = Host.objects[i].GetComponent<Camera>();
					if (camera != null && camera.enabled && camera.gameObject.activeInHierarchy)
					{
						return camera;
					}
				}
				return null;
			}
		}

		internal float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x / Screen.width - 0.5f) * 2f * halfWidth, eye.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(((position.x - eye.x) / (2f * halfWidth) + 0.5f) * Screen.width, ((position.y - eye.y) / (2f * orthographicSize) + 0.5f) * Screen.height, position.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log(message == null ? "Null" : message.ToString());
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			// Only logs the address; Unity opens it.
			Host.Log("open url: " + url);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> ints = new Dictionary<string, int>();
		private static Dictionary<string, string> strings = new Dictionary<string, string>();
		private static string file;

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static string GetString(string key)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}

		/// <summary>
		/// Writes every key to the file, one a line: kind, key and value, tab-separated.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in ints)
			{
				lines.Add("int\t" + pair.Key + "\t" + pair.Value);
			}
			foreach (KeyValuePair<string, string> pair in strings)
			{
				lines.Add("string\t" + pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}

		internal static void Load(string path)
		{
			file = path;
			ints.Clear();
			strings.Clear();
			if (!File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts[0] == "int")
				{
					ints[parts[1]] = int.Parse(parts[2]);
				}
				else
				{
					strings[parts[1]] = parts[2];
				}
			}
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seed 0 makes runs repeat; Unity's seed varies by run.
		/// </summary>
		private static System.Random generator = new System.Random(0);

		/// <summary>
		/// Both ends can come out.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(0, 1000001) / 1000000f;
		}

		/// <summary>
		/// The top end is left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		internal static void Seed(int seed)
		{
			generator = new System.Random(seed);
		}
	}
}

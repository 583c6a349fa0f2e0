// Stand-in for the rest of the Unity engine that the scripts call: scenes, time, saved prefs,
// input, audio, animation and what a phone does. A phone's effects are printed, one line each.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		/// <summary>
		/// Only the angles are kept, so they read back exactly as set; Unity's Quaternion stores x,
		/// y, z, w and derives eulerAngles from them.
		/// </summary>
		public Vector3 eulerAngles;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.level; } }

		public static string loadedLevelName { get { return Host.Scenes[Host.level]; } }

		/// <summary>The load happens at the end of this frame.</summary>
		public static void LoadLevel(int index)
		{
			Host.request = index;
		}

		public static void LoadLevel(string name)
		{
			// A name not in the list gives -1, which clears any pending request, so nothing loads
			// and nothing is logged; Unity logs an error for such a scene.
			LoadLevel(System.Array.IndexOf(Host.Scenes, name));
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Host.LoadAsync(index);
		}

		public static void OpenURL(string url)
		{
			Host.Log("Open URL " + url);
		}

		public static void Quit()
		{
			Host.Log("Quit");
			Host.Quitting = true;
		}
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }

		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		/// <summary>The frame's real length times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		/// <summary>
		/// This does nothing, whereas Unity's Save writes the prefs to storage.
		/// </summary>
		public static void Save()
		{
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static List<KeyCode> down = new List<KeyCode>(), up = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Host.Log("Sound " + clip.name);
		}
	}

	public static class Resources
	{
		/// <summary>There are no assets here.</summary>
		public static Object Load(string path)
		{
			return null;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		public void Play()
		{
			Host.Log("Animation " + name + " plays");
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Host.Log("Vibrate");
		}
	}
}

// Stand-in for what Unity's player does around the scripts: the scene list, scene loads, the
// frame loop (Awake, Start, Update, invokes and coroutines, LateUpdate, OnGUI), key presses and
// physics contacts. These are the hooks that the start (example/) and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameLength = 1f / 30;
		public static Action<string> Output = Console.WriteLine;
		/// <summary>The build order: scene names by build index.</summary>
		public static string[] Scenes = new string[0];
		/// <summary>Creates the objects of the scene with this build index.</summary>
		public static Action<int> Build = index => { };
		public static bool Quitting;

		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> coroutines = new List<Pending>();
		internal static double time;
		internal static int level = -1, request = -1, frame;
		internal static AsyncOperation loading;
		static int loadingLevel;
		static List<KeyCode> pressed = new List<KeyCode>(), releasing = new List<KeyCode>();

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;
			public int frame;
		}

		/// <summary>A new run of the game: no objects, no saved prefs, normal time.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList())
			{
				Destroy(o);
			}
			PlayerPrefs.values.Clear();
			invokes.Clear();
			coroutines.Clear();
			pressed.Clear();
			releasing.Clear();
			Time.timeScale = 1;
			AudioListener.pause = false;
			Quitting = false;
			level = request = -1;
			loading = null;
		}

		/// <summary>Loads a scene now: every object not kept goes, the scene is built and woken.</summary>
		public static void Open(int index)
		{
			if (index < 0 || index >= Scenes.Length)
			{
				Log("Scene " + index + " couldn't be loaded: it is not in the build settings");
				return;
			}
			foreach (GameObject o in objects.Where(o => !Kept(o)).ToList())
			{
				Destroy(o);
			}
			level = index;
			Log("Load scene " + index + " " + Scenes[index]);
			Build(index);
			Wake();
		}

		/// <summary>One frame; input runs at its input step, as a tap or a contact would.</summary>
		public static void Frame(Action input = null)
		{
			frame++;
			Time.deltaTime = FrameLength * Time.timeScale;
			time += Time.deltaTime;
			Wake();
			foreach (MonoBehaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			Input.down = pressed;
			Input.up = releasing;
			releasing = pressed;
			pressed = new List<KeyCode>();
			input?.Invoke();
			Send("Update");
			RunInvokes();
			foreach (Pending c in coroutines.ToList())
			{
				if (!c.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(c);
				}
				else if (c.frame < frame && time >= c.due - 1e-6 && coroutines.Contains(c))
				{
					Step(c);
				}
			}
			Send("LateUpdate");
			Send("OnGUI");
			EndOfFrame();
		}

		/// <summary>The key is down in the next frame and up in the frame after.</summary>
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		/// <summary>A physics contact: target gets the message with other's collider, or a collision.</summary>
		public static void Touch(GameObject target, string message, GameObject other)
		{
			if (!target.activeInHierarchy || !other.activeInHierarchy)
			{
				Log("No contact: " + (target.activeInHierarchy ? other : target).name + " is inactive");
				return;
			}
			object with = message == "OnCollisionStay"
				? new Collision { gameObject = other }
				: (object)(other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
			target.SendMessage(message, with);
		}

		/// <summary>Any object of the scene by name, active or not.</summary>
		public static GameObject Lookup(string name)
		{
			return objects.FirstOrDefault(o => o.name == name);
		}

		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		internal static void Log(string line)
		{
			Output(line);
		}

		internal static void Destroy(Object target)
		{
			GameObject o = target as GameObject;
			if (o == null)
			{
				((Component)target).gameObject.components.Remove((Component)target);
				return;
			}
			foreach (Transform child in o.transform.children.ToList())
			{
				Destroy(child.gameObject);
			}
			o.destroyed = true;
			objects.Remove(o);
			invokes.RemoveAll(p => p.owner.gameObject == o);
			coroutines.RemoveAll(p => p.owner.gameObject == o);
		}

		/// <summary>Calls a method by name, public or private; false when the target has none.</summary>
		internal static bool Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethods(Methods)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null)
			{
				return false;
			}
			try
			{
				m.Invoke(target, args);
			}
			catch (Exception e)
			{
				Exception cause = e.InnerException ?? e;
				Log(cause.GetType().Name + ": " + cause.Message);
			}
			return true;
		}

		internal static void Step(Pending coroutine)
		{
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Log(e.GetType().Name + ": " + e.Message);
				more = false;
			}
			if (!more || !coroutines.Contains(coroutine))
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.due = time + (wait == null ? 0 : wait.seconds);
			coroutine.frame = frame;
		}

		static bool Kept(GameObject o)
		{
			return o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject));
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return Behaviours().Where(b => !b.gameObject.destroyed && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void Wake()
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
			{
				if (!b.gameObject.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Running().Where(b => b.started))
			{
				Call(b, message);
			}
		}

		static void RunInvokes()
		{
			while (true)
			{
				Pending next = invokes.Where(p => p.due <= time + 1e-6).OrderBy(p => p.due).FirstOrDefault();
				if (next == null)
				{
					return;
				}
				if (next.repeat > 0)
				{
					next.due += next.repeat;
				}
				else
				{
					invokes.Remove(next);
				}
				Call(next.owner, next.method);
			}
		}

		static void EndOfFrame()
		{
			if (request >= 0)
			{
				int index = request;
				request = -1;
				Open(index);
			}
			if (loading != null && loading.progress >= 0.9f)
			{
				AsyncOperation done = loading;
				loading = null;
				Open(loadingLevel);
				done.progress = 1;
				done.isDone = true;
			}
			else if (loading != null)
			{
				loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
			}
		}

		internal static AsyncOperation LoadAsync(int index)
		{
			loadingLevel = index;
			loading = new AsyncOperation();
			return loading;
		}
	}
}

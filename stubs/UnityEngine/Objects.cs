// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// Transform, kept in the host's scene list. No rendering and no physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		public static void DestroyImmediate(Object target)
		{
			Host.Destroy(target);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		bool activeValue = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return activeValue; } }

		public bool activeInHierarchy
		{
			get { return activeValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value)
		{
			activeValue = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag no object carries gives null. In Unity a tag that is not defined throws, but
			// in this stub it gives null as well.
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		/// <summary>Calls the method, public or private, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				received |= Host.Call(behaviour, methodName, args);
			}
			if (!received)
			{
				Host.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is stored as is: unlike Unity, where position is in world space, moving a parent
		/// does not move its children in this stub.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Vector3 angles = rotation.eulerAngles;
			rotation.eulerAngles = new Vector3((angles.x + xAngle) % 360, (angles.y + yAngle) % 360, (angles.z + zAngle) % 360);
		}
	}
}

// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with Unity's rules for finding, activating, destroying and copying them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// As in Unity, a destroyed object tests false like null.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			// Only this conversion sees destroyed: obj == null is still a plain reference test
			// here, whereas Unity's overloaded == also treats a destroyed object as null.
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Takes effect at the end of the frame; the scripts destroy only GameObjects.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// A Component passed in throws InvalidCastException at this cast, whereas Unity's
			// Destroy removes just that component.
			if (obj)
				Engine.doomed.Add((GameObject)obj);
		}

		/// <summary>
		/// Copies the whole hierarchy: references inside it point into the copy; arrays, lists and
		/// [Serializable] classes are copied; everything else is shared.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<object, object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, copies);
			return (Object)copies[original];
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.Active().SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
				copies[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void CopyFields(object source, object copy, Dictionary<object, object> copies)
		{
			// Only public instance fields are copied, so private fields marked [SerializeField]
			// keep their defaults in the clone, whereas Unity copies them too.
			foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				field.SetValue(copy, CopyValue(field.GetValue(source), copies));
		}

		static object CopyValue(object value, Dictionary<object, object> copies)
		{
			object copy;
			if (value == null || value is Object || value is string || value is Delegate)
				return value != null && copies.TryGetValue(value, out copy) ? copy : value;
			Type type = value.GetType();
			if (value is Array array)
			{
				Array items = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					items.SetValue(CopyValue(array.GetValue(i), copies), i);
				return items;
			}
			if (value is IList list)
			{
				IList items = (IList)Activator.CreateInstance(type);
				foreach (object item in list)
					items.Add(CopyValue(item, copies));
				return items;
			}
			if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false))
			{
				copy = Activator.CreateInstance(type);
				CopyFields(value, copy, copies);
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.all.Add(this);
		}

		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene
		{
			get { return !destroyed && !transform.root.gameObject.prefab; }
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Sends OnEnable or OnDisable at once to the scripts that woke and whose activity changes.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Broadcast(this, value ? "OnEnable" : "OnDisable");
		}

		static void Broadcast(GameObject target, string message)
		{
			foreach (Behaviour behaviour in target.components.OfType<Behaviour>().ToArray())
				if (behaviour.awoken && behaviour.enabled)
					Engine.Call(behaviour, message);
			foreach (Transform child in target.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Broadcast(child.gameObject, message);
		}

		/// <summary>
		/// Reaches disabled scripts too, as in Unity.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Behaviour behaviour in components.OfType<Behaviour>().ToArray())
				Engine.Call(behaviour, methodName, value);
		}

		/// <summary>
		/// Finds an active object by name, or by a "Parent/Child" path.
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			foreach (GameObject candidate in Engine.Active())
			{
				Transform step = candidate.transform;
				int i = names.Length - 1;
				while (i >= 0 && step != null && step.name == names[i])
				{
					step = step.parent;
					i--;
				}
				if (i < 0)
					return candidate;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Active().Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so setting it sends no OnEnable or OnDisable, whereas setting
		/// Unity's enabled property on an active object does.
		/// </summary>
		public bool enabled = true;
		internal bool awoken;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		/// <summary>
		/// Runs on scaled time; a negative rate runs once.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.jobs.Add(new Engine.Job { owner = this, method = methodName, due = Time.time + time, rate = repeatRate, frame = Engine.frame });
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.jobs.Exists(job => job.owner == this && job.method == methodName);
		}

		/// <summary>
		/// Runs the routine up to its first yield now, and on from there in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}
	}

	/// <summary>
	/// Positions are world positions kept relative to the parent; rotation and scale stay local.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			// World position is the parent's position plus localPosition, with no parent rotation
			// or scale applied, whereas Unity transforms localPosition by both; rotation and
			// forward likewise ignore the parent.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Keeps the world position, as Unity does.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
	}
}

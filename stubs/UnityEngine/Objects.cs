// Plain stand-in of the Unity engine: objects, game objects, components and behaviours, with Unity's
// meaning for the members that the scripts call. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies the whole tree of the original's GameObject; references that point inside the
		/// copied tree point at the copy, others are kept. The root is named "(Clone)" and joins the scene.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(copies, null);
			// Every instance field, private ones too, is kept and repointed, but only in single
			// references and arrays; Unity copies just serialized fields and also repoints lists.
			foreach (Component component in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(component, Repoint(field.GetValue(component), copies));
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Transform t in copy.transform.Tree())
				Host.objects.Add(t.gameObject);
			return (T)copies[original];
		}

		static object Repoint(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object o && copies.TryGetValue(o, out Object copy))
				return copy;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array repointed = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					repointed.SetValue(Repoint(array.GetValue(i), copies), i);
				return repointed;
			}
			return value;
		}

		/// <summary>Removes a GameObject with its children, or one component, at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null && !Host.doomed.Contains(obj))
				Host.doomed.Add(obj);
		}

		public static void DestroyObject(Object obj) => Destroy(obj);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool isStatic;

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if (inScene)
				Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf { get; private set; } = true;
		public bool active { get => activeSelf; set => SetActive(value); }
		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable runs in this call, and RequireComponent adds nothing, unlike
			// Unity.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>This object's components and those of its active children.</summary>
		public T[] GetComponentsInChildren<T>() =>
			transform.Tree().Where(t => t == transform || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

		/// <summary>
		/// Matches the whole name only; Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives null here; Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
		{
			GameObject copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf, isStatic = isStatic };
			copies[this] = copy;
			copies[transform] = copy.transform;
			foreach (Component component in components.Skip(1))
			{
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			copy.transform.Attach(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copies, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here; in Unity, setting enabled also sends OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, null, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Schedule(this, methodName, null, time, repeatRate);

		public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);

		/// <summary>Runs the routine at once to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
			return new Coroutine();
		}

		public void StopCoroutine(IEnumerator routine) => Host.timers.RemoveAll(t => t.routine == routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { }
	}
}

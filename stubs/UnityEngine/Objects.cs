// Stand-in for the Unity engine's scripting API (UnityEngine): the objects of a scene and their
// components. Only the members that this game's scripts and its host call are here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		/// <summary>
		/// Only a null reference is false in this stub; in Unity a destroyed object also tests
		/// false.
		/// </summary>
		public static implicit operator bool(Object o) => (object)o != null;
		public override string ToString() => name;
		public static Object[] FindObjectsOfType(Type type) =>
			GameObject.scene.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray<Object>();
	}

	public class GameObject : Object
	{
		// The loaded scene: every GameObject registers when made, and Application.LoadLevel clears it.
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}
		public Transform transform => (Transform)components[0];
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component[] GetComponentsInChildren(Type type) => transform.GetComponentsInChildren(type);
		// Calls the named method, public or not, on each MonoBehaviour of this object.
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName,
					BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
				if (method == null)
					continue;
				received = true;
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		/// <summary>
		/// Exact name, first made first; Unity's Find also skips inactive objects and reads a slash
		/// as a hierarchy path.
		/// </summary>
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Renderer renderer => gameObject.renderer;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		// This object's own components of the type, then those of every object below it.
		public Component[] GetComponentsInChildren(Type type) =>
			gameObject.components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(child => child.GetComponentsInChildren(type))).ToArray();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position
		{
			// No scale enters here, unlike Unity, where a parent's scale also multiplies the local
			// position.
			get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
			set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
		}
		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 up => rotation * Vector3.up;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
	}
}

// Stand-in for Unity's UnityEngine: objects, game objects, components, behaviours and the transform
// hierarchy, with only the members the game's scripts call and the player needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal readonly int id = ++Engine.ids;

		public virtual string name { get; set; }

		/// <summary>A destroyed object is false and equals null, as in Unity.</summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// The rotation argument is ignored in this stub, unlike Unity, which gives the copy that
		/// rotation. A component passed as the original also fails here, while Unity copies its
		/// game object and returns the matching component.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Copy(original as GameObject, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			return copy as T;
		}

		static GameObject Copy(GameObject g, Transform parent)
		{
			var c = new GameObject(g.name) { tag = g.tag };
			c.SetActive(g.activeSelf);
			c.transform.SetParent(parent);
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.eulerAngles = g.transform.eulerAngles;
			foreach (var k in g.components.Where(k => !(k is Transform)))
				c.Add((Component)k.MemberwiseClone());
			foreach (var child in g.transform.children)
				Copy(child.gameObject, c.transform);
			return c;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if (o)
				Engine.doomed.Add(o);
		}

		/// <summary>
		/// In this stub a component passed here throws an invalid cast, while Unity keeps that
		/// component's game object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>Adds first what the type's RequireComponent names and the object lacks.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType))
					Add((Component)Activator.CreateInstance(r.type));
			return (T)Add(new T());
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public override string ToString() => GetType().Name;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public override string ToString() => GetType().Name + (enabled ? "" : " off");
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the method at once; one that returns IEnumerator goes on as a coroutine.</summary>
		public void StartCoroutine(string methodName) => Engine.Call(this, methodName, null);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public class Transform : Component
	{
		Vector3 local, scale = new Vector3(1, 1, 1), angles;
		internal readonly List<Transform> children = new List<Transform>();

		public bool hasChanged = true;
		public Transform parent { get; private set; }

		public Vector3 localPosition { get => local; set { local = value; hasChanged = true; } }
		public Vector3 localScale { get => scale; set { scale = value; hasChanged = true; } }
		public Vector3 eulerAngles { get => angles; set { angles = value; hasChanged = true; } }
		public Vector3 lossyScale => parent == null ? scale : Vector3.Scale(parent.lossyScale, scale);

		/// <summary>The parent's position plus the parent's world scale times the local position.</summary>
		public Vector3 position
		{
			// World position here ignores every parent's rotation, unlike Unity, where a rotated
			// parent turns the child's offset.
			get => parent == null ? local : parent.position + Vector3.Scale(parent.lossyScale, local);
			set
			{
				if (parent == null)
					localPosition = value;
				else
				{
					Vector3 d = value - parent.position, s = parent.lossyScale;
					localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
				}
			}
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent(Transform p)
		{
			var world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}
}

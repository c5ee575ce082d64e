// Stand-in for the Unity engine's GameObject: a named, tagged object in the scene with its
// components, activation, look-ups by type or name, and messages sent to its scripts by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool kept;
		internal bool asset;
		readonly Transform _transform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			AttachRaw(_transform);
			Engine.Register(this);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Collider collider => (Collider)GetComponent(typeof(Collider));
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public Animation animation => (Animation)GetComponent(typeof(Animation));

		/// <summary>The object's own flag, as Unity's old API had it.</summary>
		public bool active
		{
			get => activeSelf;
			set
			{
				activeSelf = value;
				if (value) Engine.Awaken(this);
			}
		}

		/// <summary>Active itself and through every parent, and not a prefab.</summary>
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || asset) return false;
				for (var t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelf) return false;
				return true;
			}
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (var t in transform.SelfAndDescendants()) t.gameObject.activeSelf = state;
			if (state) Engine.Awaken(this);
		}

		/// <summary>
		/// Matches a bare name only; Unity's Find also accepts a path through parents written with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) =>
			Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = AddComponentRaw(type);
			Engine.Awaken(this);
			return c;
		}

		internal Component AddComponentRaw(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			AttachRaw(c);
			return c;
		}

		void AttachRaw(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.Register(m);
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component[] GetComponents(Type type) => components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();

		/// <summary>Itself first, then its active children, depth first.</summary>
		public Component GetComponentInChildren(Type type)
		{
			foreach (var t in transform.SelfAndDescendants())
				if (t.gameObject == this || t.gameObject.activeInHierarchy)
				{
					var c = t.gameObject.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}

		public void SendMessage(string methodName, object value = null) => Call(this, methodName, value);

		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (var t = transform; t != null; t = t.parent) Call(t.gameObject, methodName, value);
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			foreach (var t in transform.SelfAndDescendants())
				if (t.gameObject.activeInHierarchy) Call(t.gameObject, methodName, value);
		}

		/// <summary>Calls the method of that name on every script of the object that has it.</summary>
		static void Call(GameObject go, string methodName, object value)
		{
			foreach (var m in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (m.destroyed) continue;
				var method = Engine.FindMethod(m.GetType(), methodName);
				if (method == null) continue;
				int n = method.GetParameters().Length;
				if (n == 0) Engine.Invoke(m, method);
				else if (n == 1 && value != null) Engine.Invoke(m, method, value);
			}
		}
	}
}

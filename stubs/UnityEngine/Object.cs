// Stand-in for the Unity engine's Object: names, destroying at the end of the frame, copying
// objects with their children and components, and the "destroyed equals null" rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name
		{
			get => _name;
			set => _name = value;
		}

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => Alive(o);

		public static void Destroy(Object obj) => Engine.QueueDestroy(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = CloneTree(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, (Component)pair.Value, map);
			Engine.Awaken(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			var t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			// The copy has already been awakened at the original's place before it is moved here,
			// whereas Unity places it before Awake runs, so an Awake that reads the position sees
			// the original's.
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			var t = copy.transform;
			t.SetParentRaw(parent);
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (var c in source.components)
				if (!(c is Transform))
					map[c] = copy.AddComponentRaw(c.GetType());
			foreach (var child in source.transform.children.ToArray())
				CloneTree(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (var type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
			{
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
					bool script = from is MonoBehaviour && type.Assembly != typeof(Object).Assembly;
					if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Renderer r && r.material != null)
				((Renderer)to).material = new Material(r.material);
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out var mapped)) return mapped;
			if (value is Array a && !a.GetType().GetElementType().IsValueType)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		public override string ToString() => name;
	}
#pragma warning restore CS0660, CS0661

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}

// Stand-in for the Unity engine's Transform: the hierarchy, local and world position, rotation
// and scale, turning and looking at a point.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		[System.NonSerialized] Transform _parent;
		[System.NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		Vector3 _localPosition;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
		public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
		public Vector3 localScale { get => _localScale; set => _localScale = value; }

		public Transform parent
		{
			get => _parent;
			set
			{
				// World position and rotation are kept but localScale is not, so under a scaled
				// parent the world scale changes, whereas Unity's parent setter keeps world scale
				// too.
				var p = position;
				var r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
			}
		}

		public void SetParent(Transform value, bool worldPositionStays)
		{
			if (worldPositionStays) parent = value;
			else SetParentRaw(value);
		}

		internal void SetParentRaw(Transform value)
		{
			_parent?.children.Remove(this);
			_parent = value;
			value?.children.Add(this);
		}

		public Transform root => _parent == null ? this : _parent.root;

		public Transform Find(string name)
		{
			// Only direct children are matched, by whole name, so a path such as "a/b" gives null,
			// unlike Unity's Find.
			foreach (var c in children) if (c.name == name) return c;
			return null;
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (var c in children.ToArray())
				foreach (var d in c.SelfAndDescendants()) yield return d;
		}

		internal N.Matrix4x4 LocalMatrix =>
			N.Matrix4x4.CreateScale(localScale.N) * N.Matrix4x4.CreateFromQuaternion(N.Quaternion.Normalize(localRotation.Q)) * N.Matrix4x4.CreateTranslation(localPosition.N);

		internal N.Matrix4x4 WorldMatrix => _parent == null ? LocalMatrix : LocalMatrix * _parent.WorldMatrix;

		public Vector3 position
		{
			get => Vector3.From(WorldMatrix.Translation);
			set
			{
				if (_parent == null) { localPosition = value; return; }
				N.Matrix4x4.Invert(_parent.WorldMatrix, out var inv);
				localPosition = Vector3.From(N.Vector3.Transform(value.N, inv));
			}
		}

		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}

		public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p) => Vector3.From(N.Vector3.Transform(p.N, WorldMatrix));

		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles, Space.Self);

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulerAngles);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}

		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

		public void LookAt(Transform target) => LookAt(target.position);
	}
}

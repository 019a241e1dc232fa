// Stand-in for Unity's engine (UnityEngine): Transform and RectTransform, the object tree.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPositionValue;
		internal Quaternion localRotationValue = Quaternion.identity;
		internal Vector3 localScaleValue = Vector3.one;

		internal virtual void CopyFrom(Transform other)
		{
			this.go = other.go;
			this.parentValue = other.parentValue;
			this.children.AddRange(other.children);
			this.localPositionValue = other.localPositionValue;
			this.localRotationValue = other.localRotationValue;
			this.localScaleValue = other.localScaleValue;
			if (this.parentValue != null) this.parentValue.children[this.parentValue.children.IndexOf(other)] = this;
			foreach (var child in this.children) child.parentValue = this;
		}

		public Vector3 localPosition { get { return this.localPositionValue; } set { this.localPositionValue = value; } }
		public Vector3 localScale { get { return this.localScaleValue; } set { this.localScaleValue = value; } }

		internal Vector3 lossyScale
		{
			// The product ignores rotation: a child rotated 90° about z under a parent scaled (2,
			// 1, 1) gets (2, 1, 1) here, while Unity, which reads it from the world matrix, gives
			// about (1, 2, 1).
			get { return this.parentValue == null ? this.localScaleValue : Vector3.Scale(this.parentValue.lossyScale, this.localScaleValue); }
		}

		public Quaternion rotation
		{
			get { return this.parentValue == null ? this.localRotationValue : this.parentValue.rotation * this.localRotationValue; }
			set { this.localRotationValue = this.parentValue == null ? value : Quaternion.Inverse(this.parentValue.rotation) * value; }
		}

		public Vector3 position
		{
			get { return this.parentValue == null ? this.localPositionValue : this.parentValue.TransformPoint(this.localPositionValue); }
			set { this.localPositionValue = this.parentValue == null ? value : this.parentValue.InverseTransformPoint(value); }
		}

		public Vector3 right { get { return this.rotation * Vector3.right; } }

		internal Vector3 TransformPoint(Vector3 point)
		{
			return this.position + this.rotation * Vector3.Scale(this.lossyScale, point);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			var local = Quaternion.Inverse(this.rotation) * (point - this.position);
			var s = this.lossyScale;
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		public Transform parent
		{
			get { return this.parentValue; }
			set { this.SetParent(value, true); }
		}

		public void SetParent(Transform parent) { this.SetParent(parent, true); }

		/// <summary>Moves this object under parent (null: the scene root), keeping its world position when worldPositionStays.</summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if ((object)parent == this.parentValue) return;
			var position = this.position;
			var rotation = this.rotation;
			var scale = this.lossyScale;
			if (this.parentValue != null) this.parentValue.children.Remove(this);
			else EngineLoop.roots.Remove(this.go);
			this.parentValue = parent;
			if (parent != null) parent.children.Add(this);
			else EngineLoop.roots.Add(this.go);
			if (worldPositionStays)
			{
				this.position = position;
				this.rotation = rotation;
				var ps = parent == null ? Vector3.one : parent.lossyScale;
				this.localScaleValue = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
			}
			EngineLoop.Refresh(EngineLoop.ComponentsInTree(this.go));
		}

		/// <summary>The topmost transform of this one's tree.</summary>
		public Transform root { get { return this.parentValue == null ? this : this.parentValue.root; } }

		List<Transform> Siblings
		{
			get
			{
				if (this.parentValue != null) return this.parentValue.children;
				return EngineLoop.roots.ConvertAll(g => g.transformValue);
			}
		}

		public int GetSiblingIndex() { return this.Siblings.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			if (this.parentValue != null)
			{
				this.parentValue.children.Remove(this);
				this.parentValue.children.Insert(System.Math.Min(System.Math.Max(index, 0), this.parentValue.children.Count), this);
			}
			else
			{
				EngineLoop.roots.Remove(this.go);
				EngineLoop.roots.Insert(System.Math.Min(System.Math.Max(index, 0), EngineLoop.roots.Count), this.go);
			}
		}
	}

	/// <summary>The anchored position is kept as the x and y of the local position.</summary>
	public sealed class RectTransform : Transform
	{
		internal Vector2 sizeDeltaValue = new Vector2(100f, 100f);

		internal override void CopyFrom(Transform other)
		{
			base.CopyFrom(other);
			if (other is RectTransform rect) this.sizeDeltaValue = rect.sizeDeltaValue;
		}

		public Vector2 anchoredPosition
		{
			get { return new Vector2(this.localPositionValue.x, this.localPositionValue.y); }
			set { this.localPositionValue = new Vector3(value.x, value.y, this.localPositionValue.z); }
		}

		public Vector2 sizeDelta { get { return this.sizeDeltaValue; } set { this.sizeDeltaValue = value; } }
	}
}

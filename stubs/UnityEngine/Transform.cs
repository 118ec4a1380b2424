// Stand-in for the Unity engine API: Transform, with rotations kept as Unity keeps them (Z, then X,
// then Y) and eulerAngles read back with Unity's decomposition.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A rotation as a 3x3 matrix (columns are the rotated x, y and z axes).</summary>
	internal struct Rotation
	{
		public double m00, m01, m02, m10, m11, m12, m20, m21, m22;

		public static readonly Rotation identity = new Rotation { m00 = 1, m11 = 1, m22 = 1 };

		public static Rotation Euler(Vector3 e)
		{
			double d = Math.PI / 180;
			double cx = Math.Cos(e.x * d), sx = Math.Sin(e.x * d);
			double cy = Math.Cos(e.y * d), sy = Math.Sin(e.y * d);
			double cz = Math.Cos(e.z * d), sz = Math.Sin(e.z * d);
			// Ry * Rx * Rz: z is applied first, then x, then y.
			return new Rotation
			{
				m00 = cy * cz + sy * sx * sz, m01 = -cy * sz + sy * sx * cz, m02 = sy * cx,
				m10 = cx * sz, m11 = cx * cz, m12 = -sx,
				m20 = -sy * cz + cy * sx * sz, m21 = sy * sz + cy * sx * cz, m22 = cy * cx
			};
		}

		public Vector3 ToEuler()
		{
			double r = 180 / Math.PI;
			double x = Math.Asin(Math.Max(-1, Math.Min(1, -m12)));
			double y, z;
			if (Math.Abs(Math.Cos(x)) > 1e-6)
			{
				y = Math.Atan2(m02, m22);
				z = Math.Atan2(m10, m11);
			}
			else
			{
				// Looking straight up or down: Unity puts the whole turn into y and leaves z at 0.
				y = Math.Atan2(-m20, m00);
				z = 0;
			}
			return new Vector3(Angle(x * r), Angle(y * r), Angle(z * r));
		}

		static float Angle(double a)
		{
			a %= 360;
			if (a < 0) a += 360;
			double rounded = Math.Round(a);
			if (Math.Abs(a - rounded) < 1e-4) a = rounded;
			return a >= 360 ? 0 : (float)a;
		}

		public static Rotation operator *(Rotation a, Rotation b)
		{
			return new Rotation
			{
				m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20,
				m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21,
				m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22,
				m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20,
				m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21,
				m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22,
				m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20,
				m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21,
				m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22
			};
		}

		public static Vector3 operator *(Rotation a, Vector3 v)
		{
			return new Vector3(
				(float)(a.m00 * v.x + a.m01 * v.y + a.m02 * v.z),
				(float)(a.m10 * v.x + a.m11 * v.y + a.m12 * v.z),
				(float)(a.m20 * v.x + a.m21 * v.y + a.m22 * v.z));
		}

		public Rotation Inverse()
		{
			return new Rotation { m00 = m00, m01 = m10, m02 = m20, m10 = m01, m11 = m11, m12 = m21, m20 = m02, m21 = m12, m22 = m22 };
		}
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Rotation localRot = Rotation.identity;
		Vector3 scale = Vector3.one;
		// The world values, worked out again only after this transform or a parent changed.
		bool dirty = true;
		Vector3 worldPos;
		Rotation worldRot;
		Vector3 worldScale;

		/// <summary>Marks the world values of this transform and its children as out of date.</summary>
		internal void Touch()
		{
			if (dirty) return;
			dirty = true;
			foreach (Transform child in children) child.Touch();
		}

		void Refresh()
		{
			if (!dirty) return;
			if (parentTransform == null)
			{
				worldPos = localPos;
				worldRot = localRot;
				worldScale = scale;
			}
			else
			{
				parentTransform.Refresh();
				Vector3 p = parentTransform.worldScale;
				worldPos = parentTransform.worldPos + parentTransform.worldRot * new Vector3(localPos.x * p.x, localPos.y * p.y, localPos.z * p.z);
				worldRot = parentTransform.worldRot * localRot;
				worldScale = new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
			dirty = false;
		}

		/// <summary>Copies the local place, turn and size of another transform.</summary>
		internal void CopyLocal(Transform other)
		{
			localPos = other.localPos;
			localRot = other.localRot;
			scale = other.scale;
			Touch();
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// As in Unity, the object keeps its place in the world under its new parent.
				Vector3 p = position;
				Rotation r = WorldRotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				dirty = false;
				Touch();
				position = p;
				WorldRotation = r;
			}
		}

		internal Transform Root()
		{
			return parentTransform == null ? this : parentTransform.Root();
		}

		internal Rotation WorldRotation
		{
			get
			{
				Refresh();
				return worldRot;
			}
			set
			{
				localRot = parentTransform == null ? value : parentTransform.WorldRotation.Inverse() * value;
				Touch();
			}
		}

		internal Vector3 LossyScale
		{
			get
			{
				Refresh();
				return worldScale;
			}
		}

		public Vector3 position
		{
			get
			{
				Refresh();
				return worldPos;
			}
			set
			{
				if (parentTransform == null) localPos = value;
				else
				{
					Vector3 v = parentTransform.WorldRotation.Inverse() * (value - parentTransform.position);
					Vector3 s = parentTransform.LossyScale;
					localPos = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
				}
				Touch();
			}
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set
			{
				localPos = value;
				Touch();
			}
		}

		public Vector3 localScale
		{
			get { return scale; }
			set
			{
				scale = value;
				Touch();
			}
		}

		public Vector3 eulerAngles
		{
			get { return WorldRotation.ToEuler(); }
			set { WorldRotation = Rotation.Euler(value); }
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z)
		{
			position = position + WorldRotation * new Vector3(x, y, z);
		}

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float x, float y, float z)
		{
			localRot = localRot * Rotation.Euler(new Vector3(x, y, z));
			Touch();
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		/// <summary>Turns the object's z axis towards the target, keeping its y axis up.</summary>
		public void LookAt(Transform target)
		{
			Vector3 f = (target.position - position).normalized;
			if (f == Vector3.zero) return;
			Vector3 r = Vector3.Cross(new Vector3(0, 1, 0), f).normalized;
			if (r == Vector3.zero) r = new Vector3(1, 0, 0);
			Vector3 u = Vector3.Cross(f, r);
			WorldRotation = new Rotation { m00 = r.x, m10 = r.y, m20 = r.z, m01 = u.x, m11 = u.y, m21 = u.z, m02 = f.x, m12 = f.y, m22 = f.z };
		}

		public Transform FindChild(string name)
		{
			foreach (Transform t in children)
				if (t.name == name) return t;
			return null;
		}
	}
}

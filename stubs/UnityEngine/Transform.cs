// Stand-in for Unity's transform math (UnityEngine): Vector3, Quaternion, Mathf and Transform, with
// the quaternion work handed to System.Numerics. Euler angles apply z, then x, then y, as in Unity.
using System;
using System.Globalization;

namespace UnityEngine {
	public enum Space {
		World,
		Self
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator System.Numerics.Vector3(Vector3 v) { return new System.Numerics.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(System.Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 way = target - current;
			float length = way.magnitude;
			return length <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / length);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return System.Numerics.Quaternion.Identity; } }

		public static Quaternion Euler(float x, float y, float z) {
			return System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
		}

		internal static Quaternion Inverse(Quaternion rotation) {
			return System.Numerics.Quaternion.Inverse(rotation);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return System.Numerics.Quaternion.Multiply(a, b); }
		public static Vector3 operator *(Quaternion rotation, Vector3 point) { return System.Numerics.Vector3.Transform(point, rotation); }
		public static implicit operator System.Numerics.Quaternion(Quaternion q) { return new System.Numerics.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(System.Numerics.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		/// <summary>
		/// Lerp that takes the short way across the 0/360 wrap.
		/// </summary>
		public static float LerpAngle(float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Math.Clamp(t, 0, 1);
		}
	}

	/// <summary>
	/// Keeps the local position and rotation under the parent, so children move with their parent.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting the parent keeps the world position and rotation, as Unity does.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform = value;
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>
		/// A child's world position here is its parent's position plus the rotated local position,
		/// with no scale, because this Transform has none; Unity also applies the parents' scale.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>
		/// Each angle in 0..360, read back from where the rotation takes the axes.
		/// </summary>
		public Vector3 eulerAngles {
			// Read-only in this stub; Unity's eulerAngles can also be set.
			get {
				Vector3 forward = rotation * Vector3.forward;
				Vector3 right = rotation * Vector3.right;
				Vector3 up = rotation * Vector3.up;
				return new Vector3(Angle(MathF.Asin(Math.Clamp(-forward.y, -1, 1))), Angle(MathF.Atan2(forward.x, forward.z)), Angle(MathF.Atan2(right.y, up.y)));
			}
		}

		static float Angle(float radians) {
			float degrees = radians * Mathf.Rad2Deg;
			degrees = degrees < 0 ? degrees + 360 : degrees;
			return degrees >= 360 || degrees == 0 ? 0 : degrees;
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) {
			Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
		}

		/// <summary>
		/// Moves along the transform's own axes.
		/// </summary>
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		/// <summary>
		/// Turns the forward axis at the target, keeping world up (no roll).
		/// </summary>
		public void LookAt(Transform target) {
			Vector3 way = target.position - position;
			if (way.magnitude > 0) {
				rotation = Quaternion.Euler(MathF.Asin(-way.y / way.magnitude) * Mathf.Rad2Deg, MathF.Atan2(way.x, way.z) * Mathf.Rad2Deg, 0);
			}
		}

		public bool IsChildOf(Transform ancestor) {
			return ReferenceEquals(this, ancestor) || (parent != null && parent.IsChildOf(ancestor));
		}
	}
}

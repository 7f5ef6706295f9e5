// Stand-in of the Unity engine: the vector, rotation and colour values that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Only the members the scripts use exist in this stub; Unity's Vector3 also has members such
	/// as normalized and Distance.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		/// <summary>Moves current toward target by at most maxDistanceDelta, never past it.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + toTarget * (maxDistanceDelta / distance);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Turns (0, 0, 1) to face forward, with no roll: a yaw about y after a pitch about x.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			float length = forward.magnitude;
			if (length == 0) return identity;
			double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = -Math.Asin(forward.y / length) / 2;
			float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sx = (float)Math.Sin(pitch), cx = (float)Math.Cos(pitch);
			return new Quaternion(cy * sx, sy * cx, -sy * sx, cy * cx);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}

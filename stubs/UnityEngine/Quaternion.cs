// Stand-in for the Unity engine: Quaternion, rotations; Euler angles in degrees apply Z, then X, then Y.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion AxisAngle(Vector3 axis, float degrees)
		{
			float h = degrees * (float)Math.PI / 360f;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		public static Quaternion Euler(Vector3 e)
		{
			return AxisAngle(Vector3.up, e.y) * AxisAngle(Vector3.right, e.x) * AxisAngle(Vector3.forward, e.z);
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return Euler(new Vector3(x, y, z));
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>
		/// Here the up argument is ignored: the result is built from yaw and pitch alone, with zero
		/// roll. Unity instead uses up to set the roll.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero)
				return identity;
			float yaw = (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Asin(Math.Max(-1, Math.Min(1, f.y))) * 180 / Math.PI);
			return Euler(pitch, yaw, 0);
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward;
				Vector3 u = this * Vector3.up;
				Vector3 r = this * Vector3.right;
				float pitch = (float)(-Math.Asin(Math.Max(-1, Math.Min(1, f.y))) * 180 / Math.PI);
				float yaw;
				float roll;
				if (Math.Abs(f.y) < 0.9999f)
				{
					yaw = (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
					roll = (float)(Math.Atan2(r.y, u.y) * 180 / Math.PI);
				}
				else
				{
					yaw = (float)(Math.Atan2(-r.z, r.x) * 180 / Math.PI);
					roll = 0;
				}
				return new Vector3(Wrap(pitch), Wrap(yaw), Wrap(roll));
			}
		}

		static float Wrap(float a)
		{
			a %= 360f;
			return a < 0 ? a + 360f : a;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}
}

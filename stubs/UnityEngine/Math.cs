// Stand-in of Unity's engine: the math types that src/ uses, angles in degrees (see shared/standin.md).
using System;

namespace UnityEngine {
	public static class Mathf {
		/// <summary>
		/// Deg2Rad, Rad2Deg and Sqrt are internal here, as are Vector2.magnitude, the
		/// three-argument Color constructor and Vector3's one, up, normalized, Dot and Scale. Unity
		/// makes all of these public, but here only this assembly can use them.
		/// </summary>
		internal const float Deg2Rad = (float)(Math.PI / 180);
		internal const float Rad2Deg = (float)(180 / Math.PI);
		public static float Abs(float f) { return Math.Abs(f); }
		/// <summary>
		/// 1 for 0 and above, else -1.
		/// </summary>
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Min(float a, float b) { return Math.Min(a,b); }
		public static float Max(float a, float b) { return Math.Max(a,b); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value,0,1); }
		internal static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0,0); } }
		public static Vector2 right { get { return new Vector2(1,0); } }
		internal float magnitude { get { return Mathf.Sqrt(x * x + y * y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x,a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x,a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d,a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return a * d; }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d,a.y / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x,v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x,v.y,0); }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static float Angle(Vector2 from, Vector2 to) {
			float d = from.magnitude * to.magnitude;
			return d == 0 ? 0 : (float)Math.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y) / d,-1,1)) * Mathf.Rad2Deg;
		}
		/// <summary>
		/// Prints each component in full precision, while Unity's ToString rounds to a fixed number
		/// of decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x,y,0) {
		}
		public static Vector3 zero { get { return new Vector3(0,0,0); } }
		internal static Vector3 one { get { return new Vector3(1,1,1); } }
		internal static Vector3 up { get { return new Vector3(0,1,0); } }
		public float magnitude { get { return Mathf.Sqrt(Dot(this,this)); } }
		/// <summary>
		/// Only an exact zero length gives zero here. Unity's normalized already returns zero below
		/// a length of 1e-5, whereas this stub scales such a tiny vector up to length 1.
		/// </summary>
		internal Vector3 normalized { get { float m = magnitude; return m == 0 ? zero : this / m; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x,a.y + b.y,a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x,a.y - b.y,a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x,-a.y,-a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d,a.y * d,a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d,a.y / d,a.z / d); }
		/// <summary>
		/// Equal when they lie within 1e-5 of each other.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return Dot(a - b,a - b) < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y,a.z * b.x - a.x * b.z,a.x * b.y - a.y * b.x); }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x,a.y * b.y,a.z * b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

		/// <summary>
		/// Critically damped spring toward target, reaching it in about smoothTime seconds of Time.deltaTime.
		/// </summary>
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			float dt = Time.deltaTime;
			float omega = 2f / Mathf.Max(0.0001f,smoothTime);
			float k = omega * dt;
			float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			Vector3 offset = current - target;
			Vector3 temp = (currentVelocity + omega * offset) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			Vector3 result = target + (offset + temp) * decay;
			if(Dot(target - current,result - target) > 0) {
				result = target;
				currentVelocity = zero;
			}
			return result;
		}
		/// <summary>
		/// Prints full precision, unlike Unity, which rounds each component to a fixed number of
		/// decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x,q.y,q.z);
			Vector3 t = 2f * Vector3.Cross(u,v);
			return v + q.w * t + Vector3.Cross(u,t);
		}
		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x,-q.y,-q.z,q.w); }

		static Quaternion AngleAxis(float degrees, float ax, float ay, float az) {
			float h = degrees * Mathf.Deg2Rad / 2;
			float s = (float)Math.Sin(h);
			return new Quaternion(ax * s,ay * s,az * s,(float)Math.Cos(h));
		}
		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			return AngleAxis(y,0,1,0) * AngleAxis(x,1,0,0) * AngleAxis(z,0,0,1);
		}
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x,euler.y,euler.z); }

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x);
				float ex = (float)Math.Asin(Mathf.Clamp(-m12,-1,1));
				float ey, ez;
				if(Math.Abs(m12) < 0.9999f) {
					ey = (float)Math.Atan2(2 * (x * z + w * y),1 - 2 * (x * x + y * y));
					ez = (float)Math.Atan2(2 * (x * y + w * z),1 - 2 * (x * x + z * z));
				}else {
					ey = (float)Math.Atan2(-2 * (x * z - w * y),1 - 2 * (y * y + z * z));
					ez = 0;
				}
				return new Vector3(Wrap(ex * Mathf.Rad2Deg),Wrap(ey * Mathf.Rad2Deg),Wrap(ez * Mathf.Rad2Deg));
			}
		}
		static float Wrap(float degrees) {
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if(dot < 0) {
				b = new Quaternion(-b.x,-b.y,-b.z,-b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if(dot < 0.9995f) {
				double angle = Math.Acos(dot);
				wa = (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle));
				wb = (float)(Math.Sin(t * angle) / Math.Sin(angle));
			}
			Quaternion q = new Quaternion(a.x * wa + b.x * wb,a.y * wa + b.y * wb,a.z * wa + b.z * wb,a.w * wa + b.w * wb);
			float n = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n,q.y / n,q.z / n,q.w / n);
		}

		/// <summary>
		/// The rotation whose z axis points along forward, with y as close to up as it can be.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(Vector3.up,f).normalized;
			Vector3 u = Vector3.Cross(f,r);
			float trace = r.x + u.y + f.z;
			if(trace > 0) {
				float s = Mathf.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s,(f.x - r.z) / s,(r.y - u.x) / s,s / 4);
			}
			if(r.x > u.y && r.x > f.z) {
				float s = Mathf.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4,(u.x + r.y) / s,(f.x + r.z) / s,(u.z - f.y) / s);
			}
			if(u.y > f.z) {
				float s = Mathf.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s,s / 4,(f.y + u.z) / s,(f.x - r.z) / s);
			}
			float s2 = Mathf.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s2,(f.y + u.z) / s2,s2 / 4,(r.y - u.x) / s2);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		internal Color(float r, float g, float b) : this(r,g,b,1) {
		}
		public static Color white { get { return new Color(1,1,1); } }
		public static Color red { get { return new Color(1,0,0); } }
		public static Color green { get { return new Color(0,1,0); } }
		public static Color blue { get { return new Color(0,0,1); } }
		public static Color yellow { get { return new Color(1,0.92156863f,0.015686275f); } }
		public static Color cyan { get { return new Color(0,1,1); } }
		public static Color magenta { get { return new Color(1,0,1); } }
		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t,a.g + (b.g - a.g) * t,a.b + (b.b - a.b) * t,a.a + (b.a - a.a) * t);
		}
		/// <summary>
		/// Prints full precision, unlike Unity, which rounds each channel to a fixed number of
		/// decimals.
		/// </summary>
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}
}

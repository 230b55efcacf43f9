// Stand-in for the Unity engine's math types (UnityEngine): vectors, quaternions with Unity's
// Euler order (z, then x, then y), colours, rectangles and Mathf; not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float _x, float _y) { x = _x; y = _y; }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
		public override string ToString() { return "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z here, where Unity throws an IndexOutOfRangeException
		/// for an index outside 0..2.
		/// </summary>
		public float this[int _i] { get { return _i == 0 ? x : _i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _f) { return new Vector3(_a.x * _f, _a.y * _f, _a.z * _f); }
		public static Vector3 operator *(float _f, Vector3 _a) { return _a * _f; }
		// Equal within a hundred-thousandth, as Unity compares vectors.
		public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }
		/// <summary>
		/// Equals uses the same tolerance as ==, unlike Unity, whose Equals compares the components
		/// exactly.
		/// </summary>
		public override bool Equals(object _o) { return _o is Vector3 && this == (Vector3)_o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static float Distance(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude; }
		public static Vector3 Scale(Vector3 _a, Vector3 _b) { return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z); }
		public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t) { return _a + (_b - _a) * _t; }

		// Divides each axis, leaving 0 where the divisor is 0 (a parent scaled to nothing).
		internal static Vector3 Divide(Vector3 _a, Vector3 _b)
		{
			return new Vector3(_b.x == 0 ? 0 : _a.x / _b.x, _b.y == 0 ? 0 : _a.y / _b.y, _b.z == 0 ? 0 : _a.z / _b.z);
		}

		public override string ToString() { return "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ", " + Mathf.Text(z) + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(float _degrees, int _axis)
		{
			float _half = _degrees * Mathf.Deg2Rad / 2, _s = (float)Math.Sin(_half);
			return new Quaternion(_axis == 0 ? _s : 0, _axis == 1 ? _s : 0, _axis == 2 ? _s : 0, (float)Math.Cos(_half));
		}

		public static Quaternion Euler(float _x, float _y, float _z) { return Axis(_y, 1) * Axis(_x, 0) * Axis(_z, 2); }

		public static Quaternion Inverse(Quaternion _q) { return new Quaternion(-_q.x, -_q.y, -_q.z, _q.w); }

		public static Quaternion operator *(Quaternion _a, Quaternion _b)
		{
			return new Quaternion(
				_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
				_a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x,
				_a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w,
				_a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
		}

		public static Vector3 operator *(Quaternion _q, Vector3 _v)
		{
			Quaternion _r = _q * new Quaternion(_v.x, _v.y, _v.z, 0) * Inverse(_q);
			return new Vector3(_r.x, _r.y, _r.z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float _m12 = 2 * (y * z - w * x), _m02 = 2 * (x * z + w * y), _m22 = 1 - 2 * (x * x + y * y);
				float _m10 = 2 * (x * y + w * z), _m11 = 1 - 2 * (x * x + z * z);
				// Each angle comes back rounded to a thousandth of a degree by Mathf.Angle, while
				// Unity returns the unrounded value.
				return new Vector3(Mathf.Angle((float)Math.Asin(Mathf.Clamp(-_m12, -1, 1))),
					Mathf.Angle((float)Math.Atan2(_m02, _m22)), Mathf.Angle((float)Math.Atan2(_m10, _m11)));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float _r, float _g, float _b, float _a = 1) { r = _r; g = _g; b = _b; a = _a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public override string ToString() { return "RGBA(" + Mathf.Text(r) + ", " + Mathf.Text(g) + ", " + Mathf.Text(b) + ", " + Mathf.Text(a) + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }
		public bool Contains(Vector2 _p) { return _p.x >= x && _p.x < x + width && _p.y >= y && _p.y < y + height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Floor(float _f) { return (float)Math.Floor(_f); }
		public static float Abs(float _f) { return Math.Abs(_f); }
		public static float Clamp(float _f, float _min, float _max) { return _f < _min ? _min : _f > _max ? _max : _f; }
		public static int Clamp(int _i, int _min, int _max) { return _i < _min ? _min : _i > _max ? _max : _i; }
		public static float Min(float _a, float _b) { return Math.Min(_a, _b); }

		// Radians to degrees in 0..360, rounded off float noise.
		internal static float Angle(float _radians)
		{
			float _d = (float)Math.Round(_radians / Deg2Rad, 3);
			return _d < 0 ? _d + 360 : _d + 0f;
		}

		/// <summary>
		/// Prints at most two decimals with trailing zeros dropped, so a vector reads (1, 2.5, 0),
		/// while Unity prints a fixed number of decimals for vectors and colours.
		/// </summary>
		internal static string Text(float _f) { return (Math.Round(_f, 2) + 0).ToString(CultureInfo.InvariantCulture); }
	}
}

// Stand-in for the Unity engine's value types: not the engine. Only the members that src/ and the
// host call, written from those callers.
using System;

namespace UnityEngine;

/// <summary>
/// Unity's Vector3 also has an approximate == operator. This stub has none, so comparing two
/// vectors goes through the struct's default Equals.
/// </summary>
public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }

	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 left => new Vector3(-1, 0, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);

	public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	/// <summary>Degrees about z, then x, then y.</summary>
	public static Quaternion Euler(float x, float y, float z) => Turn(y, Vector3.up) * Turn(x, Vector3.right) * Turn(z, Vector3.forward);

	static Quaternion Turn(float degrees, Vector3 axis){
		float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
		return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v){
		Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new Vector3(turned.x, turned.y, turned.z);
	}
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
}

public enum Space { World, Self }

public enum KeyCode { Space }

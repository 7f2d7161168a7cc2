// Stand-in for Unity's maths and Transform: Vector2, Vector3, Quaternion, Mathf, Random, Color,
// computed for real (no scale on transforms).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        /// <summary>
        /// Vectors shorter than 1e-6 give zero here, while Unity's cut-off is 1e-5, so lengths
        /// between the two normalize here but give zero in Unity.
        /// </summary>
        public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        // Turns the direction of a toward b and blends the lengths, t clamped to 0..1.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            float ma = a.magnitude, mb = b.magnitude;
            if (ma < 1e-6f || mb < 1e-6f) return a + (b - a) * t;
            Vector3 da = a / ma, db = b / mb;
            float dot = Math.Clamp(Dot(da, db), -1f, 1f), angle = (float)Math.Acos(dot) * t;
            var side = (db - da * dot).normalized;
            var dir = side == zero ? (da + (db - da) * t).normalized : da * (float)Math.Cos(angle) + side * (float)Math.Sin(angle);
            return dir * (ma + (mb - ma) * t);
        }

        // A critically damped spring toward target over about smoothTime seconds of Time.deltaTime.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float dt = Time.deltaTime, omega = 2f / Math.Max(0.0001f, smoothTime), x = omega * dt;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            var change = current - target;
            var temp = (currentVelocity + change * omega) * dt;
            currentVelocity = (currentVelocity - temp * omega) * decay;
            var output = target + (change + temp) * decay;
            if (Dot(target - current, output - target) > 0)
            {
                output = target;
                currentVelocity = zero;
            }
            return output;
        }

        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        /// <summary>
        /// Every vector hashes to 0 here, unlike Unity, which hashes the components; vectors that
        /// the tolerant == calls equal still hash alike.
        /// </summary>
        public override int GetHashCode() => 0;
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var n = axis.normalized;
            double half = angle * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            var f = forward.normalized;
            var r = Vector3.Cross(up, f).normalized;
            if (r == Vector3.zero) r = new Vector3(1, 0, 0);
            var u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal Transform parentNode;

        // Setting the parent keeps the world position and rotation, as Unity's does.
        public Transform parent
        {
            get => parentNode;
            set
            {
                var (p, r) = (position, rotation);
                parentNode = value;
                (position, rotation) = (p, r);
            }
        }

        public Vector3 position
        {
            get => parentNode == null ? localPosition : parentNode.position + parentNode.rotation * localPosition;
            set => localPosition = parentNode == null ? value : Quaternion.Inverse(parentNode.rotation) * (value - parentNode.position);
        }

        public Quaternion rotation
        {
            get => parentNode == null ? localRotation : parentNode.rotation * localRotation;
            set => localRotation = parentNode == null ? value : Quaternion.Inverse(parentNode.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // The maximum is left out, as in Unity's int overload.
        public static int Range(int min, int max) => min < max ? source.Next(min, max) : min;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }
}

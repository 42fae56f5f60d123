// Stand-in for the Unity engine (4.x API): vectors, rotations by yaw and pitch, rects.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components here, while Unity returns the zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    // A rotation kept as its euler angles: yaw (y), then pitch (x); roll is not kept.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude == 0)
                return identity;
            double pitch = -Math.Asin(forward.y / forward.magnitude), yaw = Math.Atan2(forward.x, forward.z);
            return new Quaternion { eulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0) };
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            Vector3 from = a.eulerAngles, to = b.eulerAngles;
            // Each angle moves linearly along the shorter way round, whereas Unity interpolates
            // rotations spherically.
            float Turn(float start, float end) => start + (float)Math.IEEERemainder(end - start, 360) * t;
            return new Quaternion { eulerAngles = new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), 0) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            double pitch = rotation.eulerAngles.x * Math.PI / 180, yaw = rotation.eulerAngles.y * Math.PI / 180;
            double y = v.y * Math.Cos(pitch) - v.z * Math.Sin(pitch), z = v.y * Math.Sin(pitch) + v.z * Math.Cos(pitch);
            return new Vector3((float)(v.x * Math.Cos(yaw) + z * Math.Sin(yaw)), (float)y, (float)(z * Math.Cos(yaw) - v.x * Math.Sin(yaw)));
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => $"(x:{x:0}, y:{y:0}, width:{width:0}, height:{height:0})";
    }
}

// Stand-in for the Unity engine (not Unity itself): the value types the game's scripts use; y is up, z forward, x right.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        public float magnitude => ToNumerics().Length();

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.ToNumerics(), b.ToNumerics());

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.ToNumerics() + b.ToNumerics());
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.ToNumerics() - b.ToNumerics());
        public static Vector3 operator -(Vector3 a) => From(-a.ToNumerics());
        public static Vector3 operator *(Vector3 a, float d) => From(a.ToNumerics() * d);

        internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>The turn that points z along forward, keeping y up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            // A zero direction gives identity as in Unity, but without the message Unity logs.
            if (length == 0)
            {
                return identity;
            }
            float yaw = System.MathF.Atan2(forward.x, forward.z);
            float pitch = -System.MathF.Asin(forward.y / length);
            return From(N.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            return From(N.Quaternion.Normalize(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), t)));
        }

        public static Quaternion Inverse(Quaternion rotation) => From(N.Quaternion.Inverse(rotation.ToNumerics()));

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => From(N.Quaternion.Concatenate(rhs.ToNumerics(), lhs.ToNumerics()));

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics()));

        N.Quaternion ToNumerics() => new N.Quaternion(x, y, z, w);
        static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Texture
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }
}

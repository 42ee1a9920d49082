// A stand-in for the Mogre (Ogre 3D) math types, for running here: Vector3, Quaternion, Matrix4,
// Radian/Degree, Math and ColourValue, with the real math the program computes with.
using S = System.Math;

namespace Mogre
{
    public partial struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 ZERO = new Vector3(0), UNIT_SCALE = new Vector3(1),
            UNIT_X = new Vector3(1, 0, 0), UNIT_Y = new Vector3(0, 1, 0), UNIT_Z = new Vector3(0, 0, 1),
            NEGATIVE_UNIT_X = -UNIT_X, NEGATIVE_UNIT_Z = -UNIT_Z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float scalar) : this(scalar, scalar, scalar) { }

        public float Length => (float)S.Sqrt(SquaredLength);
        public float SquaredLength => x * x + y * y + z * z;
        public bool IsZeroLength => SquaredLength < 1e-06f * 1e-06f;
        public float DotProduct(Vector3 v) => x * v.x + y * v.y + z * v.z;
        public Vector3 CrossProduct(Vector3 v) => new Vector3(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);

        /// <summary>Scales to unit length (a zero vector stays zero) and returns the old length.</summary>
        public float Normalise()
        {
            float len = Length;
            if (len > 1e-08f) { x /= len; y /= len; z /= len; }
            return len;
        }

        public Vector3 NormalisedCopy { get { var v = this; v.Normalise(); return v; } }

        /// <summary>Shortest arc rotation turning this direction onto dest.</summary>
        public Quaternion GetRotationTo(Vector3 dest)
        {
            Vector3 v0 = NormalisedCopy, v1 = dest.NormalisedCopy;
            float d = v0.DotProduct(v1);
            if (d >= 1f) return Quaternion.IDENTITY;
            // Ogre's getRotationTo also takes an optional fallback axis for opposite directions.
            // This stub has none and always takes the axis from UNIT_X, or from UNIT_Y when UNIT_X
            // is parallel.
            if (d < 1e-6f - 1f)
            {
                // opposite directions: half a turn about any perpendicular axis
                Vector3 axis = UNIT_X.CrossProduct(v0);
                if (axis.IsZeroLength) axis = UNIT_Y.CrossProduct(v0);
                axis.Normalise();
                return new Quaternion(new Radian(Math.PI), axis);
            }
            float s = (float)S.Sqrt((1 + d) * 2), invs = 1 / s;
            Vector3 c = v0.CrossProduct(v1);
            var q = new Quaternion(s * 0.5f, c.x * invs, c.y * invs, c.z * invs);
            q.Normalise();
            return q;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator *(float f, Vector3 a) => a * f;
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
    }

    public partial struct Quaternion
    {
        public float w, x, y, z;
        public static readonly Quaternion IDENTITY = new Quaternion(1, 0, 0, 0), ZERO = new Quaternion(0, 0, 0, 0);

        public Quaternion(float w, float x, float y, float z) { this.w = w; this.x = x; this.y = y; this.z = z; }

        /// <summary>Rotation by angle about a unit axis.</summary>
        public Quaternion(Radian angle, Vector3 axis)
        {
            float half = angle.ValueRadians / 2, s = (float)S.Sin(half);
            w = (float)S.Cos(half); x = s * axis.x; y = s * axis.y; z = s * axis.z;
        }

        public float Norm => w * w + x * x + y * y + z * z;
        public float Dot(Quaternion q) => w * q.w + x * q.x + y * q.y + z * q.z;

        public float Normalise()
        {
            float len = (float)S.Sqrt(Norm), f = 1 / len;
            w *= f; x *= f; y *= f; z *= f;
            return len;
        }

        public Vector3 XAxis => this * Vector3.UNIT_X;

        public static Quaternion operator *(Quaternion p, Quaternion q) => new Quaternion(
            p.w * q.w - p.x * q.x - p.y * q.y - p.z * q.z,
            p.w * q.x + p.x * q.w + p.y * q.z - p.z * q.y,
            p.w * q.y + p.y * q.w + p.z * q.x - p.x * q.z,
            p.w * q.z + p.z * q.w + p.x * q.y - p.y * q.x);

        public static Quaternion operator *(float f, Quaternion q) => new Quaternion(f * q.w, f * q.x, f * q.y, f * q.z);
        public static Quaternion operator +(Quaternion p, Quaternion q) => new Quaternion(p.w + q.w, p.x + q.x, p.y + q.y, p.z + q.z);
        public static Quaternion operator -(Quaternion p, Quaternion q) => p + -q;
        public static Quaternion operator -(Quaternion q) => new Quaternion(-q.w, -q.x, -q.y, -q.z);

        /// <summary>Rotates v: v + 2w(q x v) + 2 q x (q x v).</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var qv = new Vector3(q.x, q.y, q.z);
            Vector3 uv = qv.CrossProduct(v), uuv = qv.CrossProduct(uv);
            return v + uv * (2 * q.w) + uuv * 2;
        }


        /// <summary>Spherical interpolation from p (t = 0) to q (t = 1).</summary>
        public static Quaternion Slerp(float t, Quaternion p, Quaternion q, bool shortestPath = false)
        {
            float cos = p.Dot(q);
            if (cos < 0 && shortestPath) { cos = -cos; q = -q; }
            if (S.Abs(cos) < 1 - 1e-03f)
            {
                float sin = (float)S.Sqrt(1 - cos * cos), angle = (float)S.Atan2(sin, cos);
                return ((float)S.Sin((1 - t) * angle) / sin) * p + ((float)S.Sin(t * angle) / sin) * q;
            }
            var r = (1 - t) * p + t * q; // nearly parallel: linear and normalised
            r.Normalise();
            return r;
        }

        /// <summary>Normalised linear interpolation.</summary>
        public static Quaternion Nlerp(float t, Quaternion p, Quaternion q, bool shortestPath = false)
        {
            var r = p.Dot(q) < 0 && shortestPath ? p + t * (-q - p) : p + t * (q - p);
            r.Normalise();
            return r;
        }
    }

    /// <summary>Row-major 4x4 matrix; m[row, column], translation in column 3.</summary>
    public partial class Matrix4
    {
        public readonly float[,] m = new float[4, 4];

        public Matrix4() { }

        /// <summary>Rotation of the unit quaternion q, no translation.</summary>
        public Matrix4(Quaternion q)
        {
            float x = q.x, y = q.y, z = q.z, w = q.w;
            m[0, 0] = 1 - 2 * (y * y + z * z); m[0, 1] = 2 * (x * y - w * z); m[0, 2] = 2 * (x * z + w * y);
            m[1, 0] = 2 * (x * y + w * z); m[1, 1] = 1 - 2 * (x * x + z * z); m[1, 2] = 2 * (y * z - w * x);
            m[2, 0] = 2 * (x * z - w * y); m[2, 1] = 2 * (y * z + w * x); m[2, 2] = 1 - 2 * (x * x + y * y);
            m[3, 3] = 1;
        }

        public void MakeTrans(Vector3 v)
        {
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    m[r, c] = r == c ? 1 : 0;
            m[0, 3] = v.x; m[1, 3] = v.y; m[2, 3] = v.z;
        }

        /// <summary>this * other for affine matrices (last row 0 0 0 1).</summary>
        public Matrix4 ConcatenateAffine(Matrix4 other)
        {
            var r = new Matrix4();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 4; j++)
                    r.m[i, j] = m[i, 0] * other.m[0, j] + m[i, 1] * other.m[1, j] + m[i, 2] * other.m[2, j] + (j == 3 ? m[i, 3] : 0);
            r.m[3, 3] = 1;
            return r;
        }

        public Vector3 TransformAffine(Vector3 v) => new Vector3(
            m[0, 0] * v.x + m[0, 1] * v.y + m[0, 2] * v.z + m[0, 3],
            m[1, 0] * v.x + m[1, 1] * v.y + m[1, 2] * v.z + m[1, 3],
            m[2, 0] * v.x + m[2, 1] * v.y + m[2, 2] * v.z + m[2, 3]);
    }

    public partial struct Radian
    {
        private readonly float _r;
        public Radian(float r) { _r = r; }
        public Radian(Degree d) { _r = d.ValueRadians; }
        public float ValueRadians => _r;
        public float ValueDegrees => _r * Math.fRad2Deg;

        public static implicit operator Radian(float r) => new Radian(r);
        public static implicit operator Radian(Degree d) => new Radian(d);
        public static Radian operator -(Radian a) => new Radian(-a._r);
        public static Radian operator +(Radian a, Radian b) => new Radian(a._r + b._r);
        public static Radian operator -(Radian a, Radian b) => new Radian(a._r - b._r);
        public static Radian operator *(Radian a, float f) => new Radian(a._r * f);
        public static Radian operator *(float f, Radian a) => new Radian(a._r * f);
        public static Radian operator /(Radian a, float f) => new Radian(a._r / f);
        public static bool operator <(Radian a, Radian b) => a._r < b._r;
        public static bool operator >(Radian a, Radian b) => a._r > b._r;
        public static bool operator ==(Radian a, Radian b) => a._r == b._r;
        public static bool operator !=(Radian a, Radian b) => a._r != b._r;
        public override bool Equals(object o) => o is Radian r && r._r == _r;
        public override int GetHashCode() => _r.GetHashCode();
    }

    public partial struct Degree
    {
        private readonly float _d;
        public Degree(float d) { _d = d; }
        public float ValueDegrees => _d;
        public float ValueRadians => _d * Math.fDeg2Rad;
    }

    public static partial class Math
    {
        public const float PI = (float)S.PI;
        public const float fDeg2Rad = PI / 180, fRad2Deg = 180 / PI;
        public static float Sin(float r) => (float)S.Sin(r);
        public static float Cos(float r) => (float)S.Cos(r);
        public static Radian ATan(float v) => new Radian((float)S.Atan(v));
    }

    public partial struct ColourValue
    {
        public float r, g, b, a;
        public static readonly ColourValue Black = new ColourValue(0, 0, 0),
            White = new ColourValue(1, 1, 1), Red = new ColourValue(1, 0, 0), Green = new ColourValue(0, 1, 0),
            Blue = new ColourValue(0, 0, 1);

        public ColourValue(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static bool operator ==(ColourValue p, ColourValue q) => p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a;
        public static bool operator !=(ColourValue p, ColourValue q) => !(p == q);
        public override bool Equals(object o) => o is ColourValue c && c == this;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
    }
}

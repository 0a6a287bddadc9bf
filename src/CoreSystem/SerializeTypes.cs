/*
 * Plain classes whose public float fields carry Unity vectors, colours and transforms through JSON
 * scenario data. Each type pairs a parameterless constructor with copy constructors that leave the
 * defaults in place when given null, and a method that builds the Unity value back.
 * TransformSerializer nests three Vector3Serialize values and handles only local coordinates.
 */
using System.Globalization;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// JSONに書けるVector2 (シナリオデータ用)
    /// </summary>
    public class Vector2Serialize
    {
        public float x;
        public float y;

        public Vector2Serialize()
        {
        }

        public Vector2Serialize(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Copies field by field, so the new object shares nothing with v; a null v leaves the
        /// point at (0, 0).
        /// </summary>
        public Vector2Serialize(Vector2Serialize v)
        {
            if (v != null)
            {
                x = v.x;
                y = v.y;
            }
        }

        public Vector2Serialize(Vector2 v)
        {
            x = v.x;
            y = v.y;
        }

        public Vector2 ToVector2()
        {
            return new Vector2(x, y);
        }

        /// <summary>
        /// Lets a Vector2Serialize be passed where a Vector2 is expected; null becomes Vector2.zero
        /// instead of throwing.
        /// </summary>
        public static implicit operator Vector2(Vector2Serialize v)
        {
            return v != null ? v.ToVector2() : Vector2.zero;
        }

        /// <summary>
        /// "XxY" (または "X,Y") を読む。読めない値は0
        /// </summary>
        public static Vector2Serialize GetParse(string s)
        {
            // Starts at (0, 0), which is also the result for null or empty input.
            Vector2Serialize v = new Vector2Serialize();
            if (!string.IsNullOrEmpty(s))
            {
                // Splits on either 'x' or ',' and parses with the invariant culture, so the
                // decimal mark is always '.': "1280x720" gives (1280, 720), "3.5" gives (3.5, 0),
                // and parts after the second are ignored. A part that fails to parse stays 0
                // because TryParse writes 0 on failure. The split is case-sensitive, so "1280X720"
                // is one unparsable part and gives (0, 0).
                string[] t = s.Split('x', ',');
                float.TryParse(t[0], NumberStyles.Float, CultureInfo.InvariantCulture, out v.x);
                if (t.Length > 1)
                {
                    float.TryParse(t[1], NumberStyles.Float, CultureInfo.InvariantCulture, out v.y);
                }
            }
            return v;
        }
    }

    /// <summary>
    /// JSONに書けるVector3 (シナリオデータ用)
    /// </summary>
    public class Vector3Serialize
    {
        public float x;
        public float y;
        public float z;

        public Vector3Serialize()
        {
        }

        public Vector3Serialize(float x, float y, float z)
        {
            Set(x, y, z);
        }

        /// <summary>
        /// A null source leaves all three components at 0.
        /// </summary>
        public Vector3Serialize(Vector3Serialize v)
        {
            if (v != null)
            {
                Set(v.x, v.y, v.z);
            }
        }

        public Vector3Serialize(Vector3 v)
        {
            Set(v.x, v.y, v.z);
        }

        public void Set(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3 ToVector3()
        {
            return new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// JSONに書けるColor (シナリオデータ用)
    /// </summary>
    public class ColorSerializer
    {
        /// <summary>
        /// Components default to 1, so the parameterless constructor gives opaque white.
        /// </summary>
        public float r = 1f;
        public float g = 1f;
        public float b = 1f;
        public float a = 1f;

        /// <summary>
        /// 白 (毎回新しいもの)
        /// </summary>
        public static ColorSerializer white
        {
            // Returns a new object on every read, so changing the result never alters the white
            // that later callers get.
            get { return new ColorSerializer(); }
        }

        public ColorSerializer()
        {
        }

        public ColorSerializer(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public ColorSerializer(ColorSerializer c)
        {
            if (c != null)
            {
                r = c.r;
                g = c.g;
                b = c.b;
                a = c.a;
            }
        }

        public ColorSerializer(Color c)
        {
            r = c.r;
            g = c.g;
            b = c.b;
            a = c.a;
        }

        /// <summary>
        /// 同じ色か
        /// </summary>
        public bool Consistent(ColorSerializer c)
        {
            // Compares with exact float equality, so colours that differ only by rounding count as
            // different; null is never consistent.
            return c != null && r == c.r && g == c.g && b == c.b && a == c.a;
        }

        public Color ToColor()
        {
            return new Color(r, g, b, a);
        }
    }

    /// <summary>
    /// JSONに書けるTransform (ローカルの位置・回転・拡大)
    /// </summary>
    public class TransformSerializer
    {
        public Vector3Serialize position = new Vector3Serialize();
        public Vector3Serialize rotation = new Vector3Serialize();
        /// <summary>
        /// Scale starts at (1, 1, 1) so a default transform leaves size unchanged; position and
        /// rotation start at zero.
        /// </summary>
        public Vector3Serialize scale = new Vector3Serialize(1f, 1f, 1f);

        public TransformSerializer()
        {
        }

        public TransformSerializer(TransformSerializer t)
        {
            if (t != null)
            {
                position = new Vector3Serialize(t.position);
                rotation = new Vector3Serialize(t.rotation);
                scale = new Vector3Serialize(t.scale);
            }
        }

        public TransformSerializer(Transform t)
        {
            // A null Transform keeps the defaults: zero position and rotation, unit scale.
            if (t != null)
            {
                position = new Vector3Serialize(t.localPosition);
                // Rotation is stored as local Euler angles in degrees, as Unity reports them, not
                // as a quaternion.
                rotation = new Vector3Serialize(t.localEulerAngles);
                scale = new Vector3Serialize(t.localScale);
            }
        }

        /// <summary>
        /// Transformに書き込む
        /// </summary>
        public void SetTransform(Transform t)
        {
            // t must not be null; all three local values are overwritten.
            t.localPosition = position.ToVector3();
            t.localEulerAngles = rotation.ToVector3();
            t.localScale = scale.ToVector3();
        }
    }
}

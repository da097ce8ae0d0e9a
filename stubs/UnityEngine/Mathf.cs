// Stand-in for the Unity engine (UnityEngine.dll): Mathf and Random (seedable, repeatable).
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;

        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int value) { return Math.Abs(value); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Max(params float[] values) { float m = values.Length > 0 ? values[0] : 0f; foreach (float v in values) m = v > m ? v : m; return m; }

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Exp(float power) { return (float)Math.Exp(power); }
        public static float Atan(float f) { return (float)Math.Atan(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    }

    // 씨앗을 정할 수 있는 난수 (xorshift128). 기본 씨앗은 0: 매번 같은 결과.
    public static class Random
    {
        static int seedValue;
        static uint s0, s1, s2, s3;

        static Random()
        {
            // Unity seeds its generator differently at each start, so runs there differ while runs
            // here repeat.
            seed = 0;
        }

        public static int seed
        {
            get { return seedValue; }
            set
            {
                seedValue = value;
                s0 = (uint)value;
                s1 = s0 * 1812433253u + 1u;
                s2 = s1 * 1812433253u + 1u;
                s3 = s2 * 1812433253u + 1u;
            }
        }

        static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1;
            s1 = s2;
            s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        // [0, 1]
        static float value
        {
            get { return (Next() & 0x7FFFFF) / (float)0x7FFFFF; }
        }

        // 최솟값 포함, 최댓값 포함
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // 최솟값 포함, 최댓값 제외
        public static int Range(int min, int max)
        {
            if (min == max)
                return min;
            if (max > min)
                return min + (int)(Next() % (uint)(max - min));
            return max + 1 + (int)(Next() % (uint)(min - max));
        }

        [Obsolete("Use Random.Range instead")]
        public static float RandomRange(float min, float max)
        {
            return Range(min, max);
        }

        [Obsolete("Use Random.Range instead")]
        public static int RandomRange(int min, int max)
        {
            return Range(min, max);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f)
                        return v;
                }
            }
        }
    }
}

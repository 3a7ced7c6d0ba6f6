// Stand-in for Unity's Random (UnityEngine): plain, in-process; not Unity's code. One System.Random.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // A float in [0, 1], both ends included, as Unity's.
        public static float value { get { return generator.Next(0, 16777217) / 16777216F; } }

        // Float range: both ends included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // Int range: min included, max excluded (when max < min: (max, min]); min when they are equal.
        public static int Range(int min, int max)
        {
            if (min < max) return min + generator.Next(0, max - min);
            if (min > max) return min - generator.Next(0, min - max);
            return min;
        }

        [Obsolete("Use Random.Range instead")]
        public static int RandomRange(int min, int max) { return Range(min, max); }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1F, 1F), Range(-1F, 1F), Range(-1F, 1F));
                    if (v.sqrMagnitude <= 1F) return v;
                }
            }
        }
    }
}

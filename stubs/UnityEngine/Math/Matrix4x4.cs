// Stand-in for UnityEngine.Matrix4x4 (Unity engine): a 4x4 matrix (row-major values) with Scale and product.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        private float[] values;

        private float At(int row, int column) => values == null ? 0f : values[row * 4 + column];

        public static Matrix4x4 Scale(Vector3 v)
        {
            var m = new Matrix4x4 { values = new float[16] };
            m.values[0] = v.x;
            m.values[5] = v.y;
            m.values[10] = v.z;
            m.values[15] = 1f;
            return m;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var m = new Matrix4x4 { values = new float[16] };
            for (int i = 0; i < 16; i++)
            {
                for (int k = 0; k < 4; k++)
                {
                    m.values[i] += a.At(i / 4, k) * b.At(k, i % 4);
                }
            }
            return m;
        }
    }
}

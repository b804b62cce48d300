namespace ksMathCore
{
    public struct Vector3
    {
        public float X;

        public float Y;

        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    } // end of struct: Vector3

    public struct Vector4
    {
        public float X;

        public float Y;

        public float Z;

        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    } // end of struct: Vector4

    public static class MathHelper
    {
        public static float ToRadians(float degrees)
        {
            return degrees * 0.017453292f;
        }
    } // end of class: MathHelper
} // end of namespace: ksMathCore

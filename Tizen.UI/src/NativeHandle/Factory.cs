/*
 * Forwards float components to ObjectPool.NewVector2, NewVector3 or NewVector4 and returns the
 * ObjectPool wrapper it produces, so the conversion helpers share one entry point for building
 * native vectors.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Internal;
    public static class Factory
    {
        public static ObjectPool<Vector2Handle> CreateVector2(float x, float y)
        {
            return ObjectPool.NewVector2(x, y);
        }
        public static ObjectPool<Vector3Handle> CreateVector3(float x, float y, float z)
        {
            return ObjectPool.NewVector3(x, y, z);
        }
        public static ObjectPool<Vector4Handle> CreateVector4(float x, float y, float z, float w)
        {
            return ObjectPool.NewVector4(x, y, z, w);
        }
    }
}

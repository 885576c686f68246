/*
 * Recycles native vector handles through one static stack per element type. ObjectPool<T>.New pops
 * a pooled value or returns null, and the wrapper's Dispose pushes its value back instead of
 * destroying it. The ObjectPool helpers fall back to creating a fresh native vector when the stack
 * is empty.
 */
using System;
using System.Collections.Generic;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    public class ObjectPool<T> : IDisposable
    {
        public ObjectPool(T value)
        {
            Value = value;
        }

        public T? Value { get; }

        public static int Count => s_pool.Count;

        public void Dispose()
        {
            if (Value  != null)
            {
                // Only the value is pooled and the wrapper is discarded. The value is not reset,
                // so a later NewVectorN() with no arguments can return old contents: a handle
                // returned after NewVector2(1, 2) comes back holding (1, 2).
                s_pool.Push(Value);
            }
        }

        /// <summary>
        /// The field is static in a generic class, so ObjectPool&lt;Vector2Handle&gt; and
        /// ObjectPool&lt;Vector4Handle&gt; keep separate stacks.
        /// </summary>
        private static Stack<T> s_pool = new();
        public static ObjectPool<T>? New()
        {
            if (s_pool.Count > 0 && s_pool.TryPop(out T? result))
            {
                return new ObjectPool<T>(result);
            }
            return null;
        }


        public static implicit operator T?(ObjectPool<T> obj)
        {
            return obj.Value;
        }
    }

    public static class ObjectPool
    {
        public static ObjectPool<Vector4Handle> NewVector4()
        {
            return ObjectPool<Vector4Handle>.New() ?? new ObjectPool<Vector4Handle>(Interop.Vector4.NewVector4());
        }

        public static ObjectPool<Vector4Handle> NewVector4(float x, float y, float z, float w)
        {
            ObjectPool<Vector4Handle> vector4 = NewVector4();
            vector4.Value.SetValue(x, y, z, w);
            return vector4;
        }

        public static ObjectPool<Vector3Handle> NewVector3()
        {
            return ObjectPool<Vector3Handle>.New() ?? new ObjectPool<Vector3Handle>(Interop.Vector3.NewVector3());
        }

        public static ObjectPool<Vector3Handle> NewVector3(float x, float y, float z)
        {
            ObjectPool<Vector3Handle> vector3 = NewVector3();
            vector3.Value.SetValue(x, y, z);
            return vector3;
        }

        public static ObjectPool<Vector2Handle> NewVector2()
        {
            return ObjectPool<Vector2Handle>.New() ?? new ObjectPool<Vector2Handle>(Interop.Vector2.NewVector2());
        }

        public static ObjectPool<Vector2Handle> NewVector2(float x, float y)
        {
            ObjectPool<Vector2Handle> vector2 = NewVector2();
            vector2.Value.SetValue(x, y);
            return vector2;
        }
    }
}

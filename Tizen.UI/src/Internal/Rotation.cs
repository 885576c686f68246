/*
 * Disposable wrapper around a native rotation handle. One constructor builds the handle from a
 * degree value, passed through DegreeToRadian, and an axis vector. Multiply and the * operator
 * each produce a new Rotation with its own handle, which the caller must dispose.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    internal class Rotation : IDisposable
    {
        public RotationHandle Handle { get; }

        private bool _disposed = false;

        public Rotation(float degree, RotationAxis axis) :
            this(Interop.Rotation.NewRotation(degree.DegreeToRadian(), (Vector3Handle)axis.ToVector()))
        {
        }

        public Rotation(RotationHandle handle)
        {
            Handle = handle;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The result is null when the left operand is null.
        /// </summary>
        public static Rotation operator *(Rotation arg1, Rotation arg2) => arg1?.Multiply(arg2);

        public Rotation Multiply(Rotation rotation)
        {
            return new Rotation(Interop.Rotation.MultiplyQuaternion(Handle, rotation.Handle));
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls are ignored, and the handle is disposed only on the explicit Dispose
            // path.
            if (!_disposed)
            {
                if (disposing)
                {
                    Handle.Dispose();
                }
                _disposed = true;
            }
        }
    }
}

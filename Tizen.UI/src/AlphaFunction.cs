using System;
using System.Collections.Generic;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Provides properties which represent an alpha function.
    /// Functions are defined in terms of x and y co-ordinates, in the range of 0.0 to 1.0.
    /// x is the elapsed time, for animations that is input progress.
    /// y is the progression between starting value and ending value, for animations that is output progress.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public sealed class AlphaFunction : IDisposable
    {
        /// <summary>
        /// Every user callback made here stays in this set until disposal, so the delegate given to
        /// native code is not collected while the native function can call it.
        /// </summary>
        static HashSet<Interop.AlphaFunction.UserAlphaFunction> s_userCallback = new HashSet<Interop.AlphaFunction.UserAlphaFunction>();
        bool _disposed;
        Interop.AlphaFunction.UserAlphaFunction _userAlphaFunction;

        /// <summary>
        /// Gets a value indicating whether this instance is a user-defined function.
        /// </summary>
        internal bool IsUserAlphaFunction => _userAlphaFunction != null;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlphaFunction" /> class.
        /// </summary>
        /// <param name="userAlpha">The alpha function to return values on demand.</param>
        /// <since_tizen> 12 </since_tizen>
        public AlphaFunction(Func<float, float> userAlpha) : this(GetAlphaFunction(userAlpha))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlphaFunction" /> class with a built-in function.
        /// </summary>
        /// <param name="builtin">The builtin value.</param>
        /// <since_tizen> 12 </since_tizen>
        public AlphaFunction(BuiltinAlphaFunctions builtin) : this(Interop.AlphaFunction.NewAlphaFunction((int)builtin))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlphaFunction" /> class using a bezier curve.
        /// </summary>
        /// <param name="point1"> First point of the function.</param>
        /// <param name="point2"> Second point of the function.</param>
        /// <since_tizen> 12 </since_tizen>
        public AlphaFunction(Point point1, Point point2) : this(CreateHandle(point1, point2))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlphaFunction" /> class using a user defined curve.
        /// </summary>
        /// <param name="userAlpha"> User-defined method of calculating alpha.</param>
        /// <since_tizen> 12 </since_tizen>
        AlphaFunction(Interop.AlphaFunction.UserAlphaFunction userAlpha) : this(Interop.AlphaFunction.NewAlphaFunction(userAlpha))
        {
            // Non-null only for user-defined functions. Dispose uses it to remove the entry from
            // s_userCallback.
            _userAlphaFunction = userAlpha;
        }

        /// <summary>
        /// Initializes a new instance of the handle class.
        /// </summary>
        /// <param name="handle">AlphaFunction Handle</param>
        private AlphaFunction(IntPtr handle)
        {
            Handle = handle;
        }

        /// <summary>
        /// Finalizes an instance of the AlphaFunction class.
        /// </summary>
        ~AlphaFunction()
        {
            // The finalizer path also deletes the native handle and releases the callback entry.
            Dispose(false);
        }

        /// <summary>
        /// Gets the handle of the AlphaFunction.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public IntPtr Handle { get; }

        /// <summary>
        /// Disposes the <see cref="AlphaFunction" />.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls delete the native handle only once.
            if (!_disposed)
            {
                Interop.AlphaFunction.DeleteAlphaFunction(Handle);

                if (_userAlphaFunction != null)
                {
                    // Locked because disposal can run on the finalizer thread while other threads
                    // add callbacks.
                    lock (s_userCallback)
                    {
                        s_userCallback.Remove(_userAlphaFunction);
                    }
                }

                _disposed = true;
            }
        }

        private static IntPtr CreateHandle(Point point1, Point point2)
        {
            // The temporary vectors are disposed when this method returns, after the native
            // function has been created from them.
            using var first = Factory.CreateVector2(point1.X, point1.Y);
            using var second = Factory.CreateVector2(point2.X, point2.Y);
            return Interop.AlphaFunction.NewAlphaFunction((Vector2Handle)first, (Vector2Handle)second);
        }

        /// <summary>
        /// The delegate is added to the set before it is returned, so it is already held when
        /// native code receives it.
        /// </summary>
        private static Interop.AlphaFunction.UserAlphaFunction GetAlphaFunction(Func<float, float> userAlpha)
        {
            Interop.AlphaFunction.UserAlphaFunction userCallbackFunc = new Interop.AlphaFunction.UserAlphaFunction(userAlpha);
            lock (s_userCallback)
            {
                s_userCallback.Add(userCallbackFunc);
            }
            return userCallbackFunc;
        }
    }
}

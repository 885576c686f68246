using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// The base class that wraps a native handle.
    /// </summary>
    /// <since_tizen> 7 </since_tizen>
    public abstract class NObject : IDisposable
    {
        /// <summary>
        /// Keyed by the native object pointer; weak references so the table never keeps a wrapper
        /// alive.
        /// </summary>
        private static ConcurrentDictionary<IntPtr, WeakReference<NObject>> s_objectTable = new ConcurrentDictionary<IntPtr, WeakReference<NObject>>();
        /// <summary>
        /// A plain Dictionary, not concurrent; the finalizer path posts its removal to the UI
        /// thread instead of touching it from the finalizer thread.
        /// </summary>
        private static Dictionary<IntPtr, HashSet<object>> s_nativeBindedHolder = new Dictionary<IntPtr, HashSet<object>>();

        private bool _isDisposed;

        private IntPtr _handle;

        private HashSet<object> _objectBindedHolder;

        /// <summary>
        /// Retrieves the handle.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                // Every use of Handle after disposal throws, including the implicit IntPtr
                // conversion below.
                if (_isDisposed)
                {
                    throw new InvalidOperationException("Already disposed object");
                }

                return _handle;
            }
        }

        /// <summary>
        /// Defines an implicit conversion of a NObject to a native handle
        /// </summary>
        /// <param name="obj">The NObject to convert</param>
        public static implicit operator IntPtr(NObject obj)
        {
            // Null maps to IntPtr.Zero; a disposed instance throws from Handle instead.
            if (obj == null)
                return IntPtr.Zero;
            else
                return obj.Handle;
        }

        /// <summary>
        /// Checks whether it has ownership of handle.
        /// </summary>
        public bool HasOwnership { get; set; } = true;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="handle">The handle of the unmanaged instance to be wrapped</param>
        /// <param name="ownsHandle">Specifies whether to destroy the instance or not when this instance is destroyed</param>
        protected NObject(IntPtr handle, bool ownsHandle)
        {
            _handle = handle;
            HasOwnership = ownsHandle;

            // Assignment overwrites any holder set already registered for the same handle,
            // dropping the objects held for it.
            s_nativeBindedHolder[Handle] = new HashSet<object>();
            // Registration is skipped for non-owning wrappers, so GetObjectFromNativeObject cannot
            // find them.
            AddToObjectTable();
        }

        /// <summary>
        /// Shortened constructor. It creates wrapper of C# that contains Native Handle.
        /// </summary>
        /// <param name="handle">The handle of the unmanaged instance to be wrapped</param>
        protected NObject(IntPtr handle) : this(handle, true)
        {
        }

        /// <summary>
        /// The destructor.
        /// </summary>
        ~NObject()
        {
            Dispose(false);
        }

        /// <summary>
        /// Retrieves whether it is disposed or not.
        /// </summary>
        /// <value>Whether it is disposed or not.</value>
        public bool IsDisposed => _isDisposed;

        /// <summary>
        /// Find or create strongly typed managed wrapper based on native object handle.
        /// This method is for internal use to provide supports while wrapping native method
        /// calls, so when those method returns NObject(parameter, return, etc ...) we could simply
        /// do 'NObject.GetObjectFromNativeObject' and return the value by using appropriate cast.
        /// </summary>
        /// <param name="nativeObj">Native object handle</param>
        /// <returns>NObject instance; null if no body is found.</returns>
        public static NObject GetObjectFromNativeObject(IntPtr nativeObj)
        {
            // A zero pointer or a handle without a body returns null without a log entry.
            if (nativeObj == IntPtr.Zero || !Interop.BaseHandle.HasBody(nativeObj))
            {
                return null;
            }

            // Fails when the wrapper was never registered or has already been collected; both
            // cases log a warning and return null.
            if (s_objectTable.TryGetValue(Interop.BaseHandle.GetObjectPtr(nativeObj), out var weakRef)
                && weakRef.TryGetTarget(out NObject nObj))
            {
                return nObj;
            }

            Log.Warn($"GetObjectFromNativeObject() : failed, No object found for native object: {nativeObj}");
            return null;
        }

        /// <summary>
        /// Releases all resources used by this <see cref="NObject"/>.
        /// </summary>
        public void Dispose()
        {
            // Repeated Dispose calls return here; finalization is suppressed only after the first
            // real dispose.
            if (IsDisposed)
            {
                return;
            }
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release native handle.
        /// </summary>
        protected virtual void ReleaseHandle(IntPtr handle)
        {
            Interop.BaseHandle.DeleteBaseHandle(handle);
        }

        /// <summary>
        /// Disposes any unmanaged resource of the object.
        /// </summary>
        /// <param name="disposing">If disposing equals to true, Dispose has been called directly or indirectly by a user's code, managed and unmanaged resources can be disposed. If disposing equals to false, the method has been called by the runtime from inside the destructor, only unmanaged resources can be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // precaution for concurrency
            if (!_isDisposed)
            {
                // Runs before _isDisposed is set, because it reads Handle, which throws once
                // disposed.
                RemoveFromObjectTable();

                if (disposing)
                {
                    // Release happens only when this wrapper owns the handle; the holder entry is
                    // cleared either way.
                    if (HasOwnership)
                        ReleaseHandle(Handle);
                    ClearHolder(Handle);
                }
                else //delegate releasing handle to the main thread if external thread.
                {
                    // copy and hold members until posted task is executed. 
                    var handle = _handle;
                    // Copied into locals because the posted lambda runs later on the UI thread,
                    // after this object may be gone.
                    var ownership = HasOwnership;
                    // Without a current UIApplication nothing is posted.
                    UIApplication.Current?.PostToUI(() =>
                    {
                        if (ownership)
                            ReleaseHandle(handle);
                        ClearHolder(handle);
                    });
                }

                // Set last so the calls above can still read Handle.
                _isDisposed = true;
            }

        }

        /// <summary>
        /// store Object which is binded with Native Pointer, and will be released when pointer is deleted.
        /// </summary>
        protected void AddToNativeHolder(object obj)
        {
            // After disposal the call does nothing; entries live until ClearHolder removes the
            // whole set for the handle.
            if (IsDisposed)
                return;

            s_nativeBindedHolder[Handle].Add(obj);
        }

        /// <summary>
        /// remove Object which is binded with Native Pointer, and will be released when pointer is deleted.
        /// </summary>
        protected void RemoveFromHolder(object obj)
        {
            if (IsDisposed)
                return;

            s_nativeBindedHolder[Handle].Remove(obj);
        }

        /// <summary>
        /// Store Object which is binded with C# Object, and it will be released when C# Object is deleted.
        /// </summary>
        protected T AddToObjectHolder<T>(T obj)
        {
            // Created lazily; the set lives as long as this wrapper, keeping delegates passed to
            // native code from being collected.
            if (_objectBindedHolder == null)
                _objectBindedHolder = new HashSet<object>();

            // When an equal object is already held, it is swapped for the new instance so the set
            // references the latest one.
            if (!_objectBindedHolder.Add(obj))
            {
                // replace
                _objectBindedHolder.Remove(obj);
                _objectBindedHolder.Add(obj);
            }

            // Returned so the call can wrap an argument inline.
            return obj;
        }

        //-----------------------------
        // Life cycle management
        //-----------------------------


        private protected void AddToObjectTable()
        {
            // Only owning wrappers are tracked.
            if (!HasOwnership)
                return;

            s_objectTable[Interop.BaseHandle.GetObjectPtr(Handle)] = new WeakReference<NObject>(this);
        }

        private protected void RemoveFromObjectTable()
        {

            if (!HasOwnership)
                return;

            s_objectTable.TryRemove(Interop.BaseHandle.GetBaseObject(Handle), out var value);

        }

        private static void ClearHolder(IntPtr handle)
        {
            // Removing a handle that has no entry does nothing.
            s_nativeBindedHolder.Remove(handle, out var _);
        }


        internal static NObject GetObjectFromNativeObject(ActorHandle handle)
        {
            return GetObjectFromNativeObject(handle.DangerousGetHandle());
        }
    }

}

/*
 * Wraps a native per-frame callback so that a subclass can read and change native object
 * properties by id on each frame. The constructor creates the native interface and connects
 * OnDirectorOnUpdate as its delegate. Native code then calls that delegate with a proxy pointer
 * and the elapsed time. For the length of that call the proxy sits in ProxyHandle, so the Get and
 * Set methods reach native code only while OnUpdate runs. Outside it, they return a default value
 * or false. Every accessor passes values through one Vector3 or Vector4 handle that is cached per
 * thread.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    public class FrameUpdateCallback : IDisposable
    {
        /// <summary>
        /// ThreadStatic gives each thread its own buffer, created lazily on first use, so calls on
        /// different threads never write into the same native vector.
        /// </summary>
        [ThreadStatic]
        private static Vector3Handle s_cacheVector3 = null;

        [ThreadStatic]
        private static Vector4Handle s_cacheVector4 = null;

        private bool _disposed = false;

        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable by the garbage
        /// collector for as long as this object lives.
        /// </summary>
        private Interop.FrameUpdateCallbackInterface.DelegateFrameUpdateCallbackInterface _updateCallback;
        /// <summary>
        /// Holds the proxy only during OnDirectorOnUpdate and is IntPtr.Zero at every other time.
        /// </summary>
        private IntPtr ProxyHandle { get; set; }

        public FrameUpdateCallback()
        {
            Handle = Interop.FrameUpdateCallbackInterface.newFrameUpdateCallbackInterface();
            _updateCallback = new Interop.FrameUpdateCallbackInterface.DelegateFrameUpdateCallbackInterface(OnDirectorOnUpdate);
            // Connecting needs the native handle created on the line above; after this, native
            // frame updates call OnDirectorOnUpdate.
            Interop.FrameUpdateCallbackInterface.FrameUpdateCallbackInterfaceDirectorConnect(Handle, _updateCallback);

        }

        ~FrameUpdateCallback()
        {
            Dispose(false);
        }

        public IntPtr Handle { get; }

        public Point GetPosition(uint id)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return new Point(); }
            Vector3Handle cache = GetVector3Cache();
            // The native getter fills the shared cache and returns a bool; on false the result is
            // a default Point, and only X and Y of the vector are read.
            if (Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceGetPosition(ProxyHandle, id, cache).CheckException<bool>())
            {
                float x = Interop.Vector3.XGet(cache);
                float y = Interop.Vector3.YGet(cache);
                return new Point(x, y);
            }
            return new Point();
        }

        public bool SetPosition(uint id, Point position)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return false; }
            Vector3Handle cache = GetVector3Cache();
            Interop.Vector3.XSet(cache, position.X);
            Interop.Vector3.YSet(cache, position.Y);

            // The values written into the cache above are what the bake call applies, and its bool
            // result is returned unchanged.
            return Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceBakePosition(ProxyHandle, id, cache).CheckException<bool>();
        }

        public Size GetSize(uint id)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return new Size(); }
            Vector3Handle v = GetVector3Cache();
            if (Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceGetSize(ProxyHandle, id, v).CheckException<bool>())
            {
                float w = Interop.Vector3.WidthGet(v);
                float h = Interop.Vector3.HeightGet(v);
                return new Size(w, h);
            }
            return new Size();
        }

        public bool SetSize(uint id, Size size)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return false; }
            Vector3Handle v = GetVector3Cache();
            Interop.Vector3.WidthSet(v, size.Width);
            Interop.Vector3.HeightSet(v, (float)size.Height);
            // Z is cleared so a value left in the shared per-thread buffer by an earlier call does
            // not reach the native size.
            Interop.Vector3.ZSet(v, 0f);
            return Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceBakeSize(ProxyHandle, id, v).CheckException<bool>();
        }

        public Size GetScale(uint id)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return new Size(); }
            Vector3Handle v = GetVector3Cache();
            if (Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceGetScale(ProxyHandle, id, v).CheckException<bool>())
            {
                float w = Interop.Vector3.WidthGet(v);
                float h = Interop.Vector3.HeightGet(v);
                return new Size(w, h);
            }
            return new Size();
        }

        public bool SetScale(uint id, Size scale)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return false; }
            Vector3Handle v = GetVector3Cache();
            Interop.Vector3.WidthSet(v, scale.Width);
            Interop.Vector3.HeightSet(v, (float)scale.Height);
            Interop.Vector3.ZSet(v, 0f);
            return Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceBakeScale(ProxyHandle, id, v).CheckException<bool>();
        }

        public Color GetColor(uint id)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return new Color(); }
            Vector4Handle v = GetVector4Cache();
            if (Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceGetColor(ProxyHandle, id, v).CheckException<bool>())
            {
                return v.ToColor();
            }
            return new Color();
        }

        public bool SetColor(uint id, Color color)
        {
            if (ProxyHandle == IntPtr.Zero)
            { return false; }
            // ToNative writes the color into the per-thread Vector4 and returns that same handle
            // for the bake call.
            Vector4Handle v = color.ToNative(GetVector4Cache());
            return Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceBakeColor(ProxyHandle, id, v).CheckException<bool>();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void OnUpdate(float elapsedSeconds)
        { }

        /// <summary>
        /// Both Dispose() and the finalizer end up here; _disposed limits the native delete to a
        /// single call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Deleting the native interface also takes it off the window it was added to.
                Interop.FrameUpdateCallbackInterface.DeleteFrameUpdateCallbackInterface(Handle);
                _disposed = true;
            }
        }

        private void OnDirectorOnUpdate(IntPtr proxy, float elapsedSeconds)
        {
            // The proxy is valid only for this callback, so it is cleared afterwards; a later Get
            // then sees zero and returns its default.
            ProxyHandle = proxy;
            OnUpdate(elapsedSeconds);
            ProxyHandle = IntPtr.Zero;
        }

        private Vector3Handle GetVector3Cache()
        {
            // A null check creates the thread's vector on its first request, and the same handle
            // is returned on every later call from that thread.
            if (s_cacheVector3 == null)
            {
                s_cacheVector3 = Interop.Vector3.NewVector3();
            }
            return s_cacheVector3;
        }

        private Vector4Handle GetVector4Cache()
        {
            if (s_cacheVector4 == null)
            {
                s_cacheVector4 = Interop.Vector4.NewVector4();
            }
            return s_cacheVector4;
        }
    }
}

/*
 * Wraps a native touch event whose points are read by index. Each point is a Touch that keeps the
 * event's raw handle and its own index, and every point property is read from native code on each
 * access.
 */
using System;
using System.Collections.Generic;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// Owns the native touch object unless built from a handle with ownshandle false; ReleaseHandle
    /// deletes it.
    /// </summary>
    public class TouchEvent : NObject
    {
        public TouchEvent() : this(Interop.Touch.NewTouch().CheckException(), true)
        {
        }

        /// <summary>
        /// Caches point wrappers by index; entries are created on first access and never removed.
        /// </summary>
        Dictionary<int, Touch> _touches = new Dictionary<int, Touch>();

        public TouchEvent(IntPtr handle, bool ownshandle): base(handle, ownshandle)
        {
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Touch.DeleteTouch(handle);
        }

        public int Count
        {
            get { return (int)Interop.Touch.GetPointCount(Handle).CheckException(); }
        }

        public uint Time
        {
            get { return Interop.Touch.GetTime(Handle).CheckException(); }
        }

        public Touch this[int i]
        {
            get {
                // Count is read from native code on every access, so an index of 2 with 2 points
                // throws before the cache is touched.
                if (i < 0 || i >= Count)
                {
                    throw new IndexOutOfRangeException();
                }

                if (!_touches.ContainsKey(i))
                {
                    _touches[i] = new Touch(Handle, i);
                }
                return _touches[i];
            }
        }
    }

    /// <summary>
    /// Keeps the parent event's raw handle, not the TouchEvent itself, so its reads rely on that
    /// event's native object still being alive.
    /// </summary>
    public class Touch
    {
        private IntPtr _handle;
        private uint _index;

        internal Touch(IntPtr handle, int index)
        {
            _handle = handle;
            _index = (uint)index;
        }

        public int DeviceId => Interop.Touch.GetDeviceId(_handle, _index).CheckException();

        public TouchState State => (TouchState)Interop.Touch.GetState(_handle, _index).CheckException();

        /// <summary>
        /// Null when the hit object is not a View.
        /// </summary>
        public View HitView => HitActor as View;

        public Point Position
        {
            get
            {
                using (var position = new Vector2Handle(Interop.Touch.GetLocalPosition(_handle, _index).CheckException(), false))
                {
                    return new Point(Interop.Vector2.XGet(position), Interop.Vector2.YGet(position));
                }
            }
        }

        public Point ScreenPosition
        {
            get
            {
                using (var position = new Vector2Handle(Interop.Touch.GetScreenPosition(_handle, _index).CheckException(), false))
                {
                    return new Point(Interop.Vector2.XGet(position), Interop.Vector2.YGet(position));
                }
            }
        }

        public float Radius => Interop.Touch.GetRadius(_handle, _index).CheckException();

        public Point EllipseRadius
        {
            get
            {
                using (var position = new Vector2Handle(Interop.Touch.GetEllipseRadius(_handle, _index).CheckException(), false))
                {
                    return new Point(Interop.Vector2.XGet(position), Interop.Vector2.YGet(position));
                }
            }
        }

        public float Pressure => Interop.Touch.GetPressure(_handle, _index).CheckException();

        public MouseButton MouseButton => (MouseButton)Interop.Touch.GetMouseButton(_handle, _index).CheckException();
        

        internal NObject HitActor
        {
            get
            {
                // The hit actor handle is disposed after the lookup; the managed object is found
                // from the native pointer.
                using (var actor = Interop.Touch.GetHitActor(_handle, _index).CheckException())
                {
                    return NObject.GetObjectFromNativeObject(actor);
                }
            }
        }
    }
}

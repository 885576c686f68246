/*
 * Wraps a native touch point that can be created from a device id, state and screen coordinates,
 * or adopted from an existing handle. Every getter reads the native value and every setter writes
 * it, then checks for a pending native error. Point values cross into native code as Vector2
 * handles: getters copy X and Y into a new Point, and setters convert the Point through ToNative.
 */
using System;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI
{
    public class TouchPoint : NObject
    {
        /// <summary>
        /// The state is sent as its integer value; the new native object is owned and freed with
        /// this wrapper.
        /// </summary>
        public TouchPoint(int deviceId, TouchState state, float screenX, float screenY) : this(Interop.TouchPoint.NewTouchPoint(deviceId, (int)state, screenX, screenY), true) { }
        public TouchPoint(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle) { }

        public int DeviceId
        {
            get { return Interop.TouchPoint.DeviceIdGet(Handle).CheckException(); }
            set
            {
                Interop.TouchPoint.DeviceIdSet(Handle, value);
                CheckException();
            }
        }

        public TouchState State
        {
            get { return (TouchState)Interop.TouchPoint.StateGet(Handle).CheckException(); }
            set
            {
                Interop.TouchPoint.StateSet(Handle, (int)value);
                CheckException();
            }
        }

        public View HitView
        {
            get
            {
                // Returns null when the hit object is not a View; the native actor handle is
                // disposed after the lookup.
                using (var actor = Interop.TouchPoint.HitActorGet(Handle).CheckException())
                {
                    return NObject.GetObjectFromNativeObject(actor) as View;
                }
            }
            set
            {
                Interop.TouchPoint.HitActorSet(Handle, value);
                CheckException();
            }
        }

        public Point Position
        {
            get
            {
                using (var position = new Vector2Handle(Interop.TouchPoint.LocalGet(Handle).CheckException(), false))
                {
                    return new Point(Interop.Vector2.XGet(position), Interop.Vector2.YGet(position));
                }
            }
            set
            {
                // The converted Vector2 is disposed right after the native setter, after any error
                // check.
                using (ObjectPool<Vector2Handle> pool = value.ToNative())
                {
                    Interop.TouchPoint.LocalSet(Handle, pool);
                    CheckException();
                }
            }
        }

        public Point ScreenPosition
        {
            get
            {
                using (var position = new Vector2Handle(Interop.TouchPoint.ScreenGet(Handle).CheckException(), false))
                {
                    return new Point(Interop.Vector2.XGet(position), Interop.Vector2.YGet(position));
                }
            }
            set
            {
                using (ObjectPool<Vector2Handle> pool = value.ToNative())
                {
                    Interop.TouchPoint.ScreenSet(Handle, pool);
                    CheckException();
                }
            }
        }
    }
}

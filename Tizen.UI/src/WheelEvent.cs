/*
 * Read-only wrapper over a native wheel event that fetches type, direction, modifiers, position,
 * delta and timestamp from native code on each access. An owned handle is freed with the native
 * delete call.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    public class WheelEvent : NObject
    {
        public WheelEvent(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle) { }

        public WheelType WheelType => (WheelType)Interop.Wheel.TypeGet(Handle).CheckException();
        public WheelDirection Direction => (WheelDirection)Interop.Wheel.DirectionGet(Handle).CheckException();
        /// <summary>
        /// Raw modifier value as returned natively; the three Is...Modifier properties ask native
        /// code for each key separately.
        /// </summary>
        public uint Modifier => Interop.Wheel.ModifiersGet(Handle).CheckException();
        public Point Position
        {
            get
            {
                using (var position = new Vector2Handle(Interop.Wheel.PointGet(Handle).CheckException(), false))
                {
                    return new Point(Interop.Vector2.XGet(position), Interop.Vector2.YGet(position));
                }
            }
        }
        public int Delta => Interop.Wheel.DeltaGet(Handle).CheckException();
        public uint Time => Interop.Wheel.TimeStampGet(Handle).CheckException();
        public bool IsShiftModifier => Interop.Wheel.IsShiftModifier(Handle).CheckException();
        public bool IsCtrlModifier =>Interop.Wheel.IsCtrlModifier(Handle).CheckException();
        public bool IsAltModifier => Interop.Wheel.IsAltModifier(Handle).CheckException();

        /// <summary>
        /// Frees the native wheel object through its dedicated delete call.
        /// </summary>
        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Wheel.DeleteWheel(handle);
        }
    }
}

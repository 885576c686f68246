using System;
using System.Collections.Generic;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// Wraps a native hover event. It has the shape of a touch event, so its points are read as
    /// Touch objects, one cached per index.
    /// </summary>
    public class HoverEvent : NObject
    {
        private Dictionary<int, Touch> _points = new Dictionary<int, Touch>();

        /// <summary>
        /// Creates an empty native event that this wrapper owns, e.g. as the target of
        /// Window.GetLastHoverEvent.
        /// </summary>
        public HoverEvent() : this(Interop.Touch.NewTouch().CheckException(), true)
        {
        }

        public HoverEvent(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        public int Count => (int)Interop.Touch.GetPointCount(Handle).CheckException();

        public Touch this[int i]
        {
            get
            {
                if (i < 0 || i >= Count)
                {
                    throw new IndexOutOfRangeException();
                }

                if (!_points.TryGetValue(i, out var point))
                {
                    point = _points[i] = new Touch(Handle, i);
                }
                return point;
            }
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Touch.DeleteTouch(handle);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// A layer of a window that holds views; layers are stacked in the window (see Window.Add,
    /// Window.RaiseLayerToTop). The views added here are its direct children in add order.
    /// </summary>
    public class Layer : NObject, IParentObject
    {
        private List<View> _children = new List<View>();

        /// <summary>
        /// Creates a new native layer; add it to a window with Window.Add.
        /// </summary>
        public Layer() : this(Interop.Layer.New().CheckException(), true)
        {
        }

        protected Layer(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        /// <summary>
        /// The direct child views, the first added first.
        /// </summary>
        public IReadOnlyList<View> Children => _children;

        public string Name
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.NAME, out string name);
                return name;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.NAME, value ?? "");
            }
        }

        public bool IsVisible
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.VISIBLE, out bool visible);
                return visible;
            }
        }

        public ResizePolicy WidthResizePolicy
        {
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.WidthResizePolicy, (int)value);
            }
        }

        public ResizePolicy HeightResizePolicy
        {
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.HeightResizePolicy, (int)value);
            }
        }

        /// <summary>
        /// Adds the view on top of the other children, taking it from its old parent first.
        /// </summary>
        public void Add(View view)
        {
            if (view.ParentObject is IParentObject parent)
            {
                parent.Remove(view);
            }

            _children.Add(view);
            view._parent = this;
            Interop.Actor.Add(Handle, view.Handle);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Removes the view; a view that is not a child of this layer is left alone.
        /// </summary>
        public void Remove(View view)
        {
            if (_children.Remove(view))
            {
                view._parent = null;
                Interop.Actor.Remove(Handle, view.Handle);
                NativeHandleExtensions.CheckException();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // A copy is walked because a child's Dispose removes it from this layer.
                foreach (var child in _children.ToList())
                {
                    if (!child.IsDisposed)
                    {
                        Remove(child);
                        child.Dispose();
                    }
                }
            }

            base.Dispose(disposing);
        }
    }
}

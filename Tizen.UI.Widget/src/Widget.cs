using System;
using System.Diagnostics.CodeAnalysis;
using Tizen.UI.Interop;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI.Widget
{
    /// <summary>
    /// The Widget class describes a widget instance hosted by the widget application.
    /// </summary>
    [SuppressMessage("Style", "CA1062:Null-check")]
    public class Widget : NObject
    {
        /// <summary>
        /// The implementation pointer from WidgetImpl.New. The director is connected on it. Handle
        /// is the separate Widget made from it.
        /// </summary>
        private IntPtr _instanceHandle = IntPtr.Zero;
        /// <summary>
        /// Constructs the Widget class.
        /// </summary>
        public Widget() : this(Interop.WidgetImpl.New())
        {
            CheckException();
        }

        /// <summary>
        /// ownsHandle is true, so ReleaseHandle deletes the Widget made here.
        /// </summary>
        private Widget(IntPtr widgetPtr) : this(Interop.Widget.New(widgetPtr), true)
        {
            _instanceHandle = widgetPtr;
            ConnectDirector();
        }

        private Widget(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        /// <summary>
        /// This virtual function is called only the first time the Widget is created.
        /// If the Widget is paused or deleted, this function is not called the second time.
        /// </summary>
        /// <param name="contentInfo">The widget specific string information</param>
        /// <param name="window">The window where the widget is located on</param>
        protected virtual void OnCreate(string contentInfo, Window window)
        {
        }

        /// <summary>
        /// This virtual function is called only when the Widget is deleted(destroyed).
        /// It is recommended to save widget's state when this function is called.
        /// </summary>
        /// <param name="contentInfo">The widget specific string information</param>
        /// <param name="suspend">The Whether can suspend widget</param>
        protected virtual void OnTerminate(string contentInfo, bool suspend)
        {
        }

        /// <summary>
        /// This virtual function is called only when system request paused
        /// </summary>
        protected virtual void OnPause()
        {
        }

        /// <summary>
        /// This virtual function is called only when system request resume
        /// </summary>
        protected virtual void OnResume()
        {
        }

        /// <summary>
        /// This virtual function is called when the widget's base window is resized.
        /// </summary>
        /// <param name="window">The window where the widget is located on</param>
        protected virtual void OnResize(Window window)
        {
        }

        /// <summary>
        /// This virtual function is called when the system request update the widget.
        /// </summary>
        /// <param name="contentInfo">The widget specific string information</param>
        /// <param name="force">The force is make the widget refresh regardless of period timer.</param>
        protected virtual void OnUpdate(string contentInfo, bool force)
        {
        }

        /// <summary>
        /// Releasing the memory in a dispose pattern way. 
        /// </summary>
        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Widget.DeleteWidget(handle);
        }

        /// <summary>
        /// Releasing the memory in a dispose pattern way. 
        /// </summary>
        /// <param name="disposing">Whether or not to release the managed objects</param>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;
            if (disposing)
            {
                // Clears the native callbacks before base.Dispose releases the native widget.
                DisconnectDirector();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called from native code when the widget is created.
        /// </summary>
        private void OnDirectorCreated(string contentInfo, IntPtr window)
        {
            try
            {
                // If a managed Window already wraps this pointer, it is reused and the extra
                // native handle is deleted in finally. Otherwise the new Window takes ownership,
                // and window is zeroed so finally leaves it alone.
                if (!(NObject.GetObjectFromNativeObject(window) is Window typedWindow))
                {
                    typedWindow = new Window(window, true);
                    window = IntPtr.Zero;
                }

                OnCreate(contentInfo, typedWindow);
            }
            finally
            {


                // Runs even if OnCreate throws, so the borrowed handle is always released.
                if (window != IntPtr.Zero)
                {
                    Tizen.UI.Interop.BaseHandle.DeleteBaseHandle(window);
                }
            }
        }
        private void OnDirectorTerminate(string contentInfo, bool suspend)
        {
            OnTerminate(contentInfo, suspend);
        }
        private void OnDirectorPause()
        {
            OnPause();
        }
        private void OnDirectorResume()
        {
            OnResume();
        }
        /// <summary>
        /// Same ownership rule as OnDirectorCreated: either the new Window owns the pointer, or
        /// finally deletes it.
        /// </summary>
        private void OnDirectorResize(IntPtr window)
        {
            try
            {
                if (!(NObject.GetObjectFromNativeObject(window) is Window typedWindow))
                {
                    typedWindow = new Window(window, true);
                    window = IntPtr.Zero;
                }

                OnResize(typedWindow);
            }
            finally
            {


                if (window != IntPtr.Zero)
                {
                    Tizen.UI.Interop.BaseHandle.DeleteBaseHandle(window);
                }
            }
        }
        private void OnDirectorUpdate(string contentInfo, bool force)
        {
            OnUpdate(contentInfo, force);
        }
        /// <summary>
        /// Both signal callbacks do nothing; they exist only to fill their director slots.
        /// </summary>
        private void OnDirectorSignalConnected(IntPtr slotObserver, IntPtr callback)
        {
        }
        private void OnDirectorSignalDisconnected(IntPtr slotObserver, IntPtr callback)
        {
        }

        /// <summary>
        /// The signatures must match the native director callbacks, slot for slot, in
        /// DirectorConnect order.
        /// </summary>
        internal delegate void DelegateWidgetImpl0(string contentInfo, IntPtr window);
        internal delegate void DelegateWidgetImpl1(string contentInfo, bool suspend);
        internal delegate void DelegateWidgetImpl2();
        internal delegate void DelegateWidgetImpl3();
        internal delegate void DelegateWidgetImpl4(IntPtr window);
        internal delegate void DelegateWidgetImpl5(string contentInfo, bool force);
        internal delegate void DelegateWidgetImpl6(IntPtr slotObserver, IntPtr callback);
        internal delegate void DelegateWidgetImpl7(IntPtr slotObserver, IntPtr callback);

        /// <summary>
        /// Kept in fields so the marshalled function pointers stay valid as long as native code may
        /// call them.
        /// </summary>
        private Widget.DelegateWidgetImpl0 delegate0;
        private Widget.DelegateWidgetImpl1 delegate1;
        private Widget.DelegateWidgetImpl2 delegate2;
        private Widget.DelegateWidgetImpl3 delegate3;
        private Widget.DelegateWidgetImpl4 delegate4;
        private Widget.DelegateWidgetImpl5 delegate5;
        private Widget.DelegateWidgetImpl6 delegate6;
        private Widget.DelegateWidgetImpl7 delegate7;
        private void ConnectDirector()
        {
            delegate0 = new Widget.DelegateWidgetImpl0(OnDirectorCreated);
            delegate1 = new Widget.DelegateWidgetImpl1(OnDirectorTerminate);
            delegate2 = new Widget.DelegateWidgetImpl2(OnDirectorPause);
            delegate3 = new Widget.DelegateWidgetImpl3(OnDirectorResume);
            delegate4 = new Widget.DelegateWidgetImpl4(OnDirectorResize);
            delegate5 = new Widget.DelegateWidgetImpl5(OnDirectorUpdate);
            delegate6 = new Widget.DelegateWidgetImpl6(OnDirectorSignalConnected);
            delegate7 = new Widget.DelegateWidgetImpl7(OnDirectorSignalDisconnected);
            Interop.WidgetImpl.DirectorConnect(_instanceHandle, delegate0, delegate1, delegate2, delegate3, delegate4, delegate5, delegate6, delegate7);
        }
        /// <summary>
        /// Drops the managed references, then passes nulls so native code stops calling into this
        /// object.
        /// </summary>
        private void DisconnectDirector()
        {
            delegate0 = null;
            delegate1 = null;
            delegate2 = null;
            delegate3 = null;
            delegate4 = null;
            delegate5 = null;
            delegate6 = null;
            delegate7 = null;
            Interop.WidgetImpl.DirectorConnect(_instanceHandle, null, null, null, null, null, null, null, null);
        }
    }
}

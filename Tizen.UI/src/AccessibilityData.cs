/*
 * Bridges one owner view's native accessibility signals to managed events. Each of the four events
 * works the same way. Adding the first handler creates a native-callable delegate, stores it in a
 * field, connects it through ControlDevel for the owner, and then checks for a pending native
 * exception. Removing the last handler disconnects that delegate and clears the field. When native
 * code calls back, the callbacks build event args, invoke the handlers with the owner as sender,
 * and pass results back: the Handled flag for actions, and a string for name and description
 * requests.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    internal class AccessibilityData
    {
        /// <summary>
        /// The view whose native object every connect and disconnect call targets, and which every
        /// event reports as sender.
        /// </summary>
        View _owner;

        /// <summary>
        /// Holds the delegate passed to native code so it stays reachable for as long as the native
        /// side may call it; the other callback fields below do the same for their signals.
        /// </summary>
        AccessibilityActionReceivedHandlerType _accessibilityActionReceivedCallback;
        EventHandler<AccessibilityActionReceivedEventArgs> _accessibilityActionReceivedHandler;

        BooleanDataType _accessibilityHighlightedCallback;
        EventHandler<AccessibilityHighlightChangedEventArgs> _accessibilityHighlightChangedHandler;

        SingleDataType _accessibilityDescriptionRequestedCallback;
        EventHandler<AccessibilityDescriptionRequestedEventArgs> _accessibilityDescriptionReqeustedHandler;

        SingleDataType _accessibilityNameRequestedCallback;
        EventHandler<AccessibilityNameRequestedEventArgs> _accessibilityNameRequestedHandler;

        public AccessibilityData(View owner)
        {
            _owner = owner;
        }

        #region ActionReceivedHandler
        public void AddActionReceivedHandler(EventHandler<AccessibilityActionReceivedEventArgs> value)
        {
            // A null handler list means nothing is connected yet, so only the first subscriber
            // triggers the native connect; later subscribers just join the multicast delegate.
            if (_accessibilityActionReceivedHandler == null)
            {
                // The delegate is stored in the field before it is connected, so the same instance
                // can be passed to the disconnect call later.
                _accessibilityActionReceivedCallback = OnAccessibilityActionReceived;
                ControlDevel.AccessibilityActionConnect(_owner, _accessibilityActionReceivedCallback);
                NativeHandleExtensions.CheckException();
            }
            _accessibilityActionReceivedHandler += value;
        }

        public void RemoveActionReceivedHandler(EventHandler<AccessibilityActionReceivedEventArgs> value)
        {
            _accessibilityActionReceivedHandler -= value;
            // Disconnects only when no handlers remain and a delegate was actually connected, so
            // removing a handler that was never added does not call into native code.
            if (_accessibilityActionReceivedHandler == null && _accessibilityActionReceivedCallback != null)
            {
                ControlDevel.AccessibilityActionDisconnect(_owner, _accessibilityActionReceivedCallback);
                NativeHandleExtensions.CheckException();
                // Clearing the field drops the reference to the native-callable delegate once
                // native code no longer holds it.
                _accessibilityActionReceivedCallback = null;
            }
        }
        #endregion ActionReceivedHandler

        #region HighlightChangedHandler
        public void AddHighlightChangedHandler(EventHandler<AccessibilityHighlightChangedEventArgs> value)
        {
            if (_accessibilityHighlightChangedHandler == null)
            {
                _accessibilityHighlightedCallback = OnAccessibilityHighlighted;
                ControlDevel.AccessibilityHighlightedConnect(_owner, _accessibilityHighlightedCallback);
                NativeHandleExtensions.CheckException();
            }
            _accessibilityHighlightChangedHandler += value;
        }

        public void RemoveHighlightChangedHandler(EventHandler<AccessibilityHighlightChangedEventArgs> value)
        {
            _accessibilityHighlightChangedHandler -= value;
            if (_accessibilityHighlightChangedHandler == null && _accessibilityHighlightedCallback != null)
            {
                ControlDevel.AccessibilityHighlightedDisconnect(_owner, _accessibilityHighlightedCallback);
                NativeHandleExtensions.CheckException();
                _accessibilityHighlightedCallback = null;
            }
        }
        #endregion HighlightChangedHandler

        #region NameRequestedHandler
        public void AddNameRequestedHandler(EventHandler<AccessibilityNameRequestedEventArgs> value)
        {
            if (_accessibilityNameRequestedHandler == null)
            {
                _accessibilityNameRequestedCallback = OnNameRequested;
                ControlDevel.AccessibilityGetNameConnect(_owner, _accessibilityNameRequestedCallback);
                NativeHandleExtensions.CheckException();
            }
            _accessibilityNameRequestedHandler += value;
        }

        public void RemoveNameRequestedHandler(EventHandler<AccessibilityNameRequestedEventArgs> value)
        {
            _accessibilityNameRequestedHandler -= value;
            if (_accessibilityNameRequestedHandler == null)
            {
                ControlDevel.AccessibilityGetNameDisconnect(_owner, _accessibilityNameRequestedCallback);
                NativeHandleExtensions.CheckException();
                _accessibilityNameRequestedCallback = null;
            }
        }
        #endregion NameRequestedHandler

        #region DescriptionRequestedHandler
        public void AddDescriptionRequestedHandler(EventHandler<AccessibilityDescriptionRequestedEventArgs> value)
        {
            if (_accessibilityDescriptionReqeustedHandler == null)
            {
                _accessibilityDescriptionRequestedCallback = OnDescriptionRequested;
                ControlDevel.AccessibilityGetDescriptionConnect(_owner, _accessibilityDescriptionRequestedCallback);
                NativeHandleExtensions.CheckException();
            }
            _accessibilityDescriptionReqeustedHandler += value;
        }

        public void RemoveDescriptionRequestedHandler(EventHandler<AccessibilityDescriptionRequestedEventArgs> value)
        {
            _accessibilityDescriptionReqeustedHandler -= value;
            if (_accessibilityDescriptionReqeustedHandler == null)
            {
                ControlDevel.AccessibilityGetDescriptionDisconnect(_owner, _accessibilityDescriptionRequestedCallback);
                NativeHandleExtensions.CheckException();
                _accessibilityDescriptionRequestedCallback = null;
            }
        }
        #endregion DescriptionRequestedHandler

        /// <summary>
        /// The bool return value is marshaled as a single byte, which is how native code reads the
        /// handled result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal delegate bool AccessibilityActionReceivedHandlerType(IntPtr data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void BooleanDataType(bool data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void SingleDataType(IntPtr data);

        #region Helper methods

        /// <summary>
        /// Called from native code with a pointer to an AccessibilityActionInfo structure. The
        /// structure's target is mapped back to its managed object; it becomes null if that object
        /// is not a View. Handled starts as false and is returned as set by the handlers, so with
        /// no subscribers the action is reported as not handled.
        /// </summary>
        bool OnAccessibilityActionReceived(IntPtr data)
        {
            var info = (AccessibilityActionInfo)Marshal.PtrToStructure(data, typeof(AccessibilityActionInfo));

            var e = new AccessibilityActionReceivedEventArgs()
            {
                ActionType = info.ActionType,
                Target = NObject.GetObjectFromNativeObject(info.target) as View,
                Handled = false,
            };
            _accessibilityActionReceivedHandler?.Invoke(_owner, e);

            return e.Handled;
        }

        void OnAccessibilityHighlighted(bool data)
        {
            // The bool received from native code is passed on unchanged as IsHighlighted. A new
            // args object is built for each call.
            _accessibilityHighlightChangedHandler?.Invoke(_owner, new AccessibilityHighlightChangedEventArgs()
            {
                IsHighlighted = data
            });
        }

        /// <summary>
        /// The data pointer is the native result slot for the name request. Handlers fill in
        /// e.Name, and each later handler can overwrite an earlier one's value.
        /// </summary>
        void OnNameRequested(IntPtr data)
        {
            var e = new AccessibilityNameRequestedEventArgs();
            _accessibilityNameRequestedHandler?.Invoke(_owner, e);

            // When every handler leaves Name null, nothing is written and the native side keeps
            // its own result. An empty string, by contrast, is still written.
            if (e.Name != null)
            {
                Interop.StringToVoidSignal.SetResult(data, e.Name);
            }
        }

        void OnDescriptionRequested(IntPtr data)
        {
            var e = new AccessibilityDescriptionRequestedEventArgs();
            _accessibilityDescriptionReqeustedHandler?.Invoke(_owner, e);

            // Same rule as for names: only a non-null Description is written back to the native
            // result slot.
            if (e.Description != null)
            {
                Interop.StringToVoidSignal.SetResult(data, e.Description);
            }
        }

        #endregion Helper methods
    }
}

using System;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// The input method context of a text input view: the input panel (on-screen keyboard) it
    /// opens, the panel's state and area.
    /// </summary>
    public class InputMethodContext : NObject
    {
        private InputMethodStatusSignal _statusSignal;
        private KeyboardResizedSignal _resizedSignal;
        private KeyboardEventSignal _eventReceivedSignal;

        private event EventHandler _inputPanelStateChanged;
        private event EventHandler _resized;
        private event EventHandler _eventReceived;

        public InputMethodContext(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        /// <summary>
        /// Occurs when the input panel is shown or hidden; read InputPanelState for the new state.
        /// </summary>
        public event EventHandler InputPanelStateChanged
        {
            add
            {
                if (_statusSignal == null)
                {
                    _statusSignal = new InputMethodStatusSignal(Interop.InputMethodContext.StatusChangedSignal(Handle), false);
                    _statusSignal.Connect(AddToObjectHolder<InputMethodStatusSignal.SignalDelegate>(OnStatusChanged));
                }
                _inputPanelStateChanged += value;
            }
            remove
            {
                _inputPanelStateChanged -= value;
                if (_inputPanelStateChanged == null && _statusSignal != null)
                {
                    _statusSignal.Dispose();
                    _statusSignal = null;
                }
            }
        }

        /// <summary>
        /// Occurs when the input panel changes its size; read InputMethodArea for the new area.
        /// </summary>
        public event EventHandler Resized
        {
            add
            {
                if (_resizedSignal == null)
                {
                    _resizedSignal = new KeyboardResizedSignal(Interop.InputMethodContext.ResizedSignal(Handle), false);
                    _resizedSignal.Connect(AddToObjectHolder<KeyboardResizedSignal.SignalDelegate>(OnResized));
                }
                _resized += value;
            }
            remove
            {
                _resized -= value;
                if (_resized == null && _resizedSignal != null)
                {
                    _resizedSignal.Dispose();
                    _resizedSignal = null;
                }
            }
        }

        /// <summary>
        /// Occurs when the input method sends an event (such as committed or pre-edit text) to
        /// the text input view.
        /// </summary>
        public event EventHandler EventReceived
        {
            add
            {
                if (_eventReceivedSignal == null)
                {
                    _eventReceivedSignal = new KeyboardEventSignal(Interop.InputMethodContext.EventReceivedSignal(Handle), false);
                    _eventReceivedSignal.Connect(AddToObjectHolder<KeyboardEventSignal.SignalDelegate>(OnEventReceived));
                }
                _eventReceived += value;
            }
            remove
            {
                _eventReceived -= value;
                if (_eventReceived == null && _eventReceivedSignal != null)
                {
                    _eventReceivedSignal.Dispose();
                    _eventReceivedSignal = null;
                }
            }
        }

        public InputPanelState InputPanelState => (InputPanelState)Interop.InputMethodContext.GetInputPanelState(Handle).CheckException();

        /// <summary>
        /// The area of the input panel in screen coordinates.
        /// </summary>
        public Rect InputMethodArea
        {
            get
            {
                Interop.InputMethodContext.GetInputMethodArea(Handle, out int x, out int y, out int width, out int height);
                NativeHandleExtensions.CheckException();
                return new Rect(x, y, width, height);
            }
        }

        public void HideInputPanel()
        {
            Interop.InputMethodContext.HideInputPanel(Handle);
            NativeHandleExtensions.CheckException();
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                _statusSignal?.Dispose();
                _resizedSignal?.Dispose();
                _eventReceivedSignal?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnStatusChanged(bool statusChanged)
        {
            _inputPanelStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnResized(int resized)
        {
            _resized?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns no callback data to the input method; the text view handles the text itself.
        /// </summary>
        private IntPtr OnEventReceived(IntPtr inputMethodContext, IntPtr eventData)
        {
            _eventReceived?.Invoke(this, EventArgs.Empty);
            return IntPtr.Zero;
        }
    }
}

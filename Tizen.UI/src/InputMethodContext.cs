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

        private event EventHandler _inputPanelStateChanged;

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
            }

            base.Dispose(disposing);
        }

        private void OnStatusChanged(bool statusChanged)
        {
            _inputPanelStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

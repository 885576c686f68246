/*
 * Exposes one shared manager over the native keyboard focus manager. It reads and sets the focused
 * view, finds the nearest focusable view in a direction, and installs a custom focus algorithm and
 * a focus indicator. Native focus changes arrive through a signal that is connected lazily, are
 * mapped from native pointers to managed views, and are raised as the FocusChanged event. The
 * manager subscribes itself to that event in its constructor, so the signal is live from the
 * start. Its own handler then notifies focus observers among the ancestors of the old and new
 * focused views.
 */
using System;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI
{
    public class FocusManager : NObject
    {
        public static FocusManager Instance =>s_Instance;

        /// <summary>
        /// Created once during static initialization; every caller shares this instance and its
        /// native handle.
        /// </summary>
        static FocusManager s_Instance = new FocusManager();

        View _focusIndicator;
        FocusChangedSignal _focusChangedSignal;
        CustomFocusAlgorithmWrapper _focusAlgorithm;

        protected FocusManager() :  base(Interop.FocusManager.Get(), true)
        {
            // Subscribing here connects the native signal at once. This handler is a private
            // method, so outside code cannot remove it, and the last-removal branch of
            // FocusChanged does not run while it stays attached.
            FocusChanged += OnFocusChanged;
        }

        public event EventHandler<FocusChangedEventArgs> FocusChanged
        {
            add {
                // Only the first handler creates and connects the native signal. The delegate
                // given to Connect goes through AddToObjectHolder, and the signal through
                // AddToNativeHolder.
                if (_focusChangedSignal == null)
                {
                    _focusChangedSignal = new FocusChangedSignal(Interop.FocusManager.FocusChangedSignal(Handle), false);
                    _focusChangedSignal.Connect(AddToObjectHolder(new FocusChangedSignal.SignalDelegate(OnFocusChanged)));
                    AddToNativeHolder(_focusChangedSignal);
                }
                _focusChanged += value;
            }

            remove {
                _focusChanged -= value;
                // When no handlers remain, the signal is taken out of the holder, disconnected and
                // disposed. The field is reset so that a later add connects a fresh signal.
                if (_focusChanged == null)
                {
                    RemoveFromHolder(_focusChangedSignal);
                    _focusChangedSignal?.Disconnect();
                    _focusChangedSignal?.Dispose();
                    _focusChangedSignal = null;
                }
            }
        }
        event EventHandler<FocusChangedEventArgs> _focusChanged;

        public View GetFocused()
        {
            // The native actor handle is released when the using block ends; a focused object that
            // is not a View yields null.
            using (var actor = Interop.FocusManager.GetCurrentFocusActor(Handle).CheckException())
            {
                return NObject.GetObjectFromNativeObject(actor) as View;
            }
        }

        public bool SetFocus(View view)
        {
            // A null view clears focus and reports success without calling the native setter.
            if (view == null)
            {
                ClearFocus();
                return true;
            }
    
            return Interop.FocusManager.SetCurrentFocusActor(Handle, view.Handle).CheckException();
        }

        public void ClearFocus()
        {
            Interop.FocusManager.ClearFocus(Handle);
        }

        public void EnableDefaultFocusAlgorithm(bool enable)
        {
            Interop.FocusManager.EnableDefaultAlgorithm(Handle, enable);
            CheckException();
        }

        public View GetNearestFocusableView(View rootView, View currentView, FocusDirection direction)
        {
            // Null views are passed as IntPtr.Zero, and the direction as its integer value.
            using (var actor = Interop.FocusManager.GetNearestFocusableActor(rootView?.Handle ?? IntPtr.Zero, currentView?.Handle ?? IntPtr.Zero, (int)direction).CheckException())
            {
                return NObject.GetObjectFromNativeObject(actor) as View;
            }
        }



        public View GetNearestFocusableViewOverride(View rootView, View currentView, FocusDirection direction)
        {
            // With a custom algorithm installed, only its answer counts and the native search is
            // skipped. No result, or a result outside rootView, gives null rather than a fallback.
            if (_focusAlgorithm != null)
            {
                View nextView = _focusAlgorithm.FocusAlgorithm.GetNextFocusableView(currentView, null, direction, null);
                if (nextView != null && nextView.IsDescendantOf(rootView))
                {
                    return nextView;
                }
                return null;
            }
            return GetNearestFocusableView(rootView, currentView, direction);
        }
        public void SetCustomFocusAlgorithm(IFocusAlgorithm focusAlgorithm)
        {
            if (focusAlgorithm != null)
            {
                // The wrapper is kept in a field so the managed object stays referenced while it
                // is installed natively. Passing null clears the field and installs an empty
                // wrapper handle instead.
                _focusAlgorithm = new CustomFocusAlgorithmWrapper(focusAlgorithm);
                Interop.NDalic.SetCustomAlgorithm(Handle, _focusAlgorithm);
                CheckException();
            }
            else
            {
                _focusAlgorithm = null;
                Interop.NDalic.SetCustomAlgorithm(Handle, new CustomFocusWrapperHandle());
                CheckException();
            }
        }

        public void SetFocusIndicator(View indicator)
        {
            // indicator must not be null, since its Handle is read directly.
            _focusIndicator = indicator;
            Interop.FocusManager.SetFocusIndicatorActor(Handle, indicator.Handle);
            CheckException();
        }

        public void EnableFocusIndicator(bool enable)
        {
            Interop.FocusManager.EnableFocusIndicator(Handle, enable);
        }

        private void OnFocusChanged(IntPtr prev, IntPtr next)
        {
            // Native pointers map back to their managed objects; any object that is not a View
            // becomes null in the event arguments.
            View prevView = NObject.GetObjectFromNativeObject(prev) as View;
            View nextView = NObject.GetObjectFromNativeObject(next) as View;
            _focusChanged?.Invoke(this, new FocusChangedEventArgs()
            {
                PreviousFocusedView = prevView,
                FocusedView = nextView
            });
        }

        void OnFocusChanged(object sender, FocusChangedEventArgs e)
        {
            // Ancestors of the view that lost focus are notified first, from the nearest parent up
            // to the root. Ancestors of the newly focused view follow in the same order. A null
            // view or a view without a parent notifies nobody.
            if (e.PreviousFocusedView != null)
            {
                View parent = e.PreviousFocusedView.Parent;
                while (parent != null)
                {
                    if (parent is IDescendantUnfocusObserver observer1)
                    {
                        observer1.OnDescendantUnfocused(e.PreviousFocusedView);
                    }
                    parent = parent.Parent;
                }
            }

            if (e.FocusedView != null)
            {
                View parent = e.FocusedView.Parent;
                while (parent != null)
                {
                    if (parent is IDescendantFocusObserver observer2)
                    {
                        observer2.OnDescendantFocused(e.FocusedView);
                    }
                    parent = parent.Parent;
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Tizen.Applications;
using Tizen.Applications.CoreBackend;
using Tizen.UI.Internal;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Creates the UI application.
    /// It has UI runs on separate thread from application thread, and provides a space with the ability to add a window.
    /// Developers can open a window and add the UI component(View).
    /// </summary>
    public class UIApplication : CoreApplication
    {
        /// <summary>
        /// Creates an UIApplication instance with opaque mode and the default window size.
        /// </summary>
        public UIApplication() : this(WindowMode.Opaque) { }

        /// <summary>
        /// Creates an UIApplication instance with the specified window mode and default size.
        /// </summary>
        /// <param name="mode">The initial window mode.</param>
        public UIApplication(WindowMode mode) : this(mode, null) { }

        /// <summary>
        /// Creates an UIApplication instance with opaque mode and the specified window bounds.
        /// </summary>
        /// <remarks>
        /// To use WindowPosition class, should use the constructor with windowBounds.
        /// </remarks>
        public UIApplication(Rect windowBounds) : this(WindowMode.Opaque, windowBounds) { }

        /// <summary>
        /// Creates an UIApplication instance with the specified window mode and specified window bounds.
        /// </summary>
        /// <param name="mode">The initial window mode.</param>
        /// <param name="windowBounds">The initial window bounds.</param>
        /// <remarks>
        /// To use WindowPosition class, should use the constructor with windowBounds.
        /// </remarks>
        public UIApplication(WindowMode mode, Rect windowBounds) : this(mode, windowBounds, null) { }

        /// <summary>
        /// Creates an UIApplication instance with the specified window mode, the default size and the coretask.
        /// </summary>
        /// <param name="mode">The initial window mode.</param>
        /// <param name="coreTask">The CoreTask to be run.</param>
        public UIApplication(WindowMode mode, CoreTask coreTask) : this(mode, Rect.Zero, coreTask) { }

        /// <summary>
        /// Creates an UIApplication instance with the specified window mode, specified window bounds and the coreTask.
        /// </summary>
        /// <param name="mode">The initial window mode.</param>
        /// <param name="windowBounds">The initial window bounds.</param>
        /// <param name="coreTask">The CoreTask to be run.</param>
        /// <remarks>
        /// To use WindowPosition class, should use the constructor with windowBounds.
        /// </remarks>
        public UIApplication(WindowMode mode, Rect windowBounds, CoreTask coreTask)
            : base(new UICoreBackend(mode, windowBounds), coreTask)
        {
            // Every constructor sets Current, so the most recently created instance wins.
            Current = this;
            UseTouchGestureIntegration();
            // The value is discarded; reading it makes sure the exception helper's static setup
            // runs before native calls.
            _ = NDalicPINVOKE.swigExceptionHelper;
        }

        /// <summary>
        /// Creates an UIApplication instance with the specified coreBackend
        /// </summary>
        /// <param name="backend">The coreBackend to run UIApplication</param>
        protected UIApplication(ICoreBackend backend) : base(backend)
        {
            Current = this;
            UseTouchGestureIntegration();
            _ = NDalicPINVOKE.swigExceptionHelper;
        }

        /// <summary>
        /// Both events share this manager and are told apart by event name in HandleEvent.
        /// Subscribers are held weakly, so a collected subscriber stops getting calls.
        /// </summary>
        private WeakEventManager _weakEventManager = new WeakEventManager();

        public event EventHandler Resumed
        {
            add
            {
                _weakEventManager.AddEventHandler(value);
            }
            remove
            {
                _weakEventManager.RemoveEventHandler(value);
            }
        }

        public event EventHandler Paused
        {
            add
            {
                _weakEventManager.AddEventHandler(value);
            }
            remove
            {
                _weakEventManager.RemoveEventHandler(value);
            }
        }

        /// <summary>
        /// Gets the singleton Dali UIApplication instance.
        /// </summary>
        public static UIApplication Current
        {
            get;
            private set;
        }

        /// <summary>
        /// Internal and never cleared here, so windows stay listed until the application ends.
        /// </summary>
        internal static List<Window> s_windows = new List<Window>();

        /// <summary>
        /// Gets the static list of created windows.
        /// The list will be valid until the end of application.
        /// </summary>
        public static IReadOnlyList<Window> Windows
        {
            get { return s_windows; }
        }

        /// <summary>
        /// This is null when a derived type passes a backend that is not a UICoreBackend; members
        /// that use it then fail.
        /// </summary>
        private UICoreBackend _coreBackend => Backend as UICoreBackend;

        public bool IsUIThread => _coreBackend.IsUIThread;

        public void PostToUI(Action action)
        {
            _coreBackend.Post(action);
        }

        public override void Run(string[] args)
        {
            // The handlers are registered before base.Run, which starts the loop, so the first
            // lifecycle events reach them.
            Backend.AddEventHandler(EventType.PreCreated, OnPreCreate);
            Backend.AddEventHandler(EventType.Resumed, OnResume);
            Backend.AddEventHandler(EventType.Paused, OnPause);

            base.Run(args);
        }

        /// <summary>
        /// Gets API to get native dali UIApplication instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NObject GetDaliNativeApp()
        {
            return _coreBackend.GetDaliNativeApp();
        }

        /// <summary>
        /// Sets older touch event mode that touch events are handled according to the rendering rate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void UseCompatibilityTouchMode()
        {
            DaliApp.SetGeometryTouch(false);
        }

        /// <summary>
        /// Sets updated touch event mode that touch events are handled according to the frame rate that is set from the application.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void UseTouchGestureIntegration()
        {
            DaliApp.SetGeometryTouch(true);
        }

        protected virtual void OnPreCreate() { }

        protected virtual void OnResume()
        {
            _weakEventManager.HandleEvent(this, EventArgs.Empty, nameof(Resumed));
        }

        protected virtual void OnPause()
        {
            _weakEventManager.HandleEvent(this, EventArgs.Empty, nameof(Paused));
        }

        /// <summary>
        /// This only calls Exit and does not call base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Exit();
        }
    }
}

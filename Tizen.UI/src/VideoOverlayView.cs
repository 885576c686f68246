/*
 * Drives the on-screen region of a Multimedia.Player video plane from this view. The view's screen
 * rectangle, multiplied by its world scale, is sent to the player as a region of interest,
 * together with a rotation taken from the window orientation. Render notifications on size, world
 * scale and screen position recompute that rectangle. Attaching to a window, a window resize, a
 * visibility change and SetPlayer reapply the last stored rectangle. Geometry is only sent while a
 * player is set and both the view and its window are visible. Dispose undoes the subscriptions
 * made in the constructor.
 */
using System;
using Tizen.UI.NativeHandle;
using Tizen.UI.Internal;

namespace Tizen.UI
{
    ///<summary>
    ///VideoOverlayView is responsible for playing HW video in Window that uses Direct 3D compositing.
    ///</summary>
    public class VideoOverlayView : View, IResourceReadySignalHandler
    {
        /// <summary>
        /// The window whose Resized event is subscribed; it is null while detached, which blocks
        /// every geometry update.
        /// </summary>
        private Window _currentWindow;
        private Multimedia.Player _player;
        /// <summary>
        /// The last computed screen rectangle, kept so that later triggers can reapply it without
        /// waiting for a new render notification.
        /// </summary>
        private Rect _displayArea;

        /// <summary>
        /// VideoOverlayView constructor
        /// </summary>
        public VideoOverlayView()
        {
            _displayArea = new Rect();

            SetBackground(new ColorBackground
            {
                Color = new Color(0, 0, 0, 0)
            });

            //Direct 3D compositing needs HolePunchActor to be alpha and blending off,
            StaticViewResourceSignal.Connect(Handle);

            // Each of these three changes alters the on-screen rectangle, so all three share one
            // handler.
            AddRenderNotification(RenderNotificationKey.Size, OnUpdateDisplayArea);
            AddRenderNotification(RenderNotificationKey.WorldScale, OnUpdateDisplayArea);
            AddRenderNotification(RenderNotificationKey.ScreenPosition, OnUpdateDisplayArea);

            AttachedToWindow += OnAttachedToWindow;
            DetachedFromWindow += OnDetachedFromWindow;
            VisibilityChanged += OnVisibilityChanged;

        }

        /// <summary>
        /// Overlay display area on screen
        /// </summary>
        public Rect DisplayArea => _displayArea;

        private void OnAttachedToWindow(object sender, EventArgs e)
        {
            // Without this check, reattaching to the same window would subscribe Resized a second
            // time.
            if (_currentWindow == Window.GetWindow(this))
                return;

            if (_currentWindow != null)
            {
                _currentWindow.Resized -= OnWindowResized;
                _currentWindow = null;
            }

            _currentWindow = Window.GetWindow(this);
            _currentWindow.Resized += OnWindowResized;
            UpdateGeometry(_displayArea);
        }

        private void OnDetachedFromWindow(object sender, EventArgs e)
        {
            if (_currentWindow != null)
            {
                _currentWindow.Resized -= OnWindowResized;
                _currentWindow = null;
            }
        }

        private void OnResourceReady(IntPtr view)
        {
            // Resource ready signals that arrive after disposal must not touch the handle.
            if (IsDisposed)
                return;

            SetBlendMode();
        }

        private void SetBlendMode()
        {
            // Only the renderer at index 0 is changed, and an invalid renderer handle is skipped.
            using (RendererHandle rendererHandle = Interop.Actor.GetRendererAt(Handle, 0))
            {
                if (!rendererHandle.IsInvalid)
                {
                    int blendMode = 0;
                    Interop.Handle.SetProperty(rendererHandle.DangerousGetHandle(), Internal.DaliPropertyKey.Renderer.BlendMode, blendMode.ToValue());
                }
            }
        }

        private void OnWindowResized(object sender, EventArgs e)
        {
            if (IsOnWindow)
                UpdateGeometry(_displayArea);
        }

        private void OnVisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            if (e.Visibility)
                UpdateGeometry(_displayArea);
        }

        /// <summary>
        /// Set MultiMediaPlayer instance
        /// </summary>
        /// <param name="player">MultimediaPlayer</param>
        public void SetPlayer(Multimedia.Player player)
        {
            if (!UIApplication.Current.IsUIThread)
                throw new InvalidOperationException("The API has been called from separate thread. This API must be called from MainThread.");

            _player = player;

            if (_player != null)
            {
                // Falls back to the default window when the view is not yet on any window.
                Window window = Window.GetWindow(this) ?? Window.Default;

                // The display and ROI mode are only assigned while the player is Idle; a player in
                // any other state keeps the display it already has.
                if (_player.State == Multimedia.PlayerState.Idle)
                {
                    _player.Display = new Multimedia.Display(window); // Due to Window resource is not ready. we should assign window after
                                                                      // Window has OnWindowShown
                    _player.DisplaySettings.Mode = Multimedia.PlayerDisplayMode.Roi;
                }

                // This has no effect until the view is on a visible window and has a positive
                // area, as enforced in UpdateGeometry.
                UpdateGeometry(_displayArea);
            }
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        /// <param name="disposing">Whether it is disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Release your own managed resources here.
                // You should release all of your own disposable objects here.
                StaticViewResourceSignal.Disconnect(Handle);

                RemoveRenderNotification(RenderNotificationKey.Size, OnUpdateDisplayArea);
                RemoveRenderNotification(RenderNotificationKey.WorldScale, OnUpdateDisplayArea);
                RemoveRenderNotification(RenderNotificationKey.ScreenPosition, OnUpdateDisplayArea);

                AttachedToWindow -= OnAttachedToWindow;
                DetachedFromWindow -= OnDetachedFromWindow;
                VisibilityChanged -= OnVisibilityChanged;
                // Reuses the detach logic to unhook Resized from the current window, so that
                // window no longer calls back into a disposed view.
                OnDetachedFromWindow(this, EventArgs.Empty);
            }

            // You must call base.Dispose(bool) last.
            base.Dispose(disposing);
        }

        private void OnUpdateDisplayArea()
        {
            // For example, a 100x50 view at world scale 2x1 gives a 200x50 area placed at its
            // current screen position.
            Size size = new Size(CurrentSize.Width * WorldScale.Width, CurrentSize.Height * WorldScale.Height);
            // Stored even when UpdateGeometry returns early, so the attach, resize and visibility
            // handlers can apply it later.
            _displayArea = new Rect(CurrentScreenPosition.X, CurrentScreenPosition.Y, size.Width, size.Height);

            UpdateGeometry(_displayArea);
        }

        private void UpdateGeometry(Rect displayArea)
        {
            if (!IsUpdateAvailable() || _player == null)
            {
                return;
            }

            // A zero or negative width or height is never sent to the player.
            if (displayArea.Width <= 0 || displayArea.Height <= 0)
            {
                return;
            }

            // The casts truncate, so an X of 10.7 is sent as 10.
            _player.DisplaySettings.SetRoi(new Multimedia.Rectangle((int)displayArea.X, (int)displayArea.Y, (int)displayArea.Width, (int)displayArea.Height));
            // _currentWindow is non-null here because IsUpdateAvailable has already checked it.
            SetOrientation(_currentWindow.GetCurrentOrientation());
        }

        private void SetOrientation(WindowOrientation orientation)
        {
            switch (orientation)
            {
                case WindowOrientation.Landscape:
                    _player.DisplaySettings.Rotation = Multimedia.Rotation.Rotate0;
                    break;
                case WindowOrientation.Portrait:
                    _player.DisplaySettings.Rotation = Multimedia.Rotation.Rotate90;
                    break;
                case WindowOrientation.LandscapeInverse:
                    _player.DisplaySettings.Rotation = Multimedia.Rotation.Rotate180;
                    break;
                case WindowOrientation.PortraitInverse:
                    _player.DisplaySettings.Rotation = Multimedia.Rotation.Rotate270;
                    break;
                // Any other orientation value is treated the same as Landscape.
                default:
                    _player.DisplaySettings.Rotation = Multimedia.Rotation.Rotate0;
                    break;
            }
        }

        private bool IsUpdateAvailable()
        {
            // The null check must come first because the later checks read members of the window.
            if (_currentWindow == null)
            {
                return false;
            }

            if (_currentWindow.IsDisposed)
            {
                return false;
            }

            if (!_currentWindow.IsVisible)
            {
                return false;
            }

            if (!IsVisible)
            {
                return false;
            }

            return true;
        }

        void IResourceReadySignalHandler.OnResourceReadySignal(IntPtr view)
        {
            OnResourceReady(view);
        }
    }
}

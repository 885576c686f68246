using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// Represents a view on screen.<br />
    /// The view is the basic unit of layout in UI.
    /// </summary>
    public class View : NObject, IViewSignalHandler
    {
        #region PrivateFields
        private static ConcurrentDictionary<uint, WeakReference<View>> s_viewIdTable = new();

        private Dictionary<Type, object> _attachedObject;
        private Dictionary<AccessibilityRelation, WeakReference<View>> _accessibilityRelations;
        private HashSet<GestureDetector> _gestureDetectors;
        private bool _useDefault = false;
        internal NObject _parent;
        private bool _disallowInterceptTouch = false;
        private AccessibilityData _accessibilityData;
        private float _rotation = 0;
        private float _rotationX = 0;
        private float _rotationY = 0;
        private float _borderlineWidth = 0;
        private float _borderlineOffset = 0;
        private OffScreenRendering _offscreenRendering = OffScreenRendering.Auto;
        private Dictionary<RenderNotificationKey, RenderPropertyNotification> _renderNotficationHandles;
        #endregion PrivateFields

        #region Constructors

        /// <summary>
        /// Create new instance of View.
        /// </summary>
        public View() : this(Interop.View.New().CheckException(), true)
        {
        }

        private float _desiredWidth = float.NaN;
        private float _desiredHeight = float.NaN;

        /// <summary>
        /// Create new instance of View.
        /// </summary>
        /// <param name="handle">Native view handle</param>
        /// <param name="ownsHandle"></param>
        protected View(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
            // PositionUsesPivotPoint is turned off so X and Y place the view's top-left corner,
            // which Bounds and ScreenPosition depend on.
            PositionUsesPivotPoint = false;
            IsVisible = true;
            // These three touch flags are set once per view and are not exposed publicly; they are
            // kept through the private properties at the end of the class.
            CaptureTouchEnabled = true;
            AllowOnlyOwnTouch = true;
            LeaveRequired = true;

            // The hit-test probe below works like this: the base OnHitTest sets _useDefault to
            // true. An override that does not call base leaves it false, and only then is the
            // native hit-test signal connected.
            _useDefault = false;
            // This is called from the constructor with a null touch, so any override of OnHitTest
            // must tolerate a null argument and must not rely on fields that a derived constructor
            // has not yet set.
            OnHitTest(null);
            if (!_useDefault)
            {
                StaticHitTestResultSignal.Connect(Handle);
            }
            // The view is registered under its native ID so that FindViewById and the
            // focus-neighbour getters can resolve IDs back to managed views. The entry is weak so
            // the table does not keep the view alive, and Dispose removes it.
            s_viewIdTable[ID] = new WeakReference<View>(this);
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs when the key is pressed or released.
        /// </summary>
        public event EventHandler<KeyEventArgs> KeyEvent
        {
            // Every event in this region follows the same pattern. The native signal is connected
            // only when the first handler is added and disconnected when the last one is removed,
            // so a view with no subscribers never receives callbacks for that signal.
            add
            {
                // The null check must come before the handler is added; reversing the two lines
                // would skip the Connect call for the first subscriber.
                if (_keyEvent == null)
                {
                    StaticViewKeyEventSignal.Connect(Handle);
                }
                _keyEvent += value;
            }
            remove
            {
                // The handler is removed first, so the null check sees the state after removal.
                // Removing a handler that was never added can still reach Disconnect if the list
                // is empty.
                _keyEvent -= value;
                if (_keyEvent == null)
                {
                    StaticViewKeyEventSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler<KeyEventArgs> _keyEvent;

        /// <summary>
        /// Occurs when the touch is occurred.
        /// </summary>
        public event EventHandler<TouchEventArgs> TouchEvent
        {
            add
            {
                if (_touchEvent == null)
                {
                    StaticTouchEventSignal.Connect(Handle);
                }
                _touchEvent += value;
            }
            remove
            {
                _touchEvent -= value;
                if (_touchEvent == null)
                {
                    StaticTouchEventSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler<TouchEventArgs> _touchEvent;

        /// <summary>
        /// Occurs when the touch is occurred.
        /// </summary>
        public event EventHandler<TouchEventArgs> InterceptTouchEvent
        {
            add
            {
                if (_interceptTouchEvent == null)
                {
                    StaticInterceptTouchSignal.Connect(Handle);
                }
                _interceptTouchEvent += value;
            }
            remove
            {
                _interceptTouchEvent -= value;
                if (_interceptTouchEvent == null)
                {
                    StaticInterceptTouchSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler<TouchEventArgs> _interceptTouchEvent;

        /// <summary>
        /// Occurs when the wheel is occurred.
        /// </summary>
        public event EventHandler<WheelEventArgs> WheelEvent
        {
            add
            {
                if (_wheelEvent == null)
                {
                    StaticWheelEventSignal.Connect(Handle);
                }
                _wheelEvent += value;
            }
            remove
            {
                _wheelEvent -= value;
                if (_wheelEvent == null)
                {
                    StaticWheelEventSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler<WheelEventArgs> _wheelEvent;

        /// <summary>
        /// Occurs when intercept wheel is occurred.
        /// </summary>
        public event EventHandler<WheelEventArgs> InterceptWheelEvent
        {
            add
            {
                if (_interceptWheelEvent == null)
                {
                    StaticInterceptWheelEventSignal.Connect(Handle);
                }
                _interceptWheelEvent += value;
            }
            remove
            {
                _interceptWheelEvent -= value;
                if (_interceptWheelEvent == null)
                {
                    StaticInterceptWheelEventSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler<WheelEventArgs> _interceptWheelEvent;

        /// <summary>
        /// Occurs when the hovered position is moved.
        /// </summary>
        public event EventHandler<HoverEventArgs> HoverEvent
        {
            add
            {
                if (_hoverEvent == null)
                {
                    StaticHoverEventSignal.Connect(Handle);
                }
                _hoverEvent += value;
            }
            remove
            {
                _hoverEvent -= value;
                if (_hoverEvent == null)
                {
                    StaticHoverEventSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler<HoverEventArgs> _hoverEvent;

        /// <summary>
        /// Occurs when the View is parented into a Window(surface).
        /// </summary>
        public event EventHandler AttachedToWindow
        {
            add
            {
                if (_attachedToWindow == null)
                {
                    StaticOnSceneSignal.Connect(Handle);
                }
                _attachedToWindow += value;
            }
            remove
            {
                _attachedToWindow -= value;
                if (_attachedToWindow == null)
                {
                    StaticOnSceneSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler _attachedToWindow;

        /// <summary>
        /// Occurs when the View is removed to the Window(surface).
        /// </summary>
        public event EventHandler DetachedFromWindow
        {
            add
            {
                if (_detachedFromWindow == null)
                {
                    StaticOffSceneSignal.Connect(Handle);
                }
                _detachedFromWindow += value;
            }
            remove
            {
                _detachedFromWindow -= value;
                if (_detachedFromWindow == null)
                {
                    StaticOffSceneSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler _detachedFromWindow;

        /// <summary>
        /// Occurs when the boundaries of the view belonging to this window are layout.
        /// </summary>
        public event EventHandler Relayout
        {
            add
            {
                if (_relayout == null)
                {
                    StaticRelayoutSignal.Connect(Handle);
                }
                _relayout += value;
            }
            remove
            {
                _relayout -= value;
                if (_relayout == null)
                {
                    StaticRelayoutSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler _relayout;

        /// <summary>
        /// Occurs when the view is set to focus.
        /// </summary>
        public event EventHandler Focused
        {
            add
            {
                if (_focused == null)
                {
                    StaticKeyInputFocusGainedSignal.Connect(Handle);
                }
                _focused += value;
            }
            remove
            {
                _focused -= value;
                if (_focused == null)
                {
                    StaticKeyInputFocusGainedSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler _focused;

        /// <summary>
        /// Occurs when the focus is removed from the view.
        /// </summary>
        public event EventHandler Unfocused
        {
            add
            {
                if (_unfocused == null)
                {
                    StaticKeyInputFocusLostSignal.Connect(Handle);
                }
                _unfocused += value;
            }
            remove
            {
                _unfocused -= value;
                if (_unfocused == null)
                {
                    StaticKeyInputFocusLostSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler _unfocused;

        /// <summary>
        /// Occurs when the layout direction is changed.
        /// </summary>
        public event EventHandler LayoutDirectionChanged
        {
            add
            {
                if (_layoutDirectionChanged == null)
                {
                    StaticLayoutDirectionSignal.Connect(Handle);
                }
                _layoutDirectionChanged += value;
            }
            remove
            {
                _layoutDirectionChanged -= value;
                if (_layoutDirectionChanged == null)
                {
                    StaticLayoutDirectionSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler _layoutDirectionChanged;

        /// <summary>
        /// Occurs when the visibility of a control or any of its parents is toggled.
        /// </summary>
        public event EventHandler<VisibilityChangedEventArgs> VisibilityChanged
        {
            add
            {
                // Visibility uses two native signals. The direct signal reports changes to this
                // view itself, and the aggregated signal reports changes inherited from ancestors.
                // Both are tied to the same managed handler list.
                if (_visibilityChanged == null)
                {
                    StaticVisibilityChangedSignal.Connect(Handle);
                    StaticAggregatedVisibilityChangedSignal.Connect(Handle);
                }
                _visibilityChanged += value;
            }
            remove
            {
                _visibilityChanged -= value;
                if (_visibilityChanged == null)
                {
                    StaticVisibilityChangedSignal.Disconnect(Handle);
                    StaticAggregatedVisibilityChangedSignal.Disconnect(Handle);
                }
            }
        }
        private event EventHandler<VisibilityChangedEventArgs> _visibilityChanged;

        /// <summary>
        /// Accessibility state is allocated lazily, on the first subscription. The remove accessors
        /// use the null-conditional operator, so removing a handler before any was added does
        /// nothing.
        /// </summary>
        private AccessibilityData EnsureAccessibilityData()
        {
            return _accessibilityData ?? (_accessibilityData = new AccessibilityData(this));
        }

        /// <summary>
        /// Occurs when the action towards a view has been received.
        /// </summary>
        public event EventHandler<AccessibilityActionReceivedEventArgs> AccessibilityActionReceived
        {
            add
            {
                EnsureAccessibilityData().AddActionReceivedHandler(value);
            }
            remove
            {
                _accessibilityData?.RemoveActionReceivedHandler(value);
            }
        }

        /// <summary>
        /// Occurs when the accessibility highlight is changed.
        /// </summary>
        public event EventHandler<AccessibilityHighlightChangedEventArgs> AccessibilityHighlightChanged
        {
            add
            {
                EnsureAccessibilityData().AddHighlightChangedHandler(value);
            }
            remove
            {
                _accessibilityData?.RemoveHighlightChangedHandler(value);
            }
        }

        /// <summary>
        /// Occurs when the accessibility name is set to a view.
        /// </summary>
        public event EventHandler<AccessibilityNameRequestedEventArgs> AccessibilityNameRequested
        {
            add
            {
                EnsureAccessibilityData().AddNameRequestedHandler(value);
            }
            remove
            {
                _accessibilityData?.RemoveNameRequestedHandler(value);
            }
        }

        /// <summary>
        /// Occurs when the description of the accessibility is set to a view.
        /// </summary>
        public event EventHandler<AccessibilityDescriptionRequestedEventArgs> AccessibilityDescriptionRequested
        {
            add
            {
                EnsureAccessibilityData().AddDescriptionRequestedHandler(value);
            }
            remove
            {
                _accessibilityData?.RemoveDescriptionRequestedHandler(value);
            }
        }

        /// <summary>
        /// Occurs when size changed properties such as size, minimum/maximum size, resize policy.
        /// </summary>
        public event EventHandler MeasureInvalidated;

        /// <summary>
        /// Occurs when the enabled state of the view changes.
        /// </summary>
        /// <since_tizen> 12, 9 </since_tizen>
        public event EventHandler EnabledChanged;

        /// <summary>
        /// Occurs when the native view is discarded for deletion.
        /// </summary>
        public event EventHandler Disposing;

        /// <summary>
        /// Property events occurring when the Token value changes.
        /// </summary>
        public static event EventHandler<TokenPropertyChangedEventArgs> TokenPropertyChanged;

        /// <summary>
        /// When the value of the Token property changes, it sends a notification to the framework.
        /// </summary>
        /// <param name="args">Event arguments containing Token property change information.</param>
        /// <since_tizen> 12, 11 </since_tizen>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected static void SendTokenPropertyChanged(TokenPropertyChangedEventArgs args)
        {
            // The sender is null because TokenPropertyChanged is static. The view that changed is
            // carried inside the event arguments instead.
            TokenPropertyChanged?.Invoke(null, args);
        }

        /// <summary>
        /// Whether the Event handler has been registered or not..
        /// </summary>
        /// <since_tizen> 12, 11 </since_tizen>
        protected static bool HasTokenHandler => TokenPropertyChanged != null;

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets child view by name.
        /// </summary>
        /// <param name="name">The name of the child view.</param>
        public View this[string name] => GetDescendant(name);

        /// <summary>
        /// Gets or sets width of the view.
        /// </summary>
        public float Width
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.SizeWidth, out float width);
                return width;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.SizeWidth, value);
            }
        }

        /// <summary>
        /// Gets or sets height of the view.
        /// </summary>
        public float Height
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.SizeHeight, out float height);
                return height;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.SizeHeight, value);
            }
        }

        /// <summary>
        /// Gets or sets X-position of the view.
        /// </summary>
        public float X
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.PositionX, out float x);
                return x;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.PositionX, value);
            }
        }

        /// <summary>
        /// Gets or sets Y-position of the view.
        /// </summary>
        public float Y
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.PositionY, out float y);
                return y;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.PositionY, value);
            }
        }

        /// <summary>
        /// Gets the screen position.
        /// </summary>
        public Point ScreenPosition
        {
            // This is a managed walk up the Parent chain, not a native query, so it includes only
            // the ancestors that are Views.
            get
            {
                Point screenPosition = new Point(0, 0);

                // For each level, the view's X is added, plus ParentOriginX times the parent's
                // width, minus the parent's pivot offset when the parent positions by pivot.
                // Example: a child at X=10 with ParentOriginX=0.5 inside a 200-wide parent adds 10
                // + 100 = 110.
                for (View rootView = this; rootView != null; rootView = rootView.Parent)
                {
                    screenPosition.X += rootView.X + (rootView.Parent != null && rootView.Parent.PositionUsesPivotPoint ? -rootView.Parent.PivotPointX * rootView.Parent.Width : 0) + (rootView.Parent != null ? rootView.Parent.Width * rootView.ParentOriginX : 0);
                    screenPosition.Y += rootView.Y + (rootView.Parent != null && rootView.Parent.PositionUsesPivotPoint ? -rootView.Parent.PivotPointY * rootView.Parent.Height : 0) + (rootView.Parent != null ? rootView.Parent.Height * rootView.ParentOriginY : 0);
                }

                return screenPosition;
            }
        }

        /// <summary>
        /// Gets the global rectangle of the view.
        /// </summary>
        public Rect Bounds
        {
            get
            {
                // This rectangle is in parent coordinates. When PositionUsesPivotPoint is set, X
                // is the pivot's position, so the top-left is X − PivotPointX·Width. Example:
                // X=100, pivot 0.5, width 40 gives a left edge of 80.
                Point bounds;
                if (PositionUsesPivotPoint)
                {
                    bounds = new Point(X - PivotPointX * Width, Y - PivotPointY * Height);
                }
                else
                {
                    bounds = new Point(X, Y);
                }

                return new Rect(bounds, new Size(Width, Height));
            }
        }

        /// <summary>
        /// Gets the natural size of this view.
        /// </summary>
        public Size NaturalSize
        {
            get
            {
                // The native call fills a three-component vector. Only width and height are kept
                // by ToSize.
                using var vec = Factory.CreateVector3(0, 0, 0);
                Interop.ActorInternal.RetrieveNaturalSize(Handle, vec).CheckException();

                return vec.Value.ToSize();
            }
        }

        /// <summary>
        /// Gets or sets the position-scaling of the view.
        /// </summary>
        public float ScaleX
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.ScaleX, out float scale);
                return scale;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.ScaleX, value);
            }
        }

        /// <summary>
        /// Gets or sets the position-scaling of the view.
        /// </summary>
        public float ScaleY
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.ScaleY, out float scale);
                return scale;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.ScaleY, value);
            }
        }

        /// <summary>
        /// Gets the World Scale of the view.
        /// </summary>
        /// <since_tizen> 12, 10 </since_tizen>
        public Size WorldScale
        {
            get
            {
                // GetCurrent reads the value last rendered, which can differ from the target value
                // while an animation is running.
                DaliProperty.GetCurrent(this, DaliPropertyKey.View.WorldScale, out Size scale);
                return scale;
            }
        }

        /// <summary>
        /// Gets or sets the PivotPoint of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Point PivotPoint
        {
            get
            {
                return new Point(PivotPointX, PivotPointY);
            }
            set
            {
                PivotPointX = value.X;
                PivotPointY = value.Y;
            }
        }

        /// <summary>
        /// Gets or sets the PivotPoint x value of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public float PivotPointX
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AnchorPointX, out float x);
                return x;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AnchorPointX, value);
            }
        }

        /// <summary>
        /// Gets or sets the PivotPoint y value of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public float PivotPointY
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AnchorPointY, out float y);
                return y;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AnchorPointY, value);
            }
        }

        /// <summary>
        /// Gets or sets the bool flag indicating whether to use PivotPoint for setting the position of the anchored point.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool PositionUsesPivotPoint
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.PositionUsesAnchorPoint, out bool isUsed);
                return isUsed;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.PositionUsesAnchorPoint, value);
            }
        }

        /// <summary>
        /// Gets or sets the ParentOrigin of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Point ParentOrigin
        {
            get
            {
                return new Point(ParentOriginX, ParentOriginY);
            }
            set
            {
                ParentOriginX = value.X;
                ParentOriginY = value.Y;
            }
        }

        /// <summary>
        /// Gets or sets the ParentOriginX value of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public float ParentOriginX
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.ParentOriginX, out float x);
                return x;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.ParentOriginX, value);
            }
        }

        /// <summary>
        /// Gets or sets the ParentOriginY value of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public float ParentOriginY
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.ParentOriginY, out float y);
                return y;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.ParentOriginY, value);
            }
        }

        /// <summary>
        /// Gets or sets the width's ResizePolicy of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ResizePolicy WidthResizePolicy
        {
            get
            {
                // The width policy is read back as a description string and mapped to the enum,
                // but it is written as the enum's integer value. The enum's descriptions must
                // therefore match the native strings.
                DaliProperty.Get(this, DaliPropertyKey.View.WidthResizePolicy, out string resizePolicy);
                return resizePolicy.GetValueByDescription<ResizePolicy>();
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.WidthResizePolicy, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the height's ResizePolicy of the view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ResizePolicy HeightResizePolicy
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.HeightResizePolicy, out string resizePolicy);
                return resizePolicy.GetValueByDescription<ResizePolicy>();
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.HeightResizePolicy, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the background-color of the view.
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                // Only a visual of type 1 yields a colour here. Any other background, such as an
                // image or gradient, or no background at all, makes the getter return default.
                DaliProperty.Get(this, DaliPropertyKey.View.BACKGROUND, DaliPropertyKey.Visual.Type, out int type);
                if (type == 1)
                {
                    DaliProperty.Get(this, DaliPropertyKey.View.BACKGROUND, DaliPropertyKey.ColorVisual.MixColor, out Color color);
                    return color;
                }
                return default;
            }
            set
            {
                using var color = value.ToNative();
                DaliProperty.Set(this, DaliPropertyKey.View.BACKGROUND, color);
                // The derived-class hook runs before the token notification, so a subclass sees
                // the new background before token listeners do.
                UpdateBackgroundProperty(nameof(BackgroundColor));
                TokenPropertyChanged?.Invoke(
                    null,
                    ColorTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.Background, value)
                );
            }
        }

        /// <summary>
        /// Gets or sets the multiplied(blend) color of this view rendering action.
        /// </summary>
        public Color MultipliedColor
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.COLOR, out Color color);
                return color;
            }
            set
            {
                using var actorColor = value.ToNative();
                DaliProperty.Set(this, DaliPropertyKey.View.COLOR, actorColor);
                TokenPropertyChanged?.Invoke(
                    null,
                    ColorTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.MultipliedColor, value)
                );
            }
        }

        /// <summary>
        /// Gets or sets the opacity of the layer.
        /// </summary>
        public float Opacity
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.OPACITY, out float opacity);
                return opacity;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.OPACITY, value);
            }
        }

        /// <summary>
        /// Gets or sets the focusable.
        /// </summary>
        public bool Focusable
        {
            get
            {
                return Interop.ActorInternal.IsKeyboardFocusable(Handle).CheckException<bool>();
            }

            set
            {
                Interop.ActorInternal.SetKeyboardFocusable(Handle, value);
                NativeHandleExtensions.CheckException();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this View should become focused when it is clicked..
        /// </summary>
        public bool FocusableInTouch
        {
            get
            {
                return Interop.ActorInternal.IsFocusableInTouch(Handle).CheckException<bool>();
            }

            set
            {
                Interop.ActorInternal.SetFocusableInTouch(Handle, value);
                NativeHandleExtensions.CheckException();
            }
        }

        /// <summary>
        /// Gets or sets the key board focusable children.
        /// </summary>
        public bool FocusableChildren
        {
            get
            {
                return Interop.ActorInternal.AreChildrenKeyBoardFocusable(Handle).CheckException<bool>();
            }

            set
            {
                Interop.ActorInternal.SetKeyboardFocusableChildren(Handle, value);
                NativeHandleExtensions.CheckException();
            }
        }

        /// <summary>
        /// Gets the View that is the parent of the current View.
        /// </summary>
        public View Parent => ParentObject as View;

        /// <summary>
        /// Gets the View that is the parent of the current object.
        /// </summary>
        public NObject ParentObject => _parent;

        /// <summary>
        /// Gets or sets a value whether the view is enabled or not.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.UserInteractionEnabled, out bool enabled);
                return enabled;
            }
            set
            {
                // Native state and OnEnabled are touched only on an actual change. Setting the
                // current value again never raises EnabledChanged.
                if (IsEnabled != value)
                {
                    DaliProperty.Set(this, DaliPropertyKey.View.UserInteractionEnabled, value);
                    OnEnabled(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view is visible or not.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.VISIBLE, out bool isVisible);
                return isVisible;
            }
            set
            {
                // Assigning the same visibility again does nothing, so no repeated measure
                // invalidation occurs.
                if (IsVisible != value)
                {
                    DaliProperty.Set(this, DaliPropertyKey.View.VISIBLE, value);
                    // Hiding or showing a view changes how much room it takes in layout, so
                    // measurement is invalidated.
                    SendMeasureInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets the degree to rotate the z-axis.
        /// </summary>
        public float Rotation
        {
            // The three rotation angles are cached in managed fields and are never read back from
            // native code. Orientation set by other means, such as an animation, is not reflected
            // here.
            get => _rotation;
            set
            {
                _rotation = value;
                UpdateRotation();
            }
        }

        /// <summary>
        /// Gets or sets the degree to rotate the x-axis.
        /// </summary>
        public float RotationX
        {
            get => _rotationX;
            set
            {
                _rotationX = value;
                UpdateRotation();
            }
        }

        /// <summary>
        /// Gets or sets the degree to rotate the y-axis.
        /// </summary>
        public float RotationY
        {
            get => _rotationY;
            set
            {
                _rotationY = value;
                UpdateRotation();
            }
        }

        /// <summary>
        /// Gets or sets the name for this view.
        /// </summary>
        public string Name
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.NAME, out string name);
                return name;
            }
            set
            {
                // Null is stored as an empty string, because the native property does not accept
                // null.
                DaliProperty.Set(this, DaliPropertyKey.View.NAME, value ?? string.Empty);
            }
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public uint ID
        {
            get
            {
                return Interop.Actor.GetId(Handle);
            }
        }

        /// <summary>
        /// Gets or sets the border color of the rounded rectangle.
        /// </summary>
        public Color BorderlineColor
        {
            get
            {
                // Without a background visual there is no borderline to read. Note that the setter
                // writes to a view property, while this getter reads from the background visual.
                if (!HasBackgroundVisual())
                {
                    return default;
                }
                DaliProperty.Get(this, DaliPropertyKey.View.BACKGROUND, DaliPropertyKey.Visual.BorderlineColor, out Color color);
                return color;
            }
            set
            {
                using var color = value.ToNative();
                DaliProperty.Set(this, DaliPropertyKey.View.BorderlineColor, color);
                UpdateBorderProperty();
                TokenPropertyChanged?.Invoke(
                    null,
                    ColorTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.BorderlineColor, value)
                );
            }
        }


        /// <summary>
        /// Gets or sets the border width of the rounded rectangle in pixels.
        /// Border width cannot be less than 0 and is limited by the view's dimensions.
        /// When either the width or height of the view are less than double the border width, the border width will automatically be reduced according to the following equation to prevent artifacts: min(borderWidth, min(width/2, height/2)).<br />This is a Tizen-specific API.
        /// </summary>
        public float BorderlineWidth
        {
            get
            {
                // The value is returned from the managed cache, so it does not show the clamped
                // width described in the summary.
                return _borderlineWidth;
            }
            set
            {
                _borderlineWidth = value;
                DaliProperty.Set(this, DaliPropertyKey.View.BorderlineWidth, value);
                UpdateBorderProperty();
            }
        }

        /// <summary>
        /// Gets or sets the border offset of the rounded rectangle.
        /// </summary>
        public float BorderlineOffset
        {
            get
            {
                return _borderlineOffset;
            }
            set
            {
                _borderlineOffset = value;
                DaliProperty.Set(this, DaliPropertyKey.View.BorderlineOffset, value);
                UpdateBorderProperty();
            }
        }

        /// <summary>
        /// Gets or sets the corner radius of the rounded rectangle.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.CornerRadius, out CornerRadius cornerRadius);

                return cornerRadius;
            }
            set
            {
                // A transparent background is created first, when none exists, so that the corner
                // radius has a visual to apply to.
                EnsureBackgroundVisual();
                UpdateCornerRadiusProperty(value);
            }
        }

        /// <summary>
        /// Gets or sets a value to determine if this view will follow its parent's layout direction.
        /// </summary>
        public bool InheritLayoutDirection
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.InheritLayoutDirection, out bool isInherited);
                return isInherited;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.InheritLayoutDirection, value);
            }
        }

        /// <summary>
        /// Gets or sets LayoutDirection of View.
        /// </summary>
        public LayoutDirection LayoutDirection
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.LayoutDirection, out int direction);
                return (LayoutDirection)direction;
            }
            set
            {
                // Setting an explicit direction turns off inheritance first. Otherwise the
                // parent's direction could override the value written on the next line.
                DaliProperty.Set(this, DaliPropertyKey.View.InheritLayoutDirection, false);
                DaliProperty.Set(this, DaliPropertyKey.View.LayoutDirection, (int)value);
            }
        }

        /// <summary>
        /// Gets the IsOnWindow of View.
        /// </summary>
        public bool IsOnWindow => Interop.Actor.OnStage(Handle);

        /// <summary>
        /// Gets or sets the clipping mode of view.
        /// </summary>
        public ClippingMode ClippingMode
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.ClippingMode, out int mode);
                return (ClippingMode)mode;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.ClippingMode, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the touch edge insets surrounding this view which extends or narrows the screen area where the touches will occur.
        /// </summary>
        public Thickness TouchEdgeInsets
        {
            get
            {
                // The native offsets use a different sign convention from Thickness. Left and top
                // are negated, so that positive Thickness values always extend the touch area
                // outward.
                Interop.ActorInternal.GetTouchAreaOffset(Handle, out int left, out int right, out int bottom, out int top);
                NativeHandleExtensions.CheckException();

                // The native argument order is left, right, bottom, top. Thickness here is built
                // as left, top, right, bottom.
                return new Thickness(-left, -top, right, bottom);
            }
            set
            {
                // Example: a Thickness with Left=10 and Top=5 is sent as −10 and −5, the native
                // form of enlarging the area left and up.
                Interop.ActorInternal.SetTouchAreaOffset(Handle, -(int)value.Left, (int)value.Right, (int)value.Bottom, -(int)value.Top);
                NativeHandleExtensions.CheckException();
            }
        }

        /// <summary>
        /// Gets or sets a value whether the view is sensitive or not.
        /// </summary>
        public bool Sensitive
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.SENSITIVE, out bool isSensitive);
                return isSensitive;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.SENSITIVE, value);
            }
        }

        /// <summary>
        /// Gets or sets the focusable particular view where focus should move if the focus if requested moved to the left.
        /// </summary>
        public View LeftFocusableView
        {
            get
            {
                // The native property stores an ID. If no view with that ID is registered here, or
                // it has been collected, the getter returns null.
                DaliProperty.Get(this, DaliPropertyKey.View.LeftFocusableViewId, out int id);
                return FindViewById((uint)id);
            }
            set
            {
                // The native property is an int, so the uint ID is cast to int.
                DaliProperty.Set(this, DaliPropertyKey.View.LeftFocusableViewId, (int)value.ID);
            }
        }

        /// <summary>
        /// Gets or sets the focusable particular view where focus should move if the focus if requested moved to the right.
        /// </summary>
        public View RightFocusableView
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.RightFocusableViewId, out int id);
                return FindViewById((uint)id);
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.RightFocusableViewId, (int)value.ID);
            }
        }

        /// <summary>
        /// Gets or sets the focusable particular view where focus should move if the focus if requested moved to the top.
        /// </summary>
        public View UpFocusableView
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.UpFocusableViewId, out int id);
                return FindViewById((uint)id);
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.UpFocusableViewId, (int)value.ID);
            }
        }

        /// <summary>
        /// Gets or sets the focusable particular view where focus should move if the focus if requested moved to the bottom.
        /// </summary>
        public View DownFocusableView
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.DownFocusableViewId, out int id);
                return FindViewById((uint)id);
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.DownFocusableViewId, (int)value.ID);
            }
        }

        /// <summary>
        /// Get or set the desired width of the view.
        /// </summary>
        /// <returns>The desired width</returns>
        public float DesiredWidth
        {
            get
            {
                return _desiredWidth;
            }
            set
            {
                // This check is needed because NaN never equals NaN. Without it, assigning NaN
                // while the value was already NaN would pass the inequality test below and
                // invalidate measurement on every call.
                if (float.IsNaN(value) && float.IsNaN(_desiredWidth))
                {
                    return;
                }

                // Any other real change, including switching between NaN and a number, updates the
                // field and invalidates measurement.
                if (_desiredWidth != value)
                {
                    _desiredWidth = value;
                    SendMeasureInvalidated();
                }
            }
        }

        /// <summary>
        /// Get or set the desired height of the view.
        /// </summary>
        /// <returns>The desired height</returns>
        public float DesiredHeight
        {
            get
            {
                return _desiredHeight;
            }
            set
            {
                if (float.IsNaN(value) && float.IsNaN(_desiredHeight))
                {
                    return;
                }

                if (_desiredHeight != value)
                {
                    _desiredHeight = value;
                    SendMeasureInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets the off-screen rendering mode of this view.<br />
        /// OffScreenRendering.Auto is the default value.<br />
        /// OffScreenRendering.OnDemand is recommended when the view is used for "masking" or has render-to-texture (RenderTarget) set as "SourceID".<br />
        /// <br />
        /// v10 Compatibility: In v9, the default value for any given Native view is "on"."
        /// v10 Compatibility: In v10, the default value for any given Native view is "auto"."
        /// </summary>
        public OffScreenRendering OffScreenRendering
        {
            get { return _offscreenRendering; }
            set
            {
                _offscreenRendering = value;
                // Auto is only recorded, never pushed to native code. Switching back to Auto after
                // another mode therefore leaves the earlier native mode in effect.
                if (value != OffScreenRendering.Auto)
                {
                    SetOffscreenRendering(value);
                }
            }
        }

        /// <summary>
        /// Get current position.
        /// </summary>
        public Point CurrentPosition
        {
            get
            {
                DaliProperty.GetCurrent(this, DaliPropertyKey.View.POSITION, out Point currentPosition);

                return currentPosition;
            }
        }

        /// <summary>
        /// Get current size.
        /// </summary>
        public Size CurrentSize
        {
            get
            {
                DaliProperty.GetCurrent(this, DaliPropertyKey.View.SIZE, out Size currentSize);

                return currentSize;
            }
        }

        /// <summary>
        /// Get current screen position.
        /// </summary>
        public Point CurrentScreenPosition
        {
            get
            {
                // This reads the native screen-position property, unlike ScreenPosition, which
                // adds up managed offsets.
                DaliProperty.Get(this, DaliPropertyKey.View.ScreenPosition, out Point currentPosition);

                return currentPosition;
            }
        }

        /// <summary>
        /// Get current opacity.
        /// </summary>
        public float CurrentOpacity
        {
            get
            {
                return Interop.ActorInternal.GetCurrentOpacity(Handle).CheckException();
            }
        }

        /// <summary>
        /// Get current scale.
        /// </summary>
        public Size CurrentScale
        {
            get
            {
                DaliProperty.GetCurrent(this, DaliPropertyKey.View.SCALE, out Size scale);

                return scale;
            }
        }

        /// <summary>
        /// Gets or sets as to whether can be intercepted touch event on ancestor by an ancestor.
        /// </summary>
        public bool DisallowInterceptTouchEvent
        {
            get
            {
                return _disallowInterceptTouch;
            }
            set
            {
                // The flag is copied to each ancestor in turn. The recursion stops at the first
                // ancestor that is not a View, because Parent returns null there.
                _disallowInterceptTouch = value;
                PropagateDisallowInterceptTouchEvent(Parent, value);
            }
        }

        /// <summary>
        /// Gets or sets the name for this view used for accessibility.
        /// </summary>
        public string AccessibilityName
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AccessibilityName, out string name);
                return name;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AccessibilityName, value ?? string.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the description for this view used for accessibility.
        /// </summary>
        public string AccessibilityDescription
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AccessibilityDescription, out string description);
                return description;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AccessibilityDescription, value ?? string.Empty);
            }
        }

        /// <summary>
        /// Gets or sets what the screen reader speaks when the control is in focus.
        /// </summary>
        public AccessibilityRole AccessibilityRole
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AccessibilityRole, out int value);
                return (AccessibilityRole)value;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AccessibilityRole, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets whether this accessibility object is highlightable ever, or not.
        /// </summary>
        public bool AccessibilityHighlightable
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AccessibilityHighlightable, out bool value);
                return value;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AccessibilityHighlightable, value);
            }
        }

        /// <summary>
        /// Gets or sets whether this view is hidden to accessibility focus<br />
        /// This is Accessibility DALi internal property
        /// </summary>
        public bool AccessibilityHidden
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AccessibilityHidden, out bool value);
                return value;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AccessibilityHidden, value);
            }
        }

        /// <summary>
        /// Gets or sets AutomationId.
        /// </summary>
        public string AutomationId
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AutomationId, out string value);
                return value;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AutomationId, value ?? string.Empty);
            }
        }

        /// <summary>
        /// Gets or sets AccessibilityValue.
        /// </summary>
        public string AccessibilityValue
        {
            get
            {
                return this.GetAccessibilityValue();
            }
            set
            {
                this.SetAccessibilityValue(value);
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the accessibility relation between this view and the given view.
        /// </summary>
        /// <param name="relation"><see cref="AccessibilityRelation"/></param>
        /// <param name="view"></param>
        public void SetAccessibilityRelation(AccessibilityRelation relation, View view)
        {
            // Each relation type holds at most one target. Setting it again removes the old native
            // relation first, and a null view only clears it.
            _accessibilityRelations ??= new Dictionary<AccessibilityRelation, WeakReference<View>>();
            if (_accessibilityRelations.TryGetValue(relation, out var weakView))
            {
                // The native relation is removed only while the old target is still alive. If the
                // target has been collected, the stale entry stays until it is overwritten below.
                if (weakView.TryGetTarget(out var target))
                {
                    Interop.ControlDevel.DaliToolkitDevelControlRemoveAccessibilityRelation(Handle, target.Handle, (int)relation);
                    NativeHandleExtensions.CheckException();
                    _accessibilityRelations.Remove(relation);
                }
            }

            if (view != null)
            {
                _accessibilityRelations[relation] = new WeakReference<View>(view);
                Interop.ControlDevel.DaliToolkitDevelControlAppendAccessibilityRelation(Handle, view.Handle, (int)relation);
                NativeHandleExtensions.CheckException();
            }
        }

        /// <summary>
        ///  Gets desired size for the layout.
        /// </summary>
        /// <param name="availableWidth">The available size given from parent</param>
        /// <param name="availableHeight">The available size given from parent</param>
        /// <since_tizen> 11 </since_tizen>
        public virtual Size Measure(float availableWidth, float availableHeight)
        {
            // A NaN or non-positive desired size counts as 0. The comparison is false for NaN, so
            // an unset size gives 0 and the available space is ignored.
            float desiredWidth = DesiredWidth > 0 ? DesiredWidth : 0;
            float desiredHeight = DesiredHeight > 0 ? DesiredHeight : 0;

            return new Size(desiredWidth, desiredHeight);
        }

        /// <summary>
        /// Set background for this view.
        /// </summary>
        /// <param name="background">Background's data</param>
        /// <since_tizen> 9 </since_tizen>
        public void SetBackground(Background background)
        {
            using var map = Interop.PropertyMap.NewPropertyMap();
            background.BuildPropertyMap(map);
            // The current borderline and corner settings are merged into the new background map.
            // Replacing the background would otherwise drop them.
            UpdateBackgroundExtra(map, BorderlineColor, BorderlineWidth, BorderlineOffset, CornerRadius);
            using var val = map.ToValue();
            DaliProperty.Set(this, DaliPropertyKey.View.BACKGROUND, val);
            UpdateBackgroundProperty(nameof(Background));
            TokenPropertyChanged?.Invoke(null, BackgroundTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.Background, background));
        }

        /// <summary>
        /// Clear background for this view.
        /// </summary>
        public void ClearBackground()
        {
            Interop.View.ClearBackground(Handle);
            NativeHandleExtensions.CheckException();

            TokenPropertyChanged?.Invoke(
                    null,
                    BackgroundTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.Background, null)
                );
        }

        /// <summary>
        /// Set shadow to this view.
        /// </summary>
        /// <param name="shadow">shadow's data</param>
        /// <since_tizen> 9 </since_tizen>
        public void SetShadow(Shadow shadow)
        {
            using var val = shadow.ToValue();
            DaliProperty.Set(this, DaliPropertyKey.View.SHADOW, val);
            // The corner radius is applied again after the shadow is set, so the shadow follows
            // the view's current rounding.
            UpdateCornerRadiusProperty(CornerRadius);

            TokenPropertyChanged?.Invoke(
                            null,
                            ShadowTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.Shadow, shadow)
                        );
        }

        /// <summary>
        /// Clear shadow setting in this view.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public void ClearShadow()
        {
            using var val = Interop.PropertyValue.NewPropertyValue();
            DaliProperty.Set(this, DaliPropertyKey.View.SHADOW, val);

            TokenPropertyChanged?.Invoke(
                            null,
                            ShadowTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.Shadow, default)
                        );
        }

        /// <summary>
        /// Set inner shadow to this view.
        /// </summary>
        /// <param name="shadow">Inner shadow's data</param>
        /// <since_tizen> 11 </since_tizen>
        public void SetInnerShadow(InnerShadow shadow)
        {
            using var val = shadow.ToValue();
            DaliProperty.Set(this, DaliPropertyKey.View.InnerShadow, val);

            TokenPropertyChanged?.Invoke(
                            null,
                            InnerShadowTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.InnerShadow, shadow)
                        );
        }

        /// <summary>
        /// Clear inner shadow setting in this view.
        /// </summary>
        /// <since_tizen> 11 </since_tizen>
        public void ClearInnerShadow()
        {
            using var val = Interop.PropertyValue.NewPropertyValue();
            DaliProperty.Set(this, DaliPropertyKey.View.InnerShadow, val);

            TokenPropertyChanged?.Invoke(
                            null,
                            InnerShadowTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.InnerShadow, default)
                        );
        }

        /// <summary>
        /// Query whether the View has input focus.
        /// </summary>
        /// <returns>True if the View has input focus.</returns>
        public bool HasFocus()
        {
            return Interop.View.HasKeyInputFocus(Handle).CheckException<bool>();
        }

        /// <summary>
        /// Raises this view on top of all views.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when no capture succeeded in an internal processing.</exception>
        /// <since_tizen> 9 </since_tizen>
        public void RaiseToTop()
        {
            Interop.NDalic.RaiseToTop(Handle);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Raises this actor above the target actor in depth:
        /// <br />
        /// Target actor must be a sibling of this actor.
        /// </summary>
        /// <param name="target">Target actor.</param>
        public void RaiseAbove(View target)
        {
            Interop.NDalic.RaiseAbove(Handle, target.Handle);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Raises this actor above one sibling.
        /// </summary>
        public void Raise()
        {
            Interop.NDalic.Raise(Handle);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Lowers this view to the bottom of all views.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when no capture succeeded in an internal processing.</exception>
        /// <since_tizen> 9 </since_tizen>
        public void LowerToBottom()
        {
            Interop.NDalic.LowerToBottom(Handle);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Lowers this actor below the target actor in depth.
        /// <br />
        /// Target actor must be a sibling of this actor.
        /// </summary>
        /// <param name="target">Target actor.</param>
        public void LowerBelow(View target)
        {
            Interop.NDalic.LowerBelow(Handle, target.Handle);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Lowers this actor to below one sibling.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when no capture succeeded in an internal processing.</exception>
        public void Lower()
        {
            Interop.NDalic.Lower(Handle);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Find actor matching a certain name in the hierarchy of the view.
        /// </summary>
        /// <param name="name">Search Name</param>
        /// <exception cref="InvalidOperationException">Thrown when the Native part does not match the Native Handle.</exception>
        /// <since_tizen> 9 </since_tizen>
        public virtual View GetDescendant(string name)
        {
            // The native lookup searches descendants by name. If the found actor has no managed
            // counterpart, or is not a View, the method returns null.
            using var handle = Interop.Actor.FindChildByName(Handle, name).CheckException<ActorHandle>();
            return NObject.GetObjectFromNativeObject(handle) as View;
        }

        /// <summary>
        /// Find actor matching a certain id in the hierarchy of the view.
        /// </summary>
        /// <param name="id">Search Id</param>
        /// <exception cref="InvalidOperationException">Thrown when the Native part does not match the Native Handle.</exception>
        /// <since_tizen> 9 </since_tizen>
        public View GetDescendant(uint id)
        {
            using var handle = Interop.Actor.FindChildById(Handle, id).CheckException<ActorHandle>();
            return NObject.GetObjectFromNativeObject(handle) as View;
        }

        /// <summary>
        /// Get an attach object of this view.
        /// </summary>
        /// <typeparam name="T">attach object type</typeparam>
        /// <returns>Attached object</returns>
        /// <since_tizen> 10 </since_tizen>
        public T GetAttached<T>()
        {
            // A view holds at most one attached object per type. Getting a type that was never set
            // returns default(T).
            _attachedObject ??= new Dictionary<Type, object>();
            if (_attachedObject.ContainsKey(typeof(T)))
            {
                return (T)_attachedObject[typeof(T)];
            }

            return default;
        }

        /// <summary>
        /// Remove an attach object of this view.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        /// <typeparam name="T">attach object type</typeparam>
        public void ClearAttached<T>()
        {
            _attachedObject ??= new Dictionary<Type, object>();
            _attachedObject.Remove(typeof(T));
        }

        /// <summary>
        /// Set an attached object of this view.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        /// <typeparam name="T">attach object type</typeparam>
        /// <param name="value">An attached object instance</param>
        public void SetAttached<T>(T value)
        {
            _attachedObject ??= new Dictionary<Type, object>();
            _attachedObject[typeof(T)] = value;
        }

        /// <summary>
        /// Get the <see cref="Layer"/> to which this View belongs.
        /// </summary>
        /// <returns>The <see cref="Layer"/> the View belongs to.</returns>
        /// <since_tizen> 11 </since_tizen>
        public Layer GetLayer()
        {
            using var layerHandle = Interop.Actor.GetLayer(Handle).CheckException<ActorHandle>();
            return NObject.GetObjectFromNativeObject(layerHandle) as Layer;
        }

        /// <summary>
        /// Find View with id.
        /// </summary>
        /// <param name="id">Search Id</param>
        /// <returns>Found View or null</returns>
        /// <since_tizen> 12 </since_tizen>
        public static View FindViewById(uint id)
        {
            // Both conditions matter. The ID may not be registered, and the weak target may
            // already have been collected, so null covers both cases.
            if (s_viewIdTable.TryGetValue(id, out WeakReference<View> value) && value.TryGetTarget(out View view))
            {
                return view;
            }
            return null;
        }

        /// <summary>
        /// Add RenderNotification for this view.
        /// </summary>
        /// <param name="key">RenderProperty</param>
        /// <param name="action">A action called when renderProperty is changed</param>
        /// <since_tizen> 12 </since_tizen>
        public void AddRenderNotification(RenderNotificationKey key, System.Action action)
        {
            // One native notification is created per key and shared by all actions for that key.
            // Actions are multicast onto it.
            _renderNotficationHandles ??= new();

            if (!_renderNotficationHandles.ContainsKey(key))
            {
                var notify = new RenderPropertyNotification(Interop.Handle.AddPropertyNotification(Handle, key.ToPropertyIndex(), PropertyConditionHandle.DefaultStep), true);

                _renderNotficationHandles[key] = notify;
                // The exception check comes after the handle is stored, so a failed native call
                // can still leave an entry in the dictionary.
                NativeHandleExtensions.CheckException();
            }

            var not = _renderNotficationHandles[key];
            not.UpdateAction += action;
        }

        /// <summary>
        /// Remove RenderNotification from this view.
        /// </summary>
        /// <param name="key">RenderProperty</param>
        /// <param name="action">A added method</param>
        /// <since_tizen> 12 </since_tizen>
        public void RemoveRenderNotification(RenderNotificationKey key, System.Action action)
        {
            _renderNotficationHandles ??= new();

            if (!_renderNotficationHandles.ContainsKey(key))
            {
                return;
            }

            var not = _renderNotficationHandles[key];
            not.UpdateAction -= action;

            // When the last action for a key is removed, the native notification is released as
            // well.
            if (_renderNotficationHandles[key].UpdateAction == null)
            {
                RemoveRenderNotification(key);
            }
        }

        /// <summary>
        /// Remove RenderNotification completely from this view.
        /// </summary>
        /// <param name="key">RenderProperty</param>
        /// <since_tizen> 12 </since_tizen>
        public void RemoveRenderNotification(RenderNotificationKey key)
        {
            _renderNotficationHandles ??= new();

            if (!_renderNotficationHandles.ContainsKey(key))
            {
                return;
            }

            // The native notification is removed before the dictionary entry is dropped, while its
            // handle is still reachable.
            Interop.Handle.RemovePropertyNotification(Handle, _renderNotficationHandles[key].Handle);
            _renderNotficationHandles.Remove(key);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Set RenderEffect for this view.
        /// </summary>
        /// <param name="effect">RenderEffect to set for this view</param>
        /// <since_tizen> 12 </since_tizen>
        public void SetRenderEffect(RenderEffect effect)
        {
            // Passing null clears any effect instead of setting one.
            if (effect == null)
            {
                Interop.View.ClearRenderEffect(Handle);
            }
            else
            {
                // The native handle exists only for the duration of the call, so the effect must
                // be copied or retained by the native side.
                using (var arg = effect.CreateNativeHandle())
                {
                    Interop.View.SetRenderEffect(Handle, arg.DangerousGetHandle());
                }
            }

            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Sends the MeasureInvalidated event.
        /// </summary>
        public void SendMeasureInvalidated()
        {
            // The override hook runs before external MeasureInvalidated subscribers are notified.
            OnMeasureInvalidatedOverride();
            MeasureInvalidated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the factor when the view get resize-policy such as SIZE_FIXED_OFFSET_SIZE or SIZE_FIXED_ORIGINAL_SIZE.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetResizePolicyFactor(Size factor)
        {
            // The native factor is three-dimensional. Depth is fixed at 1 so it does not scale.
            using var size = Factory.CreateVector3(factor.Width, factor.Height, 1);
            DaliProperty.Set(this, DaliPropertyKey.View.SizeModeFactor, size);

            NativeHandleExtensions.CheckException();
        }
        #endregion Methods

        #region Virtual Methods

        /// <summary>
        /// Update border property by Border and CornerRadius.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        protected virtual void UpdateBorderProperty()
        {

        }

        /// <summary>
        /// Update cornerradius property by CornerRadius.
        /// </summary>
        /// <param name="cornerRadius">new cornerRadius</param>
        /// <since_tizen> 9 </since_tizen>
        protected virtual void UpdateCornerRadiusProperty(CornerRadius cornerRadius)
        {
            // The component order expected natively is top-left, top-right, bottom-right,
            // bottom-left.
            using var cornerRadiusVector = Factory.CreateVector4(cornerRadius.TopLeft, cornerRadius.TopRight, cornerRadius.BottomRight, cornerRadius.BottomLeft);

            DaliProperty.Set(this, DaliPropertyKey.View.CornerRadius, cornerRadiusVector);
            // Policy 0 means relative and 1 means absolute. The same mapping is used in
            // UpdateBackgroundExtra.
            DaliProperty.Set(this, DaliPropertyKey.View.CornerRadiusPolicy, cornerRadius.IsRelative ? 0 : 1);
        }

        /// <summary>
        /// Update background property
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        /// <since_tizen> 9 </since_tizen>
        protected virtual void UpdateBackgroundProperty(string propertyName)
        {

        }

        /// <summary>
        /// Performs the corresponding action on this View.
        /// </summary>
        /// <param name="visualIdx">visual index</param>
        /// <param name="actionId">A integer value specific to the visual type and action.</param>
        /// <since_tizen> 9 </since_tizen>
        protected void DoAction(int visualIdx, int actionId)
        {
            Interop.View.DoActionWithEmptyAttributes(Handle, visualIdx, actionId);
        }

        /// <summary>
        /// Performs the corresponding action on this View.
        /// </summary>
        /// <param name="visualIdx">visual index</param>
        /// <param name="actionId">A integer value specific to the action.</param>
        /// <param name="value">Attributes for the action.</param>
        /// <since_tizen> 9 </since_tizen>
        protected void DoAction(int visualIdx, int actionId, PropertyValueHandle value)
        {
            Interop.View.DoAction(Handle, visualIdx, actionId, value);
        }

        /// <summary>
        /// Query whether a background handle is created.
        /// </summary>
        /// <returns>True, if exist.</returns>
        /// <since_tizen> 9 </since_tizen>
        protected bool HasBackgroundVisual()
        {
            // −1 is the sentinel for "no background". If the native call leaves the value
            // unchanged, no background visual exists.
            var type = -1;
            Interop.View.InternalRetrievingVisualPropertyInt(Handle, DaliPropertyKey.View.BACKGROUND, DaliPropertyKey.Visual.Type, out type);

            return type != -1;
        }

        /// <summary>
        /// Turn on/off the onscreen rendering of the Actor into the Scene.
        /// </summary>
        /// <param name="mode"><see cref="OffScreenRendering"/></param>
        /// <since_tizen> 9 </since_tizen>
        protected void SetOffscreenRendering(OffScreenRendering mode)
        {
            DaliProperty.Set(this, DaliPropertyKey.View.OffscreenRendering, (int)mode);
        }

        /// <summary>
        /// Releases resources.<br />
        /// Called when any of the users call the Dispose or the garbage collector releases the instance.
        /// </summary>
        /// <param name="disposing">Base Class Dipose Method Params</param>
        /// <since_tizen> 9 </since_tizen>
        protected override void Dispose(bool disposing)
        {
            // Dispose may be reached more than once, for example from a parent's Remove. Later
            // calls return here.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Dispose managed objects.

                if (ParentObject is IParentObject parent)
                {
                    // The view detaches from its parent first, while its handle is still valid.
                    parent.Remove(this);
                }

                if (_gestureDetectors != null)
                {
                    // The detector set is copied first because Detach probably calls back into
                    // RemoveGestureDetector, which would modify the set during enumeration.
                    foreach (var d in _gestureDetectors.ToList())
                    {
                        d.Detach(this);
                    }
                }

                if (_renderNotficationHandles != null)
                {
                    // The keys are copied to a list because RemoveRenderNotification removes
                    // entries from the dictionary being walked.
                    foreach (var key in _renderNotficationHandles.Keys.ToList())
                    {
                        RemoveRenderNotification(key);
                    }
                    _renderNotficationHandles.Clear();
                }

                // Disposing is raised after cleanup but before the native handle is released, so
                // handlers can still read the view's properties.
                Disposing?.Invoke(this, EventArgs.Empty);
            }

            // Release unmanaged resources.

            s_viewIdTable.TryRemove(ID, out _);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Release native object.
        /// </summary>
        /// <param name="handle">Native handle</param>
        /// <since_tizen> 9 </since_tizen>
        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.View.DeleteView(handle);
        }

        /// <summary>
        /// Called when a touch is hit or not.
        /// </summary>
        /// <param name="touch">Touch event information</param>
        /// <returns>True if it can receive an event.</returns>
        /// <since_tizen> 9 </since_tizen>
        protected virtual bool OnHitTest(TouchEvent touch)
        {
            // This flag is how the constructor detects that OnHitTest is not overridden. See the
            // constructor.
            _useDefault = true;
            return true;
        }

        /// <summary>
        /// Triggered when the <see cref="IsEnabled"/> property is set and the <see cref="IsEnabled"/> can be changed.
        /// </summary>
        /// <since_tizen> 12, 9 </since_tizen>
        protected virtual void OnEnabled(bool enabled)
        {
            EnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sends the MeasureInvalidated event when size changed properties such as size, minimum/maximum size, resize policy, etc.
        /// </summary>
        /// <since_tizen> 11 </since_tizen>
        protected virtual void OnMeasureInvalidatedOverride()
        {
        }

        #endregion Virtual Methods

        #region internal Methods

        internal void AddGestureDetector(GestureDetector detector)
        {
            _gestureDetectors ??= new HashSet<GestureDetector>();

            _gestureDetectors.Add(detector);
        }

        internal void RemoveGestureDetector(GestureDetector detector)
        {
            _gestureDetectors ??= new HashSet<GestureDetector>();

            _gestureDetectors.Remove(detector);
        }

        #endregion internal Methods

        #region Callbacks
#pragma warning disable

        private bool OnHitTest(IntPtr view, IntPtr evt)
        {
            // Native callbacks can arrive after disposal. Every callback returns early in that
            // case, and returns false, meaning "not handled" or "no hit".
            if (IsDisposed)
            {
                return false;
            }

            // The touch wrapper is built with false, the same flag the other callbacks use for
            // wrappers over native events they do not own.
            return OnHitTest(new TouchEvent(evt, false));
        }

        private bool OnTouchEvent(IntPtr view, IntPtr evt)
        {
            if (IsDisposed)
            {
                return false;
            }

            using TouchEvent touch = new(evt, false);
            var args = new TouchEventArgs()
            {
                Touch = touch,
            };
            _touchEvent?.Invoke(this, args);

            return args.Handled;
        }

        private bool OnInterceptTouchEvent(IntPtr view, IntPtr evt)
        {
            if (IsDisposed)
            {
                return false;
            }

            using TouchEvent touch = new(evt, false);
            var args = new TouchEventArgs()
            {
                Touch = touch,
            };
            // The disallow flag lasts for one gesture only. It is reset on each new press, so a
            // child must set it again for every gesture.
            if (touch[0].State == TouchState.Down)
            {
                _disallowInterceptTouch = false;
            }

            // While a descendant disallows interception, this view's intercept handlers are
            // skipped, even when the event is a Down.
            if (_disallowInterceptTouch)
            {
                return false;
            }

            _interceptTouchEvent?.Invoke(this, args);
            return args.Handled;
        }

        private static void PropagateDisallowInterceptTouchEvent(View parent, bool value)
        {
            if (parent == null)
            {
                return;
            }
            parent.DisallowInterceptTouchEvent = value;
        }

        private bool OnKeyEvent(IntPtr view, IntPtr keyEvt)
        {
            if (IsDisposed)
            {
                return false;
            }

            using KeyEvent key = new(keyEvt, false);
            var args = new KeyEventArgs()
            {
                KeyEvent = key,
            };
            _keyEvent?.Invoke(this, args);

            return args.Handled;
        }

        private bool OnWheelEvent(IntPtr view, IntPtr evt)
        {
            if (IsDisposed)
            {
                return false;
            }

            using WheelEvent wheel = new(evt, false);
            var args = new WheelEventArgs()
            {
                Wheel = wheel,
            };
            _wheelEvent?.Invoke(this, args);

            return args.Handled;
        }

        private bool OnInterceptWheelEvent(IntPtr view, IntPtr evt)
        {
            if (IsDisposed)
            {
                return false;
            }

            using WheelEvent wheel = new(evt, false);
            var args = new WheelEventArgs()
            {
                Wheel = wheel,
            };
            _interceptWheelEvent?.Invoke(this, args);

            return args.Handled;
        }

        private bool OnHoverEvent(IntPtr view, IntPtr evt)
        {
            if (IsDisposed)
            {
                return false;
            }

            using HoverEvent hover = new(evt, false);
            var args = new HoverEventArgs()
            {
                Hover = hover,
            };
            _hoverEvent?.Invoke(this, args);

            return args.Handled;
        }

        private void OnAttached(IntPtr view)
        {
            if (IsDisposed)
            {
                return;
            }

            _attachedToWindow?.Invoke(this, EventArgs.Empty);
        }

        private void OnDetached(IntPtr view)
        {
            if (IsDisposed)
            {
                return;
            }

            _detachedFromWindow?.Invoke(this, EventArgs.Empty);
        }

        private void OnFocused(IntPtr view)
        {
            if (IsDisposed)
            {
                return;
            }

            _focused?.Invoke(this, EventArgs.Empty);
        }

        private void OnUnfocused(IntPtr view)
        {
            if (IsDisposed)
            {
                return;
            }

            _unfocused?.Invoke(this, EventArgs.Empty);
        }

        private void OnLayoutDirectionChanged(IntPtr data, int direction)
        {
            if (IsDisposed)
            {
                return;
            }
            _layoutDirectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnVisibilityChanged(IntPtr data, bool visibility, int type)
        {
            // This returns true only if every ancestor up to and including a Layer is visible.
            // Reaching a null parent, or a parent that is neither a Layer nor a View, counts as
            // hidden.
            static bool AggregatedParentVisibility(View view)
            {
                if (view == null)
                {
                    return false;
                }

                var parent = view.ParentObject;

                if (parent is Layer layer)
                {
                    return layer.IsVisible;
                }
                else if (parent is View parentView)
                {
                    return parentView.IsVisible && AggregatedParentVisibility(parentView);
                }

                return false;
            }

            if (IsDisposed)
            {
                return;
            }

            // Only type 0, a change of this view itself, is handled here. Changes caused by
            // ancestors are reported through the aggregated signal.
            bool changedByParent = type != 0; // 0 : Self

            if (!changedByParent)
            {
                // A change made by this view is reported here only when an ancestor is hidden.
                // When all ancestors are visible, the aggregated signal is expected to report it,
                // which avoids a duplicate event.
                if (!AggregatedParentVisibility(this))
                {
                    _visibilityChanged?.Invoke(this, new VisibilityChangedEventArgs()
                    {
                        Visibility = visibility,
                        ChangedByParent = changedByParent,
                        IsAggregatedChange = false
                    });
                }
            }
        }

        private void OnAggregatedVisibilityChanged(IntPtr data, bool visibility)
        {
            // The native side is asked which actor triggered the change. If it is this view, the
            // change is reported as self-made rather than inherited.
            using var actorHandle = Interop.Actor.GetVisiblityChangedActor().CheckException<ActorHandle>();

            var isChangedBySelf = NObject.GetObjectFromNativeObject(actorHandle) as View == this;

            /// IsAggregatedChange :
            /// ex) grand visibility -> parent visibility -> child visibility
            ///     it is aggregated change to child if change grand or parent visibility
            ///     it is not aggregated change to parent if change child visibility

            /// ChangedByParent :
            /// ex) grand visibility -> parent visibility -> child visibility
            ///     it is changed by parent if change grand or parent visibility
            ///     it is not changed by parent if change child visibility

            _visibilityChanged?.Invoke(this, new VisibilityChangedEventArgs()
            {
                Visibility = visibility,
                ChangedByParent = !isChangedBySelf,
                IsAggregatedChange = true
            });
        }

        private void EnsureBackgroundVisual()
        {
            if (!HasBackgroundVisual())
            {
                // A transparent colour visual gives a background to hang corners and borders on
                // without changing what is drawn.
                using var transparent = Color.Transparent.ToNative();
                DaliProperty.Set(this, DaliPropertyKey.View.BACKGROUND, transparent);
            }
        }

        bool IViewSignalHandler.OnTouchEventSignal(IntPtr view, IntPtr evt)
        {
            return OnTouchEvent(view, evt);
        }

        bool IViewSignalHandler.OnHitTestSignal(IntPtr view, IntPtr evt)
        {
            return OnHitTest(view, evt);
        }

        bool IViewSignalHandler.OnInterceptTouchEventSignal(IntPtr view, IntPtr evt)
        {
            return OnInterceptTouchEvent(view, evt);
        }

        bool IViewSignalHandler.OnKeyEventSignal(IntPtr view, IntPtr keyEvt)
        {
            return OnKeyEvent(view, keyEvt);
        }

        bool IViewSignalHandler.OnWheelEventSignal(IntPtr view, IntPtr evt)
        {
            return OnWheelEvent(view, evt);
        }

        bool IViewSignalHandler.OnHoverEventSignal(IntPtr view, IntPtr evt)
        {
            return OnHoverEvent(view, evt);
        }

        void IViewSignalHandler.OnSceneSignal(IntPtr view)
        {
            OnAttached(view);
        }

        void IViewSignalHandler.OnOffSceneSignal(IntPtr view)
        {
            OnDetached(view);
        }

        void IViewSignalHandler.OnFocusedSignal(IntPtr view)
        {
            OnFocused(view);
        }

        void IViewSignalHandler.OnUnfocusedSignal(IntPtr view)
        {
            OnUnfocused(view);
        }

        void IViewSignalHandler.OnRelayoutSignal(IntPtr view)
        {
            OnRelayout(view);
        }

        void IViewSignalHandler.OnLayoutDirectionChangedSignal(IntPtr data, int direction)
        {
            OnLayoutDirectionChanged(data, direction);
        }

        void IViewSignalHandler.OnVisibilityChangedSignal(IntPtr data, bool visibility, int type)
        {
            OnVisibilityChanged(data, visibility, type);
        }

        bool IViewSignalHandler.OnInterceptWheelEventSignal(IntPtr view, IntPtr evt)
        {
            return OnInterceptWheelEvent(view, evt);
        }

        void IViewSignalHandler.OnAggregatedVisibilityChangedSignal(IntPtr data, bool visibility)
        {
            OnAggregatedVisibilityChanged(data, visibility);
        }

        private bool CaptureTouchEnabled
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.CaptureAllTouchAfterStart, out bool enabled);
                return enabled;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.CaptureAllTouchAfterStart, value);
            }
        }

        private bool AllowOnlyOwnTouch
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.AllowOnlyOwnTouch, out bool allowOnlyOwnTouch);
                return allowOnlyOwnTouch;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.AllowOnlyOwnTouch, value);
            }
        }

        private bool LeaveRequired
        {
            get
            {
                DaliProperty.Get(this, DaliPropertyKey.View.LeaveRequired, out bool required);
                return required;
            }
            set
            {
                DaliProperty.Set(this, DaliPropertyKey.View.LeaveRequired, value);
            }
        }

        private void UpdateRotation()
        {
            // The angles are in degrees, per the property comments. The product is formed as
            // X·Y·Z, and changing the order changes the resulting orientation.
            var zRotation = new Rotation(Rotation, RotationAxis.Z);
            var xRotation = new Rotation(RotationX, RotationAxis.X);
            var yRotation = new Rotation(RotationY, RotationAxis.Y);

            var orientation = xRotation * yRotation * zRotation;

            Interop.ActorInternal.SetOrientationQuaternion(Handle, orientation.Handle);
            NativeHandleExtensions.CheckException();
        }
        private void OnRelayout(System.IntPtr view)
        {
            if (IsDisposed)
            {
                return;
            }

            // The flag is raised only for the duration of the handlers. A handler that throws
            // would leave it set.
            ProcessorController.Instance.IsOnRelayout = true;
            _relayout?.Invoke(this, EventArgs.Empty);
            ProcessorController.Instance.IsOnRelayout = false;
        }

        private static void UpdateBackgroundExtra(PropertyMapHandle map, Color borderlineColor, float borderlineWidth, float borderlineOffset, CornerRadius cornerRadius)
        {
            map.Set(DaliPropertyKey.Visual.BorderlineColor, borderlineColor);
            map.Set(DaliPropertyKey.Visual.BorderlineWidth, borderlineWidth);
            map.Set(DaliPropertyKey.Visual.BorderlineOffset, borderlineOffset);

            map.Set(DaliPropertyKey.Visual.CornerRadius, cornerRadius);
            // Policy 0 means relative and 1 means absolute, matching UpdateCornerRadiusProperty.
            map.Set(DaliPropertyKey.Visual.CornerRadiusPolicy, cornerRadius.IsRelative ? 0 : 1);
        }

#pragma warning restore
        #endregion Callbacks
    }
}

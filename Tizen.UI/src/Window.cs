/*
 * Wraps a native window so managed code can show, size, move and style it, stack Layers in it, and
 * receive its input and state notifications. Each public event creates and connects its native
 * signal when the first handler arrives, and disconnects and disposes it when the last handler
 * leaves. Private On* callbacks turn the native arguments into managed event args. The _layers
 * list records what was added natively. A non-zero BorderArea shrinks and clips every layer except
 * one named BorderLayerName, and the Resized handler attached in the constructor reapplies that on
 * every resize. Resize and move requests to the window server are exposed as tasks that complete
 * when their completion signals fire.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Tizen.Common;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

/// <summary>
/// Each instance sits in UIApplication.s_windows from construction until Dispose(true), and the
/// first window built through SetDefaultWindow becomes Default.
/// </summary>
public class Window : global::Tizen.UI.NObject, IWindowProvider
{
        /// <summary>
        /// Layers with this Name are skipped by Add, ApplyBorderArea and ResetBorderArea, so they
        /// keep covering the whole window, border region included, while all other layers are
        /// inset.
        /// </summary>
        public static readonly string BorderLayerName = "BorderLayer";

        /// <summary>
        /// Stage handle read once in the constructor; DPI and frame update callbacks go through it
        /// rather than through the window handle.
        /// </summary>
        internal nint _stageHandle;

        /// <summary>
        /// Cached title; the string constructors seed it with the window name, while windows made
        /// through the internal constructor start with null until Title is set.
        /// </summary>
        private string _title;
        /// <summary>
        /// Created on demand by DefaultLayer; the wheel and hover signals are attached to it, so
        /// subscribing to those events also creates it.
        /// </summary>
        private Layer _defaultLayer;
        /// <summary>
        /// Zero means no border: layers then fill the window without clipping.
        /// </summary>
        private Thickness _border = Thickness.Zero;

        /// <summary>
        /// Each signal field stays null while its event has no handlers and is recreated on the
        /// next first subscription.
        /// </summary>
        private WindowKeyEventSignal _keyEventSignal;
        private WindowFocusEventSignal _focusChangedSignal;
        private WindowResizeSignal _resizeSignal;
        private TouchEventSignal _touchEventSignal;
        private TouchEventSignal _interceptTouchSignal;
        private WheelEventSignal _wheelEventSignal;
        private WheelEventSignal _interceptWheelEventSignal;
        private HoverEventSignal _hoverEventSignal;
        private WindowVisibilityChangedSignal _visibilityChangedSignal;
        private WindowMovedSignal _movedSignal;
        /// <summary>
        /// Handler lists for Moved, ResizeCompleted and MoveCompleted, which use custom accessors
        /// without a field-like private event.
        /// </summary>
        private EventHandler _moved;
        private WindowResizeCompletedSignal _resizeCompletedSignal;
        private EventHandler _resizeCompleted;
        private WindowMoveCompletedSignal _moveCompletedSignal;
        private EventHandler _moveCompleted;

        /// <summary>
        /// Kept bottom-first: RaiseLayerToTop appends and LowerLayerToBottom inserts at index 0,
        /// matching the native restacking each performs.
        /// </summary>
        private List<Layer> _layers = new List<Layer>();

        // helper event for ensuring last event duration(events occured through feeding)
        private Lazy<KeyEvent> _lastKeyEvent = new Lazy<KeyEvent>();
        /// <summary>
        /// Each GetLast* method refills the same cached instance, so an event object returned
        /// earlier changes when its getter is called again.
        /// </summary>
        private Lazy<TouchEvent> _lastTouchEvent = new Lazy<TouchEvent>();
        private Lazy<HoverEvent> _lastHoverEvent = new Lazy<HoverEvent>();

        /// <summary>
        /// Stored by SetWindowResizePolicy; Fixed makes StartResizeRequest return without
        /// contacting the server. It holds the enum's zero value until set.
        /// </summary>
        private WindowResizePolicy _windowResizePolicy;
        /// <summary>
        /// Assigned only by SetDefaultWindow, which ignores calls once a value exists.
        /// </summary>
        public static Window Default { get; private set; }

        /// <summary>
        /// Uses "OneUIWindow" as both native name and initial Title, with an opaque window.
        /// </summary>
        public Window() : this("OneUIWindow")
        {
        }

        public Window(string name) : this(name, false)
        {
        }

        /// <summary>
        /// Creates the native window with no parent handle and takes ownership, so ReleaseHandle
        /// deletes it when the wrapper releases the handle.
        /// </summary>
        public Window(string name, bool isTranslucent) : this(Interop.Window.New(IntPtr.Zero, name, isTranslucent).CheckException(), true)
        {
                _title = name;
        }

        /// <summary>
        /// Reading ProcessorController.Instance forces that singleton to exist before the window is
        /// used. The window then registers in UIApplication.s_windows and subscribes
        /// OnWindowResized, which keeps the resize signal connected for the window's lifetime so
        /// BorderArea can follow size changes.
        /// </summary>
        internal Window(nint handle, bool ownsHandle) : base(handle, ownsHandle)
        {
                _ = ProcessorController.Instance;
                _stageHandle = Interop.Stage.GetCurrent();

                UIApplication.s_windows.Add(this);
                Resized += OnWindowResized;
        }


        /// <summary>
        /// The first access creates a Layer and passes it through Add, so it is appended to Layers
        /// and gets the border layout if BorderArea is already non-zero.
        /// </summary>
        public Layer DefaultLayer
        {
                get
                {
                        if (_defaultLayer == null)
                        {
                                _defaultLayer = new Layer();
                                Add(_defaultLayer);
                        }
                        return _defaultLayer;
                }
        }

        /// <summary>
        /// Returns the live list behind a read-only interface, so it reflects later Add, Remove and
        /// restacking calls.
        /// </summary>
        public IReadOnlyList<Layer> Layers => _layers;

        /// <summary>
        /// Asked from native on every read; nothing is cached.
        /// </summary>
        public bool IsVisible => Interop.Window.IsVisible(Handle);

        /// <summary>
        /// The setter calls native SetClass only when the value changes, with the title and an
        /// empty second string.
        /// </summary>
        public string Title
        {
                get => _title;
                set
                {
                        if (_title != value)
                        {
                                _title = value;
                                Interop.Window.SetClass(Handle, _title, "");
                        }
                }
        }

        private event EventHandler<KeyEventArgs> _keyEvent;

        /// <summary>
        /// The first subscriber creates and connects the native key signal. Removing the last
        /// handler takes the signal out of the holder, disconnects and disposes it, so a later
        /// subscription starts a fresh one. The events below follow the same add and remove
        /// pattern.
        /// </summary>
        public event EventHandler<KeyEventArgs> KeyEvent
        {
                add
                {
                        if (_keyEventSignal == null)
                        {
                                _keyEventSignal = new WindowKeyEventSignal(this);
                                _keyEventSignal.Connect(AddToObjectHolder<Internal.SingleIntPtrSignal.SignalDelegate>(OnKeyEvent));
                                AddToNativeHolder(_keyEventSignal);
                        }
                        _keyEvent += value;
                }

                remove
                {
                        _keyEvent -= value;
                        if (_keyEvent == null)
                        {
                                RemoveFromHolder(_keyEventSignal);
                                _keyEventSignal.Disconnect();
                                _keyEventSignal?.Dispose();
                                _keyEventSignal = null;
                        }
                }
        }

        private event EventHandler<WindowFocusChangedEventArgs> _focusChanged;

        /// <summary>
        /// Handlers receive HasFocus copied from the native focused flag; the native window
        /// argument is not passed on.
        /// </summary>
        public event EventHandler<WindowFocusChangedEventArgs> FocusChanged
        {
                add
                {
                        if (_focusChangedSignal == null)
                        {
                                _focusChangedSignal = new WindowFocusEventSignal(this);
                                _focusChangedSignal.Connect(AddToObjectHolder<WindowFocusEventSignal.SignalDelegate>(OnFocusChanged));
                                AddToNativeHolder(_focusChangedSignal);
                        }
                        _focusChanged += value;
                }

                remove
                {
                        _focusChanged -= value;
                        if (_focusChanged == null)
                        {
                                RemoveFromHolder(_focusChangedSignal);
                                _focusChangedSignal?.Disconnect();
                                _focusChangedSignal?.Dispose();
                                _focusChangedSignal = null;
                        }
                }
        }

        private event EventHandler _resized;

        /// <summary>
        /// Raised from the native resize signal with EventArgs.Empty; call GetSize or GetClientSize
        /// for the new size. The constructor's OnWindowResized subscription keeps at least one
        /// handler attached, so this signal is not torn down while the window lives.
        /// </summary>
        public event EventHandler Resized
        {
                add
                {
                        if (_resizeSignal == null)
                        {
                                _resizeSignal = new WindowResizeSignal(this);
                                _resizeSignal.Connect(AddToObjectHolder<WindowResizeSignal.SignalDelegate>(OnResize));
                                AddToNativeHolder(_resizeSignal);
                        }
                        _resized += value;
                }

                remove
                {
                        _resized -= value;
                        if (_resized == null)
                        {
                                RemoveFromHolder(_resizeSignal);
                                _resizeSignal?.Disconnect();
                                _resizeSignal?.Dispose();
                                _resizeSignal = null;
                        }
                }
        }

        private event EventHandler<TouchEventArgs> _touchEvent;

        /// <summary>
        /// A TouchSignal is stored in the TouchEventSignal field; the Handled flag a handler sets
        /// becomes the value returned to the native signal.
        /// </summary>
        public event EventHandler<TouchEventArgs> TouchEvent
        {
                add
                {
                        if (_touchEventSignal == null)
                        {
                                _touchEventSignal = new TouchSignal(this);
                                _touchEventSignal.Connect(AddToObjectHolder<TouchEventSignal.SignalDelegate>(OnTouchEvent));
                                AddToNativeHolder(_touchEventSignal);
                        }
                        _touchEvent += value;
                }

                remove
                {
                        _touchEvent -= value;
                        if (_touchEvent == null)
                        {
                                RemoveFromHolder(_touchEventSignal);
                                _touchEventSignal?.Disconnect();
                                _touchEventSignal?.Dispose();
                                _touchEventSignal = null;
                        }
                }
        }

        private event EventHandler<TouchEventArgs> _interceptTouchEvent;

        /// <summary>
        /// Gets or sets an InterceptTouchEvent.
        /// Listens to low level touch events on our glwindow.
        /// </summary>
        public event EventHandler<TouchEventArgs> InterceptTouchEvent
        {
                add
                {
                        if (_interceptTouchSignal == null)
                        {
                                _interceptTouchSignal = new InterceptTouchSignal(this);
                                _interceptTouchSignal.Connect(AddToObjectHolder<TouchEventSignal.SignalDelegate>(OnInterceptTouchEvent));
                                AddToNativeHolder(_interceptTouchSignal);
                        }
                        _interceptTouchEvent += value;
                }

                remove
                {
                        _interceptTouchEvent -= value;
                        if (_interceptTouchEvent == null)
                        {
                                RemoveFromHolder(_interceptTouchSignal);
                                _interceptTouchSignal?.Disconnect();
                                _interceptTouchSignal?.Dispose();
                                _interceptTouchSignal = null;
                        }
                }
        }

        private event EventHandler<WheelEventArgs> _wheelEvent;

        /// <summary>
        /// The signal is created on DefaultLayer rather than on the window, so the first
        /// subscription forces the default layer into existence.
        /// </summary>
        public event EventHandler<WheelEventArgs> WheelEvent
        {
                add
                {
                        if (_wheelEventSignal == null)
                        {
                                _wheelEventSignal = new WheelEventSignal(DefaultLayer); // window send event for default layer
                                _wheelEventSignal.Connect(AddToObjectHolder<WheelEventSignal.SignalDelegate>(OnWheelEvent));
                                AddToNativeHolder(_wheelEventSignal);
                        }
                        _wheelEvent += value;
                }

                remove
                {
                        _wheelEvent -= value;
                        if (_wheelEvent == null)
                        {
                                RemoveFromHolder(_wheelEventSignal);
                                _wheelEventSignal?.Disconnect();
                                _wheelEventSignal?.Dispose();
                                _wheelEventSignal = null;
                        }
                }
        }

        private event EventHandler<WheelEventArgs> _interceptWheelEvent;

        /// <summary>
        /// Uses the same DefaultLayer source as WheelEvent but through InterceptWheelEventSignal,
        /// with its own handler list and signal lifetime.
        /// </summary>
        public event EventHandler<WheelEventArgs> InterceptWheelEvent
        {
                add
                {
                        if (_interceptWheelEventSignal == null)
                        {
                                _interceptWheelEventSignal = new InterceptWheelEventSignal(DefaultLayer);
                                _interceptWheelEventSignal.Connect(AddToObjectHolder<WheelEventSignal.SignalDelegate>(OnInterceptWheelEvent));
                                AddToNativeHolder(_interceptWheelEventSignal);
                        }
                        _interceptWheelEvent += value;
                }

                remove
                {
                        _interceptWheelEvent -= value;
                        if (_interceptWheelEvent == null)
                        {
                                RemoveFromHolder(_interceptWheelEventSignal);
                                _interceptWheelEventSignal?.Disconnect();
                                _interceptWheelEventSignal?.Dispose();
                                _interceptWheelEventSignal = null;
                        }
                }
        }

        private event EventHandler<HoverEventArgs> _hoverEvent;

        /// <summary>
        /// Also bound to DefaultLayer; handlers set Handled to report consumption back to the
        /// signal.
        /// </summary>
        public event EventHandler<HoverEventArgs> HoverEvent
        {
                add
                {
                        if (_hoverEventSignal == null)
                        {
                                _hoverEventSignal = new HoverEventSignal(DefaultLayer);

                                _hoverEventSignal.Connect(AddToObjectHolder<HoverEventSignal.SignalDelegate>(OnHoverEvent));
                                AddToNativeHolder(_hoverEventSignal);
                        }
                        _hoverEvent += value;
                }

                remove
                {
                        _hoverEvent -= value;
                        if (_hoverEvent == null)
                        {
                                RemoveFromHolder(_hoverEventSignal);
                                _hoverEventSignal?.Disconnect();
                                _hoverEventSignal?.Dispose();
                                _hoverEventSignal = null;

                        }
                }
        }

        private event EventHandler _visibilityChanged;

        /// <summary>
        /// Handlers get EventArgs.Empty because the native visibility flag is dropped; read
        /// IsVisible for the current state.
        /// </summary>
        public event EventHandler VisibilityChanged
        {
                add
                {
                        if (_visibilityChangedSignal == null)
                        {
                                _visibilityChangedSignal = new WindowVisibilityChangedSignal(this);
                                _visibilityChangedSignal.Connect(AddToObjectHolder<WindowVisibilityChangedSignal.SignalDelegate>(OnVisibilityChanged));
                                AddToNativeHolder(_visibilityChangedSignal);
                        }
                        _visibilityChanged += value;
                }

                remove
                {
                        _visibilityChanged -= value;
                        if (_visibilityChanged == null)
                        {
                                RemoveFromHolder(_visibilityChangedSignal);
                                _visibilityChangedSignal?.Disconnect();
                                _visibilityChangedSignal?.Dispose();
                                _visibilityChangedSignal = null;
                        }
                }
        }

        /// <summary>
        /// Handlers get EventArgs.Empty and the native position is not passed on; call GetPosition
        /// for the new location.
        /// </summary>
        public event EventHandler Moved
        {
                add
                {
                        if (_movedSignal == null)
                        {
                                _movedSignal = new WindowMovedSignal(this);
                                _movedSignal.Connect(AddToObjectHolder<WindowMovedSignal.SignalDelegate>(OnMoved));
                        }
                        _moved += value;
                }

                remove
                {
                        _moved -= value;
                        if (_moved == null)
                        {
                                RemoveFromHolder(_movedSignal);
                                _movedSignal?.Disconnect();
                                _movedSignal?.Dispose();
                                _movedSignal = null;
                        }
                }
        }

        /// <summary>
        /// Private and subscribed only by StartResizeRequest. A new signal is created whenever the
        /// handler list is empty at add time.
        /// </summary>
        private event EventHandler ResizeCompleted
        {
                add
                {
                        if (_resizeCompleted == null)
                        {
                                _resizeCompletedSignal = new WindowResizeCompletedSignal(this);
                                _resizeCompletedSignal.Connect(AddToObjectHolder<WindowResizeCompletedSignal.SignalDelegate>(OnResizeCompleted));
                                AddToNativeHolder(_resizeCompletedSignal);
                        }
                        _resizeCompleted += value;
                }

                remove
                {
                        _resizeCompleted -= value;
                        if (_resizeCompleted == null)
                        {
                                RemoveFromHolder(_resizeCompletedSignal);
                                _resizeCompletedSignal?.Disconnect();
                                _resizeCompletedSignal?.Dispose();
                                _resizeCompletedSignal = null;
                        }
                }
        }

        /// <summary>
        /// Private and used only by StartMoveRequest to learn when the server has finished a move.
        /// </summary>
        private event EventHandler MoveCompleted
        {
                add
                {
                        if (_moveCompletedSignal == null)
                        {
                                _moveCompletedSignal = new WindowMoveCompletedSignal(this);
                                _moveCompletedSignal.Connect(AddToObjectHolder<WindowMoveCompletedSignal.SignalDelegate>(OnMoveCompleted));
                                AddToNativeHolder(_moveCompletedSignal);
                        }
                        _moveCompleted += value;
                }

                remove
                {
                        _moveCompleted -= value;
                        if (_moveCompleted == null)
                        {
                                RemoveFromHolder(_moveCompletedSignal);
                                _moveCompletedSignal?.Disconnect();
                                _moveCompletedSignal?.Dispose();
                                _moveCompletedSignal = null;
                        }
                }
        }

        /// <summary>
        /// Reads the stage DPI vector and truncates its X component to int, for example 293.8
        /// becomes 293. The vector handle is released when the getter returns.
        /// </summary>
        public int DPI
        {
                get
                {
                        var dpiHandle = Interop.Stage.GetDpi(_stageHandle).CheckException();
                        using Vector2Handle dpiVector = dpiHandle;
                        return (int)Interop.Vector2.XGet(dpiVector);
                }
        }

        /// <summary>
        /// Queried from native on each read, with errors raised through CheckException.
        /// </summary>
        public bool IsMaximized
        {
                get
                {
                        return Interop.Window.IsMaximized(Handle).CheckException();
                }
        }

        public bool IsMinimized
        {
                get
                {
                        return Interop.Window.IsMinimized(Handle).CheckException();
                }
        }

        /// <summary>
        /// Assigning an equal value does nothing. A non-zero value insets every non-border layer
        /// through ApplyBorderArea, and Thickness.Zero undoes that through ResetBorderArea. Native
        /// errors from either path surface through the CheckException call afterwards.
        /// </summary>
        public Thickness BorderArea
        {
                get => _border;
                set
                {
                        if (_border == value)
                                return;
                        _border = value;
                        if (_border == Thickness.Zero)
                                ResetBorderArea();
                        else
                                ApplyBorderArea();
                        NativeHandleExtensions.CheckException();
                }
        }

        /// <summary>
        /// The setter passes the flag straight to native and then checks for a native error.
        /// </summary>
        public bool IsModal
        {
                get
                {
                        return Interop.Window.IsModal(Handle).CheckException();
                }
                set
                {
                        Interop.Window.SetModal(Handle, value);
                        NativeHandleExtensions.CheckException();
                }
        }

        /// <summary>
        /// Same pattern as IsModal: read from native, and the setter checks for an error after the
        /// call.
        /// </summary>
        public bool IsAlwaysOnTop
        {
                get
                {
                        return Interop.Window.IsAlwaysOnTop(Handle).CheckException();
                }
                set
                {
                        Interop.Window.SetAlwaysOnTop(Handle, value);
                        NativeHandleExtensions.CheckException();
                }
        }

        /// <summary>
        /// IWindowProvider reports the client area: the position is shifted by the border's Left
        /// and Top and the size excludes the border thickness.
        /// </summary>
        nint IWindowProvider.WindowHandle => GetNativeWindowHandle();

        /// <summary>
        /// For example, a window at (100, 50) with border Left 4 and Top 30 reports X 104 and Y 80.
        /// </summary>
        float IWindowProvider.X => GetPosition().X + BorderArea.Left;

        float IWindowProvider.Y => GetPosition().Y + BorderArea.Top;

        float IWindowProvider.Width => GetClientSize().Width;

        float IWindowProvider.Height => GetClientSize().Height;

        /// <summary>
        /// Rotation is the numeric value of the current WindowOrientation.
        /// </summary>
        int IWindowProvider.Rotation => (int)GetCurrentOrientation();

        /// <summary>
        /// The layer is added natively first; if CheckException throws, it is not recorded in
        /// _layers. A non-zero border is applied to the new layer unless its Name is
        /// BorderLayerName.
        /// </summary>
        public void Add(Layer layer)
        {
                Interop.Window.Add(Handle, layer.Handle);
                NativeHandleExtensions.CheckException();

                _layers.Add(layer);

                if (_border != Thickness.Zero && layer.Name != BorderLayerName)
                {
                        ApplyBorderArea(layer);
                }
        }

        /// <summary>
        /// Layers not in _layers are ignored: the native remove only runs when the list actually
        /// held the layer.
        /// </summary>
        public void Remove(Layer layer)
        {
                if (_layers.Remove(layer))
                {
                        Interop.Window.Remove(Handle, layer.Handle);
                        NativeHandleExtensions.CheckException();
                }
        }

        /// <summary>
        /// Moves the layer to the end of _layers so the list stays bottom-first, then raises it
        /// natively.
        /// </summary>
        public void RaiseLayerToTop(Layer layer)
        {
                _layers.Remove(layer);
                _layers.Add(layer);

                Interop.Layer.RaiseToTop(layer.Handle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Counterpart of RaiseLayerToTop: index 0 of _layers is the bottom of the stack.
        /// </summary>
        public void LowerLayerToBottom(Layer layer)
        {
                _layers.Remove(layer);
                _layers.Insert(0, layer);

                Interop.Layer.LowerToBottom(layer.Handle);
                NativeHandleExtensions.CheckException();
        }

        public void Raise()
        {
                Interop.Window.Raise(Handle);
                NativeHandleExtensions.CheckException();
        }

        public void Lower()
        {
                Interop.Window.Lower(Handle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Show and Hide change native visibility; VisibilityChanged reports the change to its
        /// handlers.
        /// </summary>
        public void Show()
        {
                Interop.Window.Show(Handle);
                NativeHandleExtensions.CheckException();
        }

        public void Hide()
        {
                Interop.Window.Hide(Handle);
                NativeHandleExtensions.CheckException();
        }
        /// <summary>
        /// The native size is a pair of 16-bit values; the temporary pair handle is released on
        /// return.
        /// </summary>
        public void SetSize(ushort width, ushort height)
        {
                using UInt16PairHandle sizeHandle = Interop.Uint16Pair.NewUint16Pair(width, height);
                Interop.Window.SetSize(Handle, sizeHandle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Width and Height are cast to ushort, which drops fractions, for example 100.7 becomes
        /// 100.
        /// </summary>
        public void SetSize(Size size)
        {
                using UInt16PairHandle sizeHandle = Interop.Uint16Pair.NewUint16Pair((ushort)size.Width, (ushort)size.Height);
                Interop.Window.SetSize(Handle, sizeHandle);
                NativeHandleExtensions.CheckException();
        }

       /// <summary>
       /// Full window size including any border; GetClientSize subtracts the border.
       /// </summary>
       public Size GetSize()
        {
                using UInt16PairHandle sizeHandle = Interop.Window.GetSize(Handle).CheckException();

                var width = Interop.Uint16Pair.GetWidth(sizeHandle);
                var height = Interop.Uint16Pair.GetHeight(sizeHandle);

                return new Size(width, height);
        }

        /// <summary>
        /// For example, an 800x600 window whose border has HorizontalThickness 8 and
        /// VerticalThickness 34 gives 792x566.
        /// </summary>
        public Size GetClientSize()
        {
                Size size = GetSize();
                return new Size(size.Width - _border.HorizontalThickness, size.Height - _border.VerticalThickness);
        }

        /// <summary>
        /// Sets position and size in one native call; the rectangle handle is released on return.
        /// </summary>
        public void SetPositionSize(int x, int y, int width, int height)
        {
                using RectangleHandle rectangleHandle = Interop.Rectangle.NewRectangle(x, y, width, height);
                Interop.Window.SetPositionSize(Handle, rectangleHandle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Outer window position with no border offset; IWindowProvider adds Left and Top itself.
        /// </summary>
        public Point GetPosition()
        {
                using Int32PairHandle positionHandle = Interop.Window.GetPosition(Handle);
                return positionHandle.ToPoint();
        }

        /// <summary>
        /// The Point is converted to a 32-bit pair handle that is released on return.
        /// </summary>
        public void SetPosition(Point position)
        {
                using Int32PairHandle positionHandle = position.ToInt32Pair();
                Interop.Window.SetPosition(Handle, positionHandle);
        }


        /// <summary>
        /// The color is converted to its native vector form before being passed on.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
                Interop.Window.SetBackgroundColor(Handle, (Vector4Handle)color.ToNative());
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Asks native to activate the window and checks for a native error afterwards.
        /// </summary>
        public void Activate()
        {
                Interop.Window.Activate(Handle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Orientation enum values are passed to native as ints, as are those of the next two
        /// methods.
        /// </summary>
        public void AddAvailableOrientation(WindowOrientation orientation)
        {
                Interop.Window.AddAvailableOrientation(Handle, (int)orientation);
                NativeHandleExtensions.CheckException();
        }

        public void RemoveAvailableOrientation(WindowOrientation orientation)
        {
                Interop.Window.RemoveAvailableOrientation(Handle, (int)orientation);
                NativeHandleExtensions.CheckException();
        }

        public void SetPreferredOrientation(WindowOrientation orientation)
        {
                Interop.Window.SetPreferredOrientation(Handle, (int)orientation);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// The native int is cast back to WindowOrientation.
        /// </summary>
        public WindowOrientation GetCurrentOrientation()
        {
                return (WindowOrientation)Interop.Window.GetCurrentOrientation(Handle).CheckException();
        }

        /// <summary>
        /// Registers on the stage handle, not the window, and records the callback with
        /// AddToNativeHolder; pair each call with RemoveFrameUpdateCallback.
        /// </summary>
        public void AddFrameUpdateCallback(FrameUpdateCallback frameUpdateCallback)
        {
                Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceAddFrameUpdateCallback(_stageHandle, frameUpdateCallback.Handle, IntPtr.Zero);
                NativeHandleExtensions.CheckException();

                AddToNativeHolder(frameUpdateCallback);
        }

        /// <summary>
        /// The callback is dropped from the holder before CheckException runs, so it leaves the
        /// holder even when native reports an error.
        /// </summary>
        public void RemoveFrameUpdateCallback(FrameUpdateCallback frameUpdateCallbck)
        {
                Interop.FrameUpdateCallbackInterface.FrameCallbackInterfaceRemoveFrameUpdateCallback(_stageHandle, frameUpdateCallbck.Handle);
                RemoveFromHolder(frameUpdateCallbck);

                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Injects the key event into the window's input path through native.
        /// </summary>
        public void FeedKey(KeyEvent keyEvent)
        {
                Interop.Window.FeedKeyEvent(Handle, keyEvent.Handle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// The timestamp is passed to native unchanged.
        /// </summary>
        public void FeedTouch(TouchPoint touchPoint, int timeStamp)
        {
                Interop.Window.FeedTouchPoint(Handle, touchPoint.Handle, timeStamp);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// With no touch point, replays the last hover position. It takes the first point of
        /// GetLastHoverEvent and builds a Motion touch point from its device id and screen
        /// position. If there is no earlier hover point, nothing is fed. If reading it throws, the
        /// message is logged and nothing is fed.
        /// </summary>
        public void FeedHover(TouchPoint touchPoint = null)
        {
                if (touchPoint == null)
                {
                        try
                        {
                                HoverEvent hoverEvent = GetLastHoverEvent();
                                if (hoverEvent.Count < 1)
                                {
                                        return;
                                }

                                var pos = hoverEvent[0].ScreenPosition;
                                touchPoint = new TouchPoint(hoverEvent[0].DeviceId, TouchState.Motion, pos.X, pos.Y);
                        }
                        catch (global::System.Exception ex)
                        {
                                Log.Error(ex.Message);
                                return;
                        }
                }

                Interop.Window.FeedHoverEvent(Handle, touchPoint.Handle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Native fills the single cached KeyEvent, so each call overwrites the object returned by
        /// the previous one.
        /// </summary>
        public KeyEvent GetLastKeyEvent()
        {
                Interop.Window.InternalRetrievingLastKeyEvent(Handle, _lastKeyEvent.Value.Handle);
                return _lastKeyEvent.Value;
        }

        /// <summary>
        /// Same reuse as GetLastKeyEvent, for the cached TouchEvent.
        /// </summary>
        public TouchEvent GetLastTouchEvent()
        {
                Interop.Window.InternalRetrievingLastTouchEvent(Handle, _lastTouchEvent.Value.Handle);
                return _lastTouchEvent.Value;
        }

        /// <summary>
        /// Same reuse for the cached HoverEvent, which FeedHover reads when it gets no touch point.
        /// </summary>
        public HoverEvent GetLastHoverEvent()
        {
                Interop.Window.InternalRetrievingLastHoverEvent(Handle, _lastHoverEvent.Value.Handle);
                return _lastHoverEvent.Value;
        }

        /// <summary>
        /// The grab mode is passed as its int value; the native result is only checked for an
        /// error.
        /// </summary>
        public void GrabKey(int Key, KeyGrabMode GrabMode)
        {
                var result = Interop.Window.GrabKey(Handle, Key, (int)GrabMode).CheckException();
        }

        public void UngrabKey(int Key)
        {
                var result = Interop.Window.UngrabKey(Handle, Key).CheckException();
        }

        /// <summary>
        /// A hint id of 0 means the hint is not set. For an existing hint, a null or empty value
        /// removes it and any other value replaces it, and the same id is returned in both cases.
        /// Otherwise the hint is added with the value and the new id is returned. For example,
        /// ("x", "1") adds the hint, then ("x", "") removes it but still returns the old id.
        /// </summary>
        public uint AddAuxiliaryHint(string hint, string value)
        {
                uint hintId = Interop.Window.GetAuxiliaryHintId(Handle, hint);
                if (hintId != 0)
                {
                        if (string.IsNullOrEmpty(value))
                                Interop.Window.RemoveAuxiliaryHint(Handle, hintId);
                        else
                                Interop.Window.SetAuxiliaryHintValue(Handle, hintId, value);
                }
                else
                {
                        hintId = Interop.Window.AddAuxiliaryHint(Handle, hint, value).CheckException();
                }
                return hintId;
        }

        /// <summary>
        /// Logs and returns string.Empty when the hint is absent, so an empty result does not tell
        /// a missing hint from one stored with an empty value.
        /// </summary>
        public string GetAuxiliaryHint(string hint)
        {
                uint hintId = Interop.Window.GetAuxiliaryHintId(Handle, hint);
                if (hintId == 0)
                {
                        Log.Error("Can't found AuxiliaryHint " + hint);
                        return string.Empty;
                }

                return Interop.Window.GetAuxiliaryHintValue(Handle, hintId);
        }

        /// <summary>
        /// Asks native for the window holding the view and maps it to its managed wrapper; the
        /// result is null when that handle has no managed Window.
        /// </summary>
        public static Window GetWindow(View view)
        {
                using NativeBaseHandle windowHandle = Interop.Window.Get(view.Handle).CheckException();
                return NObject.GetObjectFromNativeObject(windowHandle.DangerousGetHandle()) as Window;
        }

        public static Window GetWindow(Layer layer)
        {
                using NativeBaseHandle windowHandle = Interop.Window.Get(layer.Handle).CheckException();
                return NObject.GetObjectFromNativeObject(windowHandle.DangerousGetHandle()) as Window;
        }

        /// <summary>
        /// Platform window handle, also exposed as IWindowProvider.WindowHandle.
        /// </summary>
        public nint GetNativeWindowHandle()
        {
                return Interop.Window.GetNativeWindowHandler(Handle).CheckException();
        }

        public void Maximize(bool enable)
        {
                Interop.Window.Maximize(Handle, enable);
                NativeHandleExtensions.CheckException();
        }

        public void Minimize(bool enable)
        {
                Interop.Window.Minimize(Handle, enable);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// The ints are cast to uint before the 16-bit pair is built; SetMinimumSize does the same.
        /// </summary>
        public void SetMaximumSize(int width, int height)
        {
                using var maximumSizehandle = Interop.Uint16Pair.NewUint16Pair((uint)width, (uint)height);
                Interop.Window.SetMaximumSize(Handle, maximumSizehandle);
                NativeHandleExtensions.CheckException();
        }

        public void SetMinimumSize(int width, int height)
        {
                using var minimumSizehandle = Interop.Uint16Pair.NewUint16Pair((uint)width, (uint)height);
                Interop.Window.SetMimimumSize(Handle, minimumSizehandle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Records the policy for StartResizeRequest and maps it to the aspect ratio hint: "1" for
        /// KeepRatio and "0" for every other policy, Fixed included.
        /// </summary>
        public void SetWindowResizePolicy(WindowResizePolicy policy)
        {
                _windowResizePolicy = policy;
                if (policy == WindowResizePolicy.KeepRatio)
                {
                        AddAuxiliaryHint("wm.policy.win.resize_aspect_ratio", "1");
                }
                else //  WindowResizePolicy.FillScreen as WM apply blindly
                {
                        AddAuxiliaryHint("wm.policy.win.resize_aspect_ratio", "0");
                }
        }

        /// <summary>
        /// Completes when the server reports that the resize has finished. The handler is attached
        /// before the request is sent, so an early completion is not missed. The finally block
        /// detaches it whether the request throws or completes. Under the Fixed policy the task
        /// completes at once without a request.
        /// </summary>
        public async Task StartResizeRequest(WindowResizeDirection direction)
        {
                if (_windowResizePolicy == WindowResizePolicy.Fixed)
                        return;

                var tcs = new TaskCompletionSource<bool>();
                EventHandler handler = (sender, args) => tcs.SetResult(true);

                try
                {
                        ResizeCompleted += handler;

                        Interop.Window.RequestResizeToServer(Handle, (int)direction);
                        NativeHandleExtensions.CheckException();
                        await tcs.Task;
                }
                finally
                {
                        ResizeCompleted -= handler;
                }
        }

        /// <summary>
        /// Same flow as StartResizeRequest but for a move, with no policy check.
        /// </summary>
        public async Task StartMoveRequest()
        {
                var tcs = new TaskCompletionSource<bool>();
                EventHandler handler = (sender, args) => tcs.SetResult(true);

                try
                {
                        MoveCompleted += handler;

                        Interop.Window.RequestMoveToServer(Handle);
                        NativeHandleExtensions.CheckException();
                        await tcs.Task;
                }
                finally
                {
                        MoveCompleted -= handler;
                }
        }

        /// <summary>
        /// The flag goes straight to native, followed by an error check.
        /// </summary>
        public void SetTransparency(bool transparent)
        {
                Interop.Window.SetTransparency(Handle, transparent);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// The duration in seconds is passed straight to native.
        /// </summary>
        public void KeepRendering(float durationSeconds)
        {
                Interop.Window.KeepRendering(Handle, durationSeconds);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Builds a temporary native blur description from the type, radius and corner radius, and
        /// releases it after SetBlur.
        /// </summary>
        public void SetBlur(WindowBlur blurInfo)
        {
                using var blurInfoHandle = Interop.WindowBlurInfo.New((int)blurInfo.BlurType, blurInfo.BlurRadius, blurInfo.BackgroundCornerRadius).CheckException();
                Interop.Window.SetBlur(Handle, blurInfoHandle);
                NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// The region is converted to a native rectangle that is released on return.
        /// </summary>
        public void SetInputRegion(Rect region)
        {
                using RectangleHandle rectangleHandle = Tizen.UI.NativeHandle.NativeHandleExtensions.ToNativeRectangle(region);
                Interop.Window.SetInputRegion(Handle, rectangleHandle);
        }

        /// <summary>
        /// Only the first call creates Default, wrapping the handle with ownership; later handles
        /// are ignored.
        /// </summary>
        internal static void SetDefaultWindow(nint handle)
        {
                if(Default==null)
                        Default = new Window(handle, true);
        }

        /// <summary>
        /// Iterates over a copy because Remove edits _layers. Each layer is detached natively and
        /// disposed, and then the window leaves UIApplication.s_windows. Repeat calls stop at the
        /// IsDisposed check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
                if (IsDisposed)
                        return;

                if (disposing)
                {
                        foreach (var layer in _layers.ToList())
                        {
                                Remove(layer);
                                layer.Dispose();
                        }

                        UIApplication.s_windows.Remove(this);
                }

                base.Dispose(disposing);
        }

        /// <summary>
        /// Deletes the native window for the handle being released.
        /// </summary>
        protected override void ReleaseHandle(nint handle)
        {
                Interop.Window.DeleteWindow(handle);
        }

        private nint GetRootLayerHandle()
        {
                return Interop.Window.GetRootLayer(Handle).CheckException();
        }

        /// <summary>
        /// Wraps the native key event handle for handlers.
        /// </summary>
        private void OnKeyEvent(nint handle)
        {
                _keyEvent?.Invoke(this, new KeyEventArgs()
                {
                        KeyEvent = new KeyEvent(handle, false)
                });
        }

        /// <summary>
        /// Only the focused flag reaches handlers.
        /// </summary>
        private void OnFocusChanged(nint handle, bool focused)
        {
                _focusChanged?.Invoke(this, new WindowFocusChangedEventArgs() { HasFocus = focused });
        }

        /// <summary>
        /// Both native arguments are dropped; handlers get EventArgs.Empty.
        /// </summary>
        private void OnResize(nint window, nint windowSize)
        {
                _resized?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires the private ResizeCompleted handlers, which complete StartResizeRequest's task.
        /// </summary>
        private void OnResizeCompleted(nint window, nint windowSize)
        {
                _resizeCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The TouchEvent is disposed when this method returns, so handlers must copy what they
        /// need instead of keeping args.Touch.
        /// </summary>
        private bool OnTouchEvent(nint view, nint evt)
        {
                using var touchEvent = new TouchEvent(evt, false);
                var args = new TouchEventArgs()
                {
                        Touch = touchEvent
                };

                _touchEvent?.Invoke(this, args);
                return args.Handled;
        }

        /// <summary>
        /// Same lifetime rule as OnTouchEvent for the intercept path.
        /// </summary>
        private bool OnInterceptTouchEvent(nint view, nint evt)
        {
                using var touchEvent = new TouchEvent(evt, false);
                var args = new TouchEventArgs()
                {
                        Touch = touchEvent
                };

                _interceptTouchEvent?.Invoke(this, args);
                return args.Handled;
        }

        /// <summary>
        /// After disposal it returns false without raising anything, reporting the event as
        /// unhandled.
        /// </summary>
        private bool OnWheelEvent(nint view, nint evt)
        {
                if (IsDisposed)
                        return false;

                using var wheelEvent = new WheelEvent(evt, false);
                var args = new WheelEventArgs()
                {
                        Wheel = wheelEvent
                };

                _wheelEvent?.Invoke(this, args);
                return args.Handled;
        }

        private bool OnInterceptWheelEvent(nint view, nint evt)
        {
                if (IsDisposed)
                        return false;

                using var wheelEvent = new WheelEvent(evt, false);
                var args = new WheelEventArgs()
                {
                        Wheel = wheelEvent
                };

                _interceptWheelEvent?.Invoke(this, args);
                return args.Handled;
        }

        /// <summary>
        /// Like the wheel callbacks, it is guarded by IsDisposed, and the HoverEvent is disposed on
        /// return.
        /// </summary>
        private bool OnHoverEvent(nint view, nint evt)
        {
                if (IsDisposed)
                        return false;

                using var hoverEvent = new HoverEvent(evt, false);
                var args = new HoverEventArgs()
                {
                        Hover = hoverEvent
                };

                _hoverEvent?.Invoke(this, args);
                return args.Handled;
        }

        /// <summary>
        /// The native visibility flag is discarded; nothing is raised after disposal.
        /// </summary>
        private void OnVisibilityChanged(nint data, bool visibility)
        {
                if (IsDisposed)
                        return;

                _visibilityChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Moved and MoveCompleted both stop after disposal and pass EventArgs.Empty.
        /// </summary>
        private void OnMoved(nint data, nint position)
        {
                if (IsDisposed)
                        return;

                _moved?.Invoke(this, EventArgs.Empty);
        }

        private void OnMoveCompleted(nint data, nint position)
        {
                if (IsDisposed)
                        return;

                _moveCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Layers under a border have fixed sizes that don't follow the window, so every resize
        /// recomputes them.
        /// </summary>
        private void OnWindowResized(object sender, EventArgs e)
        {
                if (IsDisposed) return;
                if (_border != Thickness.Zero)
                {
                        ApplyBorderArea();
                }
        }

        /// <summary>
        /// Insets one layer. Its resize policies become Fixed, its size becomes the window size
        /// minus the border thickness, and it moves to the border's Left and Top. A clipping box of
        /// the same rectangle then keeps drawing out of the border.
        /// </summary>
        private void ApplyBorderArea(Layer layer)
        {
                Size winSize = this.GetSize();

                layer.HeightResizePolicy = ResizePolicy.Fixed; //use Fixed to treat as screen space
                layer.WidthResizePolicy = ResizePolicy.Fixed;

                // For example, an 800x600 window with HorizontalThickness 8 and VerticalThickness
                // 34 gives 792x566 at (Left, Top).
                int width = (int)(winSize.Width - _border.HorizontalThickness);
                int height = (int)(winSize.Height - _border.VerticalThickness);
                Interop.ActorInternal.SetSize(layer.Handle, width, height);
                Interop.ActorInternal.SetPosition(layer.Handle, _border.Left, _border.Top);

                Interop.Layer.SetClipping(layer.Handle, true);
                // Left and Top are cast to int here, so a fractional border edge is truncated in
                // the clipping box.
                Interop.Layer.SetClippingBox(layer.Handle, (int)_border.Left, (int)_border.Top, width, height);
        }

        /// <summary>
        /// Applies the single-layer layout to every layer except the border layer, reading the
        /// window size once.
        /// </summary>
        private void ApplyBorderArea()
        {
                Size winSize = this.GetSize();

                foreach (var layer in _layers)
                {
                        if (layer.Name == BorderLayerName)
                                continue;

                        layer.HeightResizePolicy = ResizePolicy.Fixed; //use Fixed to treat as screen space
                        layer.WidthResizePolicy = ResizePolicy.Fixed;

                        int width = (int)(winSize.Width - _border.HorizontalThickness);
                        int height = (int)(winSize.Height - _border.VerticalThickness);
                        Interop.ActorInternal.SetSize(layer.Handle, width, height);
                        Interop.ActorInternal.SetPosition(layer.Handle, _border.Left, _border.Top);

                        Interop.Layer.SetClipping(layer.Handle, true);
                        Interop.Layer.SetClippingBox(layer.Handle, (int)_border.Left, (int)_border.Top, width, height);
                }
        }

        /// <summary>
        /// Undoes ApplyBorderArea for non-border layers: they fill the parent again, sit at the
        /// origin and stop clipping, while the old clipping box is left as it was.
        /// </summary>
        private void ResetBorderArea()
        {
                foreach (var layer in _layers)
                {
                        if (layer.Name == BorderLayerName)
                                continue;

                        layer.HeightResizePolicy = ResizePolicy.FillToParent; //use FillToParent to treat as screen space
                        layer.WidthResizePolicy = ResizePolicy.FillToParent;

                        Interop.ActorInternal.SetPosition(layer.Handle, 0, 0);
                        Interop.Layer.SetClipping(layer.Handle, false);
                }
        }
}

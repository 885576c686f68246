/*
 * Wraps a native DALi application and the native property and signal calls the UI layer builds on.
 * DaliNativeApp creates the native application handle from its constructor arguments, connects one
 * signal wrapper per lifecycle event, and forwards each event to a settable Action property.
 * DaliProperty offers extension methods that read and write native properties by index through
 * interop, with an exception check after each call. The signal classes tie managed delegates to
 * native connect and disconnect functions. Some do this per instance, and others share one static
 * function pointer that routes by view id. ImageVisualMap keeps a native property map in step with
 * its properties and raises UpdateRequired when they change.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    /// <summary>
    /// The base constructor receives the handle from CreateNativeDaliAppHandle, so Handle is
    /// already valid when the constructor body builds each signal wrapper from it. ReleaseHandle
    /// deletes that native application.
    /// </summary>
    internal class DaliNativeApp : NObject
    {
        /// <summary>
        /// Each wrapper is created in the constructor from the application handle and kept in a
        /// field for the lifetime of this object.
        /// </summary>
        private CreateSignal _createSignal;
        private TerminateSignal _terminateSignal;
        private ResumeSignal _resumeSignal;
        private PauseSignal _pauseSignal;
        private AppControlSignal _appControlSignal;
        private BatteryLowSignal _batteryLowSignal;
        private LanguageChangedSignal _languageChangedSignal;
        private RegionChangedSignal _regionChangedSignal;
        private MemoryLowSignal _memoryLowSignal;
        private DeviceOrientationChangedSignal _deviceOrientationChangedSignal;

        /// <summary>
        /// Set at the end of each successful constructor, so it holds the most recently built
        /// instance and stays null until one exists. Nothing shown here clears it on dispose.
        /// </summary>
        public static DaliNativeApp Current { get; private set; }

        /// <summary>
        /// A default windowBounds is empty, so unless useTask is true the application is created
        /// without an explicit window size or position.
        /// </summary>
        public DaliNativeApp(string[] args, WindowMode windowMode = WindowMode.Opaque, Rect windowBounds = default, bool useTask = false) : base(CreateNativeDaliAppHandle(args, windowMode, windowBounds, useTask))
        {
            _createSignal = new CreateSignal(Handle);
            _createSignal.Connect(this.AddToObjectHolder<SingleIntPtrApplicationSignal.SignalDelegate>(OnCreated));
            _terminateSignal = new TerminateSignal(Handle);
            _terminateSignal.Connect(this.AddToObjectHolder<SingleIntPtrApplicationSignal.SignalDelegate>(OnTerminated));
            _resumeSignal = new ResumeSignal(Handle);
            _resumeSignal.Connect(this.AddToObjectHolder<SingleIntPtrApplicationSignal.SignalDelegate>(OnResumed));
            _pauseSignal = new PauseSignal(Handle);
            _pauseSignal.Connect(this.AddToObjectHolder<SingleIntPtrApplicationSignal.SignalDelegate>(OnPaused));
            _appControlSignal = new AppControlSignal(Handle);
            _appControlSignal.Connect(this.AddToObjectHolder<AppControlSignal.SignalDelegate>(OnAppControl));
            _batteryLowSignal = new BatteryLowSignal(Handle);
            _batteryLowSignal.Connect(this.AddToObjectHolder<BatteryLowSignal.SignalDelegate>(OnBatteryLow));
            _languageChangedSignal = new LanguageChangedSignal(Handle);
            _languageChangedSignal.Connect(this.AddToObjectHolder<SingleIntPtrApplicationSignal.SignalDelegate>(OnLanguageChanged));
            _regionChangedSignal = new RegionChangedSignal(Handle);
            _regionChangedSignal.Connect(this.AddToObjectHolder<SingleIntPtrApplicationSignal.SignalDelegate>(OnRegionChanged));
            _memoryLowSignal = new MemoryLowSignal(Handle);
            _memoryLowSignal.Connect(this.AddToObjectHolder<MemoryLowSignal.SignalDelegate>(OnMemoryLow));
            _deviceOrientationChangedSignal = new DeviceOrientationChangedSignal(Handle);
            _deviceOrientationChangedSignal.Connect(this.AddToObjectHolder<DeviceOrientationChangedSignal.SignalDelegate>(OnDeviceOrientationChanged));
            // Assigned only after every signal has connected, so if the constructor throws
            // earlier, Current keeps its previous value.
            Current = this;
        }

        public void Exit()
        {
            Interop.DaliApp.Quit(Handle);
        }

        public void RunLoop()
        {
            // The handlers below are read only when a signal fires, so they should be assigned
            // before this call; an event that fires while its handler is null is dropped, not
            // queued.
            NDalicPINVOKE.ApplicationMainLoop(Handle);
        }

        public nint GetWindowHandle()
        {
            return Interop.DaliApp.GetWindow(Handle);
        }

        #region Signals
        public Action CreatedHandler { get; set; }
        /// <summary>
        /// Each lifecycle callback ignores the native data pointer and only invokes the matching
        /// Action.
        /// </summary>
        private void OnCreated(nint data)
        {
            CreatedHandler?.Invoke();
        }

        public Action TerminatedHandler { get; set; }
        private void OnTerminated(nint data)
        {
            TerminatedHandler?.Invoke();
        }

        public Action ResumedHandler { get; set; }
        private void OnResumed(nint data)
        {
            ResumedHandler?.Invoke();
        }

        public Action PausedHandler { get; set; }
        private void OnPaused(nint data)
        {
            PausedHandler?.Invoke();
        }

        public Action<nint> AppControlHandler { get; set; }
        /// <summary>
        /// Only the second native argument reaches the handler; the first, data pointer, is
        /// discarded.
        /// </summary>
        private void OnAppControl(nint data, nint appcontrol)
        {
            AppControlHandler?.Invoke(appcontrol);
        }

        public Action<int> BatteryLowHandler { get; set; }
        private void OnBatteryLow(int batteryStatus)
        {
            BatteryLowHandler?.Invoke(batteryStatus);
        }

        public Action<string> LanguageChangedHandler { get; set; }
        /// <summary>
        /// The native signal carries no language value, so the current language is read back from
        /// the application when the callback runs.
        /// </summary>
        private void OnLanguageChanged(nint data)
        {
            var language = Interop.DaliApp.GetLanguage(Handle);
            LanguageChangedHandler?.Invoke(language);
        }

        public Action<string> RegionChangedHandler { get; set; }
        /// <summary>
        /// The region is read the same way, from the application at callback time rather than from
        /// the signal.
        /// </summary>
        private void OnRegionChanged(nint data)
        {
            var region = Interop.DaliApp.GetRegion(Handle);
            RegionChangedHandler?.Invoke(region);
        }

        public Action<int> MemoryLowHandler { get; set; }
        private void OnMemoryLow(int memoryStatus)
        {
            MemoryLowHandler?.Invoke(memoryStatus);
        }

        public Action<int> DeviceOrientationChangedHandler { get; set; }
        private void OnDeviceOrientationChanged(int degree)
        {
            DeviceOrientationChangedHandler?.Invoke(degree);
        }
        #endregion

        public void SetApplicationLocale(string locale)
        {
            Interop.DaliApp.SetApplicationLocale(Handle, locale);
        }

        /// <summary>
        /// The signal wrappers named here are disposed before base.Dispose runs for the application
        /// object they were created from.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _createSignal?.Dispose();
                _terminateSignal?.Dispose();
                _resumeSignal?.Dispose();
                _pauseSignal?.Dispose();
                _appControlSignal?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Receives the handle to delete as a parameter, not from the Handle property.
        /// </summary>
        protected override void ReleaseHandle(nint handle)
        {
            Interop.DaliApp.DeleteApplication(handle);
        }

        /// <summary>
        /// Picks the native constructor. With useTask it always uses Interop.DaliApp.New with the
        /// rectangle and a true flag, whatever the bounds. Otherwise empty bounds select
        /// ApplicationNewManual4, which takes no rectangle, and non-empty bounds select
        /// ApplicationNewWithWindowSizePosition. The arguments are passed as a count plus one
        /// space-joined string, so {"-a", "b"} becomes 2 and "-a b".
        /// </summary>
        private static nint CreateNativeDaliAppHandle(string[] args, WindowMode windowMode, Rect windowBounds, bool useTask)
        {
            // The native rectangle is built even on the path that never uses it, and the using
            // releases it when the method returns, after the native call has consumed it.
            using var rectangle = windowBounds.ToNativeRectangle();
            if (useTask)
            {
                return Interop.DaliApp.New(args.Length, String.Join(" ", args), "", (int)windowMode, rectangle, true);
            }
            else
            {
                return windowBounds.IsEmpty
                    ? NDalicPINVOKE.ApplicationNewManual4(args.Length, String.Join(" ", args), "", (int)windowMode)
                    : NDalicPINVOKE.ApplicationNewWithWindowSizePosition(args.Length, String.Join(" ", args), "", (int)windowMode, rectangle);
            }
        }
    }

    /// <summary>
    /// Each method passes the object's Handle and an integer property index to interop, then calls
    /// CheckException. It is chained on the result where the interop call returns a value, and
    /// called on its own where it does not.
    /// </summary>
    public static class DaliProperty
    {
        public static void Set(this NObject view, int key, float value)
        {
            Interop.Actor.InternalSetPropertyFloat(view.Handle, key, value).CheckException();
        }
        /// <summary>
        /// SetProperty returns nothing to chain on, so the static CheckException is called after it
        /// instead.
        /// </summary>
        public static void Set(this NObject view, int key, PropertyValueHandle value)
        {
            Interop.Handle.SetProperty(view.Handle, key, value);
            NativeHandleExtensions.CheckException();
        }
        public static void Set(this NObject view, int key, Vector4Handle value)
        {
            Interop.Actor.InternalSetPropertyVector4(view.Handle, key, value).CheckException();
        }
        public static void Set(this NObject view, int key, Vector3Handle value)
        {
            Interop.Actor.InternalSetPropertyVector3(view.Handle, key, value).CheckException();
        }
        public static void Set(this NObject view, int key, Vector2Handle value)
        {
            Interop.Actor.InternalSetPropertyVector2(view.Handle, key, value).CheckException();
        }
        public static void Set(this NObject view, int key, int value)
        {
            Interop.Actor.InternalSetPropertyInt(view.Handle, key, value).CheckException();
        }
        public static void Set(this NObject view, int key, bool value)
        {
            Interop.Actor.InternalSetPropertyBool(view.Handle, key, value).CheckException();
        }
        public static void Set(this NObject view, int key, string value)
        {
            Interop.Actor.InternalSetPropertyString(view.Handle, key, value).CheckException();
        }
        /// <summary>
        /// The color is turned into a pooled native object, passed as a Vector4Handle, and released
        /// by the using when the method ends.
        /// </summary>
        public static void Set(this NObject view, int key, Color value)
        {
            using var pooledObject = value.ToNative();
            Interop.Actor.InternalSetPropertyVector4(view.Handle, key, (Vector4Handle)pooledObject).CheckException();
        }
        /// <summary>
        /// Looks the index up by name on every call. The name is first converted with
        /// PascalToCamel, then wrapped in a native property object whose index is read before the
        /// value is set.
        /// </summary>
        public static void Set(this NObject obj, string name, Tizen.UI.NativeHandle.PropertyValueHandle value)
        {
            var propertyIndex = Interop.Property.PropertyIndexGet(Interop.Property.NewProperty(obj.Handle, name.PascalToCamel()));
            Interop.Handle.SetProperty(obj.Handle, propertyIndex, value);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Returns the index the native side assigns to the new property, after the exception
        /// check.
        /// </summary>
        public static int Register(this NObject obj, string name, Tizen.UI.NativeHandle.PropertyValueHandle value)
        {
            var ret = Interop.Handle.RegisterProperty((nint)obj, name, value);
            return ret.CheckException();
        }

        public static void Get(this NObject view, int key, out float value)
        {
            value = Interop.Actor.InternalGetPropertyFloat(view.Handle, key).CheckException();
        }
        public static void Get(this NObject view, int key, out int value)
        {
            value = Interop.Actor.InternalGetPropertyInt(view.Handle, key).CheckException();
        }
        public static void Get(this NObject view, int key, out bool value)
        {
            value = Interop.Actor.InternalGetPropertyBool(view.Handle, key).CheckException();
        }
        /// <summary>
        /// The returned PropertyValueHandle belongs to the caller, who must dispose it, as the map
        /// overload below does.
        /// </summary>
        public static void Get(this NObject view, int key, out PropertyValueHandle value)
        {
            value = Interop.Handle.GetProperty(view.Handle, key).CheckException();
        }
        public static void Get(this NObject view, int key, out CornerRadius value)
        {
            // The temporary property value is released by the using after it has been converted to
            // a CornerRadius.
            using var h = Interop.Handle.GetProperty(view.Handle, key).CheckException();
            value = h.ToCornerRadius().CheckException();
        }

        /// <summary>
        /// Fills the caller's map in place. The temporary value is disposed before the final check,
        /// so a pending native error is reported only after that handle has been released.
        /// </summary>
        public static void Get(this NObject view, int key, PropertyMapHandle map)
        {
            Get(view, key, out PropertyValueHandle h);
            Interop.PropertyValue.GetMap(h, map);
            h.Dispose();
            NativeHandleExtensions.CheckException();
        }
        public static void Get(this NObject view, int key, out string value)
        {
            value = Interop.Actor.InternalGetPropertyString(view.Handle, key).CheckException();
        }

        /// <summary>
        /// A zeroed scratch Vector4 is filled by the native call. If that call fails,
        /// CheckException throws before conversion, and the using still releases the scratch
        /// vector.
        /// </summary>
        public static void Get(this NObject view, int visualIndex, int key, out Color value)
        {
            using var v = Factory.CreateVector4(0, 0, 0, 0);
            Interop.View.InternalRetrievingVisualPropertyVector4(view.Handle, visualIndex, key, (Vector4Handle)v).CheckException();
            value = v.ToColor();
        }

        /// <summary>
        /// The native call writes the int straight into the out parameter, so no scratch object is
        /// needed.
        /// </summary>
        public static void Get(this NObject view, int visualIndex, int key, out int value)
        {
            Interop.View.InternalRetrievingVisualPropertyInt(view.Handle, visualIndex, key, out value).CheckException();
        }

        public static void Get(this NObject view, int visualIndex, int key, out CornerRadius value)
        {
            using var c = Factory.CreateVector4(0, 0, 0, 0);
            Interop.View.InternalRetrievingVisualPropertyVector4(view.Handle, visualIndex, key, (Vector4Handle)c).CheckException();
            value = c.ToCornerRadius();
        }

        public static void Get(this NObject view, int key, out Color value)
        {
            using var c = Factory.CreateVector4(0, 0, 0, 0);
            Interop.Actor.InternalRetrievingPropertyVector4(view.Handle, key, (Vector4Handle)c).CheckException();
            value = c.ToColor();
        }

        /// <summary>
        /// The three components are read one at a time from the filled scratch vector before the
        /// using releases it.
        /// </summary>
        public static void Get(this NObject view, int key, out float x, out float y, out float z)
        {
            using var vec3 = Factory.CreateVector3(0, 0, 0);
            Interop.Actor.InternalRetrievingPropertyVector3(view.Handle, key, (Vector3Handle)vec3).CheckException();
            x = Interop.Vector3.XGet((Vector3Handle)vec3);
            y = Interop.Vector3.YGet((Vector3Handle)vec3);
            z = Interop.Vector3.ZGet((Vector3Handle)vec3);
        }

        public static void Get(this NObject view, int key, out Point value)
        {
            using var vec2 = Factory.CreateVector2(0, 0);
            Interop.Actor.InternalRetrievingPropertyVector2(view.Handle, key, (Vector2Handle)vec2).CheckException();

            value = new Point()
            {
                X = Interop.Vector2.XGet((Vector2Handle)vec2),
                Y = Interop.Vector2.YGet((Vector2Handle)vec2)
            };
        }

        /// <summary>
        /// Reads the current value of a three-component property and keeps only x and y, so z is
        /// discarded. For example (120, 40, 0) becomes Width 120 and Height 40.
        /// </summary>
        public static void GetCurrent(this NObject view, int key, out Size value)
        {
            Interop.ActorInternal.RetrieveCurrentPropertyVector3XYZ(view.Handle, key, out float x, out float y, out float z).CheckException();
            value = new Size() { Width = x, Height = y };
        }

        /// <summary>
        /// Uses the same three-component read as the Size overload, mapping x and y to a Point.
        /// </summary>
        public static void GetCurrent(this NObject view, int key, out Point value)
        {
            Interop.ActorInternal.RetrieveCurrentPropertyVector3XYZ(view.Handle, key, out float x, out float y, out float z).CheckException();
            value = new Point() { X = x, Y = y };
        }
    }

    /// <summary>
    /// Wraps the application's orientation signal, obtained from the application handle, and
    /// forwards the degree value to UserCallback.
    /// </summary>
    internal class DeviceOrientationChangedSignal : ApplicationSignal<DeviceOrientationChangedSignal.SignalDelegate>
    {
        public DeviceOrientationChangedSignal(nint daliAppHandle) : base(NDalicPINVOKE.ApplicationDeviceOrientationChangedSignal(daliAppHandle), false)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            // Returns a delegate that sends each native invocation to WrapperCallback, where a
            // null UserCallback drops the event.
            return (s) => WrapperCallback(s);
        }

        private void WrapperCallback(int degree)
        {
            UserCallback?.Invoke(degree);
        }

        public delegate void SignalDelegate(int degree);
    }

    /// <summary>
    /// Wraps a focus signal that reports the previous and next focused handles. ReleaseHandle
    /// deletes the native signal object, and Connect and Disconnect go through the matching interop
    /// functions.
    /// </summary>
    internal class FocusChangedSignal : Signal<FocusChangedSignal.SignalDelegate>
    {
        public FocusChangedSignal(nint handle, bool ownsHandle) : base(handle, ownsHandle) { }


        protected override SignalDelegate GetWrapperCallback()
        {
            return (p, n) => WrapperCallback(p, n);
        }

        protected override void ReleaseHandle(nint handle)
        {
            Interop.FocusChangedSignal.DeleteFocusChangedSignal(handle);
        }

        protected override void Connect(nint handle, nint callback)
        {
            Interop.FocusChangedSignal.Connect(handle, callback);
        }

        protected override void Disconnect(nint handle, nint callback)
        {
            Interop.FocusChangedSignal.Disconnect(handle, callback);
        }

        private void WrapperCallback(nint prev, nint next)
        {
            UserCallback?.Invoke(prev, next);
        }

        public delegate void SignalDelegate(nint prev, nint next);
    }

    /// <summary>
    /// Every view shares a single static native function pointer for hit tests. Because Connect and
    /// Disconnect always pass the same pointer, a disconnect matches the earlier connect for any
    /// handle.
    /// </summary>
    internal class StaticHitTestResultSignal : StaticViewSignal
    {
        public delegate bool SignalDelegate(nint view, nint eventArgs);
        static SignalDelegate s_callback;
        static IntPtr s_callbackPtr;

        public static void Connect(nint handle)
        {
            Interop.ActorSignal.HitTestResultConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(nint handle)
        {
            Interop.ActorSignal.HitTestResultDisconnect(handle, GetNativeCallbackPtr());
        }

        /// <summary>
        /// Built lazily on first use. The delegate is kept in s_callback because a pointer from
        /// Marshal.GetFunctionPointerForDelegate stays valid only while its delegate is alive.
        /// </summary>
        private static nint GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnHitTestSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        /// <summary>
        /// Finds the handler for this view through GetId, and returns false when no handler is
        /// registered.
        /// </summary>
        static bool OnHitTestSignal(IntPtr view, IntPtr evt)
        {
            return GetHandler(GetId(view))?.OnHitTestSignal(view, evt) ?? false;
        }
    }

    /// <summary>
    /// Wraps the hover signal of a view or layer. Both convenience constructors borrow the object's
    /// handle with ownsHandle false.
    /// </summary>
    internal class HoverEventSignal : Signal<HoverEventSignal.SignalDelegate>
    {
        public HoverEventSignal(View view) : this(view.Handle, false)
        {
        }

        public HoverEventSignal(Layer layer) : this(layer.Handle, false)
        {
        }


        public HoverEventSignal(nint handle, bool ownsHandle) : base(handle, ownsHandle)
        {

        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return (view, eventArgs) => WrapperCallback(view, eventArgs);
        }

        /// <summary>
        /// Left empty, so releasing this wrapper never deletes anything on the native side.
        /// </summary>
        protected override void ReleaseHandle(nint handle)
        {
        }

        protected override void Connect(nint handle, nint callback)
        {
            Interop.ActorSignal.HoveredConnect(handle, callback);
        }

        protected override void Disconnect(nint handle, nint callback)
        {
            Interop.ActorSignal.HoveredDisconnect(handle, callback);
        }

        private bool WrapperCallback(nint view, nint eventArgs)
        {
            // Returns false when no user callback is set.
            return UserCallback?.Invoke(view, eventArgs) ?? false;

        }

        public delegate bool SignalDelegate(nint view, nint eventArgs);
    }

    /// <summary>
    /// Follows the same shared static-pointer pattern as StaticHitTestResultSignal, applied to
    /// hover events.
    /// </summary>
    internal class StaticHoverEventSignal : StaticViewSignal
    {
        public delegate bool SignalDelegate(nint view, nint eventArgs);
        static SignalDelegate s_callback;
        static IntPtr s_callbackPtr;

        public static void Connect(nint handle)
        {
            Interop.ActorSignal.HoveredConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(nint handle)
        {
            Interop.ActorSignal.HoveredDisconnect(handle, GetNativeCallbackPtr());
        }

        private static nint GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnHoverEventSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        static bool OnHoverEventSignal(IntPtr view, IntPtr evt)
        {
            // Returns false when GetId(view) maps to no handler.
            return GetHandler(GetId(view))?.OnHoverEventSignal(view, evt) ?? false;
        }
    }

    /// <summary>
    /// Owns a native property map that describes an image visual. Most properties cache their
    /// value, write the map only when the value changes, and then raise UpdateRequired so
    /// subscribers can reapply the map. The Set methods further down keep no cache; they write the
    /// map and raise the event on every call.
    /// </summary>
    public class ImageVisualMap : IDisposable
    {
        private bool _disposed;
        /// <summary>
        /// These caches start at the defaults shown, but the constructor writes only the visual
        /// type. A default such as CropToMask = true therefore reaches the map only after the
        /// property is set to false and back again.
        /// </summary>
        private bool _isNinePatchImage = false;

        private string _resourceUrl;

        private string _alphaMaskUrl;

        private Thickness _border;

        private bool _borderOnly = false;

        private bool _synchronousLoading = false;

        private bool _orientationCorrection = false;

        private bool _cropToMask = true;

        private FittingMode _fittingMode = FittingMode.Fill;

        private Color _multipliedColor;

        private bool _ImageLoadWithViewSize = false;

        /// <summary>
        /// GetImageTypeIndex is virtual and is called here, so a subclass override runs before the
        /// subclass's own constructor body.
        /// </summary>
        public ImageVisualMap()
        {
            Handle = Interop.PropertyMap.NewPropertyMap();
            Handle.Set(DaliPropertyKey.Visual.Type, GetImageTypeIndex());
        }

        public event EventHandler UpdateRequired;
        public PropertyMapHandle Handle { get; private set; }

        public bool IsNinePatchImage
        {
            get => _isNinePatchImage;
            set
            {
                if (_isNinePatchImage != value)
                {
                    _isNinePatchImage = value;
                    // Switching back from NPatch uses GetImageTypeIndex again, so a subclass gets
                    // its own image type back, not the base Image type.
                    Handle.Set(DaliPropertyKey.Visual.Type, _isNinePatchImage ? (int)VisualType.NPatch : GetImageTypeIndex());
                    SendUpdateRequired();
                }
            }
        }

        public string ResourceUrl
        {
            get => _resourceUrl;
            set
            {
                if (_resourceUrl != value)
                {
                    _resourceUrl = value;
                    UpdateResourceUrl();
                    SendUpdateRequired();
                }
            }
        }

        public string AlphaMaskUrl
        {
            get => _alphaMaskUrl;
            set
            {
                if (_alphaMaskUrl != value)
                {
                    _alphaMaskUrl = value;

                    // Null removes the key. An empty string is still resolved and set, unlike
                    // ResourceUrl, which treats empty as removal.
                    if (_alphaMaskUrl == null)
                    {
                        Handle.Remove(DaliPropertyKey.ImageVisualProperty.AlphaMaskURL);
                    }
                    else
                    {
                        Handle.Set(DaliPropertyKey.ImageVisualProperty.AlphaMaskURL, ResourceManager.GetPath(value));
                    }
                    SendUpdateRequired();
                }
            }
        }

        public Thickness Border
        {
            get => _border;
            set
            {
                if (_border != value)
                {
                    _border = value;
                    Handle.Set(DaliPropertyKey.ImageVisualProperty.Border, value);
                    // A non-zero border turns on nine-patch mode. That setter may raise
                    // UpdateRequired itself, so going from Thickness.Zero to a border of 5 raises
                    // the event twice: once when the type switches to NPatch and once on the next
                    // line.
                    IsNinePatchImage = _border != Thickness.Zero;
                    SendUpdateRequired();
                }
            }
        }

        public bool BorderOnly
        {
            get => _borderOnly;
            set
            {
                if (_borderOnly != value)
                {
                    _borderOnly = value;
                    Handle.Set(DaliPropertyKey.ImageVisualProperty.BorderOnly, value);
                    SendUpdateRequired();
                }
            }
        }

        public bool SynchronousLoading
        {
            get => _synchronousLoading;
            set
            {
                if (_synchronousLoading != value)
                {
                    _synchronousLoading = value;
                    Handle.Set(DaliPropertyKey.ImageVisualProperty.SynchronousLoading, value);
                    SendUpdateRequired();
                }
            }
        }

        public bool OrientationCorrection
        {
            get => _orientationCorrection;
            set
            {
                if (_orientationCorrection != value)
                {
                    _orientationCorrection = value;
                    Handle.Set(DaliPropertyKey.ImageVisualProperty.OrientationCorrection, value);
                    SendUpdateRequired();
                }
            }
        }

        public bool CropToMask
        {
            get => _cropToMask;
            set
            {
                if (_cropToMask != value)
                {
                    _cropToMask = value;
                    Handle.Set(DaliPropertyKey.ImageVisualProperty.CropToMask, value);
                    SendUpdateRequired();
                }
            }
        }

        public FittingMode FittingMode
        {
            get => _fittingMode;
            set
            {
                if (_fittingMode != value)
                {
                    _fittingMode = value;
                    Handle.Set(DaliPropertyKey.Visual.VisualFittingMode, (int)value);
                    SendUpdateRequired();
                }
            }
        }

        public Color MultipliedColor
        {
            get => _multipliedColor;
            set
            {
                if (_multipliedColor != value)
                {
                    _multipliedColor = value;

                    // A default color removes both Opacity and MixColor. Any other color writes
                    // its alpha as Opacity and the full color as MixColor, so A = 0.5 gives
                    // Opacity 0.5.
                    if (_multipliedColor.IsDefault)
                    {
                        Handle.Remove(DaliPropertyKey.Visual.Opacity);
                        Handle.Remove(DaliPropertyKey.Visual.MixColor);
                    }
                    else
                    {
                        Handle.Set(DaliPropertyKey.Visual.Opacity, _multipliedColor.A);
                        Handle.Set(DaliPropertyKey.Visual.MixColor, _multipliedColor);
                    }
                    SendUpdateRequired();
                }
            }
        }

        public bool ImageLoadWithViewSize
        {
            get => _ImageLoadWithViewSize;
            set
            {
                // There is no equality check here, so setting the same value still rewrites the
                // map and raises UpdateRequired.
                _ImageLoadWithViewSize = value;
                Handle.Set(DaliPropertyKey.ImageVisualProperty.SynchronousSizing, value);
                SendUpdateRequired();
            }
        }

        protected virtual void UpdateResourceUrl()
        {
            // A null or empty URL removes the key. Any other value is resolved through
            // ResourceManager.GetPath before it is stored.
            if (string.IsNullOrEmpty(_resourceUrl))
            {
                Handle.Remove(DaliPropertyKey.ImageVisualProperty.URL);
                return;
            }

            Handle.Set(DaliPropertyKey.ImageVisualProperty.URL, ResourceManager.GetPath(_resourceUrl));
        }

        public void SetReleasePolicy(ImageReleasePolicy releasePolicy)
        {
            Handle.Set(DaliPropertyKey.ImageVisualProperty.ReleasePolicy, (int)releasePolicy);
            SendUpdateRequired();
        }

        public void SetWrapModeV(ImageWrapMode mode)
        {
            Handle.Set(DaliPropertyKey.ImageVisualProperty.WrapModeV, (int)mode);
            SendUpdateRequired();
        }

        public void SetWrapModeU(ImageWrapMode mode)
        {
            Handle.Set(DaliPropertyKey.ImageVisualProperty.WrapModeU, (int)mode);
            SendUpdateRequired();
        }

        public void SetPixelArea(Rect area)
        {
            Handle.Set(DaliPropertyKey.ImageVisualProperty.PixelArea, area);
            SendUpdateRequired();
        }

        public void SetFastTrackUploading(bool enable)
        {
            Handle.Set(DaliPropertyKey.ImageVisualProperty.FastTrackUploading, enable);
            SendUpdateRequired();
        }

        public void SetMaskingMode(ImageMaskingMode mode)
        {
            Handle.Set(DaliPropertyKey.ImageVisualProperty.MaskingMode, (int)mode);
            SendUpdateRequired();
        }

        public void SetDirty()
        {
            // Raises UpdateRequired without touching the map, so subscribers reapply the map
            // unchanged.
            SendUpdateRequired();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void SendUpdateRequired()
        {
            // Raised synchronously on the calling thread, with this object as the sender.
            UpdateRequired?.Invoke(this, EventArgs.Empty);
        }

        protected virtual int GetImageTypeIndex()
        {
            return (int)VisualType.Image;
        }

        /// <summary>
        /// Runs only once. The map is released and Handle set to null only on the disposing path; a
        /// call with disposing false just marks the object as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    Handle?.Dispose();
                    Handle = null;
                }
                _disposed = true;
            }
        }
    }

    /// <summary>
    /// Wraps an input-method status signal that reports a single bool, with delete, connect and
    /// disconnect all going through the StatusSignalType interop.
    /// </summary>
    internal class InputMethodStatusSignal : Signal<InputMethodStatusSignal.SignalDelegate>
    {
        public InputMethodStatusSignal(nint handle, bool ownsHandle) : base(handle, ownsHandle) { }

        protected override SignalDelegate GetWrapperCallback()
        {
            return (s) => WrapperCallback(s);
        }

        protected override void ReleaseHandle(nint handle)
        {
            Interop.StatusSignalType.DeleteStatusSignalType(handle);
        }

        protected override void Connect(nint handle, nint callback)
        {
            Interop.StatusSignalType.Connect(handle, callback);
        }

        protected override void Disconnect(nint handle, nint callback)
        {
            Interop.StatusSignalType.Disconnect(handle, callback);
        }

        private void WrapperCallback(bool statusChanged)
        {
            UserCallback?.Invoke(statusChanged);
        }

        public delegate void SignalDelegate(bool statusChanged);
    }

    /// <summary>
    /// Keeps TouchEventSignal's callback handling but connects to the intercept-touch signal
    /// instead of the normal touch signal. Both constructors borrow a handle without owning it; for
    /// a window, that is its default layer's handle.
    /// </summary>
    internal class InterceptTouchSignal : TouchEventSignal
    {
        public InterceptTouchSignal(View view) : base(view.Handle, false)
        {
        }

        public InterceptTouchSignal(Window window) : base(window.DefaultLayer.Handle, false)
        {
        }

        protected override void Connect(nint handle, nint callback)
        {
            Interop.ActorSignal.InterceptTouchConnect(handle, callback);
        }

        protected override void Disconnect(nint handle, nint callback)
        {
            Interop.ActorSignal.InterceptTouchDisconnect(handle, callback);
        }
    }
}

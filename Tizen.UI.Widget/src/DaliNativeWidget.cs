/*
 * Wraps a native widget application handle. The constructor creates it from the command-line
 * arguments, connects ten lifecycle and system signals, and records the instance in the static
 * Current. Each signal callback forwards to a settable Action property, and reads the language or
 * region back from the native app when the signal carries no value. Widget types are resolved
 * through a type-to-name map, which must be set with RegisterWidgetInfo before
 * RegisterWidgetCreatingFunction runs. Native code then calls the static OnWidgetCreateFunction,
 * which reaches this state only through Current.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using Tizen.UI;
using Tizen.UI.Internal;
using Tizen.UI.Interop;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI.Widget
{
    internal class DaliNativeWidget : NObject
    {
        /// <summary>
        /// Set by RegisterWidgetInfo and maps each widget type to the name native code asks for. It
        /// is null until then, so enumerating it earlier throws NullReferenceException.
        /// </summary>
        private Dictionary<Type, string> _widgetInfo;
        /// <summary>
        /// Holds every widget that OnWidgetCreateFunction creates, so the managed objects stay
        /// referenced while native code uses their handles.
        /// </summary>
        private List<Widget> _widgetList = new List<Widget>();
        private List<CreateWidgetFunctionDelegate> createWidgetFunctionDelegateList = new List<CreateWidgetFunctionDelegate>();
        /// <summary>
        /// Created once and reused for every widget name. It is kept in a field so the garbage
        /// collector does not collect the delegate while native code holds its function pointer.
        /// </summary>
        private CreateWidgetFunctionDelegate _widgetCreateDelegate;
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
        /// Set at the end of the constructor. The static creation callback reads widget state only
        /// through this property and returns IntPtr.Zero while it is null.
        /// </summary>
        public static DaliNativeWidget Current { get; private set; } = null;


        /// <summary>
        /// The native app receives the argument count and all arguments joined with single spaces,
        /// so ["app", "-d"] becomes 2 and "app -d".
        /// </summary>
        public DaliNativeWidget(string[] args) : base(Interop.WidgetApplication.New(args.Length, string.Join(" ", args), ""), true)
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

            Current = this;
        }

        public void Exit()
        {
            DaliApp.Quit(Handle);
        }


        public void RunLoop()
        {
            // In UIWidgetCoreBackend.Run this is the last step, after the widget map is registered
            // and all callbacks below are wired.
            NDalicPINVOKE.ApplicationMainLoop(Handle);
        }

        public IntPtr GetWindowHandle()
        {
            return DaliApp.GetWindow(Handle);
        }

        public Action CreatedHandler { get; set; }
        private void OnCreated(IntPtr data)
        {
            CreatedHandler?.Invoke();
        }
        public Action TerminatedHandler { get; set; }
        private void OnTerminated(IntPtr data)
        {
            TerminatedHandler?.Invoke();
        }
        public Action ResumedHandler { get; set; }
        private void OnResumed(IntPtr data)
        {
            ResumedHandler?.Invoke();
        }
        public Action PausedHandler { get; set; }
        private void OnPaused(IntPtr data)
        {
            PausedHandler?.Invoke();
        }
        public Action<IntPtr> AppControlHandler { get; set; }
        private void OnAppControl(IntPtr data, IntPtr appcontrol)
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
        /// The language signal passes only its data pointer, so the current language is read back
        /// from the native app before it is forwarded.
        /// </summary>
        private void OnLanguageChanged(IntPtr data)
        {
            string language = DaliApp.GetLanguage(Handle);
            LanguageChangedHandler?.Invoke(language);
        }
        public Action<string> RegionChangedHandler { get; set; }
        /// <summary>
        /// Uses the same read-back as OnLanguageChanged, with the region getter.
        /// </summary>
        private void OnRegionChanged(IntPtr data)
        {
            string language = DaliApp.GetRegion(Handle);
            RegionChangedHandler?.Invoke(language);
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

        protected override void Dispose(bool disposing)
        {
            // Returns early once IsDisposed is set, so repeated calls do nothing here.
            if (IsDisposed)
                return;
            // The create, terminate, resume, pause and app-control signal wrappers are disposed
            // only on the disposing path, before the base class releases the native handle.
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

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.WidgetApplication.DeleteWidgetApplication(handle);
        }

        public void RegisterWidgetCreatingFunction()
        {
            // Registers the same callback once per map entry, so a map with two entries makes two
            // native registration calls.
            foreach (var item in _widgetInfo)
            {
                var widgetName = item.Value;
                RegisterWidgetCreatingFunction(widgetName);
            }
        }

        internal void RegisterWidgetCreatingFunction(string widgetName)
        {
            if (_widgetCreateDelegate == null)
            {
                _widgetCreateDelegate = new CreateWidgetFunctionDelegate(OnWidgetCreateFunction);
            }
            IntPtr callback = Marshal.GetFunctionPointerForDelegate(_widgetCreateDelegate);
            Interop.WidgetApplication.RegisterWidgetCreatingFunction(Handle, ref widgetName, callback);
            CheckException();
        }

        /// <summary>
        /// Set the map that takes a Widget Instance Type and StudioWidgetName as key and value, respectively.
        /// </summary>
        /// <param name="widgetInfo">The map between widget types and studio widget names</param>
        public void RegisterWidgetInfo(Dictionary<Type, string> widgetInfo)
        {
            _widgetInfo = widgetInfo;
        }
        private delegate IntPtr CreateWidgetFunctionDelegate(ref IntPtr widgetPtr);
        /// <summary>
        /// Native code passes a pointer to an ANSI name, and the name is compared with each map
        /// value. For the first key enumerated whose value matches and whose instance is a Widget,
        /// that widget is created, stored in _widgetList and returned as its Handle. With one entry
        /// whose value is "clock", a request for "clock" creates that type. Any other name, or a
        /// matching type that is not a Widget, ends with IntPtr.Zero. Activator.CreateInstance
        /// needs a public parameterless constructor on the key type and throws otherwise.
        /// </summary>
        private static IntPtr OnWidgetCreateFunction(ref IntPtr widgetPtr)
        {
            string widgetName = Marshal.PtrToStringAnsi(widgetPtr);
            if (Current == null)
                return IntPtr.Zero;
            Dictionary<Type, string> widgetInfo = Current._widgetInfo;
            foreach (var key in widgetInfo.Keys)
            {
                if (widgetInfo[key] == widgetName)
                {
                    if (Activator.CreateInstance(key) is Widget widget)
                    {
                        Current._widgetList.Add(widget);
                        return widget.Handle;
                    }
                }
            }
            return IntPtr.Zero;
        }
    }
}

/*
 * Binds native window operations. These cover creation from a surface with a name and translucency
 * flag, showing, hiding and stacking, and maximise, minimise, modal and always-on-top state. They
 * also cover layers, geometry, orientation, auxiliary hints, key grabs, feeding synthetic input,
 * reading the last input events, and getting the key, focus and resize signals. Apart from New,
 * Get and SetKeyboardRepeatInfo, each entry point takes the window as its first raw nint argument.
 * Geometry uses wrapper handles: UInt16PairHandle for size, Int32PairHandle for position, and
 * RectangleHandle for combined position and size or an input region.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Window
    {
        /// <summary>
        /// The returned nint is the window pointer the other calls take, and DeleteWindow is its
        /// release counterpart.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_New")]
        internal static extern nint New(nint surface, string name, bool isTranslucent);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_DeleteWindow")]
        internal static extern void DeleteWindow(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Show")]
        internal static extern void Show(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Hide")]
        internal static extern void Hide(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Raise")]
        internal static extern void Raise(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Lower")]
        internal static extern void Lower(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Activate")]
        internal static extern void Activate(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_RequestMoveToServer")]
        internal static extern void RequestMoveToServer(nint window);

        /// <summary>
        /// The Is* queries return bool without MarshalAs, so each one crosses as a 4-byte integer
        /// under the default marshaller.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_IsVisible")]
        internal static extern bool IsVisible(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_IsMaximized")]
        internal static extern bool IsMaximized(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_IsMinimized")]
        internal static extern bool IsMinimized(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_IsModal")]
        internal static extern bool IsModal(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_IsAlwaysOnTop")]
        internal static extern bool IsAlwaysOnTop(nint window);

        /// <summary>
        /// Maximize and Minimize take a bool, so one entry point covers both setting and clearing
        /// the state.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Maximize")]
        internal static extern void Maximize(nint window, bool maximize);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Minimize")]
        internal static extern void Minimize(nint window, bool minimize);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetModal")]
        internal static extern void SetModal(nint window, bool modal);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetAlwaysOnTop")]
        internal static extern void SetAlwaysOnTop(nint window, bool alwaysOnTop);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetTransparency")]
        internal static extern void SetTransparency(nint window, bool transparent);

        /// <summary>
        /// Layers are passed as raw pointers, and GetRootLayer returns the root layer pointer the
        /// same way.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Add")]
        internal static extern void Add(nint window, nint layer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Remove")]
        internal static extern void Remove(nint window, nint layer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GetRootLayer")]
        internal static extern nint GetRootLayer(nint window);

        /// <summary>
        /// Takes an actor pointer rather than a window, and returns its result wrapped in
        /// NativeBaseHandle instead of as a raw nint.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_Get")]
        internal static extern NativeBaseHandle Get(nint actor);

        /// <summary>
        /// Size is read and written as a UInt16PairHandle, which Uint16Pair.NewUint16Pair can build
        /// and Uint16Pair.GetWidth and GetHeight can read.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GetSize")]
        internal static extern UInt16PairHandle GetSize(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetSize")]
        internal static extern void SetSize(nint window, UInt16PairHandle size);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetMaximumSize")]
        internal static extern void SetMaximumSize(nint window, UInt16PairHandle size);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetMimimumSize")]
        internal static extern void SetMimimumSize(nint window, UInt16PairHandle size);

        /// <summary>
        /// Position uses Int32PairHandle, a signed pair type distinct from the unsigned size pair.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GetPosition")]
        internal static extern Int32PairHandle GetPosition(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetPosition")]
        internal static extern void SetPosition(nint window, Int32PairHandle position);

        /// <summary>
        /// Sets position and size together in one call through a RectangleHandle, the same type
        /// that SetInputRegion takes.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetPositionSize")]
        internal static extern void SetPositionSize(nint window, RectangleHandle positionSize);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetInputRegion")]
        internal static extern void SetInputRegion(nint window, RectangleHandle inputRegion);

        /// <summary>
        /// The colour is a Vector4Handle, which can be created with Vector4.NewVector4 and filled
        /// through its setters before this call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetBackgroundColor")]
        internal static extern void SetBackgroundColor(nint window, Vector4Handle color);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetClass")]
        internal static extern void SetClass(nint window, string name, string className);

        /// <summary>
        /// Orientations cross as plain ints, so any managed enum must map onto the native values,
        /// and GetCurrentOrientation returns the same int form.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_AddAvailableOrientation")]
        internal static extern void AddAvailableOrientation(nint window, int orientation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_RemoveAvailableOrientation")]
        internal static extern void RemoveAvailableOrientation(nint window, int orientation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetPreferredOrientation")]
        internal static extern void SetPreferredOrientation(nint window, int orientation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GetCurrentOrientation")]
        internal static extern int GetCurrentOrientation(nint window);

        /// <summary>
        /// The direction is a plain int with no managed type check here.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_RequestResizeToServer")]
        internal static extern void RequestResizeToServer(nint window, int direction);

        /// <summary>
        /// Returns a uint id. GetAuxiliaryHintValue, SetAuxiliaryHintValue and RemoveAuxiliaryHint
        /// address the hint by that id, and GetAuxiliaryHintId looks the id up again from the hint
        /// name.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_AddAuxiliaryHint")]
        internal static extern uint AddAuxiliaryHint(nint window, string hint, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GetAuxiliaryHintId")]
        internal static extern uint GetAuxiliaryHintId(nint window, string hint);

        /// <summary>
        /// With a string return type and no MarshalAs, the default marshaller copies the native
        /// string into a managed one and then frees the native buffer. The native side must
        /// therefore return memory that can be freed that way.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GetAuxiliaryHintValue")]
        internal static extern string GetAuxiliaryHintValue(nint window, uint id);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetAuxiliaryHintValue")]
        internal static extern void SetAuxiliaryHintValue(nint window, uint id, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_RemoveAuxiliaryHint")]
        internal static extern void RemoveAuxiliaryHint(nint window, uint id);

        /// <summary>
        /// GrabKey and UngrabKey report their outcome as bool, while key and grabMode are plain
        /// ints.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GrabKey")]
        internal static extern bool GrabKey(nint window, int key, int grabMode);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_UngrabKey")]
        internal static extern bool UngrabKey(nint window, int key);

        /// <summary>
        /// The touch point pointer can come from TouchPoint.NewTouchPoint. The timestamp here is a
        /// signed int, while Touch.GetTime returns uint.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_FeedTouchPoint")]
        internal static extern void FeedTouchPoint(nint window, nint touchPoint, int timeStamp);

        /// <summary>
        /// Hover input is fed as a touch point pointer, the same kind that FeedTouchPoint takes.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_FeedHoverEvent")]
        internal static extern void FeedHoverEvent(nint window, nint touchPoint);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_FeedKeyEvent")]
        internal static extern void FeedKeyEvent(nint window, nint keyEvent);

        /// <summary>
        /// These calls return nothing, so the last event reaches the caller only through the object
        /// pointer it passes in, for example one from Touch.NewTouch in the touch case.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_InternalRetrievingLastTouchEvent")]
        internal static extern void InternalRetrievingLastTouchEvent(nint window, nint touchEvent);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_InternalRetrievingLastHoverEvent")]
        internal static extern void InternalRetrievingLastHoverEvent(nint window, nint hoverEvent);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_InternalRetrievingLastKeyEvent")]
        internal static extern void InternalRetrievingLastKeyEvent(nint window, nint keyEvent);

        /// <summary>
        /// Returns the underlying platform window handle as an unwrapped nint.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_GetNativeWindowHandler")]
        internal static extern nint GetNativeWindowHandler(nint window);

        /// <summary>
        /// The duration is a float number of seconds.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_KeepRendering")]
        internal static extern void KeepRendering(nint window, float durationSeconds);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetBlur")]
        internal static extern void SetBlur(nint window, WindowBlurHandle blurInfo);

        /// <summary>
        /// Takes no window pointer, unlike the other calls on an existing window. Rate and delay
        /// are passed as floats.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_SetKeyboardRepeatInfo")]
        internal static extern void SetKeyboardRepeatInfo(float rate, float delay);

        /// <summary>
        /// Each signal getter returns the window's signal as a raw nint and takes no callback
        /// itself.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_KeyEventSignal")]
        internal static extern nint KeyEventSignal(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_FocusChangedSignal")]
        internal static extern nint FocusChangedSignal(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Window_ResizeSignal")]
        internal static extern nint ResizeSignal(nint window);
    }
}

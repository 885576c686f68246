/*
 * Declares the callbacks that each native view signal is routed to. Each callback takes the raw
 * native view pointer, and input events also pass a raw event pointer. The input callbacks return
 * a bool, while the scene, focus and relayout callbacks return nothing.
 */
using System;

namespace Tizen.UI
{
    /// <summary>
    /// Receives the native view signals that the static signal classes route by actor id.
    /// </summary>
    internal interface IViewSignalHandler
    {
        bool OnTouchEventSignal(IntPtr view, IntPtr evt);
        bool OnHitTestSignal(IntPtr view, IntPtr evt);
        bool OnInterceptTouchEventSignal(IntPtr view, IntPtr evt);
        bool OnKeyEventSignal(IntPtr view, IntPtr evt);
        bool OnWheelEventSignal(IntPtr view, IntPtr evt);
        bool OnInterceptWheelEventSignal(IntPtr view, IntPtr evt);
        bool OnHoverEventSignal(IntPtr view, IntPtr evt);
        void OnSceneSignal(IntPtr view);
        void OnOffSceneSignal(IntPtr view);
        void OnFocusedSignal(IntPtr view);
        void OnUnfocusedSignal(IntPtr view);
        void OnRelayoutSignal(IntPtr view);
        /// <summary>
        /// The layout direction and visibility callbacks get a data pointer plus the new value as a
        /// plain int or bool, not an event pointer.
        /// </summary>
        void OnLayoutDirectionChangedSignal(IntPtr data, int direction);
        void OnVisibilityChangedSignal(IntPtr data, bool visibility, int type);
        void OnAggregatedVisibilityChangedSignal(IntPtr data, bool visibility);
    }
}

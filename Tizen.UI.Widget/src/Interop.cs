/*
 * Declares the P/Invoke entry points in libdali2-csharp-binder.so that back the widget classes.
 * They are grouped by native type: the widget application, the widget handle, and the widget
 * implementation whose callbacks are routed to managed code.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Widget
{
    internal static class Interop
    {
        static internal class WidgetApplication
        {
            /// <summary>
            /// Receives the argument count and the arguments as one string, in the form
            /// DaliNativeWidget builds them.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetApplication_New")]
            public static extern global::System.IntPtr New(int jarg1, string jarg2, string jarg3);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_new_WidgetApplication__SWIG_1")]
            public static extern global::System.IntPtr NewWidgetApplication(global::System.IntPtr jarg1);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetApplication_Assign")]
            public static extern global::System.IntPtr Assign(global::System.IntPtr jarg1, global::System.IntPtr jarg2);

            /// <summary>
            /// Used by DaliNativeWidget.ReleaseHandle to free the application handle.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_delete_WidgetApplication")]
            public static extern void DeleteWidgetApplication(global::System.IntPtr jarg1);

            /// <summary>
            /// The widget name is passed by reference as a string and the callback as a raw
            /// function pointer. The caller must keep the delegate behind that pointer referenced.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetApplication_RegisterWidgetCreatingFunction")]
            public static extern void RegisterWidgetCreatingFunction(global::System.IntPtr jarg1, ref string jarg2, global::System.IntPtr jarg3);
        }

        static internal class Widget
        {
            /// <summary>
            /// Widget's private constructor passes the pointer from WidgetImpl.New here and keeps
            /// the result as its own handle.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Widget_New__SWIG_1")]
            public static extern global::System.IntPtr New(global::System.IntPtr jarg1);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Widget_Assign")]
            public static extern global::System.IntPtr Assign(global::System.IntPtr jarg1, global::System.IntPtr jarg2);

            /// <summary>
            /// Used by Widget.ReleaseHandle.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_delete_Widget")]
            public static extern void DeleteWidget(global::System.IntPtr jarg1);
        }


        static internal class WidgetImpl
        {
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetImpl_New")]
            public static extern global::System.IntPtr New();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetImpl_SetContentInfo")]
            public static extern void SetContentInfo(global::System.IntPtr jarg1, string jarg2);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetImpl_SetUsingKeyEvent")]
            public static extern void SetUsingKeyEvent(global::System.IntPtr jarg1, bool jarg2);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetImpl_SetImpl")]
            public static extern void SetImpl(global::System.IntPtr jarg1, global::System.IntPtr jarg2);

            /// <summary>
            /// Takes eight callbacks in the order Widget.ConnectDirector supplies them: create,
            /// terminate, pause, resume, resize, update, signal connected and signal disconnected.
            /// Widget.DisconnectDirector passes eight nulls to detach them. The delegates are
            /// marshalled as function pointers, so the caller keeps them in fields while they are
            /// connected.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WidgetImpl_director_connect")]
            public static extern void DirectorConnect(global::System.IntPtr jarg1, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl0 delegate0, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl1 delegate1, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl2 delegate2, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl3 delegate3, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl4 delegate4, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl5 delegate5, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl6 delegate6, global::Tizen.UI.Widget.Widget.DelegateWidgetImpl7 delegate7);
        }
    }
}

/*
 * Binds native web view creation, content loading (by URL, by HTML string, or raw contents with
 * MIME type, encoding and base URL), back and forward navigation, script evaluation and page-load
 * callbacks. New returns the raw view pointer that every other call here takes.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class WebView
    {
        /// <summary>
        /// Native code receives a function pointer made from this delegate. The runtime keeps the
        /// delegate alive only for the duration of the registering call, so the caller must hold
        /// its own reference for as long as the web view may call back.
        /// </summary>
        internal delegate void WebViewPageLoadCallback(string url);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_New")]
        internal static extern nint New();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_LoadUrl")]
        internal static extern void LoadUrl(nint webView, string url);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_LoadHtmlString")]
        internal static extern void LoadHtmlString(nint webView, string html);

        /// <summary>
        /// The content size is passed separately from the string and is not derived from it here.
        /// The bool result reports the native call's outcome.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_LoadContents")]
        internal static extern bool LoadContents(nint webView, string contents, uint contentSize, string mimeType, string encoding, string baseUrl);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_Reload")]
        internal static extern void Reload(nint webView);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_GoBack")]
        internal static extern void GoBack(nint webView);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_GoForward")]
        internal static extern void GoForward(nint webView);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_CanGoBack")]
        internal static extern bool CanGoBack(nint webView);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_CanGoForward")]
        internal static extern bool CanGoForward(nint webView);

        /// <summary>
        /// Unlike the page-load registrations, this callback is a raw nint function pointer rather
        /// than a typed delegate.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_EvaluateJavaScript")]
        internal static extern void EvaluateJavaScript(nint webView, string script, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_RegisterPageLoadStartedCallback")]
        internal static extern void RegisterPageLoadStartedCallback(nint webView, WebViewPageLoadCallback callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WebView_RegisterPageLoadFinishedCallback")]
        internal static extern void RegisterPageLoadFinishedCallback(nint webView, WebViewPageLoadCallback callback);
    }
}

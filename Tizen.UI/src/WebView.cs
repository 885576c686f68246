/*
 * Wraps a native web view: loads pages from a WebViewSource, drives history navigation and reload,
 * runs JavaScript, and raises managed events when a page starts and finishes loading. The
 * navigation events hook the native load callbacks only while at least one handler is attached,
 * and the delegate stays in a field while it is registered. EvaluateJavaScriptAsync bridges the
 * native result callback to a Task through a TaskCompletionSource and holds the callback delegate
 * in a static dictionary until the result arrives. Strings and Uris convert implicitly to a URL
 * source, and the Source setter picks the native load call by source type.
 */
namespace Tizen.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;


public class WebNavigationEventArgs: EventArgs
{
    public WebNavigationEventArgs(string url)
    {
        Url = url;
    }

    /// <summary>
    /// Settable only inside the library; handlers outside see it as read-only.
    /// </summary>
    public string Url { get; internal set; }
}

public class UrlWebViewSource : WebViewSource
{
    public string Url { get; init; }
}

public class HtmlWebViewSource : WebViewSource
{
    /// <summary>
    /// When set, the HTML is loaded with this base URL through LoadContents; when null, it is
    /// loaded as a plain HTML string.
    /// </summary>
    public string BaseUrl { get; init; }
    public string Html { get; init; }
}

public class WebView : View
{
    private Interop.WebView.WebViewPageLoadCallback _pageLoadStartedCallback;
    private Interop.WebView.WebViewPageLoadCallback _pageLoadFinishedCallback;
    private WebViewSource _source;

    public WebView() : this(Interop.WebView.New().CheckException(), true)
    {
    }

    protected WebView(nint handle, bool ownshandle) : base(handle, ownshandle)
    {
    }

    public event EventHandler<WebNavigationEventArgs> NavigationStarted
    {
        add
        {
            // The native callback is registered only for the first handler; later handlers just
            // join the managed event.
            if(_navigationStarted == null)
            {
                // Native code keeps only a function pointer, so the delegate is held in a field;
                // without that reference the garbage collector could collect it while it is still
                // registered.
                _pageLoadStartedCallback = OnPageLoadStarted;
                Interop.WebView.RegisterPageLoadStartedCallback(Handle, _pageLoadStartedCallback);
                CheckException();
            }
            _navigationStarted += value;
        }
        remove
        {
            _navigationStarted -= value;
            // After the last handler is removed, passing null unregisters the native callback so
            // page loads stop calling back.
            if(_navigationStarted == null)
            {
                Interop.WebView.RegisterPageLoadStartedCallback(Handle, null);
                CheckException();
            }
        }
    }
    private event EventHandler<WebNavigationEventArgs> _navigationStarted;

    public event EventHandler<WebNavigationEventArgs> NavigationCompleted
    {
        add
        {
            if(_navigationCompleted == null)
            {
                // Same first-handler registration as NavigationStarted, for the page-finished
                // callback.
                _pageLoadFinishedCallback = OnPageLoadFinished;
                Interop.WebView.RegisterPageLoadFinishedCallback(Handle, _pageLoadFinishedCallback);
                CheckException();
            }
            _navigationCompleted += value;
        }
        remove
        {
            _navigationCompleted -= value;
            if(_navigationCompleted == null)
            {
                Interop.WebView.RegisterPageLoadFinishedCallback(Handle, null);
                CheckException();
            }
        }
    }
    private event EventHandler<WebNavigationEventArgs> _navigationCompleted;

    public WebViewSource Source
    {
        get => _source;
        set
        {
            // Null is rejected before any load, so Source does not return to null once it has been
            // set.
            if (value == null)
                throw new ArgumentNullException(nameof(Source));

            if (value is UrlWebViewSource urlSource)
            {
                LoadUrl(urlSource.Url);
            }
            else if (value is HtmlWebViewSource htmlSource)
            {
                if (htmlSource.BaseUrl != null)
                    LoadContents(htmlSource.Html, "text/html", "UTF-8", htmlSource.BaseUrl);
                else
                    LoadHtmlString(htmlSource.Html);
            }

            // The value is stored after the load call, so if the load throws, the previous source
            // stays in place; a subtype that is neither URL nor HTML is stored without loading
            // anything.
            _source = value;
        }
    }

    /// <summary>
    /// Each read asks the native view; the value is not cached.
    /// </summary>
    public bool CanGoBack => Interop.WebView.CanGoBack(Handle).CheckException();

    public bool CanGoForward => Interop.WebView.CanGoForward(Handle).CheckException();

    public void GoBack()
    {
        Interop.WebView.GoBack(Handle);
        CheckException();
    }

    public void GoForward()
    {
        Interop.WebView.GoForward(Handle);
        CheckException();
    }

    public void Reload()
    {
        Interop.WebView.Reload(Handle);
        CheckException();
    }

    public void EvaluateJavaScript(string script)
    {
        // A zero callback pointer means no result is delivered back.
        Interop.WebView.EvaluateJavaScript(Handle, script, IntPtr.Zero);
        CheckException();
    }

    public async Task<string> EvaluateJavaScriptAsync(string script)
    {
        // A null script returns null without calling native code.
        if (script == null)
        {
            return null;
        }

        var tcs = new TaskCompletionSource<string>();
        // The handler completes the task and then drops its own dictionary entry, which was the
        // managed reference keeping it alive.
        JavaScriptMessageHandler handler = (message) =>
        {
            tcs.SetResult(message);
            s_nativeDelegateDictionary.Remove(tcs);
        };
        // The static dictionary, shared by all WebView instances, keeps the handler alive while
        // native code holds only its function pointer.
        s_nativeDelegateDictionary.Add(tcs, handler);
        EvaluateJavaScript(script, handler);

        // ConfigureAwait(false) lets the rest of the method run without returning to the caller's
        // synchronization context.
        var result = await tcs.Task.ConfigureAwait(false);
        // The result arrives as text: the string null becomes a C# null, and surrounding double
        // quotes are stripped, so a quoted abc becomes abc. Trim removes every leading and
        // trailing quote character, not just one pair.
        if (result == "null")
        {
            result = null;
        }
        else if (result != null)
        {
            result = result.Trim('"');
        }

        return result;
    }

    private void EvaluateJavaScript(string script, JavaScriptMessageHandler handler)
    {
        // GetFunctionPointerForDelegate does not keep the delegate alive; the caller must hold it,
        // which EvaluateJavaScriptAsync does through the dictionary.
        Interop.WebView.EvaluateJavaScript(Handle, script, Marshal.GetFunctionPointerForDelegate(handler));
        CheckException();
    }

    private void LoadUrl(string url)
    {
        Interop.WebView.LoadUrl(Handle, url);
        CheckException();
    }

    private void LoadHtmlString(string html)
    {
        Interop.WebView.LoadHtmlString(Handle, html);
        CheckException();
    }

    private void LoadContents(string contents, string mimeType, string encoding, string baseUrl)
    {
        // The size passed is the UTF-8 byte count of the string; a null string gives 0.
        int contentSize = contents == null ? 0 : System.Text.Encoding.UTF8.GetByteCount(contents);
        // Here CheckException is applied to the call's return value instead of as a separate call.
        Interop.WebView.LoadContents(Handle, contents, (uint)contentSize, mimeType, encoding, baseUrl).CheckException();
    }

    private void OnPageLoadStarted(string url)
    {
        var args = new WebNavigationEventArgs(url);
        // Runs from the native page-load-started callback with the page URL; the null-conditional
        // invoke skips raising when no handler is attached.
        _navigationStarted?.Invoke(this, args);
    }

    private void OnPageLoadFinished(string url)
    {
        var args = new WebNavigationEventArgs(url);
        _navigationCompleted?.Invoke(this, args);
    }

    private delegate void JavaScriptMessageHandler(string message);
    private static Dictionary<TaskCompletionSource<string>, JavaScriptMessageHandler> s_nativeDelegateDictionary = new();
}

public abstract class WebViewSource
{
    /// <summary>
    /// A null Uri gives a source whose Url is null; otherwise the absolute URI text is used.
    /// </summary>
    public static implicit operator WebViewSource(Uri url)
    {
        return new UrlWebViewSource { Url = url?.AbsoluteUri };
    }

    public static implicit operator WebViewSource(string url)
    {
        // The string is used as given, with no validation.
        return new UrlWebViewSource { Url = url };
    }
}

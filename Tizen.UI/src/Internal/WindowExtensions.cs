    /*
     * Window extensions that read and write the rendering behavior through the window's stage
     * handle as an int, and that register one-shot frame-rendered callbacks. Callbacks are kept in
     * a static map by id. One shared native delegate is created on first use and held statically.
     */
    using System;
using System.Collections.Generic;

namespace Tizen.UI.Internal;

public static class WindowExtensions
{
    public static RenderingBehavior GetRenderingBehavior(this Window window)
    {
        return (RenderingBehavior)Interop.Stage.GetRenderingBehavior(window._stageHandle);
    }

    public static void SetRenderingBehavior(this Window window, RenderingBehavior behavior)
    {
        Interop.Stage.SetRenderingBehavior(window._stageHandle, (int)behavior);
    }

    public static void AddFrameRenderedCallback(this Window window, Action<int> callback, int id)
    {
        // Registering an id that is already present replaces the earlier callback.
        s_callbackMap[id] = callback;
        if (s_frameRenderedCallback == null)
        {
            s_frameRenderedCallback = new Interop.WindowInternal.FrameRenderedCallback(OnFrameRendered);
        }
        Interop.WindowInternal.AddFrameRenderedCallback(window.Handle, s_frameRenderedCallback, id);
    }

    private static void OnFrameRendered(int frameId)
    {
        if (s_callbackMap.TryGetValue(frameId, out Action<int>? callback))
        {
            // The entry is removed before the callback is invoked, so each registration runs at
            // most once. Unknown frame ids are ignored.
            s_callbackMap.Remove(frameId);
            callback?.Invoke(frameId);
        }

    }

    private static Dictionary<int, Action<int>> s_callbackMap = new Dictionary<int, Action<int>>();

    private static Interop.WindowInternal.FrameRenderedCallback? s_frameRenderedCallback = null;
}

/*
 * Lookup helpers for the static signals: a native actor handle is turned into its id, and that id
 * into the matching View, or null.
 */
using System;

namespace Tizen.UI.Internal
{
    internal abstract class StaticViewSignal
    {
        protected static IViewSignalHandler? GetHandler(uint id)
        {
            return View.FindViewById(id);
        }

        protected static uint GetId(IntPtr handle)
        {
            return Interop.Actor.GetId(handle);
        }
    }
}

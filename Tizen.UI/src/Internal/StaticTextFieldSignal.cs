/*
 * Maps a native view pointer to its actor id, then to the managed view if it implements
 * ITextFieldSignalHandler, otherwise null.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class StaticTextFieldSignal
    {
        protected static uint GetId(IntPtr view)
        {
            return Interop.Actor.GetId(view);
        }

        protected static ITextFieldSignalHandler GetHandler(uint id)
        {
            return View.FindViewById(id) as ITextFieldSignalHandler;
        }
    }
}

/*
 * Maps a native view pointer to its actor id, then to the managed view if it implements
 * ITextEditorSignalHandler, otherwise null.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class StaticTextEditorSignal
    {
        protected static uint GetId(IntPtr view)
        {
            return Interop.Actor.GetId(view);
        }

        protected static ITextEditorSignalHandler GetHandler(uint id)
        {
            return View.FindViewById(id) as ITextEditorSignalHandler;
        }
    }
}

using System;

namespace Tizen.UI
{
    internal interface ITextEditorSignalHandler
    {
        void OnTextChangedSignal(IntPtr view);
        void OnMaxLengthReachedSignal(IntPtr view);
        void OnAnchorClickedSignal(IntPtr view, IntPtr href, uint hrefLength);
    }
}

using System;

namespace Tizen.UI
{
    internal interface ILabelSignalHandler
    {
        void OnTextFitChangedSignal(IntPtr view);
        void OnAnchorClickedSignal(IntPtr view, IntPtr href, uint hrefLength);
    }
}

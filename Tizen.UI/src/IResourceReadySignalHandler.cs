using System;

namespace Tizen.UI
{
    internal interface IResourceReadySignalHandler
    {
        void OnResourceReadySignal(IntPtr view);
    }
}

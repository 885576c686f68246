using System;

namespace Tizen.UI
{
    public class AnchorClickedEventArgs : EventArgs
    {
        /// <summary>
        /// The link target of the clicked anchor.
        /// </summary>
        public string Href { get; set; }
    }
}

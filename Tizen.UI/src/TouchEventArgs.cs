/*
 * Handled starts false; handlers set it to mark the touch consumed.
 */
namespace Tizen.UI
{
    public class TouchEventArgs
    {
        public TouchEvent Touch { get; set; }
        public bool Handled { get; set; } = false;
    }
}

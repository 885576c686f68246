using System.Threading.Tasks;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// A view whose content can be scrolled.
    /// </summary>
    public interface IScrollable
    {
        bool IsScrolledToStart { get; }

        bool IsScrolledToEnd { get; }

        bool CanScrollHorizontally { get; }

        bool CanScrollVertically { get; }

        /// <summary>
        /// Scrolls to the given scroll position.
        /// </summary>
        Task ScrollTo(float x, float y, bool animation);

        /// <summary>
        /// Scrolls by the given distance from the current scroll position.
        /// </summary>
        Task ScrollBy(float x, float y, bool animation);
    }
}

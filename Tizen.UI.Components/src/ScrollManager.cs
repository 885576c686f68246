/*
 * Holds a single static flag that any caller can read or set.
 */
namespace Tizen.UI.Components;

internal static class ScrollManager
{
    public static bool IsAboutToScroll { get; set; }
}

/*
 * Classifies touch states: Down starts a touch, while Up, Interrupted and Leave all count as its
 * end.
 */
using System.Runtime.CompilerServices;

namespace Tizen.UI.Components;

internal static class TouchHelper
{
    public static bool IsTouchStart(this Touch touch) => touch.State == TouchState.Down;
    public static bool HasTouchEnded(this Touch touch) => touch.State == TouchState.Up || touch.State == TouchState.Interrupted || touch.State == TouchState.Leave;
}

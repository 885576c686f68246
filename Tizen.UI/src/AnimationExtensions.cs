/*
 * Awaitable shorthands that build a one-shot Animation with no delay and a default of 250 ms, play
 * it and dispose it once Finished fires.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public static class AnimationExtensions
{
    public static async Task AnimateTo(this View view, AnimatablePropertyValue value, int duration = 250)
    {
        using (Animation animation = new Animation())
        {
            animation.AnimateTo(view, value, 0, duration);
            await animation.PlayAsync();
        }
    }

    public static Task MoveTo(this View view, float x, float y, int duration = 250)
    {
        return view.AnimateTo(AnimatablePropertyValue.CreatePositionValue(x, y), duration);
    }

    public static Task RotateTo(this View view, float rotate, int duration = 250)
    {
        // Rotates only about Z; the X and Y components are zero.
        return view.AnimateTo(AnimatablePropertyValue.CreateRotationValue(0, 0, rotate), duration);
    }
}

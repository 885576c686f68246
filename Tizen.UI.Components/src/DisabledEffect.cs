/*
 * Dims a view while it is disabled by multiplying its opacity by a fixed factor. It undoes this by
 * dividing when the view is enabled again or the effect is detached.
 */
using System;

namespace Tizen.UI.Components;

internal class DisabledEffect : UIAttachable
{
    private readonly float _disabledOpacity;

    public DisabledEffect(float disabledOpacity)
    {
        _disabledOpacity = disabledOpacity;
    }

    public override void OnAttached(View view)
    {
        view.When(UIState.Disabled.Changed, OnDisabledChanged);
    }

    public override void OnDetached(View view)
    {
        view.UnsetWhen(OnDisabledChanged);
        // Only a view that is still disabled is dimmed, so only then is its opacity restored.
        if (!view.IsEnabled)
        {
            RestoreNormalState(view);
        }
    }

    private void OnDisabledChanged(View sender, UIStateChangedEventArgs e)
    {
        if (sender is View V)
        {
            if (e.Test(UIState.Disabled.Included))
            {
                ApplyDisabledEffect(V);
            }
            else
            {
                RestoreNormalState(V);
            }
        }
    }

    private void ApplyDisabledEffect(View view)
    {
        view.Opacity = Math.Clamp(view.Opacity * _disabledOpacity, 0f, 1.0f);
    }

    private void RestoreNormalState(View view)
    {
        // Division reverses the dimming, for example 0.8 with factor 0.5 becomes 0.4, then 0.4 × 2
        // = 0.8. Rounding to three decimals absorbs float error, and the result is capped at 1.
        view.Opacity = MathF.Min(MathF.Round(view.Opacity * (1.0f / _disabledOpacity), 3), 1.0f);
    }
}

namespace Tizen.UI.Components;

/// <summary>
/// A <see cref="Progress"/> whose value the user sets: a touch or drag along the visual range
/// moves it to the touched point, the Left/Right keys step it by <see cref="GetKeyStep"/>, and the
/// accessibility increment/decrement actions step it the same way.
/// </summary>
/// <remarks>
/// <see cref="PointRatio"/> is where the pointer is on the range. While dragging it follows the
/// finger, while the value snaps to its steps; when the drag ends it returns to the value's ratio.
/// </remarks>
public class InteractiveProgress : Progress
{
    /// <summary>
    /// True while a touch sets the value, so the ratio change it causes does not move the point
    /// back to the snapped value.
    /// </summary>
    private bool _isPointing;
    /// <summary>
    /// The device of the input being handled; Progress reports a value set as Unknown.
    /// </summary>
    private KeyDeviceClass _inputDevice = KeyDeviceClass.Unknown;


    /// <summary>
    /// Initializes a new instance of the <see cref="InteractiveProgress"/> class.
    /// </summary>
    protected InteractiveProgress(float min, float max) : base(min, max)
    {
        // Key input only reaches a focused view.
        Focusable = true;
        FocusableInTouch = true;
        AccessibilityHighlightable = true;
        TouchEvent += OnTouch;
        KeyEvent += OnKey;
        AccessibilityActionReceived += (s, e) => e.Handled |= OnAccessibilityActionReceived(e.ActionType);
    }


    /// <summary>
    /// Gets or sets the number of steps the range is broken into; see <see cref="Progress.ValueStepCount"/>.
    /// A change calls <see cref="OnValueStepChanged"/>.
    /// </summary>
    public new int ValueStepCount
    {
        get => base.ValueStepCount;
        set
        {
            if (base.ValueStepCount == value)
            {
                return;
            }

            base.ValueStepCount = value;
            OnValueStepChanged(ValueStep);
        }
    }


    /// <summary>
    /// Gets the position of the pointer along the visual range, from 0 (start) to 1 (end).
    /// </summary>
    protected float PointRatio { get; private set; }


    /// <summary>
    /// Gets the distance between two neighbouring values, or zero while the progress is continuous.
    /// For example, [0, 100] with 4 steps gives 25.
    /// </summary>
    protected float ValueStep => IsDiscrete ? (Range.EndValue - Range.StartValue) / ValueStepCount : 0;


    /// <summary>
    /// Gets the bounds, in this view's coordinates, that the range spans; a touch at its left edge
    /// means the minimum and at its right edge the maximum.
    /// </summary>
    protected virtual Rect GetVisualRangeBounds()
    {
        return new Rect(0, 0, Width, Height);
    }


    /// <summary>
    /// Called when <see cref="ValueStepCount"/> has changed, with the new <see cref="ValueStep"/>.
    /// </summary>
    protected virtual void OnValueStepChanged(float valueStep)
    {
    }


    /// <summary>
    /// Called when <see cref="PointRatio"/> has changed; <paramref name="valueUpdated"/> tells
    /// whether the value changed with it.
    /// </summary>
    protected virtual void OnPointRatioChanged(bool valueUpdated, KeyDeviceClass device)
    {
    }


    /// <summary>
    /// Moves the value to the touched point while a touch is down, and the point back onto the
    /// value when it ends.
    /// </summary>
    protected virtual void OnTouch(object sender, TouchEventArgs e)
    {
        var touch = e.Touch[0];

        if (touch.HasTouchEnded())
        {
            // The point lands on the snapped value.
            if (!ComponentMathF.NearlyEquals(PointRatio, ValueRatio))
            {
                PointRatio = ValueRatio;
                OnPointRatioChanged(false, KeyDeviceClass.Touch);
            }
            return;
        }

        var bounds = GetVisualRangeBounds();
        if (bounds.Width <= 0)
        {
            return;
        }

        // For example, a touch at x 150 on bounds starting at 50 with width 200 gives 0.5.
        var ratio = Math.Clamp((touch.Position.X - bounds.X) / bounds.Width, 0, 1);
        var oldValue = Value;

        _isPointing = true;
        Value = Range.StartValue + ratio * (Range.EndValue - Range.StartValue);
        _isPointing = false;

        PointRatio = ratio;
        OnPointRatioChanged(oldValue != Value, KeyDeviceClass.Touch);
        e.Handled = true;
    }


    /// <summary>
    /// Gets the amount one key press or accessibility action moves the value: one step when
    /// discrete, otherwise a twentieth of the range.
    /// </summary>
    protected virtual float GetKeyStep()
    {
        return IsDiscrete ? ValueStep : (Range.EndValue - Range.StartValue) / 20;
    }


    /// <summary>
    /// Handles an accessibility action: increment and decrement step the value by <see cref="GetKeyStep"/>.
    /// </summary>
    /// <returns>Whether the action was handled.</returns>
    protected virtual bool OnAccessibilityActionReceived(AccessibilityAction action)
    {
        switch (action)
        {
            case AccessibilityAction.Increment:
                StepValue(GetKeyStep(), KeyDeviceClass.Unknown);
                return true;

            case AccessibilityAction.Decrement:
                StepValue(-GetKeyStep(), KeyDeviceClass.Unknown);
                return true;

            default:
                return false;
        }
    }


    protected override void OnValueRatioChanged(KeyDeviceClass device)
    {
        base.OnValueRatioChanged(device);

        // A touch sets the point itself; any other change moves the point onto the value.
        if (!_isPointing)
        {
            PointRatio = ValueRatio;
            OnPointRatioChanged(true, _inputDevice);
        }
    }


    private void OnKey(object sender, KeyEventArgs e)
    {
        if (e.KeyEvent.State != KeyState.Down)
        {
            return;
        }

        switch (e.KeyEvent.KeyPressedName)
        {
            case "Left":
                StepValue(-GetKeyStep(), KeyDeviceClass.Key);
                e.Handled = true;
                break;

            case "Right":
                StepValue(GetKeyStep(), KeyDeviceClass.Key);
                e.Handled = true;
                break;
        }
    }


    private void StepValue(float step, KeyDeviceClass device)
    {
        _inputDevice = device;
        // Progress clamps to the range and snaps to the steps.
        Value += step;
        _inputDevice = KeyDeviceClass.Unknown;
    }
}

namespace Tizen.UI.Components;

using System.Globalization;

/// <summary>
/// <para>
/// UI component for visually representing the progress of a task or value.<br/>
/// It validates its input for <see cref="Range"/> and supports both discrete and continuous values.
/// It also provides read-only properties <see cref="IsDiscrete"/> and <see cref="ValueRatio"/>.<br/>
/// Consumers are recommended to use visual representations e.g. <see cref="LinearProgress"/>, <see cref="AnnularProgress"/>, ... instead of using this class directly.
/// </para>
/// </summary>
/// <remarks>
/// <para>Two custom modes are supported, and are accessible through <see cref="IsDeterminate"/> property.</para>
///
/// <para>
/// The first mode is for a continuously animated effect, notifying users that the app has progressed (<c>IsDeterminate == false</c>).
/// In this mode, the component does not visually represent a particular value on its given range.<br/>
/// Instead, the visualization is managed by the visual implementation that derived from this component.
/// </para>
/// <para>
/// The second mode (<c>IsDeterminate == true</c>) shows the progress in a more informative manner,
/// representing the exact state or value out of the given range.<br/>
/// It is also suitable for simple animation, making the component gradually progress from the current value to the maximum value.<br/>
/// </para>
/// </remarks>
/// <example>
/// The following example shows how to create the Progress and set the value.
/// <code>
/// class MyProgress : Progress
/// {
///     // MyProgress class provides visual features like color.
///
///     public MyProgress() : base(new ClosedRange&lt;float&gt;(0, 100)){}
/// }
///
/// var progress = new MyProgress
/// {
///     IsDeterminate = false,
///     Range = new ClosedRange&lt;float&gt;(0.0f, 10.0f),
///     Value = 0,
///     Name = "ProgressBar"
/// };
/// progress.Value = randomValueOnRange;
/// </code>
/// </example>
public class Progress : ContentView
{
    /// <summary>
    /// Always lies within _range and, when discrete, on a step boundary counted from the range
    /// start.
    /// </summary>
    private float _value;
    /// <summary>
    /// Cached (Value - start) / length, kept in [0, 1]; for example, 7 in [0, 10] gives 0.7.
    /// </summary>
    private float _valueRatio;
    private ClosedRange<float> _range;
    /// <summary>
    /// Always greater than zero because the Range setter rejects anything smaller, so the ratio
    /// division in SetValue never divides by zero.
    /// </summary>
    private float _rangeLength;
    /// <summary>
    /// Zero or negative means continuous; only a positive count makes the progress discrete.
    /// </summary>
    private int _valueStepCount;
    /// <summary>
    /// Zero while continuous. Otherwise the range length divided by the step count.
    /// </summary>
    private float _valueStep;
    private bool _isDeterminate = true;


    /// <summary>
    /// Initializes a new instance of the <see cref="Progress"/> class.
    /// </summary>
    public Progress(float minimumValue, float maximumValue)
    {
        // The field is set directly before Range, so the Range setter starts from the minimum. The
        // value is then already equal and no ValueChanged is raised.
        _value = minimumValue;
        Range = new ClosedRange<float>(minimumValue, maximumValue);

        // Accessibility
        AccessibilityValue = GetAccessibilityValueText();
        // A maximum not above the minimum makes the Range assignment above throw, so construction
        // fails with ArgumentException.
        AccessibilityRole = AccessibilityRole.ProgressBar;
        AccessibilityHighlightChanged += OnAccessibilityHighlightChanged;
    }


    /// <summary>
    /// Occurs when the value of the progress has changed.
    /// </summary>
    /// <remarks>
    /// The <see cref="ValueChanged"/> event is triggered whenever the user changes the progress's <see cref="Value"/> property manually
    /// or the value is changed programmatically (by setting the <see cref="Value"/> property).
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to register the <see cref="ValueChanged"/> event.
    /// <code>
    /// var progress = new Progress();
    ///
    /// progress.ValueChanged += (sender, args) =&gt;
    /// {
    ///     // do something
    /// };
    /// </code>
    /// </example>
    public event EventHandler ValueChanged;


    /// <summary>
    /// Gets or sets the value that has been set on the progress.
    /// </summary>
    /// <remarks>
    /// The <see cref="Value"/> represents the current progress, which is within the <see cref="Range"/> bounds.<br/>
    /// That is, the values need to be below or equal to the maximum value in <see cref="Range"/> property,
    /// and above or equal to the minimum value in the range.
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to set the value on the progress.
    /// <code>
    /// var progress = new Progress
    /// {
    ///     Range = new ClosedRange&lt;float&gt;(0.0f, 10.0f),
    ///     Value = 0.0f,
    /// };
    ///
    /// progress.Value = 5.0f;
    /// </code>
    /// </example>
    public float Value
    {
        get
        {
            return _value;
        }
        set
        {
            SetValue(value, KeyDeviceClass.Unknown);
        }
    }


    /// <summary>
    /// Gets or sets the minimum value of the range that <see cref="Value"/> can have.
    /// </summary>
    /// <exception cref="ArgumentException">The minimum value in the given range is greater than the maximum value.</exception>
    /// <remarks>
    /// The <see cref="Range"/> property specifies the possible values of <see cref="Value"/>.
    /// It must be the type of <see cref="ClosedRange{float}"/>, and denotes the maximum and minimum values of progress.
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to set the range on the progress.
    /// <code>
    /// var progress = new HorizontalProgress()
    /// {
    ///     Range = new ClosedRange&lt;float&gt;(0, 100),
    ///     Value = 0,
    /// };
    /// </code>
    /// </example>
    public ClosedRange<float> Range
    {
        get => _range;
        set
        {
            // The end must exceed the start by more than a tolerance, so [5, 5] or [10, 0] throws
            // and leaves the old range untouched.
            if (!ComponentMathF.IsCertainlyGreaterThan(value.EndValue, value.StartValue))
            {
                throw new ArgumentException($"{value} is invalid. The maximum should exceed the minimum by more than the allowed tolerence.");
            }

            _range = value;
            // For example, [10, 30] gives a length of 20.
            _rangeLength = _range.EndValue - _range.StartValue;

            // The step is recomputed before the value is re-applied, so the clamped value snaps to
            // the new range's steps.
            UpdateValueStep();

            // 'Value' must be within the valid range.
            SetValue(_range.Clamp(Value), KeyDeviceClass.Unknown);
        }
    }


    /// <summary>
    /// Gets or sets the number of steps that the value is broken to according to the <see cref="Range"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="ValueStepCount"/> was designed to break <see cref="Value"/> into multiple steps according to its range.<br/>
    /// This way, the progress becomes discontinuous.<br/>
    /// It pushes the progress to have <see cref="IsDiscrete"/> property of <see langword="true"/>.<br />
    /// It also determines the visual interpretation of the progress.
    /// </para>
    /// <para>
    /// For example, when the value got new one, then the range values are rounded to the closest step.<br/>
    /// In the example below with ten steps, the step resolution is one for the progress so that the value with <c>0.3</c> would be set to be <c>0.0</c>.
    /// </para>
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to set the value step on the progress.
    /// <code>
    /// var progress = new HorizontalProgress()
    /// {
    ///     Range = new ClosedRange&lt;float&gt;(0, 100),
    ///     Value = 0,
    /// };
    ///
    /// // Separate the range into six.
    /// progress.ValueStepCount = 6;
    /// progress.Value = 0.3f; // progress.Value == 0.0f
    /// </code>
    /// </example>
    public int ValueStepCount
    {
        get => _valueStepCount;
        set
        {
            // An unchanged count returns early, so the value is not re-snapped.
            if (_valueStepCount == value)
            {
                return;
            }

            _valueStepCount = value;

            UpdateValueStep();
            // Re-applies the current value so it snaps to the new grid. For example, in [0, 100]
            // with 4 steps the step is 25, and 30 becomes 25.
            SetValue(Value, KeyDeviceClass.Unknown);
        }
    }


    /// <summary>
    /// Gets or sets whether the takes typical representation or custom indeterminate animation.
    /// </summary>
    public bool IsDeterminate
    {
        get
        {
            return _isDeterminate;
        }
        set
        {
            if (_isDeterminate == value)
            {
                return;
            }

            _isDeterminate = value;
            OnDeterminateStateChanged();
        }
    }


    /// <summary>
    /// Gets whether the progress is in discrete mode.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="IsDiscrete"/> represents whether the progress is managing the given range with discrete values.<br/>
    /// When the progress is discrete, it has more freedom over visual representation.
    /// </para>
    /// <para>
    /// For example, if the value and its range are <c>0.0f</c> and <c>[0.0f, 20.0f]</c> respectively,
    /// and if <c>0.5f</c> becomes the new value, the continuous progress (<see cref="IsDiscrete"/> is <see langword="false"/>) will
    /// represent it in a fuzzy way since <c>0.5f</c> is inbetween two visual representations.<br/>
    /// However, the discrete progress does not have this issue because <see cref="ValueChanged"/> rounds the value to <c>0.0f</c> or <c>1.0f</c>,
    /// each of which corresponds to exact representation.
    /// </para>
    /// </remarks>
    protected bool IsDiscrete => ValueStepCount > 0;


    /// <summary>
    /// Gets the ratio by its value out of its range.
    /// </summary>
    /// <example>
    /// If the <see cref="Value"/> is <c>7.0f</c> and the <see cref="Range"/> is <c>[0.0f, 10.0f]</c>,
    /// the <see cref="ValueRatio"/> will be <c>0.7f</c>.
    /// </example>
    protected float ValueRatio => _valueRatio;


    /// <summary>
    /// Called only when the ratio moves by more than the NearlyEquals tolerance; visual subclasses
    /// redraw from ValueRatio here.
    /// </summary>
    protected virtual void OnValueRatioChanged(KeyDeviceClass device)
    {
    }


    /// <summary>
    /// Invoked when the <see cref="Value"/> has been changed.
    /// </summary>
    protected virtual void OnValueChanged(KeyDeviceClass device)
    {
        AccessibilityValue = GetAccessibilityValueText();
        ValueChanged?.Invoke(this, EventArgs.Empty);
    }


    /// <summary>
    /// Invoked when <see cref="IsDeterminate"/> has been changed.
    /// </summary>
    protected virtual void OnDeterminateStateChanged()
    {
    }


    /// <summary>
    /// Gets the accessibility value text for screen readers.
    /// </summary>
    /// <returns>The accessibility value text.</returns>
    protected virtual string GetAccessibilityValueText()
    {
        // The "0%" format multiplies by 100 and rounds, so 0.705 reads "71%". The invariant
        // culture keeps the text the same in every locale.
        return ValueRatio.ToString("0%", CultureInfo.InvariantCulture);
    }


    private bool SetValue(float newValue, KeyDeviceClass device)
    {
        // Clamping first means out-of-range input lands on the nearest end instead of being
        // rejected.
        newValue = Math.Clamp(newValue, _range.StartValue, _range.EndValue); // Check the range to prevent for rounding issue.

        if (IsDiscrete)
        {
            // Snapping is measured from the range start. For example, in [10, 30] with 4 steps the
            // step is 5, and 17 becomes 10 + 5 = 15.
            newValue = _range.StartValue + ComponentMathF.RoundToNearestMultiple(newValue - _range.StartValue, _valueStep);
        }

        // Trims floating-point error left by the subtraction, the rounding or the clamp.
        newValue = ComponentMathF.DigitRound(newValue); // If IsDiscrete is false, 'value' can have error.

        var isValueChanged = false;

        // Changes within the NearlyEquals tolerance keep the old value and raise no ValueChanged.
        if (!ComponentMathF.NearlyEquals(newValue, _value))
        {
            isValueChanged = true;
            _value = newValue;
        }

        // The ratio is recomputed even when the value did not change, because a new range moves
        // the same value. For example, 5 is 0.5 of [0, 10] but 0.25 of [0, 20].
        SetValueRatio((newValue - _range.StartValue) / _rangeLength, device);

        // This runs after SetValueRatio, so the accessibility value and the handlers read the new ratio.
        if (isValueChanged)
        {
            OnValueChanged(device);
        }

        return isValueChanged;
    }


    private bool SetValueRatio(float newValueRatio, KeyDeviceClass device)
    {
        if (ComponentMathF.NearlyEquals(newValueRatio, _valueRatio))
        {
            return false;
        }

        _valueRatio = newValueRatio;

        OnValueRatioChanged(device);

        return true;
    }


    private void UpdateValueStep()
    {
        // For example, [0, 100] with 4 steps gives a step of 25.
        _valueStep = IsDiscrete ? _rangeLength / _valueStepCount : 0;
    }

    private void OnAccessibilityHighlightChanged(object sender, AccessibilityHighlightChangedEventArgs e)
    {
        // The text is refreshed when the view becomes highlighted, so a screen reader reads the
        // current ratio.
        if (e.IsHighlighted)
        {
            AccessibilityValue = GetAccessibilityValueText();
        }
    }
}

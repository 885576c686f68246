using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// <para>
/// Radio buttons are buttons that let a user make one choice from a set of mutually-exclusive items.
/// You can add multiple radio buttons to a <see cref="GroupSelectable"/> to implement a group of radio buttons,
/// where only one radio button in the group can be selected at a single time.
/// </para>
/// </summary>
public class RadioButton : GroupSelectable
{
	private SelectableLottieImage _icon;

    /// <summary>
    /// Initializes a new instance of the <see cref="RadioButton"/> class.
    /// </summary>
	public RadioButton() : this(RadioButtonVariables.Default)
	{
	}

    /// <summary>
    /// Initializes a new instance of the <see cref="RadioButton"/> class with the specified variables.
    /// </summary>
    /// <param name="variables">The variables to configure the radio button.</param>
	public RadioButton(RadioButtonVariables variables) : base(variables)
	{
		Construct(variables);
		AccessibilityRole = AccessibilityRole.RadioButton;
	}

	protected override void OnSelectedChanged(KeyDeviceClass device)
	{
		base.OnSelectedChanged(device);
		// Animation is used only for changes caused by a device; a change with
		// KeyDeviceClass.None, such as one made in code, snaps to the final state.
		_icon.SetSelection(IsSelected, device != KeyDeviceClass.None);
	}

	public override View GetTouchEffectSecondaryTarget()
	{
		return null;
	}

	private void Construct(RadioButtonVariables variables)
	{
		// The button's size is the icon size plus padding, so the icon fills the area inside the
		// padding exactly.
		DesiredWidth = variables.IconWidth + variables.Padding.HorizontalThickness;
		DesiredHeight = variables.IconHeight + variables.Padding.VerticalThickness;

		// Create UI
		Body = new Grid
		{
			Padding = variables.Padding,
			Children =
			{
				(variables.IconGenerator?.Invoke(variables) ?? new DefaultRadioButtonIcon(variables)).Self(out _icon),
			}
		};

		_icon.DesiredWidth = variables.IconWidth;
		_icon.DesiredHeight = variables.IconHeight;
		_icon.LayoutBounds(0.5f, 0.5f, -1, -1);
		_icon.LayoutFlags(AbsoluteLayoutFlags.AllPosition);
		_icon.AccessibilityHidden = true;
	}
}

namespace Tizen.UI.Components;

/// <summary>
/// Represents a selectable component that manages selection state toggling and tracking.
/// </summary>
/// <remarks>
/// The <see cref="Selectable"/> class supports the creation of interactive components
/// with toggled selection states.
/// It raises events on state changes and manages key device interactions such as keyboard, mouse, or touchscreen input.
/// </remarks>
public class Selectable : Clickable, ISelectable
{
    /// <summary>
    /// Carries the device from Toggle into the IsSelected setter, which has no device parameter. It
    /// is Unknown outside Toggle.
    /// </summary>
    private KeyDeviceClass _selectionDevice;
    private bool _isSelected;
    private bool _isSelectable = true;


    /// <summary>
    /// Initializes a new instance of the <see cref="Selectable"/> class.
    /// </summary>
    public Selectable() : this(null)
    {
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Selectable"/> class.
    /// </summary>
    /// <param name="variables">The variables to customize the clickable behavior.</param>
    protected Selectable(IClickableVariables? variables) : base(variables)
    {
    }


    /// <summary>
    /// Occurs when the selection state changes.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This event is raised whenever the <see cref="IsSelected"/> state of the view changes,
    /// whether through programmatic updates.
    /// </para>
    /// <para>
    /// Use this event to execute custom actions in response to the modification of selection.
    /// </para>
    /// </remarks>
    /// <example>
    /// The following example shows how to subscribe to the <see cref="SelectedChanged"/> event.
    /// <code>
    /// var selectable = new Selectable();
    ///
    /// selectable.SelectedChanged += (sender, args) =>
    /// {
    ///     if(args.Device.IsPointerOperated())
    ///     {
    ///         // do something
    ///     }
    /// };
    /// </code>
    /// </example>
    public event EventHandler<InputEventArgs>? SelectedChanged;


    /// <summary>
    /// Gets or sets the command action to be executed when the selected state changes.
    /// </summary>
    /// <remarks>
    /// The <see cref="SelectedChangedCommand"/> allows defining a command action that is triggered
    /// whenever the <see cref="IsSelected" /> state of the view changes.<br />
    /// This can be used to execute a specific routine when the selected state is activated or deactivated.
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to set the <see cref="SelectedChangedCommand"/>.
    ///
    /// <code>
    /// var selectable = new Selectable();
    ///
    /// selectable.SelectedChangedCommand = (sender, args)
    /// {
    ///     if(args.Device.IsPointerOperated())
    ///     {
    ///         // do something
    ///     }
    /// }
    /// </code>
    /// </example>
    public Action<object, InputEventArgs>? SelectedChangedCommand { get; set; }


    /// <summary>
    /// Gets or sets a value indicating whether this component complies with selection state.
    /// </summary>
    /// <remarks>
    /// <para>
    /// When set to false, any toggle at <see cref="IsSelected"/> or Click are ignored.
    /// </para>
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to create <see cref="Tizen.UI.Components.Selectable"/>.
    /// <code>
    /// var checkBox = new CheckBox
    /// {
    ///     IsSelected = false,
    /// };
    ///
    /// checkBox.IsSelectable = false;
    /// </code>
    /// </example>
    public bool IsSelectable
    {
        get => _isSelectable;
        set
        {
            if (_isSelectable == value)
            {
                return;
            }

            _isSelectable = value;

            // Turning selection off clears an existing selection and raises SelectedChanged with
            // an Unknown device.
            if (_isSelectable == false && IsSelected)
            {
                SetSelection(false, KeyDeviceClass.Unknown);
            }
        }
    }


    /// <summary>
    /// Gets or sets a value indicating whether the alter state is currently selected.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="IsSelected"/> denotes if the component's alter state is select.<br />
    /// It's value can be changed either programmatically or by user's interaction.<br />
    /// It is possible to change the default behavior of this component by Click event, disable it through
    /// <see cref="IsSelectable"/> property.
    /// </para>
    /// <para>
    /// The example below demonstrates how to only allow <see cref="Selectable"/> to check only
    /// <see cref="Tizen.UI.Components.CheckBox"/> from the group of <see
    /// cref="Tizen.UI.Components.CheckBox"/>.
    /// </para>
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to set <see cref="IsSelected"/> of <see cref="Selectable"/>.
    /// <code>
    /// // create check boxes
    ///
    /// CheckBox check1 = new CheckBox
    /// {
    ///     IsSelected = false,
    /// };
    ///
    /// CheckBox check2 = new CheckBox
    /// {
    ///     IsSelected = false,
    /// };
    ///
    /// CheckBox check3 = new CheckBox
    /// {
    ///     IsSelected = false,
    /// };
    ///
    /// // restrict changing the active state for all check boxes except for the third one
    /// check1.IsSelectable = false;
    /// check2.IsSelectable = false;
    ///
    /// // the third check box can be fully activated (checked)
    /// check3.IsSelectable = true;
    ///
    /// // setting the active state will switch on the check box
    /// check1.IsSelected = true;
    /// check2.IsSelected = true;
    /// check3.IsSelected = true;
    ///
    /// // consider check1.IsSelected == check2.IsSelected == false, whereas check3.IsSelected == true.
    /// </code>
    /// </example>
    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            // Assignments equal to the current state raise nothing, and assignments made while not
            // selectable are ignored.
            if (_isSelected != value && IsSelectable)
            {
                // The inequality check guarantees that !_isSelected equals value here.
                SetSelection(!_isSelected, _selectionDevice);
            }
        }
    }


    /// <summary>
    /// Gets a value indicating whether the selection state can be toggled back.
    /// </summary>
    /// <remarks>
    /// Derived class can override this property and <see cref="OnClicked"/> handler to allow <see cref="Selectable"/> to check only in its group.
    /// </remarks>
    /// <example>
    /// The example below demonstrates how <see cref="Selectable"/> allows to check only <see cref="Tizen.UI.Components.CheckBox"/> from the group of <see cref="Tizen.UI.Components.CheckBox"/>.
    /// It is required to override <see cref="IsDeselectable"/> and <see cref="OnClicked"/> in such scenarios.
    /// </example>
    protected virtual bool IsDeselectable => true;


    /// <summary>
    /// Toggle whether the Selectable is selected or not.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="Toggle"/> switches the component's <see cref="IsSelected"/> state.<br />
    /// It provides a convenient way to switch behaviours on or off depending on user's actions or
    /// certain events.
    /// </para>
    /// <para>
    /// The example below demonstrates how to toggle active state of
    /// <see cref="Tizen.UI.Components.CheckBox"/>.
    /// </para>
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to toggle <see cref="Selectable"/>.
    /// <code>
    /// public HorizontalSelectableGroup()
    /// {
    ///     foreach (var selectable in Children.Cast&lt;Selectable&gt;())
    ///     {
    ///         selectable.SelectedChanged += (sender, e) =&gt;
    ///         {
    ///             if (e.Device.IsPointerOperated() == false)
    ///             {
    ///                 return;
    ///             }
    ///
    ///             if (e.Device == KeyDeviceClass.Mouse)
    ///             {
    ///                 _mouseClickSelectable = sender as Selectable;
    ///             }
    ///
    ///             if (_mouseClickSelectable != sender)
    ///             {
    ///                 (sender as Selectable)!.IsSelected = false;
    ///             }
    ///         };
    ///     }
    /// }
    /// </code>
    /// </example>
    public virtual void Toggle(KeyDeviceClass device = KeyDeviceClass.Unknown)
    {
        // A view that is not selectable returns before the device is recorded.
        if (IsSelectable == false)
        {
            return;
        }

        _selectionDevice = device;
        IsSelected = !IsSelected;
        // Resetting keeps later plain property assignments from reporting this call's device.
        _selectionDevice = KeyDeviceClass.Unknown;
    }


    /// <summary>
    /// Handles the actions to be performed when the <see cref="Clickable"/> component is clicked.
    /// </summary>
    /// <example>
    /// The example below demonstrates how to handle the click state for clickable.
    /// <code>
    /// // Clickable button handler to allow 'CheckBox' to check or uncheck only once.
    /// protected override bool OnClicked()
    /// {
    ///     var handled = base.OnClicked();
    ///
    ///     if (IsSelected == false &amp;&amp; _buttonHandler?.Invoke(this) == ButtonStatus.Confirm)
    ///     {
    ///         Toggle();
    ///     }
    ///
    ///     return handled;
    /// }
    /// </code>
    /// </example>
    protected override bool OnClicked(KeyDeviceClass device)
    {
        // Base click handling runs before the toggle, so it still sees the previous IsSelected.
        var handled = base.OnClicked(device);

        if (IsSelectable)
        {
            // When IsDeselectable is false, a click can only select. Clicking an already selected
            // item leaves it selected.
            if (IsDeselectable || IsSelected == false)
            {
                Toggle(device);
            }
        }

        // The result is the base handler's alone; toggling never changes it.
        return handled;
    }


    /// <summary>
    /// Handles selected event when selection state is changed.
    /// </summary>
    /// <remarks>
    /// Derived class can inherit the <see cref="OnSelectedChanged"/> to handle customized actions.
    /// <para>
    /// The example below demonstrates how to toggle <see cref="Selectable"/> synchronously with
    /// <see cref="Tizen.UI.Components.Switch"/>.
    /// </para>
    /// <code>
    /// // custom on-off switch
    /// public class SwitchSample : Switch
    /// {
    ///     public CheckBoxSample()
    ///     {
    ///         SelectedChanged += (sender, e) =>
    ///         {
    ///             IsChecked = IsSelected;
    ///         };
    ///     }
    ///
    ///     protected override void OnSelectedChanged(KeyDeviceClass device)
    ///     {
    ///         base.OnSelectedChanged(device);
    ///
    ///         // set icon for on-off switch
    ///         Icons.IconSource = IsSelected
    ///             ? new FileImageSource(Tizen.Applications.CoreUI.IO.DirectoryInfo.GetResourceFilePath("testDesira/radio_on_off_switch_normal_off_selected.svg")) { Width = 34, Height = 18 }
    ///             : new FileImageSource(Tizen.Applications.CoreUI.IO.DirectoryInfo.GetResourceFilePath("testDesira/radio_on_off_switch_normal_on_selected.svg")) { Width = 34, Height = 18 };
    ///     }
    /// }
    /// </code>
    /// <para/>
    /// There are more sample usages e.g. <seealso cref="SelectableGroup"/>, <seealso cref="Switch"/>, <seealso cref="Radio"/>, ...
    /// </remarks>
    protected virtual void OnSelectedChanged(KeyDeviceClass device)
    {
        // Accessibility states are updated before listeners are notified, so handlers see a
        // consistent state.
        if (IsCheckableRole())
        {
            this.UpdateAccessibilityStates(AccessibilityState.Checked, IsSelected);
        }
        else
        {
            this.UpdateAccessibilityStates(AccessibilityState.Selected, IsSelected);
        }

        var eventArgs = new InputEventArgs(device);
        SelectedChanged?.Invoke(this, eventArgs);
        SelectedChangedCommand?.Invoke(this, eventArgs);
    }


    private void SetSelection(bool selection, KeyDeviceClass keyDeviceClass)
    {
        // This bypasses the IsSelectable check, which the IsSelectable setter relies on to clear
        // the selection.
        _isSelected = selection;

        OnSelectedChanged(keyDeviceClass);
    }


    private bool IsCheckableRole()
    {
        // These roles report Checked to accessibility; all other roles report Selected.
        return AccessibilityRole == AccessibilityRole.Checkbox ||
               AccessibilityRole == AccessibilityRole.RadioButton ||
               AccessibilityRole == AccessibilityRole.ToggleButton;
    }
}

namespace Tizen.UI.Components;

/// <summary>
/// Represents a view that supports pressed states tracking through touch, key, and focus events.
/// Provides APIs to handle press interactions, manage focus state changes, and respond to events such as touch, hover, and key events.
/// </summary>
public class Pressable : ContentView, IPressable, ITouchEffectTarget
{
    /// <summary>
    /// Name of the execution key that started the current key press; only a release of this same
    /// key ends the press. Null while no key press is being tracked.
    /// </summary>
    private string? _pressedExecutionKey;
    /// <summary>
    /// Counts Pressed events for the recorded key, key repeats included. A value of 1 means a
    /// single press, and reaching LongPressKeyCount means a long press.
    /// </summary>
    private int _pressedExecutionKeyCount;

    /// <summary>
    /// Initializes a new instance of the <see cref="Pressable"/> class.
    /// </summary>
    public Pressable()
    {
        // Focus is needed because key input only reaches a focused view. Without it,
        // remote-control execution keys could never press this view.
        Focusable = true;
        FocusableInTouch = true;
        AccessibilityHighlightable = true;
        Focused += OnFocused;
        Unfocused += OnUnfocused;
        TouchEvent += OnTouch;
        HoverEvent += OnHover;
        KeyEvent += OnKey;

        // The disabled effect is applied only when the global variables supply one; otherwise no
        // disabled effect is attached.
        if (UIVariables.Current.ComponentDisabledEffect is { } disabledEffect)
        {
            this.DisabledEffect(disabledEffect.Value);
        }

        // Theme and layout-direction changes are routed to the virtual OnStateChanged hook, so
        // derived classes only override that method.
        UIStateManager.AddStateChangedEventHandler<Pressable>(this, (_, e) => OnStateChanged(e));

        // Runs last, after every handler is attached. An override runs before the derived class's
        // constructor body, though its field initializers have already run.
        OnInitialize();
    }


    /// <summary>
    /// Occurs when the pressed state changes.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This event is raised whenever the <see cref="IsPressed"/> state of the view changes,
    /// either due to user interactions such as touch or key input, or through programmatic updates.
    /// </para>
    /// <para>
    /// The event provides information about the input device and its current state,
    /// through the <see cref="InputEventArgs"/> property, allowing determination of
    /// whether the press state is active or inactive.
    /// </para>
    /// </remarks>
    /// <example>
    /// The following example shows how to subscribe to the <see cref="PressedChanged"/> event.
    /// <code>
    /// var button = new Button { Text = "Press Me" };
    ///
    /// button.PressedChanged += (sender, args) =>
    /// {
    ///     if(args.Device.IsPointerOperated())
    ///     {
    ///         // do something
    ///     }
    /// }
    /// </code></example>
    public event EventHandler<InputEventArgs>? PressedChanged;

    /// <summary>
    /// Gets or sets the action to perform when the pressed state changes.
    /// </summary>
    /// <remarks>
    /// The <see cref="PressedChangedCommand"/> allows defining a command action that is triggered
    /// whenever the <see cref="IsPressed" /> state of the view changes. This can be used to execute
    /// a specific routine when the pressed state is activated or deactivated.
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to set the <see cref="PressedChangedCommand"/>.
    /// <code>
    /// var button = new Button { Text = "Press Me" };
    ///
    /// button.PressedChangedCommand = (sender, args) =>
    /// {
    ///     if(args.Device.IsPointerOperated())
    ///     {
    ///         // do something
    ///     }
    /// })
    /// </code></example>
    public Action<object, InputEventArgs>? PressedChangedCommand { get; set; }

    /// <summary>
    /// Gets a value indicating whether the view is currently in a pressed state.
    /// </summary>
    /// <remarks>
    /// The <see cref="IsPressed"/> property represents the pressed state of the view.
    /// This state changes when the view responds to touch, key, or other interaction inputs.
    /// The pressed state can be used to determine if the view is actively being interacted with.
    /// </remarks>
    /// <example>
    /// The following example demonstrates how to check whether the <see cref="IsPressed"/> property.
    /// <code>
    /// var button = new Button { Text = "Press Me" };
    ///
    /// if(button.IsPressed)
    /// {
    ///     // do something
    /// }
    /// </code></example>
    public bool IsPressed { get; protected set; }


    /// <summary>
    /// Gets the target view for touch effects.
    /// </summary>
    /// <returns>
    /// The target view where touch effects will be applied.
    /// </returns>
    public virtual View GetTouchEffectTarget()
    {
        return this;
    }


    /// <summary>
    /// Retrieves the secondary target view for touch effects.
    /// </summary>
    /// <returns>
    /// The secondary target view for applying touch effects.
    /// </returns>
    public virtual View GetTouchEffectSecondaryTarget()
    {
        return GetTouchEffectTarget();
    }


    /// <summary>
    /// Handles the state change event of the view triggered by an event such as a theme or layout direction change.
    /// </summary>
    protected virtual void OnStateChanged(UIStateChangedEventArgs eventArgs)
    {
    }


    /// <summary>
    /// Handles the actions to be performed when the focused state changes.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An <see cref="EventArgs"/> instance containing event data of the focused event for the view.</param>
    protected virtual void OnFocused(object sender, EventArgs e)
    {
    }


    /// <summary>
    /// Handles the actions to be performed when the focused state changes.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An <see cref="EventArgs"/> instance containing event data of the unfocused event for the view.</param>
    protected virtual void OnUnfocused(object sender, EventArgs e)
    {
        // Dropping the key history means a later release of the same key cannot match a press
        // recorded before focus was lost.
        ClearKeyPressedHistory();

        // An active press is ended here, so the view never stays pressed after focus moves
        // elsewhere.
        if (IsPressed)
        {
            IsPressed = false;
            // Unknown is reported because losing focus is not an input from any device.
            OnReleased(KeyDeviceClass.Unknown);
        }
    }


    /// <summary>
    /// Handles the hover events associated with the view, invoking appropriate logic based on the hover state and input details.
    /// </summary>
    /// <param name="sender">The source of the event related to a hover interaction.</param>
    /// <param name="e">A <see cref="HoverEventArgs"/> instance containing event data related to the hover input.</param>
    protected virtual void OnHover(object sender, HoverEventArgs e)
    {
    }


    /// <summary>
    /// Handles touch events such as press, release, movement, or interruptions for the view.
    /// </summary>
    /// <param name="sender">The source of the event that triggered the touch action.</param>
    /// <param name="e">A <see cref="TouchEventArgs"/> instance containing information about the touch event, such as the touch state and position.</param>
    protected virtual void OnTouch(object sender, TouchEventArgs e)
    {
        // Only the first touch point's state is examined; additional touch points never change the
        // pressed state.
        switch (e.Touch[0].State)
        {
            case TouchState.Pressed:
                e.Handled = OnTouchPressed(e);
                break;

            case TouchState.Released:
                e.Handled = OnTouchReleased(e);
                break;

            case TouchState.Moved:
                e.Handled = OnTouchMoved(e);
                break;

            case TouchState.Interrupted:
                e.Handled = OnTouchInterrupted(e);
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// Handles key events on the view and triggers actions based on key press or release states.
    /// Determines whether to execute specific behaviors for key events.
    /// </summary>
    /// <param name="sender">The source of the key event.</param>
    /// <param name="e">The <see cref="KeyEventArgs"/> instance containing event data for the key event.</param>
    protected virtual void OnKey(object sender, KeyEventArgs e)
    {
        switch (e.KeyEvent.State)
        {
            case KeyState.Pressed:
                e.Handled = OnKeyPressed(e);
                break;

            case KeyState.Released:
                e.Handled = OnKeyReleased(e);
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// Handles the touch pressed event for the input device.
    /// </summary>
    /// <param name="e">Touch event arguments, containing details about the touch event.</param>
    protected virtual bool OnTouchPressed(TouchEventArgs e)
    {
        // A second Pressed while already pressed raises no event and reports the touch as
        // unhandled.
        if (IsPressed == false)
        {
            IsPressed = true;
            return OnPressed(KeyDeviceClass.Touchscreen);
        }

        return false;
    }


    /// <summary>
    /// Handles the touch released event when a tap or touch interaction is completed.
    /// </summary>
    /// <param name="e">The <see cref="TouchEventArgs"/> containing details about the touch event.</param>
    protected virtual bool OnTouchReleased(TouchEventArgs e)
    {
        if (IsPressed)
        {
            IsPressed = false;
            return OnReleased(KeyDeviceClass.Touchscreen);
        }

        return false;
    }


    /// <summary>
    /// Handles the touch moved event when the touch position changes.
    /// </summary>
    /// <param name="e">The <see cref="TouchEventArgs"/> containing details about the touch event.</param>
    protected virtual bool OnTouchMoved(TouchEventArgs e)
    {
        // Moves leave the pressed state unchanged and are unhandled by default. Overrides can use
        // this to cancel a press.
        return false;
    }


    /// <summary>
    /// Handles the touch interrupted event when a touch process is terminated externally.
    /// </summary>
    /// <param name="e">Touch event arguments, containing details about the touch event.</param>
    protected virtual bool OnTouchInterrupted(TouchEventArgs e)
    {
        // An interruption ends the press exactly like a release and reports the touchscreen as the
        // device.
        if (IsPressed)
        {
            IsPressed = false;
            return OnReleased(KeyDeviceClass.Touchscreen);
        }

        return false;
    }


    /// <summary>
    /// Handles the key pressed event for the view.
    /// </summary>
    /// <param name="e">The <see cref="KeyEventArgs"/> containing details about the key event.</param>
    protected virtual bool OnKeyPressed(KeyEventArgs e)
    {
        // Keys that are not execution keys leave Handled false, so the key event is not consumed
        // here.
        if (IsExecutionKey(e.KeyEvent.KeyPressedName))
        {
            // Recording happens on every Pressed event, repeats included. SetPressed returns false
            // on repeats because the view is already pressed, so only the first Pressed reports
            // handled.
            RecordPressedExecutionKey(e.KeyEvent.KeyPressedName);
            return SetPressed(KeyDeviceClass.Keyboard);
        }

        return false;
    }


    /// <summary>
    /// Handles the key release event for the view.
    /// </summary>
    /// <param name="e">The <see cref="KeyEventArgs"/> containing details about the key event.</param>
    protected virtual bool OnKeyReleased(KeyEventArgs e)
    {
        // Only the release of the key that started the press ends it. Releasing any other key
        // leaves the view pressed.
        if (IsPressedExecutionKey(e.KeyEvent.KeyPressedName))
        {
            ClearKeyPressedHistory();
            return SetReleased(KeyDeviceClass.Keyboard);
        }

        return false;
    }


    /// <summary>
    /// Raises the pressed event for the view, indicating it has been touched or clicked.
    /// </summary>
    /// <param name="device">The device class triggering the event.</param>
    /// <returns>A boolean value indicating whether the event was handled.</returns>
    protected virtual bool OnPressed(KeyDeviceClass device)
    {
        var eventArgs = new InputEventArgs(device);
        // The event and the command share one args object, so a Handled set by either one becomes
        // the return value. IsPressed is updated before this runs, so listeners read it to tell a
        // press from a release.
        PressedChanged?.Invoke(this, eventArgs);
        PressedChangedCommand?.Invoke(this, eventArgs);

        return eventArgs.Handled;
    }


    /// <summary>
    /// Raises the released event for the view, indicating it has been released from a touch or click interaction.
    /// </summary>
    /// <returns>If the event is handled, return true; otherwise, return false.</returns>
    protected virtual bool OnReleased(KeyDeviceClass device)
    {
        var eventArgs = new InputEventArgs(device);
        PressedChanged?.Invoke(this, eventArgs);
        PressedChangedCommand?.Invoke(this, eventArgs);

        return eventArgs.Handled;
    }


    /// <summary>
    /// Determines whether the specified key is classified as an executable action.
    /// </summary>
    protected virtual bool IsExecutionKey(string keyPressedName)
    {
        // When no predicate is configured, no key counts as an execution key and key input never
        // presses the view.
        return UIConfigManager.Current.IsExecutionKey?.Invoke(keyPressedName) ?? false;
    }


    /// <summary>
    /// Initializes the state or behavior of the component.
    /// </summary>
    protected virtual void OnInitialize()
    {
    }


    /// <summary>
    /// Checks if the execution key has been pressed exactly once.
    /// </summary>
    protected bool HasExecutionKeyPressedOnce()
    {
        return _pressedExecutionKeyCount == 1;
    }


    /// <summary>
    /// Checks if the execution key has been long-pressed based on the configured threshold.
    /// </summary>
    /// <returns>
    /// A boolean value indicating whether the execution key is considered to be long-pressed.
    /// </returns>
    protected bool HasExecutionKeyLongPressed()
    {
        // For example, with LongPressKeyCount 3, the first press plus two key repeats counts as a
        // long press.
        return _pressedExecutionKeyCount >= UIConfigManager.Current.LongPressKeyCount;
    }


    private bool IsPressedExecutionKey(string keyName)
    {
        return _pressedExecutionKey == keyName;
    }


    private void RecordPressedExecutionKey(string keyName)
    {
        // While one execution key is held, a different execution key is not recorded. The first
        // key stays the only one that can release.
        if (_pressedExecutionKey is null || _pressedExecutionKey == keyName)
        {
            _pressedExecutionKey = keyName;
            _pressedExecutionKeyCount++;
        }
    }


    private void ClearKeyPressedHistory()
    {
        _pressedExecutionKey = null;
        _pressedExecutionKeyCount = 0;
    }


    /// <summary>
    /// The key path's counterpart to OnTouchPressed; repeated presses raise no event and return
    /// false.
    /// </summary>
    private bool SetPressed(KeyDeviceClass device)
    {
        if (IsPressed == false)
        {
            IsPressed = true;
            return OnPressed(device);
        }

        return false;
    }


    /// <summary>
    /// The key path's counterpart to OnTouchReleased; releasing while not pressed raises nothing.
    /// </summary>
    private bool SetReleased(KeyDeviceClass device)
    {
        if (IsPressed)
        {
            IsPressed = false;
            return OnReleased(device);
        }

        return false;
    }
}

/*
 * Turns a pressable view into a clickable one. Tap and long-press gestures, key press and release
 * callbacks from the base class, and accessibility Activate actions all lead to OnClicked or
 * OnLongPressed, which raise the matching event and then run the matching command. ClickKeyType
 * decides whether a key click fires on press (Press) or on release (Release); in Release mode a
 * long key hold raises LongPressed instead. Two block flags carry state between callbacks, so a
 * handled long press stops the tap or key release that follows from also clicking. IsClickable
 * gates the tap and key click paths and the values returned from OnPressed and OnReleased.
 */
using System;

namespace Tizen.UI.Components
{
    public class Clickable : Pressable, IClickable
    {
        /// <summary>
        /// Passing null variables makes ApplyVariables fall back to the global
        /// ClickableTouchEffect, if one is set.
        /// </summary>
        public Clickable() : this(variables: null)
        {
        }

        /// <summary>
        /// Backing field for IsClickable, true by default.
        /// </summary>
        bool _isClickable = true;

        TapGestureDetector _tapGestureDetector = new();
        LongPressGestureDetector _longPressGestureDetector = new();
        /// <summary>
        /// Set when a long touch press was handled, so the tap that ends it does not also raise
        /// Clicked; cleared by the tap handler and by any long-press state other than Started.
        /// </summary>
        bool _clickBlockedByTouch;
        /// <summary>
        /// Set when a long key press was handled in Release mode, so the key release does not also
        /// click; cleared on every key release and on losing focus.
        /// </summary>
        bool _clickBlockedByKey;

        /// <summary>
        /// How the button is clicked.
        /// </summary>
        public ClickKeyType ClickKeyType { get; set; } = ClickKeyType.Press;


        /// <summary>
        /// Event triggered when the button is clicked completely
        /// (Tap or Key-down and up).
        /// </summary>
        public event EventHandler<InputEventArgs> Clicked;

        /// <summary>
        /// Event triggered when the button is pressed long
        /// (long touch or long key press).
        /// </summary>
        public event EventHandler<InputEventArgs> LongPressed;

        /// <summary>
        /// Command that is executed when the button is clicked.
        /// The first parameter of Action is the object that generated the event.
        /// </summary>
        public Action<object, InputEventArgs> ClickedCommand { get; set; }

        /// <summary>
        /// Command that is executed when the button is pressed long.
        /// The first parameter of Action is the object that generated the event.
        /// </summary>
        public Action<object, InputEventArgs> LongPressedCommand { get; set; }



        protected Clickable(IClickableVariables variables)
        {
            ApplyVariables(variables);

            // A sound effect is set only when the current UIVariables define one.
            if (UIVariables.Current.ClickableSoundEffect != null)
                this.SoundEffect(effect: UIVariables.Current.ClickableSoundEffect.Value);

            // Both detectors are attached to this view and stay subscribed until Dispose releases
            // them.
            _tapGestureDetector.Attach(this);
            _tapGestureDetector.Detected += OnTapGestureDetected;

            _longPressGestureDetector.Attach(this);
            _longPressGestureDetector.Detected += OnLongPressGestureDetected;

            AccessibilityHighlightable = true;
            // Accessibility actions are routed to OnAccessibilityActionReceived, which clicks with
            // an Unknown device.
            AccessibilityActionReceived += OnAccessibilityActionReceived;
        }

        protected override void OnEnabled(bool enable)
        {
            base.OnEnabled(enable);
            // Keeps the accessibility Enabled state in step with IsEnabled after the base class
            // has handled the change.
            this.UpdateAccessibilityStates(AccessibilityState.Enabled, IsEnabled);
        }

        public bool IsClickable
        {
            get
            {
                return _isClickable;
            }
            set
            {
                _isClickable = value;
            }
        }

        public override View GetTouchEffectTarget()
        {
            // While clicks are disabled no touch effect target is returned.
            if (!this.IsClickable)
                return null;
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null checks and the cleared fields let Dispose run more than once without
                // disposing a detector twice.
                if (_tapGestureDetector != null)
                {
                    _tapGestureDetector.Dispose();
                    _tapGestureDetector = null;
                }
                if (_longPressGestureDetector != null)
                {
                    _longPressGestureDetector.Dispose();
                    _longPressGestureDetector = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnUnfocused(object sender, global::System.EventArgs e)
        {
            base.OnUnfocused(sender, e);
            // Clears the key block so that a view losing focus mid-press does not carry the block
            // into its next key click.
            BlockClickedByKey(false);
        }

        protected override bool OnPressed(KeyDeviceClass device)
        {
            base.OnPressed(device);
            // The base result is ignored; the press is reported as consumed exactly when the view
            // is clickable.
            return _isClickable;
        }

        protected override bool OnReleased(KeyDeviceClass device)
        {
            base.OnReleased(device);

            // Only key releases click here; touch clicks come from the tap detector instead.
            if (device == KeyDeviceClass.Key)
            {
                // Example: if a LongPressed handler sets Handled, then press, hold and release
                // gives LongPressed and no Clicked, because the key block is still set at this
                // point.
                if (ShouldKeyReleaseTriggerClicked())
                {
                    this.OnClicked(KeyDeviceClass.Key);
                }

                // Reset after every key release so the next press starts unblocked.
                BlockClickedByKey(false);
            }

            return _isClickable;
        }

        protected override bool OnKeyPressed(KeyEventArgs e)
        {
            bool result = base.OnKeyPressed(e);

            if (ShouldKeyPressTriggerClicked())
            {
                // ORed with the base result so that either one marks the key event handled. In
                // Press mode the first execution-key press clicks; in Release mode a long hold
                // raises LongPressed instead.
                result |= OnClicked(KeyDeviceClass.Key);
            }
            else if (ShouldKeyPressTriggerLongPressed())
            {
                bool handled = OnLongPressed(KeyDeviceClass.Key);
                // A handled long press blocks the click that the following release would otherwise
                // raise.
                BlockClickedByKey(handled);
                result |= handled;
            }

            return result;
        }

        protected virtual bool OnClicked(KeyDeviceClass device)
        {
            // Event handlers run before the command, both with the same args, so a handler can set
            // Handled before the command sees it; returns whether anything set Handled.
            var args = new InputEventArgs(device);
            Clicked?.Invoke(this, args);
            ClickedCommand?.Invoke(this, args);
            return args.Handled;
        }

        protected virtual bool OnLongPressed(KeyDeviceClass device)
        {
            // Same order as OnClicked: the event first, then the command, reporting args.Handled.
            var args = new InputEventArgs(device);
            LongPressed?.Invoke(this, args);
            LongPressedCommand?.Invoke(this, args);
            return args.Handled;
        }

        private void OnTapGestureDetected(object? sender, TapGestureDetectedEventArgs e)
        {
            // A tap clicks unless the view is not clickable or a handled long press just blocked
            // it; the block is cleared either way.
            if (ShouldTapTriggerClicked())
            {
                this.OnClicked(KeyDeviceClass.Touch);
            }

            BlockClickedByTouch(false);
        }

        private void OnLongPressGestureDetected(object? sender, LongPressGestureDetectedEventArgs e)
        {
            // The long press fires once, at Started, and its Handled result becomes the touch
            // block; any later state clears the block.
            if (e.Gesture.State == GestureState.Started)
            {
                BlockClickedByTouch(OnLongPressed(KeyDeviceClass.Touch));
            }
            else
            {
                BlockClickedByTouch(false);
            }
        }

        private void BlockClickedByTouch(bool shouldBlock)
        {
            _clickBlockedByTouch = shouldBlock;
        }

        private void BlockClickedByKey(bool shouldBlock)
        {
            _clickBlockedByKey = shouldBlock;
        }

        private bool ShouldTapTriggerClicked()
        {
            return IsClickable && _clickBlockedByTouch == false;
        }

        private bool ShouldKeyReleaseTriggerClicked()
        {
            return _isClickable && this.ClickKeyType == ClickKeyType.Release && !_clickBlockedByKey;
        }

        private bool ShouldKeyPressTriggerClicked()
        {
            return _isClickable && this.ClickKeyType == ClickKeyType.Press && HasExecutionKeyPressedOnce();
        }

        private bool ShouldKeyPressTriggerLongPressed()
        {
            return _isClickable && this.ClickKeyType == ClickKeyType.Release && HasExecutionKeyLongPressed();
        }

        private void ApplyVariables(IClickableVariables? variables)
        {
            // A touch effect in the given variables wins over the global ClickableTouchEffect;
            // with neither, no touch effect is set here.
            if (variables != null && variables.TouchEffect != null)
            {
                this.TouchEffect(effect: variables.TouchEffect);
            }
            else if (UIVariables.Current.ClickableTouchEffect != null)
            {
                this.TouchEffect(effect: UIVariables.Current.ClickableTouchEffect.Value);
            }
        }

        private void OnAccessibilityActionReceived(object? sender, AccessibilityActionReceivedEventArgs e)
        {
            if (e.ActionType == AccessibilityAction.Activate)
            {
                // The click's Handled result is ORed into the action's Handled, leaving an earlier
                // true value intact.
                e.Handled |= OnClicked(KeyDeviceClass.Unknown);
            }
        }
    }
}

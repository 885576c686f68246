using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;
using System;

namespace Tizen.UI.Components.Material {

    /// <summary>
    /// Displays a rounded rectangle button with a text label inside.
    /// </summary>
    public class Button : Clickable, IText, IFlexibleText {
        /// <summary>
        /// The label fills the body and is faded out while the progress icon is shown; it is never
        /// removed.
        /// </summary>
        private Label _label;
        private ButtonVariables _variables;
        private EventHandler _progressingChanged;
        /// <summary>
        /// Holds IsProgressing as a bit; the TextUsedForAccessibilityName bit is never set or read
        /// in the shown code.
        /// </summary>
        private ButtonFlags _buttonFlags;

        /// <summary>
        /// Busy indicator stored as an attached object on the button, created on demand and
        /// disposed after the switch back to text completes.
        /// </summary>
        private class ProgressIcon : LottieImage {
            public Animation Animation { get; set; }
        }

       [Flags]
        enum ButtonFlags {
            None = 0,
            IsProgressing = 1 << 0,
            TextUsedForAccessibilityName = 1 << 1,
        };

        /// <summary>
        /// Creates a Button instance.
        /// </summary>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public Button() : this(null, ButtonVariables.Default) { }

        /// <summary>
        /// Creates a Button instance with the specified variables.
        /// </summary>
        /// <param name="variables">Variables to decorate the Button.</param>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public Button(ButtonVariables variables) : this(null, variables ?? throw new ArgumentNullException(nameof(variables))) { }

        /// <summary>
        /// Creates a Button instance with the specified text.
        /// </summary>
        /// <param name="text">Text to show in the Button.</param>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public Button(string text) : this(text, ButtonVariables.Default) { }

        /// <summary>
        /// Creates a Button instance with the specified variables.
        /// </summary>
        /// <param name="text">Text to show in the Button.</param>
        /// <param name="variables">Variables to decorate the Button.</param>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public Button(string text, ButtonVariables variables) : base( variables ?? throw new ArgumentNullException(nameof(variables))) {
            Construct(variables);
            Text = text;

            AttachedToWindow += OnAttachedToWindow;
            // The UI state manager installs a single listener; setting a new one replaces the old,
            // and unsetting drops it regardless of which handler is passed.
            UIStateManager.ConnectUIState(this, UIState.Progressing, new UIStateConnectingProperty<Button> {
                GetState = button => button.IsProgressing,
                SetListener = (self, handler) => _progressingChanged = handler,
                UnsetListener = (self, handler) => _progressingChanged = null,
            });
            AccessibilityRole = AccessibilityRole.Button;
        }

        /// <summary>
        /// Gets and sets the text of the Button.
        /// </summary>
        public string Text {
            get => _label.Text;
            set {
                // Keep the accessibility name in step with the text only while it still mirrors
                // the text; a name set separately is left alone. Two equal nulls also count as
                // mirroring.
                var hadTextValueEqualsToAccessibilityName = _label.Text == AccessibilityName;
                _label.Text = value;
                if(hadTextValueEqualsToAccessibilityName) {
                     AccessibilityName = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the color of the text in the Text.
        /// </summary>
        public Color TextColor {
            get => _label.TextColor;
            set => _label.TextColor = value;
        }

        /// <summary>
        /// Gets and sets the font size of the text in the Text.
        /// </summary>
        public float FontSize {
            get => _label.FontSize;
            set => _label.FontSize = value;
        }

        /// <summary>
        /// Gets and sets the font family name of the text in the Text.
        /// </summary>
        public string FontFamily {
            get => _label.FontFamily;
            set => _label.FontFamily = value;
        }

        /// <summary>
        /// Gets and sets the text overflow (wrapping and trimming) policy of the Text.
        /// </summary>
        public TextOverflow TextOverflow {
            get => _label.TextOverflow;
            set => _label.TextOverflow = value;
        }

        /// <summary>
        /// Gets and sets the rule for calculating the font size to use the character with biggest font size.
        /// </summary>
        public AutoFontSize AutoFontSize {
            get => _label.AutoFontSize;
            set => _label.AutoFontSize = value;
        }

        /// <summary>
        /// Gets and sets whether the button progressing mode is working or not.
        /// ProgressingChangedEvent event is raised whenever the progressing state is changed.
        /// </summary>
        public bool IsProgressing {
            get => _buttonFlags.HasFlag( ButtonFlags.IsProgressing);

            set {
                // Setting the same value again is a no-op, so neither the animation nor the state
                // listener runs twice.
                if( _buttonFlags.HasFlag( ButtonFlags.IsProgressing) == value)
                    return;

                if( value)
                    _buttonFlags |= ButtonFlags.IsProgressing;
                else
                    _buttonFlags &= ~ButtonFlags.IsProgressing;

                // Runs after the flag changes, because the switch methods and the listener read
                // IsProgressing.
                OnProgressingChanged();
            }
        }

        /// <summary>
        /// Gets and sets the padding of the Body of the button.
        /// </summary>
        public Thickness Padding {
            get => Layout.Padding;
            set => Layout.Padding = value;
        }

        /// <summary>
        /// Null if Body was replaced with something other than an AbsoluteLayout; Padding and the
        /// icon code would then throw.
        /// </summary>
        private AbsoluteLayout Layout => Body as AbsoluteLayout;

        /// <summary>
        /// [Hidden, internal]
        /// TouchEffects can behave differently when progressing.
        /// it dramatically increases in trait of View dictionary that subcomponents owns.
        /// Restrict GetTouchEffectTarget() to return null when IsProgressing is true.
        /// This can prevent creation of TouchEffect when button is progressing.
        /// </summary>
        public override View GetTouchEffectTarget() {
            // No touch effect target while busy, so no touch effect gets created for the button
            // then.
            if (IsProgressing) {
                return null;
            }

            return base.GetTouchEffectTarget();
        }

        /// <summary>
        /// [Hidden, Internal]
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Detach the finish handler before disposal so a running switch animation cannot
                // tear down the icon on a disposed button.
                ClearSwitchingAnimation();
                // The resume handler is only registered while busy, so it is only removed in that
                // state.
                if (IsProgressing) {
                    ApplicationResumedEvent.Remove(OnApplicationResumed);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// [Hidden, internal]
        /// DEVICE_LEFT_BUTTON, DEVICE_RIGHT_BUTTON: After a long press event those devices will rise a pressed event.
        /// This function is added to prevent that.
        /// </summary>
        protected override bool OnPressed(KeyDeviceClass device) {
            //When we set Progressing == true, we need to force the Button overide to redistribute directly to parents class to prevent button long press proceding.
            return IsProgressing || base.OnPressed(device);
        }

        /// <summary>
        /// [Hidden, Internal]
        /// DEVICE_LEFT_BUTTON, DEVICE_RIGHT_BUTTON: After a long press event those devices will rise a click event.
        /// This function is added to prevent that.
        /// </summary>
        protected override bool OnClicked(KeyDeviceClass device) {
            //When we set Progressing == true, we need to force the Button overide to redistribute directly to parents class to prevent button click proceding.
            return IsProgressing || base.OnClicked(device);
        }

        /// <summary>
        /// [Hidden, Internal]
        /// DEVICE_LEFT_BUTTON, DEVICE_RIGHT_BUTTON: Long press event can be fired from left/right button.
        /// However, only the button only needs to be responded from touch.(EVENT_DEVICE_CLASS_TOUCH_SCREEN)
        /// This function is added to prevent non-touch long-press event.
        /// </summary>
        protected override bool OnLongPressed(KeyDeviceClass device) {
            //When we set Progressing == true, we need to force the Button overide to redistribute directly to parents class to prevent button long pressd proceding.
            return IsProgressing || base.OnLongPressed(device);
        }

        void Construct(ButtonVariables variables) {
            _variables = variables;

            // Each size limit is applied only if the variables define it; otherwise the base
            // default stays.
            if (variables.TryGetNullable("MinimumWidth", out float _minimumWidth)) {
                this.MinimumWidth(_minimumWidth);
            }

            if (variables.TryGetNullable("MinimumHeight", out float _minimumHeight)) {
                this.MinimumHeight(_minimumHeight);
            }

            if (variables.TryGetNullable("MaximumWidth", out float _maximumWidth)) {
                this.MaximumWidth(_maximumWidth);
            }

            if (variables.TryGetNullable("MaximumHeight", out float _maximumHeight)) {
                this.MaximumHeight(_maximumHeight);
            }

            if (variables.TryGetNullable("TouchEdgeInsets", out Thickness _touchEdgeInsets)) {
                TouchEdgeInsets = _touchEdgeInsets;
            }

            // The label must exist before the Text, Padding and font setters below, which all go
            // through _label or Layout.
            Body = new AbsoluteLayout {
                Children = {
                    new Label {
                        HorizontalAlignment = TextAlignment.Center,
                        VerticalAlignment = TextAlignment.Center,
                        AccessibilityHidden = true
                    }.LayoutBounds(0.5f, 0.5f, -1.0f, -1.0f).LayoutFlags(AbsoluteLayoutFlags.FillBoth).Fill()
                     .Self(out _label)
                }
            };

            Padding = variables.Padding;
            BackgroundColor = variables.BackgroundColor;
            CornerRadius = variables.CornerRadius;
            TextColor = variables.TextColor;
            FontSize = variables.FontSize;
            FontFamily = variables.FontFamily;

            // Underline is only overridden when the variables specify one, leaving the label
            // default otherwise.
            if (variables.TextUnderline.HasValue) {
                _label.Underline = variables.TextUnderline;
            }
        }

        /// <summary>
        /// Returns the one progress icon, creating and adding it above the label on first use, and
        /// stops any running switch animation so a new transition starts from a clean state.
        /// Removing the finish handler here keeps an interrupted switch to text from disposing the
        /// icon that is about to be reused.
        /// </summary>
        ProgressIcon EnsureCleanProgressIcon() {
            var progressIcon = GetAttached<ProgressIcon>();
            if (progressIcon == null) {
                progressIcon = new ProgressIcon() {
                    ResourceUrl = GetProgressIconResourceUrl(),
                    IsLooping = true,
                    DesiredWidth = _variables.ProgressIconWidth,
                    DesiredHeight = _variables.ProgressIconHeight,
                    AccessibilityHidden = true,
                }.LayoutBounds(0.5f, 0.5f, -1.0f, -1.0f).LayoutFlags(AbsoluteLayoutFlags.FillBoth).Center();
                SetAttached(progressIcon);
                Layout.Add(progressIcon);
            }

            if (progressIcon.Animation != null) {
                progressIcon.Animation.Finished -= OnSwitchToTextModeFinished;
                progressIcon.Animation.Stop();
            }
            
            return progressIcon;
        }

        ProgressIcon GetProgressIcon() {
            return GetAttached<ProgressIcon>();
        }

        string GetProgressIconResourceUrl() {
            // A null or empty URL in the variables falls back to the shared monochrome progress
            // resource.
            if (!string.IsNullOrEmpty(_variables.ProgressIconResourceUrl)) {
                return _variables.ProgressIconResourceUrl;
            }
            return s_progressIconFallback;
        }

        Animation EnsureSwichingAnimation() {
            var icon = EnsureCleanProgressIcon();

            // The animation is kept on the icon and reused across switches; it is only dropped
            // when the icon is disposed.
            if (icon.Animation is null) {
                icon.Animation = new Animation() {
                    EndAction = AnimationEndAction.Stop
                };
            } else {
                icon.Animation.Clear();
            }
            return icon.Animation;
        }

        void ClearSwitchingAnimation() {
            var switchingAnimation = GetProgressIcon()?.Animation;
            if (switchingAnimation != null) {
                switchingAnimation.Finished -= OnSwitchToTextModeFinished;
                switchingAnimation.Stop();
            }
        }

        static readonly AlphaFunction s_switchingTextScaleAlpha = new AlphaFunction(BuiltinAlphaFunctions.mV3StandardDecelerate);

        /// <summary>
        /// Listeners are notified after the visual switch has started, not after it finishes.
        /// </summary>
        void OnProgressingChanged() {
            if(IsProgressing) {
                SwitchToProgressMode();
            } else {
                SwitchToTextMode();
            }
            _progressingChanged?.Invoke(this, EventArgs.Empty);
        }

        void SwitchToProgressMode() {
            // Do not show animation when not on window (Animations don't run when not OnWindow).
            ApplicationResumedEvent.Add(OnApplicationResumed);
            // Created even off-window so the icon exists when the button is later attached and
            // OnAttachedToWindow plays it.
            var icon = EnsureCleanProgressIcon();
            if (IsOnWindow) {
                var animation = EnsureSwichingAnimation();
                // Label fades out over 100 ms, then the icon fades in over 150 ms starting at 100
                // ms, about 250 ms in all.
                animation.Animate(_label)
                            .OpacityTo(0.0f, 100)
                            .Animate(icon)
                            .OpacityTo(1.0f, 150, delay: 100);
                icon.Play();
                // Opacity is zeroed after the animation is built so the icon starts hidden and
                // fades in.
                icon.Opacity = 0.0f;
                animation.Play();
            } else {
                // Off window animations do not run, so the label is hidden and the icon shown
                // directly.
                _label.Opacity = 0.0f;
                icon.Opacity = 1.0f;
            }
        }

        void SwitchToTextMode() {
            // Not busy any more, so resuming the application must not restart the icon.
            ApplicationResumedEvent.Remove(OnApplicationResumed);
            // Reuses or creates the icon, stopping a still running fade-in to progress mode.
            var icon = EnsureCleanProgressIcon();
            if (IsOnWindow) {
                var animation = EnsureSwichingAnimation();
                // Icon fades out in 100 ms; the label then scales from zero to full and fades in
                // over 150 ms starting at 100 ms.
                animation.Animate(icon)
                            .OpacityTo(0.0f, 100)
                            .Animate(_label)
                            .ScaleTo(new Size(1.0f, 1.0f), 150, alpha: s_switchingTextScaleAlpha, delay: 100)
                            .Animate(_label)
                            .OpacityTo(1.0f, 150, delay: 100);
                // a little hacky but it fixes the problem when text is reappearing again without animation.
                // e.g. when changing the text after the animation has been stopped.
                _label.ScaleX = 0.0f;
                // Starting the label at zero scale makes it grow in with the animation instead of
                // showing at full size first.
                _label.ScaleY = 0.0f;

                // The icon is only torn down once the fade back to text completes; an interrupted
                // transition leaves it in place for reuse.
                animation.Finished += OnSwitchToTextModeFinished;
                animation.Play();
            } else {
                // Off window the state is set directly and the icon stays attached until a later
                // animated switch removes it.
                _label.Opacity = 1.0f;
                icon.Opacity = 0.0f;
            }
        }

        /// <summary>
        /// Assumes the icon and its animation still exist; EnsureCleanProgressIcon and
        /// ClearSwitchingAnimation detach this handler before either can be replaced.
        /// </summary>
        void OnSwitchToTextModeFinished(object sender, EventArgs e) {
            var icon = GetProgressIcon();
            icon.Stop();
            Layout.Remove(icon);
            icon.Animation.Clear();
            icon.Animation = null;
            icon.Dispose();
            ClearAttached<ProgressIcon>();
        }

        /// <summary>
        /// The progress icon is played again when the application resumes, but only while still
        /// busy.
        /// </summary>
        void OnApplicationResumed(object sender, EventArgs e) {
            if (IsProgressing) {
                GetProgressIcon()?.Play();
            }
        }

        /// <summary>
        /// The icon may have been created off-window without playing; start it once the button is
        /// shown.
        /// </summary>
        void OnAttachedToWindow(object sender, EventArgs e) {
            if (IsProgressing) {
                GetProgressIcon()?.Play();
            }
        }
        static readonly string s_progressIconFallback = MaterialResourceManager.GetCommonPath("progress_mono.json");
    }
}

using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;
using System;

namespace Tizen.UI.Components.Material {
    /// <summary>
    /// Displays a circular button with an image source URL or local file path inside.
    /// </summary>
    public class CircleButton : Clickable {
        /// <summary>
        /// The image is faded and scaled while the progress icon is shown, and kept in the layout.
        /// </summary>
        Image _icon;
        CircleButtonVariables _variables;
        /// <summary>
        /// Plain flag for busy state; setter skips repeated values so transitions run once per
        /// change.
        /// </summary>
        private bool _isProgressing;

        private EventHandler _progressingChanged;

        class ProgressIcon : LottieImage {
            public Animation Animation { get; set;}
        }
        /// <summary>
        /// Creates a circular button instance.
        /// </summary>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public CircleButton() : this(null, CircleButtonVariables.Default) { }

        /// <summary>
        /// Creates a CircleButton instance with the specified variables.
        /// </summary>
        /// <param name="variables">Variables to decorate the circle button.</param>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public CircleButton(CircleButtonVariables variables) : this(null, variables ?? throw new ArgumentNullException(nameof(variables))) { }

        /// <summary>
        /// Creates a CircleButton instance with the specified icon file path.
        /// </summary>
        /// <param name="iconResourceUrl">The icon file path to show in the CircleButton.</param>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public CircleButton(string iconResourceUrl) : this(iconResourceUrl, CircleButtonVariables.Default) { }

        /// <summary>
        /// Creates a CircleButton instance with the specified variables.
        /// </summary>
        /// <param name="iconResourceUrl">The icon file path to be shown in the CircleButton.</param>
        /// <param name="variables">Variables to decorate the CircleButton.</param>
        /// <feature>http://tizen.org/feature/ui.screen.round</feature>
        public CircleButton(string iconResourceUrl, CircleButtonVariables variables)
            : base(variables ?? throw new ArgumentNullException(nameof(variables))) {
            Construct(variables);
            // A null URL argument falls back to the URL from the variables.
            IconResourceUrl = iconResourceUrl ?? variables.IconResourceUrl;

            AttachedToWindow += OnAttachedToWindow;
            // Only one progressing listener is kept; setting replaces and unsetting clears
            // regardless of handler.
            UIStateManager.ConnectUIState(this, UIState.Progressing, new UIStateConnectingProperty<CircleButton> {
                GetState = w => w.IsProgressing,
                SetListener = (self, handler) => _progressingChanged = handler,
                UnsetListener = (self, handler) => _progressingChanged = null,
            });
        }

        /// <summary>
        /// Gets and sets whether the button progressing mode is working or not.
        /// ProgressingChangedEvent event is raised whenever the progressing state is changed.
        /// </summary>
        public bool IsProgressing {
            get => _isProgressing;

            set {
                if (_isProgressing == value) {
                    return;
                }

                _isProgressing = value;
                OnProgressingChanged();
            }
        }

        /// <summary>
        /// Gets and sets the image file path in the CircleButton.
        /// </summary>
        public string IconResourceUrl {
            get => _icon.ResourceUrl;
            set => _icon.ResourceUrl = value;
        }

        /// <summary>
        /// Gets and sets the width of the image in the CircleButton.
        /// </summary>
        public float IconWidth {
            get => _icon.DesiredWidth;
            set => _icon.DesiredWidth = value;
        }

        /// <summary>
        /// Gets and sets the height of the image in the CircleButton.
        /// </summary>
        public float IconHeight {
            get => _icon.DesiredHeight;
            set => _icon.DesiredHeight = value;
        }

        /// <summary>
        /// Gets and sets the multiply color of the image in the CircleButton.
        /// </summary>
        public Color IconMultipliedColor {
            get => _icon.ImageMultipliedColor;
            set => _icon.ImageMultipliedColor = value;
        }

        /// <summary>
        /// Gets and sets the padding of the CircleButton.
        /// </summary>
        public Thickness Padding {
            get => Layout.Padding;
            set => Layout.Padding = value;
        }

        /// <summary>
        /// Null if Body is replaced by a non-AbsoluteLayout; Padding and the progress icon code
        /// then throw.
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
            // While busy no touch effect target is returned, so no effect is created.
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
                // Stops the switch animation and detaches its finish handler before the base
                // disposal.
                ClearSwitchingAnimation();
                // The resume handler is only registered while busy.
                if (_isProgressing) {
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
        /// However, only the circle button only needs to be responded from touch.(EVENT_DEVICE_CLASS_TOUCH_SCREEN)
        /// This function is added to prevent non-touch long-press event.
        /// </summary>
        protected override bool OnLongPressed(KeyDeviceClass device) {
            //When we set Progressing == true, we need to force the Button overide to redistribute directly to parents class to prevent button long pressd proceding.
            return IsProgressing || base.OnLongPressed(device);
        }

        void Construct(CircleButtonVariables variables) {
            _variables = variables;

            // Size is set only for dimensions the variables define.
            var defaultWidthSet = variables.TryGetNullable("DefaultWidth", out float _defaultWidth);
            var defaultHeightSet = variables.TryGetNullable("DefaultHeight", out float _defaultHeight);
            if (defaultWidthSet) {
                DesiredWidth = _defaultWidth;
            }

            if (defaultHeightSet) {
                DesiredHeight = _defaultHeight;
            }

            Body = new AbsoluteLayout {
                Children = {
                    new Image {
                        DesiredWidth = variables.IconWidth,
                        DesiredHeight = variables.IconHeight,
                        ImageMultipliedColor = variables.IconMultipliedColor,
                    }.LayoutBounds(0.5f, 0.5f, -1.0f, -1.0f).LayoutFlags(AbsoluteLayoutFlags.FillBoth)
                     .Self(out _icon)
                }
            };

            Padding = variables.Padding;
            BackgroundColor = variables.BackgroundColor;
            // Full corner radius keeps the button round whatever its size.
            CornerRadius = MaterialCorner.Full;
        }

        /// <summary>
        /// Creates the progress icon on first use and stops any running switch animation, unhooking
        /// its finish handler so an interrupted switch to the image cannot dispose the reused icon.
        /// </summary>
        ProgressIcon EnsureCleanProgressIcon() {
            var progressIcon = GetAttached<ProgressIcon>();
            if (progressIcon == null) {
                progressIcon = new ProgressIcon() {
                    ResourceUrl = string.IsNullOrEmpty(_variables.ProgressIconResourceUrl) ? s_progressIconFallback : _variables.ProgressIconResourceUrl,
                    IsLooping = true,
                    DesiredWidth = _variables.ProgressIconWidth,
                    DesiredHeight = _variables.ProgressIconHeight,
                    AccessibilityHidden = true
                }.LayoutBounds(0.5f, 0.5f, -1.0f, -1.0f).LayoutFlags(AbsoluteLayoutFlags.FillBoth).Center();
                SetAttached(progressIcon);
                Layout.Add(progressIcon);
            }

            if (progressIcon.Animation != null) {
                progressIcon.Animation.Finished -= OnSwitchToTextModeFinished;
                progressIcon.Animation.Stop();
                progressIcon.Animation.Clear();
            }
            return progressIcon;
        }

        ProgressIcon GetProgressIcon() {
            return GetAttached<ProgressIcon>();
        }

        Animation EnsureSwichingAnimation() {
            var icon = EnsureCleanProgressIcon();

            if (icon.Animation is null) {
                icon.Animation = new Animation() {
                    EndAction = AnimationEndAction.Stop
                };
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

        void OnProgressingChanged() {
            if (IsProgressing) {
                SwitchToProgressMode();
            } else {
                SwitchToTextMode();
            }
            _progressingChanged?.Invoke(this, EventArgs.Empty);
        }

        void SwitchToProgressMode() {
            // Do not show animation when not on window (Animations don't run when not OnWindow).
            ApplicationResumedEvent.Add(OnApplicationResumed);
            // Created even off-window so attaching later can start it playing.
            var icon = EnsureCleanProgressIcon();
            if (IsOnWindow) {
                var animation = EnsureSwichingAnimation();
                // Image fades out over 100 ms, then the progress icon fades in over 150 ms from
                // 100 ms.
                animation.Animate(_icon)
                            .OpacityTo(0.0f, 100)
                            .Animate(icon)
                            .OpacityTo(1.0f, 150, delay: 100);
                icon.Play();
                icon.Opacity = 0.0f;
                animation.Play();
            } else {
                // Animations do not run off-window, so the image is hidden at once.
                _icon.Opacity = 0.0f;
                icon.Opacity = 1.0f;
            }
        }

        void SwitchToTextMode() {
            ApplicationResumedEvent.Remove(OnApplicationResumed);
            var icon = EnsureCleanProgressIcon();
            if (IsOnWindow) {
                var animation = EnsureSwichingAnimation();
                // Progress icon fades out in 100 ms; the image then scales from zero and fades in
                // over 150 ms from 100 ms.
                animation.Animate(icon)
                            .OpacityTo(0.0f, 100)
                            .Animate(_icon)
                            .ScaleTo(new Size(1.0f, 1.0f), 150, alpha: s_switchingTextScaleAlpha, delay: 100)
                            .Animate(_icon)
                            .OpacityTo(1.0f, 150, delay: 100);
                // a little hacky but it fixes the problem when image is reappearing again without animation.
                // e.g. when changing the image after the animation has been stopped.
                _icon.ScaleX = 0.0f;
                // Zero scale at start so the image grows in rather than appearing at full size.
                _icon.ScaleY = 0.0f;

                // Icon teardown waits for the animation to finish; if interrupted the icon is
                // reused.
                animation.Finished += OnSwitchToTextModeFinished;
                animation.Play();
            } else {
                // Off-window the final state is set directly; the icon stays attached until an
                // animated switch removes it.
                _icon.Opacity = 1.0f;
                icon.Opacity = 0.0f;
            }
        }

        /// <summary>
        /// Relies on the icon and its animation existing; the handler is detached whenever the
        /// animation is stopped early.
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
        /// Replays the progress icon on resume only while busy.
        /// </summary>
        void OnApplicationResumed(object sender, EventArgs e) {
            if (IsProgressing) {
                GetProgressIcon()?.Play();
            }
        }

        /// <summary>
        /// An icon created off-window only starts playing once the button is attached.
        /// </summary>
        void OnAttachedToWindow(object sender, EventArgs e) {
            if (IsProgressing) {
                GetProgressIcon()?.Play();
            }
        }
        static readonly string s_progressIconFallback = MaterialResourceManager.GetCommonPath("progress_mono.json");
    }
}

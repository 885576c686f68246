using Tizen.UI.Internal;

namespace Tizen.UI.Components
{
    /// <summary>
    /// Properties to define recoil effect for View.
    /// </summary>
    public class RecoilEffect : UIAttachable
    {
        /// <summary>
        /// Recoil effect of Basic Component
        /// </summary>
        public static readonly RecoilEffect Basic = new();

        /// <summary>
        /// Recoil effect of Circle Component
        /// </summary>
        public static readonly RecoilEffect Circle = new() { InheritCornerRadius = false, CornerRadius = new(0.5f) };

        /// <summary>
        /// Recoil effect of List Component
        /// </summary>
        public static readonly RecoilEffect List = new() { ScaleFactorX = UIVariables.Current.RecoilScaleFactorForList };

        /// <summary>
        /// Per-view state, shared by all effect instances. An entry lives from the first press
        /// until the release animation finishes.
        /// </summary>
        private static readonly Dictionary<View, ObjectPool<RecoilData>> s_activeRecoils =
            new Dictionary<View, ObjectPool<RecoilData>>();

        /// <summary>
        /// Gets an offset factor to be moved while the target is being presssed.<br/>
        /// The default value imports from <see cref="UIVariables"/>.
        /// </summary>
        /// <remarks>
        /// The larger a positive value is, the more the target is moved.<br/>
        /// The smaller a negative value is from 0, the more the target is moved toward the outside.<br/>
        /// 0 disables the effect.
        /// </remarks>
        public float OffsetFactorX { get; init; } = UIVariables.Current.RecoilOffset;

        /// <summary>
        /// Gets a value whether the inherit cornerRadius from the divider of the targer view.<br/>
        /// Overlay will apply the inherited value if it is true. The defualt value is true.<br/>
        /// </summary>
        public bool InheritCornerRadius { get; init; } = true;

        /// <summary>
        /// Gets the <see cref="CornerRadius"/> of the overlay.<br/>
        /// </summary>
        /// <remarks>
        /// <see cref="CornerRadius"/> is valid only if <see cref="InheritCornerRadius"/> is false.
        /// </remarks>
        public CornerRadius CornerRadius { get; init; }

        /// <summary>
        /// Gets a scale factor to be scaled while the target is being presssed.<br/>
        /// The default value imports from <see cref="UIVariables"/>.
        /// </summary>
        /// <remarks>
        /// The larger a positive value is, the more the target is scaled.<br/>
        /// The smaller a negative value is from 1, the more the target is scaled toward the inside.<br/>
        /// 1 value disables the effect.
        /// </remarks>
        public float ScaleFactorX { get; init; } = UIVariables.Current.RecoilScaleFactor;

        /// <summary>
        /// Gets a scale factor of overlay.<br/>
        /// If the default value is used, the size is always fit to the target.
        /// </summary>
        public float OverlayScaleFactorX { get; init; } = 1.0f;

        /// <summary>
        /// Gets a scale factor of overlay.<br/>
        /// If the default value is used, the size is always fit to the target.
        /// </summary>
        public float OverlayScaleFactorY { get; init; } = 1.0f;

        /// <summary>
        /// Gets a padding of overlay.<br/>
        /// If the default value is used, the size is always fit to the target.
        /// </summary>
        public Thickness OverlayPadding { get; init; } = Thickness.Zero;

        /// <summary>
        /// Gets a color of overlayer.<br/>
        /// The default value imports from <see cref="UIVariables"/>.
        /// </summary>
        public Color OverlayColor { get; init; } = Color.Default;

        /// <inheritdoc/>
        public override void OnAttached(View view)
        {
            view.TouchEvent += OnTouched;

            // Pressable views also get the effect for non-touch presses, such as keys.
            if (view is IPressable pressable)
            {
                pressable.PressedChanged += OnPressedChanged;
            }
        }

        /// <inheritdoc/>
        public override void OnDetached(View view)
        {
            view.TouchEvent -= OnTouched;

            if (view is IPressable pressable)
            {
                pressable.PressedChanged -= OnPressedChanged;
            }
        }

        /// <summary>
        /// Captures touch event to execute recoil animation.<br/>
        /// Call this method manually if a method attached to control is overridden.
        /// </summary>
        /// <param name="sender">The object where the event occurred.</param>
        /// <param name="args">Touch event data.</param>
        public void OnTouched(object sender, TouchEventArgs args)
        {
            var view = sender as View;
            // A disabled or disposed view can only finish an existing effect, never start one.
            if (!view.IsEnabled || view.IsDisposed)
            {
                args.Handled = OnRelease(view);
                return;
            }

            // Only the first touch point decides the effect.
            switch (args.Touch[0].State)
            {
                case TouchState.Down:
                    args.Handled = OnPress(view);
                    break;

                case TouchState.Up:
                    args.Handled = OnRelease(view);
                    break;

                case TouchState.Interrupted:
                case TouchState.Cancel:
                    args.Handled = OnCancel(view);
                    break;

                case TouchState.Motion:
                case TouchState.Move:
                default:
                    break;
            }
        }

        private void OnPressedChanged(object sender, InputEventArgs e)
        {
            // Touch input is handled by OnTouched.
            if (e.InputDevice == KeyDeviceClass.Touch) return;

            var view = sender as View;
            // Presses on a disposed view are ignored entirely, including release.
            if (view.IsDisposed)
            {
                return;
            }

            if (view is IPressable pressable)
            {
                if (pressable.IsPressed)
                {
                    _ = OnPress(view);
                }
                else
                {
                    _ = OnRelease(view);
                }
            }
        }

        private static View GetOverlayTarget(View view)
        {
            if (view is ITouchEffectTarget effectTarget)
            {
                return effectTarget.GetTouchEffectTarget();
            }
            return view;
        }

        private static View GetScaleTarget(View view, View overlayTarget)
        {
            if (view is ITouchEffectTarget effectTarget)
            {
                return effectTarget.GetTouchEffectSecondaryTarget();
            }
            // Without ITouchEffectTarget the view itself both receives the overlay and is scaled.
            return overlayTarget;
        }

        private bool OnPress(View view)
        {
            // A press that arrives while a release is still animating reuses the existing data
            // instead of creating a second entry.
            if (!s_activeRecoils.TryGetValue(view, out var recoil))
            {
                var overlayTarget = GetOverlayTarget(view);
                var scaleTarget = GetScaleTarget(view, overlayTarget);
                if (overlayTarget is null && scaleTarget is null)
                {
                    // No target to affect, so the touch is reported as not handled.
                    return false;
                }

                recoil = RecoilData.New(this, view, overlayTarget, scaleTarget);
                s_activeRecoils.Add(view, recoil);
            }

            // The effect is passed on each press, so its current factors apply, while the corner
            // radius stays as set when the data was created.
            recoil.Value.OnPress(this);
            return true;
        }

        private static bool OnRelease(View view)
        {
            if (!s_activeRecoils.TryGetValue(view, out var recoil))
                return false;

            recoil.Value.OnRelease();
            return true;
        }

        private static bool OnCancel(View view)
        {
            if (!s_activeRecoils.TryGetValue(view, out var recoil))
                return false;

            recoil.Value.OnCancel();
            return true;
        }

        private class RecoilData
        {
            private const int s_pressDurationMs = 100;
            private const int s_releaseDurationMs = 350;
            private readonly static AlphaFunction s_pressScaleEasing
                = new AlphaFunction(new Point(0.0f, 0.0f), new Point(1.0f, 1.0f));
            private readonly static AlphaFunction s_releaseOpacityEasing
                = new AlphaFunction(new Point(0.17f, 0.17f), new Point(0.67f, 1.0f));
            private readonly static AlphaFunction s_releaseScaleEasing
                = new AlphaFunction(new Point(0.22f, 0.25f), new Point(0.0f, 1.0f));
            private readonly static Color s_color = UIVariables.Current.RecoilColor;

            private const float c_minimumWidth = 5.0f;

            private readonly Overlay _overlay;
            private readonly Animation _animation;

            private View _origin;
            private View _overlayTarget;
            private View _scaleTarget;
            private CornerRadius _cornerRadius;
            private bool _isPressing;
            private bool _isReleasing;


            public static ObjectPool<RecoilData> New(RecoilEffect recoilSpec, View origin, View overlayTarget, View scaleTarget)
            {
                // The pool may return no instance, in which case a new one is built. Fields are
                // reset below because a pooled instance keeps the state of its previous use.
                var recoil = ObjectPool<RecoilData>.New() ?? new(new());
                var @data = recoil.Value;
                @data._origin = origin;
                @data._overlayTarget = overlayTarget;
                @data._scaleTarget = scaleTarget;
                @data._isPressing = false;
                @data._isReleasing = false;
                @data.SetCornerRadius(recoilSpec, overlayTarget);
                return recoil;
            }

            private RecoilData()
            {
                _overlay = new()
                {
                    WidthResizePolicy = ResizePolicy.SizeFixedOffsetFromParent,
                    HeightResizePolicy = ResizePolicy.SizeFixedOffsetFromParent,
                    PositionUsesPivotPoint = true,
                    PivotPoint = OriginPoint.Center,
                    ParentOrigin = OriginPoint.Center,
                };
                _animation = new();
            }

            public void OnPress(RecoilEffect effect)
            {
                // Repeated presses while pressed are ignored.
                if (_isPressing) return;

                if (_isReleasing)
                {
                    // A press during the release animation stops it and detaches the overlay
                    // before the effect restarts.
                    Clear();
                }
                _isPressing = true;
                var willScroll = ScrollManager.IsAboutToScroll;
                // A delay is added only when a scroll is about to start; otherwise the effect
                // begins at once.
                var delay = willScroll ? UIVariables.Current.EffectDelayOnScroll : 0;

                if (_overlayTarget is not null)
                {
                    _overlay.ScaleX = effect.OverlayScaleFactorX;
                    _overlay.ScaleY = effect.OverlayScaleFactorY;
                    _overlay.BackgroundColor(effect.OverlayColor.IsDefault ? s_color : effect.OverlayColor);
                    // The overlay starts transparent and fades in to full opacity.
                    _overlay.Opacity = 0.0f;
                    _overlay.CornerRadius = _cornerRadius;
                    // The size offset comes from the padding totals. Example: 4 on each side makes
                    // the overlay 8 wider and 8 taller than its parent.
                    _overlay.SetResizePolicyFactor(new Size(effect.OverlayPadding.HorizontalThickness, effect.OverlayPadding.VerticalThickness));
                    _overlayTarget.AttachChild(_overlay);
                    NDalicPINVOKE.ThrowExceptionIfExists();

                    // Lower to Bottom
                    Interop.NDalic.LowerToBottom(_overlay.Handle);
                    NDalicPINVOKE.ThrowExceptionIfExists();

                    _animation.AnimateTo(_overlay,
                        AnimatablePropertyValue.CreateOpacityValue(1.0f),
                        delay,
                        s_pressDurationMs + delay);
                }

                if (_scaleTarget is not null)
                {
                    float targetWidth = _scaleTarget.Width;
                    // Example: width 100, offset -4 and scale factor 1 give a scale of 96 / 100 *
                    // 1 = 0.96. No scaling happens when width plus offset is 5 or less.
                    float scaleWidth = targetWidth + effect.OffsetFactorX;
                    if (scaleWidth > c_minimumWidth)
                    {
                        float scale = scaleWidth / targetWidth * effect.ScaleFactorX;
                        _animation.AnimateTo(_scaleTarget,
                            AnimatablePropertyValue.CreateScaleValue(scale, scale),
                            delay,
                            s_pressDurationMs + delay,
                            s_pressScaleEasing);
                    }
                }

                _animation.Play();
            }

            public void OnRelease()
            {
                Release(cancel: false);
            }

            public void OnCancel()
            {
                Release(cancel: true);
            }

            private void Release(bool cancel)
            {
                // Releases once per press; Up after Cancel, or a second Up, does nothing.
                if (!_isPressing || _isReleasing) return;

                // Prepare to release
                _isPressing = false;
                _isReleasing = true;
                // Cancel stops the press animation where it is; a normal release jumps it to its
                // final values. The release animation then starts from those values.
                ClearAnimation(cancel);
                _animation.EndAction = AnimationEndAction.StopFinal;

                // Off-window targets cannot animate, so their values are reset directly.
                if (_overlayTarget is not null)
                {
                    // Overlay can't animate if it is not on window.
                    if (_overlayTarget.IsOnWindow)
                    {
                        _animation.AnimateTo(_overlay,
                            AnimatablePropertyValue.CreateOpacityValue(0.0f),
                            0,
                            s_releaseDurationMs,
                            s_releaseOpacityEasing);
                    }
                    else
                    {
                        _overlay.Opacity = 0;
                    }
                }

                if (_scaleTarget is not null)
                {
                    // If scale is not on window it is not animatable.
                    if (_scaleTarget.IsOnWindow)
                    {
                        _animation.AnimateTo(_scaleTarget,
                            AnimatablePropertyValue.CreateScaleValue(1.0f, 1.0f),
                            0,
                            s_releaseDurationMs,
                            s_releaseScaleEasing);
                    }
                    else
                    {
                        _scaleTarget.ScaleX = 1.0f;
                        _scaleTarget.ScaleY = 1.0f;
                    }
                }

                // ClearAnimation removed this handler above, so it is attached exactly once per
                // release.
                _animation.Finished += OnFinished;
                _animation.Play();
            }

            private void OnFinished(object sender, EventArgs e)
            {
                // The overlay is detached only from a live origin. The entry is removed either
                // way, so the next press creates fresh data.
                if (!_origin.IsDisposed)
                {
                    Clear();
                }
                else
                {
                    ClearAnimation(cancel: false);
                }

                if (RecoilEffect.s_activeRecoils.Remove(_origin, out var recoil))
                {
                    recoil.Dispose();
                }
            }

            private void ClearAnimation(bool cancel)
            {
                _animation.EndAction = cancel ? AnimationEndAction.Stop : AnimationEndAction.StopFinal;
                // Unsubscribing first means a stopped release never runs OnFinished and never
                // removes the entry while a new press is active.
                _animation.Finished -= OnFinished;
                _animation.Stop();
                _animation.Clear();
            }

            private void Clear()
            {
                ClearAnimation(cancel: false);
                if (_overlayTarget is not null)
                {
                    _overlayTarget.DetachChild(_overlay);
                    NDalicPINVOKE.ThrowExceptionIfExists();
                }
                _isPressing = false;
                _isReleasing = false;
            }

            private void SetCornerRadius(RecoilEffect effect, View overlayTarget)
            {
                // Fixed once when the data is created; later changes to the target's radius do not
                // apply until a new press cycle.
                if (overlayTarget is null)
                {
                    _cornerRadius = CornerRadius.Zero;
                    return;
                }

                if (effect.InheritCornerRadius)
                {
                    _cornerRadius = overlayTarget.CornerRadius;
                    return;
                }

                _cornerRadius = effect.CornerRadius;
            }
        }

        private class Overlay : View
        {
            public Overlay() { }

            /// <summary>
            /// An explicit Dispose returns early; only the finalizer path reaches the base dispose.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    return;

                base.Dispose(disposing);
            }
        }
    }
}

/*
 * Hosts one modal view over a full-size scrim inside an absolute layout, and can replace that view
 * with an animated morph. ModalContent and Scrim add and remove their views in the layout and keep
 * the content raised above the scrim. SwapModalContent adds the new view at once, keeps the old
 * one in _prevModalContent, and starts PlaySwapContent. When the position animation ends,
 * StopSwapContent removes the old view, restores the new view's background and hooks its touch
 * handler. Each later content change first runs CleanUpSwapContent, so an unfinished swap is
 * settled before the layout changes again, and pressing or activating the scrim pops this
 * container from its navigator.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tizen.UI;
using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material
{
    public class DialogContainer : ContentView, IModalContainer
    {
        public DialogContainer() : this(DialogContainerVariables.Default)
        {
        }

        public DialogContainer(DialogContainerVariables variables)
        {
            // Construct must run first: it installs the AbsoluteLayout that the private Body
            // property casts to, and every other member reaches the layout through Body.
            Construct(variables);

            AccessibilityRole = AccessibilityRole.DialogBox;
        }

        public View ModalContent
        {
            get => _modalContent;
            set
            {
                // Assigning the same view again returns here, before CleanUpSwapContent, so a
                // running swap is not cut short.
                if (_modalContent == value)
                {
                    return;
                }

                // Settles any unfinished swap before the old content is detached, so the previous
                // view it was animating is removed too.
                CleanUpSwapContent();

                if (_modalContent != null)
                {
                    _modalContent.TouchEvent -= ModalContentTouched;
                    Body.Remove(_modalContent);
                }

                _modalContent = value;
                if (_modalContent == null)
                {
                    return;
                }

                Body.Add(_modalContent);
                // Touches on the content are marked handled by ModalContentTouched; the handler is
                // removed again when the content is replaced.
                _modalContent.TouchEvent += ModalContentTouched;

                if (Scrim != null)
                {
                    // Keeps the content drawn above the scrim whichever of the two was added to
                    // the layout last.
                    _modalContent.RaiseAbove(Scrim);
                }
            }
        }

        public Task SwapModalContent(View newModalContent)
        {
            ArgumentNullException.ThrowIfNull(newModalContent, nameof(newModalContent));

            // With no current content there is nothing to morph from, so the view is set directly
            // and the returned task is already complete.
            if (_modalContent == null)
            {
                ModalContent = newModalContent;
                return Task.CompletedTask;
            }

            if (_modalContent == newModalContent)
            {
                return Task.CompletedTask;
            }

            // A swap started while another is running finishes the earlier one first, so there is
            // at most one previous view at a time.
            CleanUpSwapContent();

            // The new view joins the layout before the animation so its laid-out geometry can be
            // read; its touch handler is attached only when the swap stops.
            Body.Add(newModalContent);
            _prevModalContent = _modalContent;
            _modalContent = newModalContent;

            return PlaySwapContent(_prevModalContent, _modalContent);
        }

        public View Scrim
        {
            get => _scrim;
            set
            {
                if (_scrim == value)
                {
                    return;
                }

                if (_scrim != null)
                {
                    Body.Remove(_scrim);
                }

                _scrim = value;
                if (_scrim == null)
                {
                    return;
                }

                Body.Add(_scrim);
                if (ModalContent != null)
                {
                    // Mirrors the ModalContent setter: a newly assigned scrim goes below existing
                    // content.
                    _scrim.LowerBelow(ModalContent);
                }
            }
        }

        /// <summary>
        /// Yields null if base.Body is not an AbsoluteLayout; Construct sets it to one.
        /// </summary>
        private AbsoluteLayout Body => base.Body as AbsoluteLayout;

        protected virtual Task PlaySwapContent(View prevContent, View newContent)
        {
            // Forces a layout pass so the new content's X, Y, Width and Height hold laid-out
            // values before the interpolation reads them.
            Body.UpdateLayout();

            var tcs = new TaskCompletionSource<bool>();

            // Children of both views start invisible; the old view's children stay hidden until it
            // is removed, while the new view's children fade in through the opacity animation.
            foreach (var child in (prevContent as ViewGroup)?.Children!)
            {
                child.Opacity = 0;
            }
            foreach (var child in (newContent as ViewGroup)?.Children!)
            {
                child.Opacity = 0;
            }
            _newModalContentBackgroundColor = newContent.BackgroundColor;
            // The new view's own background is saved for StopSwapContent and made transparent, so
            // during the morph the resized old view is what shows as the dialog surface.
            newContent.BackgroundColor = Color.Transparent;

            _swapPosAnim = new UIAnimation(
                (float progress) =>
                {
                    // Blends the old view's geometry toward the new view's over progress 0 to 400:
                    // at progress 100 the width is 0.25 of the new width plus 0.75 of the old, and
                    // at 400 it equals the new width. Only the old view is moved and resized.
                    var w = progress / 400 * newContent.Width + (400 - progress) / 400 * prevContent.Width;
                    var h = progress / 400 * newContent.Height + (400 - progress) / 400 * prevContent.Height;
                    var x = progress / 400 * newContent.X + (400 - progress) / 400 * prevContent.X;
                    var y = progress / 400 * newContent.Y + (400 - progress) / 400 * prevContent.Y;

                    prevContent.Width = w;
                    prevContent.Height = h;
                    prevContent.X = x;
                    prevContent.Y = y;
                },
                from: 0f, to: 400f, new Bezier(new Point(0f, 0f), new Point(1f, 1f)), null);
            // Both animations are committed on the new content under distinct names; this one's
            // finish callback runs StopSwapContent and then completes the returned task, so
            // callers awaiting SwapModalContent resume after cleanup.
            _swapPosAnim.Commit(newContent, _swapPosAnimProp, 16, 400, null,
                (float f, bool b) => { StopSwapContent(); tcs.SetResult(true); }, null);

            _swapOpacityAnim = new UIAnimation(
                (float progress) =>
                {
                    // Opacity stays 0 until progress 100, then rises linearly: progress 200 gives
                    // 0.5 and the end value 300 gives 1.
                    float opacity = (progress - 100) / 200;
                    if (opacity < 0)
                    {
                        opacity = 0;
                    }
                    foreach (var child in (newContent as ViewGroup)?.Children!)
                    {
                        child.Opacity = opacity;
                    }
                }, from: 0f, to: 300f, new Bezier(new Point(0f, 0f), new Point(1f, 1f)), null);
            // No finish callback here; StopSwapContent, reached from the longer position
            // animation, aborts this one if it is still set.
            _swapOpacityAnim.Commit(newContent, _swapOpacityAnimProp, 16, 300, null, null, null);

            return tcs.Task;
        }

        protected virtual void StopSwapContent()
        {
            if (_prevModalContent != null)
            {
                _prevModalContent.TouchEvent -= ModalContentTouched;
                RemovePrevContent();
            }

            if (_modalContent != null)
            {
                // Restores the background saved by PlaySwapContent and clears the saved value so a
                // second call does not reapply it.
                if (_newModalContentBackgroundColor != null)
                {
                    _modalContent.BackgroundColor = _newModalContentBackgroundColor ?? Color.Default;
                    _newModalContentBackgroundColor = null;
                }
                // The new content gets its touch handler here, after the swap, because
                // SwapModalContent does not attach it.
                _modalContent.TouchEvent += ModalContentTouched;
                if (Scrim != null)
                {
                    _modalContent.RaiseAbove(Scrim);
                }
            }

            if (_swapPosAnim != null)
            {
                // Aborts with the owner and name used in Commit; _modalContent is the new content
                // both animations were committed on.
                _swapPosAnim.Abort(_modalContent, _swapPosAnimProp);
                _swapPosAnim = null;
            }
            if (_swapOpacityAnim != null)
            {
                _swapOpacityAnim.Abort(_modalContent, _swapOpacityAnimProp);
                _swapOpacityAnim = null;
            }
        }

        private void Construct(DialogContainerVariables variables)
        {
            base.Body = new AbsoluteLayout();
            // Clips children to the container's bounds, so the morphing content and the scrim do
            // not draw outside it.
            ClippingMode = ClippingMode.ClipToBoundingBox;

            // The scrim spans the whole layout: with AbsoluteLayoutFlags.All the bounds 0, 0, 1, 1
            // are proportional, meaning full width and height from the origin.
            _scrim = new ClickableScrim
            {
                BackgroundColor = variables.ScrimColor
            }
                .LayoutBounds(0, 0, 1, 1)
                .LayoutFlags(AbsoluteLayoutFlags.All);
            (_scrim as ClickableScrim)!.PressedChanged += ScrimPressedChanged;
            Body.Add(_scrim);
            _scrim.AccessibilityActionReceived += OnAccessibilityActionReceived;

            // Blur is optional; a backdrop blur is applied only when the variables hold a
            // ScrimBlur value.
            if (variables.TryGetNullable<float>("ScrimBlur", out float blur))
            {
                _scrim.SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(blur));
            }
        }

        private void ScrimPressedChanged(object sender, EventArgs args)
        {
            (_scrim as ClickableScrim)!.PressedChanged -= ScrimPressedChanged;
            // The handler has just unsubscribed itself, so later presses cannot pop again; it pops
            // only while this container is the navigator's current view, so a press is ignored
            // once another view is on top.
            if (_scrim!.GetNavigation() is Navigator navigator && navigator.CurrentView == this)
            {
                navigator.PopModalAsync();
            }
        }

        private void OnAccessibilityActionReceived(object sender, AccessibilityActionReceivedEventArgs args)
        {
            // Screen-reader activation of the scrim closes the dialog through the same path as a
            // press and marks the action handled.
            if (args.ActionType == AccessibilityAction.Activate)
            {
                ScrimPressedChanged(sender, args);
                args.Handled = true;
            }
        }

        private void RemovePrevContent()
        {
            if (_prevModalContent != null)
            {
                Body.Remove(_prevModalContent);
                _prevModalContent = null;
            }
        }

        /// <summary>
        /// Run before any content change; it aborts swap animations, restores the new content's
        /// state and drops the previous view.
        /// </summary>
        private void CleanUpSwapContent()
        {
            StopSwapContent();
            RemovePrevContent();
        }

        private void ModalContentTouched(object sender, TouchEventArgs args)
        {
            // Marks touches on the dialog content handled so they are consumed there.
            args.Handled = true;
        }

        private View _modalContent;
        private View _prevModalContent;
        private View _scrim;
        /// <summary>
        /// Background of the incoming content while it is transparent during a swap; null means
        /// there is nothing to restore.
        /// </summary>
        private Color? _newModalContentBackgroundColor;
        private UIAnimation _swapPosAnim;
        private UIAnimation _swapOpacityAnim;
        /// <summary>
        /// Animation names passed to Commit and Abort; each pair must match for Abort to reach the
        /// right animation.
        /// </summary>
        private readonly string _swapPosAnimProp = "swapPosAnim";
        private readonly string _swapOpacityAnimProp = "swapOpacityAnim";

        private class ClickableScrim : Clickable
        {
            public ClickableScrim()
            {
                // Use scrim as screen reader only so that scrim is not focused but can announce the self name and description for screen reader.
                Focusable = false;
                this.TouchEffect(null);
                // Screen readers announce these fixed strings when the scrim is read.
                AccessibilityName = "Dialog Container";
                AccessibilityDescription = "Double Tap to close the dialog";
            }
        }
    }
}

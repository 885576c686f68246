/*
 * Shows a view as a modal panel pinned to the bottom of an AbsoluteLayout, above a full-size
 * clickable scrim that covers everything else. Pressing or accessibility-activating the scrim pops
 * the modal through the Navigator. When the content is a BottomSheet, dragging it changes its
 * height, and releasing it snaps to one of its Anchors or navigates back. Two static controllers,
 * shared by every instance, play the push and pop animations; each reads the sheet's Anchors and
 * the container's _currentAnchorIndex.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using Tizen.UI;
using Tizen.UI.Layouts;
using Tizen.UI.Components.Animations;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// A page container for BottomSheet.
    /// </summary>
    public class BottomSheetContainer : ContentView, IModalContainer, INavigationAnimation
    {
        /// <summary>
        /// Hidden on assignment and made visible by the push animation's first frame.
        /// </summary>
        private View _modalContent;
        private View _scrim;
        /// <summary>
        /// Static, so every container reuses one push controller and one pop controller; starting a
        /// new animation stops whichever one the controller was running.
        /// </summary>
        private static readonly PushModalAnimationController s_pushModalAnimationController = new PushModalAnimationController();
        private static readonly PopModalAnimationController s_popModalAnimationController = new PopModalAnimationController();

        /// <summary>
        /// Index into the BottomSheet's Anchors, or -1 when the content is not a BottomSheet or the
        /// last drag closed the sheet. The push animation indexes Anchors with it directly, so it
        /// must be valid before a push plays.
        /// </summary>
        private int _currentAnchorIndex;
        /// <summary>
        /// Sheet height and screen Y recorded on touch Down; Motion computes the new height from
        /// these.
        /// </summary>
        private float _modalContentTouchStartHeight;
        private float _modalContentTouchStartY;
        private float _modalContentTouchLastY;
        /// <summary>
        /// Screen-Y change between the last two touch events, positive when moving down; only the
        /// final movement decides whether a release counts as a flick.
        /// </summary>
        private float _modalContentTouchVelocity;
        /// <summary>
        /// Flick threshold in the same units as _modalContentTouchVelocity; it stays 0 unless the
        /// variables supply FlickVelocity, so any nonzero last movement then counts as a flick.
        /// </summary>
        private float _flickVelocity;

        /// <summary>
        /// Creates a new <see cref="BottomSheetContainer" />.
        /// </summary>
        public BottomSheetContainer() : this(BottomSheetContainerVariables.Default) {}

        /// <summary>
        /// A callback intended for use in modal animation.
        /// </summary>
        public Func<View, View, INavigationAnimationController> PushModalAnimation { get; } = (View pushedView, View currentTopView) =>
        {
            // Stop runs before the views are replaced, so the running animations are aborted on
            // the view they were committed to.
            s_pushModalAnimationController.Stop();
            s_pushModalAnimationController.PushedView = pushedView;
            s_pushModalAnimationController.CurrentTopView = currentTopView;
            return s_pushModalAnimationController;
        };

        /// <summary>
        /// A callback intended for use in modal animation.
        /// </summary>
        public Func<View, View, INavigationAnimationController> PopModalAnimation { get; } = (View poppedView, View newTopView) =>
        {
            s_popModalAnimationController.Stop();
            s_popModalAnimationController.PoppedView = poppedView;
            s_popModalAnimationController.NewTopView = newTopView;
            return s_popModalAnimationController;
        };

        /// <summary>
        /// Creates a new instance of <see cref="BottomSheetContainer" /> with variables.
        /// </summary>
        /// <param name="variables">Options for customizing <see cref="BottomSheet" />.</param>
        public BottomSheetContainer(BottomSheetContainerVariables variables)
        {
            // Must run first: it creates the AbsoluteLayout Body and the scrim that the
            // ModalContent and Scrim setters rely on.
            Construct(variables);

            AccessibilityRole = AccessibilityRole.AlertDialog;
        }

        /// <summary>
        /// The BottomSheet view to display as modal content.
        /// </summary>
        public View ModalContent
        {
            get
            {
                return _modalContent;
            }
            set
            {
                if (_modalContent == value)
                {
                    return;
                }

                if (_modalContent != null)
                {
                    // Detach the old content so its touch handler stops driving this container
                    // once it is replaced.
                    _modalContent.TouchEvent -= OnModalContentAreaTouched;
                    Body.Remove(_modalContent);
                }
                _modalContent = value;
                if (_modalContent == null)
                {
                    return;
                }
                _modalContent.IsVisible = false;
                // default anchor
                if (_modalContent is BottomSheet bottomSheet)
                {
                    // The sheet opens at its default anchor; the push animation grows it to that
                    // anchor's height.
                    _currentAnchorIndex = bottomSheet.DefaultAnchorIndex;
                }
                else
                {
                    _currentAnchorIndex = -1;
                }

                // Bottom-aligned: y is 1.0 and width is 1.0 of the container, height is -1, and
                // the flags set every bit except AnchorY.
                Body.Add(_modalContent
                    .LayoutBounds(0f, 1.0f, 1.0f, -1f)
                    .LayoutFlags(~AbsoluteLayoutFlags.AnchorY));


                _modalContent.TouchEvent += OnModalContentAreaTouched;

                if (Scrim != null)
                {
                    // Keeps the content above the scrim, so scrim presses only come from the area
                    // the content doesn't cover.
                    _modalContent.RaiseAbove(Scrim);
                }
            }
        }

        /// <summary>
        /// The Scrim view covering the Pushed view.
        /// </summary>
        /// <remarks>
        /// Typically the Scrim is a <see cref="View" />(<see cref="Pressable" />, <see cref="Clickable" />) The user may still interact with the view for other purposes.
        /// </remarks>
        public View Scrim
        {
            get
            {
                return _scrim;
            }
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
                    // Keeps a replacement scrim below the content even though it is added to Body
                    // after it.
                    _scrim.LowerBelow(ModalContent);
                }
            }
        }

        /// <inheritdoc />
        public Func<View, View, INavigationAnimationController> PushAnimation { get; }

        /// <inheritdoc />
        public Func<View, View, INavigationAnimationController> PopAnimation { get; }

        /// <summary>
        /// Hides the base Body with a typed view; it yields null if base.Body holds anything other
        /// than an AbsoluteLayout.
        /// </summary>
        private new AbsoluteLayout Body => base.Body as AbsoluteLayout;

        private void Construct(BottomSheetContainerVariables variables)
        {
            // The scrim is added first, so later content sits above it in the layout.
            base.Body = new AbsoluteLayout();

            Body.Add(
                    new ClickableScrim
                    {
                        BackgroundColor = variables.ScrimColor
                    }
                    .LayoutBounds(0f, 0f, 1f, 1f)
                    .LayoutFlags(AbsoluteLayoutFlags.All)
                    .Self(out _scrim)
                );
            (_scrim as ClickableScrim).PressedChanged += ScrimPressedChanged;
            // Screen-reader activation of the scrim takes the same closing path as a press.
            _scrim.AccessibilityActionReceived += OnAccessibilityActionReceived;

            ClippingMode = ClippingMode.ClipToBounds;
            // Backdrop blur is applied only when the variables carry a ScrimBlur value.
            if (variables.TryGetNullable<float>(nameof(variables.ScrimBlur), out float scrimBlur))
            {
                _scrim.SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(scrimBlur));
            }

            if (variables.TryGetNullable<float>(nameof(variables.FlickVelocity), out float flickVelocity))
            {
                _flickVelocity = flickVelocity;
            }
        }

        /// <summary>
        /// Detaches itself before anything else, so it closes at most once per container. It pops
        /// only when this container is the Navigator's current view, so a press that arrives after
        /// another view has been pushed on top is ignored.
        /// </summary>
        private void ScrimPressedChanged(object sender, EventArgs args)
        {
            (_scrim as ClickableScrim).PressedChanged -= ScrimPressedChanged;
            var navigation = _scrim.GetNavigation() as Navigator;
            if (navigation?.CurrentView == this)
            {
                navigation.PopModalAsync();
            }
        }

        private void OnAccessibilityActionReceived(object sender, AccessibilityActionReceivedEventArgs args)
        {
            if (args.ActionType != AccessibilityAction.Activate)
            {
                return;
            }

            // Reuses the press handler; marking the action handled stops further processing of the
            // Activate.
            ScrimPressedChanged(sender, args);
            args.Handled = true;
        }

        /// <summary>
        /// Drags resize a BottomSheet; other content ignores touches. The first touch point alone
        /// is tracked.
        /// </summary>
        private void OnModalContentAreaTouched(object sender, TouchEventArgs e)
        {
            if (_modalContent is not BottomSheet bottomSheet)
            {
                return;
            }
            float touchY = e.Touch[0].ScreenPosition.Y;

            switch (e.Touch[0].State)
            {
                case TouchState.Down:
                    // A drag begins here; without these values Motion would compute heights from
                    // the previous drag.
                    _modalContentTouchStartHeight = bottomSheet.Height;
                    _modalContentTouchStartY = touchY;
                    _modalContentTouchLastY = _modalContentTouchStartY;
                    _modalContentTouchVelocity = 0;
                    break;
                case TouchState.Motion:
                    // Moving up grows the sheet: start height 300, start Y 800, touch Y 700 gives
                    // 400. The result is capped at the layout's MaximumHeight but has no lower
                    // bound.
                    bottomSheet.DesiredHeight = Math.Min(
                        _modalContentTouchStartHeight + (_modalContentTouchStartY - touchY),
                        (_modalContent as BottomSheet).LayoutParam().MaximumHeight);

                    _modalContentTouchVelocity = touchY - _modalContentTouchLastY;
                    _modalContentTouchLastY = touchY;

                    break;
                // Up and every other state finish the drag and choose an anchor.
                default:
                    // Height - bottomSheet.Height is the sheet's top edge within the container;
                    // each anchor height is turned into a top edge by subtracting it from this
                    // screen bottom.
                    float bottomSheetScreenBottom = ScreenPosition.Y + Height;
                    int closestAnchorIndex = _currentAnchorIndex;

                    // A fast final movement moves to the next anchor in that direction; a slow one
                    // snaps to the nearest anchor or closes.
                    if (Math.Abs(_modalContentTouchVelocity) > _flickVelocity)
                    {
                        if (_modalContentTouchVelocity > 0)
                        { // drag down
                            closestAnchorIndex = GetLowerAnchorIndex(
                                bottomSheet.Anchors,
                                Height - bottomSheet.Height,
                                bottomSheetScreenBottom);
                        }
                        else
                        { // drag up
                            closestAnchorIndex = GetHigherAnchorIndex(
                                bottomSheet.Anchors,
                                Height - bottomSheet.Height,
                                bottomSheetScreenBottom);
                        }
                    }
                    else
                    {
                        closestAnchorIndex = GetNearestAnchorIndex(
                                bottomSheet.Anchors,
                                Height - bottomSheet.Height,
                                bottomSheetScreenBottom);
                    }

                    // -1 means no anchor was chosen. The handler is detached so later touches on
                    // the closing sheet are ignored, and then the container navigates back.
                    if (closestAnchorIndex == -1)
                    {
                        _modalContent.TouchEvent -= OnModalContentAreaTouched;
                        this.GetNavigation<BottomSheetContainer>().NavigateBack();
                    }
                    else
                    {
                        bottomSheet.DesiredHeight = Math.Min(bottomSheet.Anchors[closestAnchorIndex], (_modalContent as BottomSheet).LayoutParam().MaximumHeight);
                    }

                    // Stored even when it is -1, so the next release starts from the closed state.
                    _currentAnchorIndex = closestAnchorIndex;
                    break;
            }
            // Marks every touch handled, including those that only record state.
            e.Handled = true;
        }

        /// <summary>
        /// Expects Anchors in rising height order, so top edges fall as i rises. It returns the
        /// closest anchor shorter than the current sheet. Example: anchors 200, 400, 600, bottom
        /// 1000, sheet height 500 (startY 500): top edges 800 and 600 qualify, 400 stops the loop,
        /// so index 1 wins. If the sheet is shorter than every anchor, it returns -1 and the sheet
        /// closes.
        /// </summary>
        private int GetLowerAnchorIndex(IReadOnlyList<float> anchors, float startY, float bottomY)
        {
            if (anchors.Count == 0)
            {
                return -1;
            }

            int resultIndex = -1;
            float minDist = float.MaxValue;

            for (int i = 0; i < anchors.Count; i++)
            {
                // convert anchor to be aligned at the top.
                float anchorY = bottomY - anchors[i];
                if (anchorY <= startY)
                {
                    break; // there is no more item that matches the conditions
                }

                float dist = Math.Abs(anchorY - startY);
                if (dist < minDist)
                {
                    minDist = dist;
                    resultIndex = i;
                }
            }

            return resultIndex;
        }

        /// <summary>
        /// Walks from the tallest anchor down and picks the closest anchor taller than the sheet.
        /// Example: anchors 200, 400, 600, bottom 1000, height 300 (startY 700): index 2 is at
        /// distance 300 and index 1 at 100, then index 0 (edge 800) stops the loop, so 1 wins. If
        /// the sheet is already taller than every anchor, the loop stops at once and the last index
        /// is kept; only an empty list gives -1.
        /// </summary>
        private int GetHigherAnchorIndex(IReadOnlyList<float> anchors, float startY, float bottomY)
        {
            if (anchors.Count == 0)
            {
                return -1;
            }

            // start with last anchor
            int resultIndex = anchors.Count - 1;
            float minDist = float.MaxValue;
            for (int i = anchors.Count - 1; i >= 0; i--)
            {
                // convert anchor to be aligned at the top.
                float anchorY = bottomY - anchors[i];
                if (anchorY >= startY)
                {
                    break; // there is no more item that matches the conditions
                }

                float dist = Math.Abs(anchorY - startY);
                if (dist < minDist)
                {
                    minDist = dist;
                    resultIndex = i;
                }
            }

            return resultIndex;
        }

        /// <summary>
        /// Starts with the distance to zero height as the score for -1 (close), so closing wins
        /// when the sheet is nearer to zero than to any anchor; ties keep the earlier candidate.
        /// Example: anchors 200, 400, bottom 1000, height 90: close scores 90 and anchor 0 scores
        /// 110, so -1 is returned. At height 150, anchor 0 scores 50 and wins.
        /// </summary>
        private int GetNearestAnchorIndex(IReadOnlyList<float> anchors, float currentY, float bottomY)
        {
            if (anchors.Count == 0)
            {
                return -1;
            }

            // start index with default.
            int resultIndex = -1;

            float minDist = Math.Abs(currentY - bottomY);

            for (int i = 0; i < anchors.Count; i++)
            {
                // convert anchor to be aligned at the top.
                float targetY = bottomY - anchors[i];
                float dist = Math.Abs(targetY - currentY);

                if (dist < minDist)
                {
                    minDist = dist;
                    resultIndex = i;
                }
            }

            return resultIndex;
        }

        /// <summary>
        /// Grows the pushed container's BottomSheet from zero to its current anchor height while
        /// fading the scrim in.
        /// </summary>
        private class PushModalAnimationController : INavigationAnimationController
        {
            private View _pushedView;
            private View _curTop;
            private UIAnimation _posAnim;
            private UIAnimation _opacityAnim;

            /// <summary>
            /// Animation names used as keys; Commit and Abort must use the same name on the same
            /// view.
            /// </summary>
            private readonly string _posAnimProp = "PushModalPosAnim";
            private readonly string _opacityAnimProp = "PushModalOpacityAnim";

            public View PushedView
            {
                get
                {
                    return _pushedView;
                }
                set
                {
                    if (_pushedView == value)
                    {
                        return;
                    }
                    _pushedView = value;
                }
            }

            public View CurrentTopView
            {
                get
                {
                    return _curTop;
                }
                set
                {
                    if (_curTop == value)
                    {
                        return;
                    }
                    _curTop = value;
                }
            }
            /// <summary>
            /// Completes at once unless the pushed view is a BottomSheetContainer inside a
            /// Navigator whose content is a BottomSheet.
            /// </summary>
            public Task PlayAsync()
            {
                if(_pushedView == null)
                {
                    return Task.CompletedTask;
                }

                if (_pushedView.GetNavigation() is not Navigator navigator )
                {
                    return Task.CompletedTask;
                }
                if (_pushedView is not BottomSheetContainer bottomSheetContainer)
                {
                    return Task.CompletedTask;
                }
                if (bottomSheetContainer.ModalContent is not BottomSheet bottomSheet)
                {
                    return Task.CompletedTask;
                }

                var scrim = bottomSheetContainer.Scrim;

                var tcs = new TaskCompletionSource<bool>();

                // Runs only when the position animation ends; it sets the final height and opacity
                // in case the last frame fell short, clears the fields so Stop has nothing left to
                // abort, and completes the task.
                Action onFinished = () =>
                {
                    bottomSheet.DesiredHeight = bottomSheet.Anchors[bottomSheetContainer._currentAnchorIndex];
                    if (scrim != null)
                    {
                        scrim.Opacity = 1f;
                    }

                    _posAnim = null;
                    _opacityAnim = null;
                    tcs.SetResult(true);
                };
                _posAnim = new UIAnimation(
                    (float p) =>
                    {
                        // The content is hidden on assignment and is first shown here, once the
                        // sheet's height is under animation control.
                        if (!bottomSheet.IsVisible)
                        {
                            bottomSheet.IsVisible = true;
                        }
                        // p runs from 0 to 450, so p / 450 is the finished fraction: at p 225 with
                        // a 400 anchor the height is 200.
                        bottomSheet.DesiredHeight = p / 450.0f * bottomSheet.Anchors[bottomSheetContainer._currentAnchorIndex];
                    },
                    0f,
                    450.0f,
                    new Bezier(new Point(0.22f, 0.25f), new Point(0, 1)),
                    null
                );

                // Rate 16 and length 450 pair with the 0-450 range; the task completes through
                // this animation's finish callback.
                _posAnim.Commit(_pushedView, _posAnimProp, 16, 450, null, (float f, bool b) => onFinished(), null);

                if (scrim != null)
                {
                    // The scrim fades from 0 to 1 over 150, well before the sheet finishes
                    // growing.
                    _opacityAnim = new UIAnimation(
                    (float p) =>
                    {
                        float opacity = p / 150.0f;
                        scrim.Opacity = opacity;
                    },
                    0f,
                    150.0f,
                    new Bezier(new Point(0, 0), new Point(1, 1)),
                    null
                    );
                    _opacityAnim.Commit(_pushedView, _opacityAnimProp, 16, 150, null, null, null);
                }
                return tcs.Task;
            }
            /// <summary>
            /// Aborts by name on the view each animation was committed to; the fields are cleared
            /// so a second Stop does nothing.
            /// </summary>
            public void Stop()
            {
                _opacityAnim?.Abort(_pushedView, _opacityAnimProp);
                _opacityAnim = null;
                _posAnim?.Abort(_pushedView, _posAnimProp);
                _posAnim = null;
            }
        }

        /// <summary>
        /// Shrinks the popped container's BottomSheet from its current height to zero while fading
        /// the scrim out.
        /// </summary>
        private class PopModalAnimationController : INavigationAnimationController
        {
            private View _poppedView;
            private View _newTop;
            private UIAnimation _posAnim;
            private UIAnimation _opacityAnim;

            private readonly string _posAnimProp = "PopModalPosAnim";
            private readonly string _opacityAnimProp = "PopModalOpacityAnim";

            public View PoppedView
            {
                get
                {
                    return _poppedView;
                }
                set
                {
                    if (_poppedView == value)
                    {
                        return;
                    }
                    _poppedView = value;
                }
            }

            public View NewTopView
            {
                get
                {
                    return _newTop;
                }
                set
                {
                    if (_newTop == value)
                    {
                        return;
                    }
                    _newTop = value;
                }
            }

            /// <summary>
            /// Accepts any IModalContainer inside a Navigator whose ModalContent is a BottomSheet;
            /// anything else completes at once.
            /// </summary>
            public Task PlayAsync()
            {
                if (_poppedView == null)
                {
                    return Task.CompletedTask;
                }

                if (_poppedView?.GetNavigation() is not Navigator)
                {
                    return Task.CompletedTask;
                }
                if (_poppedView is not IModalContainer modalContainer)
                {
                    return Task.CompletedTask;
                }
                if (modalContainer.ModalContent is not BottomSheet bottomSheet)
                {
                    return Task.CompletedTask;
                }
                var scrim = modalContainer.Scrim;

                var tcs = new TaskCompletionSource<bool>();
                // Captured before the animation starts, since each frame scales from it while
                // Height changes.
                float startHeight = bottomSheet.Height;

                Action onFinished = () =>
                {
                    bottomSheet.DesiredHeight = 0;
                    if (scrim != null)
                    {
                        scrim.Opacity = 0f;
                        // Reset to null to prevent from blocking the UI by the scrim, which is invisible.
                        scrim = null;
                    }

                    _posAnim = null;
                    _opacityAnim = null;
                    tcs.SetResult(true);
                };
                _posAnim = new UIAnimation(
                    (float p) =>
                    {
                        // Example: start height 400, p 175 of 350 gives height 200.
                        bottomSheet.DesiredHeight = (1f - p / 350.0f) * startHeight;
                    },
                    0f,
                    350.0f,
                    new Bezier(new Point(0.33f, 0f), new Point(0.4f, 1f)),
                    null
                    );
                // The task completes only when this 350-length animation finishes; the shorter
                // scrim fade ends earlier.
                _posAnim.Commit(_poppedView, _posAnimProp, 16, 350, null, (float f, bool b) => onFinished(), null);

                if (scrim != null)
                {
                    _opacityAnim = new UIAnimation(
                    (float p) =>
                    {
                        // Opacity falls from 1 to 0 as p goes from 0 to 200.
                        float opacity = 1f - p / 200.0f;
                        scrim.Opacity = opacity;
                    },
                    0f,
                    200.0f,
                    new Bezier(new Point(0, 0), new Point(1, 1)),
                    null
                    );
                    _opacityAnim.Commit(_poppedView, _opacityAnimProp, 16, 200, null, null, null);
                }
                return tcs.Task;
            }

            public void Stop()
            {
                _posAnim?.Abort(_poppedView, _posAnimProp);
                _posAnim = null;
                _opacityAnim?.Abort(_poppedView, _opacityAnimProp);
                _opacityAnim = null;
            }
        }

        /// <summary>
        /// Full-size pressable backdrop whose accessibility name and description let screen-reader
        /// users close the sheet.
        /// </summary>
        private class ClickableScrim : Clickable
        {
            public ClickableScrim()
            {
                this.TouchEffect(null);
                AccessibilityName = "BottomSheet Container";
                AccessibilityDescription = "Double Tap to close the bottom sheet";
            }
        }
    }
}

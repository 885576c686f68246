/*
 * Keeps two ordered lists of views, a navigation stack and a modal stack above it, and shows each
 * view as a full-size child of one absolute layout body. Push and pop methods change the top of a
 * stack and call the INavigationTransition will/did callbacks on the outgoing and incoming tops.
 * When a transition is animated, both views lose sensitivity and focusability while an animation
 * controller plays. The single _navigationController field holds the transition in flight, and
 * each push or pop that goes ahead stops it first, so two transitions never drive the views at
 * once. Focus flags switched off on a view are stored on it as an attached ViewFocusable or
 * ModalViewFocusable record and written back when that view is top again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components
{
    /// <summary>
    /// Represents a navigation container that supports navigation and modal stack.
    /// </summary>
    public class Navigator : ContentView, INavigation, INavigationAnimation, INavigateBackHandler, INavigationTransition
    {
        /// <summary>
        /// These four controllers are static, so every Navigator shares them. Each default factory
        /// below calls Stop on its controller before retargeting it, which also aborts an animation
        /// that another navigator started with the same controller.
        /// </summary>
        private static readonly PushAnimationController s_pushAnimationController = new PushAnimationController();
        private static readonly PopAnimationController s_popAnimationController = new PopAnimationController();
        private static readonly PushModalAnimationController s_pushModalAnimationController = new PushModalAnimationController();
        private static readonly PopModalAnimationController s_popModalAnimationController = new PopModalAnimationController();

        /// <summary>
        /// Holds the controller of the transition now playing, or null when none is playing. Every
        /// push and pop aborts it and clears it before starting its own transition, and Dispose
        /// stops it as well.
        /// </summary>
        private INavigationAnimationController _navigationController;

        /// <summary>
        /// Holds views in bottom-to-top order, so the last element is the top page. AddView keeps
        /// navigation views below every modal view in the body's child order.
        /// </summary>
        private readonly List<View> _navigationStack = new List<View>();
        /// <summary>
        /// Holds views that sit above all navigation views. CurrentView looks at this list first
        /// and falls back to the navigation stack only when this list is empty.
        /// </summary>
        private readonly List<View> _modalStack = new List<View>();

        /// <summary>
        /// Default navigation animation to apply
        /// </summary>
        public Func<View, View, INavigationAnimationController> PushAnimation { get; } = DefaultPushAnimation;

        /// <summary>
        /// Default navigation animation to apply
        /// </summary>
        public Func<View, View, INavigationAnimationController> PopAnimation { get; } = DefaultPopAnimation;

        /// <summary>
        /// Default modal navigation animation to apply
        /// </summary>
        public Func<View, View, INavigationAnimationController> PushModalAnimation { get; } = DefaultPushModalAnimation;

        /// <summary>
        /// Default modal navigation animation to apply
        /// </summary>
        public Func<View, View, INavigationAnimationController> PopModalAnimation { get; } = DefaultPopModalAnimation;

        /// <summary>
        /// Initializes a new instance of the <see cref="Navigator"/> class.
        /// </summary>
        public Navigator()
        {
            // Sets the body to an AbsoluteLayout so that AddToBody can give every child
            // proportional bounds that cover the whole navigator.
            base.Body = new AbsoluteLayout();
        }

        /// <summary>
        /// Gets the navigation stack.
        /// </summary>
        public IReadOnlyList<View> NavigationStack => _navigationStack;

        /// <summary>
        /// Gets the model stack.
        /// </summary>
        public IReadOnlyList<View> ModalStack => _modalStack;

        /// <summary>
        /// Gets the top view of the stack.
        /// </summary>
        public View CurrentView => GetTopView(_modalStack) ?? GetTopView(_navigationStack);

        /// <summary>
        /// Hides the inherited Body with a Layout-typed view of the same object. The as cast yields
        /// null if the base body is not a Layout.
        /// </summary>
        private Layout Body => base.Body as Layout;

        /// <inheritdoc/>
        public virtual void WillAppear(bool byPopNavigation) { }
        /// <inheritdoc/>
        public virtual void WillDisappear(bool byPopNavigation) { }
        /// <inheritdoc/>
        public virtual void DidAppear(bool byPopNavigation) { }
        /// <inheritdoc/>
        public virtual void DidDisappear(bool byPopNavigation) { }

        /// <inheritdoc/>
        public Task PushAsync(View view)
        {
            // Pushes with animation.
            return PushAsync(view, true);
        }

        /// <inheritdoc/>
        public async Task PushAsync(View view, bool animated)
        {
            // Throws for a null view, and for a view that is already in the modal stack, because
            // one view cannot be in both stacks.
            ThrowIfContains(_modalStack, view);

            // Pushing the view that is already on top does nothing, so its appear callbacks do not
            // fire a second time.
            if (IsTopView(_navigationStack, view))
            {
                return;
            }

            try
            {
                // Aborts the earlier transition before the stacks change, so its animation does
                // not keep moving views that this push is about to rearrange.
                if (_navigationController != null)
                {
                    _navigationController.Stop();
                    _navigationController = null;
                }

                // Reads the previous top before AddView so it names the outgoing page. It is null
                // when the navigation stack is empty.
                var prevTop = GetTopView(_navigationStack);
                var newTop = view;

                // If the view is already a child of the body, for example after InsertBefore,
                // AddView detaches it first. It then appends the view and places it under the
                // lowest modal view.
                AddView(newTop);

                (prevTop as INavigationTransition)?.WillDisappear(false);
                (newTop as INavigationTransition)?.WillAppear(false);

                // The default slide distance is the navigator height, so the push skips the
                // animation when the navigator has zero width or height. In that case the view
                // goes straight to its final state.
                if (Width != 0 && Height != 0 && animated)
                {
                    // These defaults apply when there is no previous top. The real values are read
                    // just below, so the animation can restore them afterwards.
                    bool prevTopSensitive = true;
                    bool newTopSensitive = true;

                    if (prevTop != null)
                    {
                        prevTopSensitive = prevTop.Sensitive;
                        prevTop.Sensitive = false;
                        // Saves the flags only when no record is stored yet. A view that already
                        // has a record, such as one hidden earlier by a push or by InsertBefore,
                        // keeps its original values rather than the false values set afterwards.
                        if (prevTop.GetAttached<ViewFocusable>() == null)
                        {
                            prevTop.SetAttached(new ViewFocusable
                            {
                                Focusable = prevTop.Focusable,
                                FocusableChildren = prevTop.FocusableChildren
                            });

                            prevTop.Focusable = false;
                            prevTop.FocusableChildren = false;
                        }
                    }

                    newTopSensitive = newTop.Sensitive;
                    newTop.Sensitive = false;
                    if (newTop.GetAttached<ViewFocusable>() == null)
                    {
                        newTop.SetAttached(new ViewFocusable
                        {
                            Focusable = newTop.Focusable,
                            FocusableChildren = newTop.FocusableChildren
                        });

                        newTop.Focusable = false;
                        newTop.FocusableChildren = false;
                    }

                    // Clears focus once both views are unfocusable, so no element on either page
                    // holds focus during the slide.
                    FocusManager.Instance.ClearFocus();

                    // A pushed view that implements INavigationAnimation can supply its own
                    // factory; otherwise the navigator's PushAnimation is used. A null factory or
                    // a null controller means the push runs without animation.
                    var createAnimController = (newTop as INavigationAnimation)?.PushAnimation ?? PushAnimation;
                    _navigationController = createAnimController?.Invoke(newTop, prevTop);

                    if (_navigationController != null)
                    {
                        // The await gives up control, so another push or pop may run while this
                        // animation plays. That later call stops this controller first.
                        await _navigationController.PlayAsync();
                        _navigationController = null;
                    }

                    // Restores sensitivity on both views. The previous top keeps its saved focus
                    // record and stays unfocusable while covered. A later pop that makes it top
                    // again restores the record.
                    if (prevTop != null)
                    {
                        prevTop.Sensitive = prevTopSensitive;
                    }
                    newTop.Sensitive = newTopSensitive;

                    // Only the new top gets its focus flags back here, and the record is then
                    // removed so a later transition saves fresh values.
                    if (newTop.GetAttached<ViewFocusable>() is { } newTopFocusable)
                    {
                        newTop.Focusable = newTopFocusable.Focusable;
                        newTop.FocusableChildren = newTopFocusable.FocusableChildren;
                        newTop.ClearAttached<ViewFocusable>();
                    }
                }

                // Reads the top again because other calls may have changed the stack during the
                // await. The previous page is hidden only if it is not the top now; a pop during
                // the animation that made it top again leaves it visible.
                if (prevTop != null && prevTop != GetTopView(_navigationStack))
                {
                    prevTop.IsVisible = false;
                }

                (prevTop as INavigationTransition)?.DidDisappear(false);
                (newTop as INavigationTransition)?.DidAppear(false);
            }
            catch (Exception e)
            {
                // Logs the error and rethrows it. The view added by AddView stays in the stack and
                // the body.
                Log.Error($"Fail to PushAsync : {e.Message}");
                throw;
            }
        }

        /// <inheritdoc/>
        public Task PushModalAsync(View view)
        {
            return PushModalAsync(view, true);
        }

        /// <inheritdoc/>
        public async Task PushModalAsync(View view, bool animated)
        {
            // Throws for a null view, and for a view that is already in the navigation stack.
            ThrowIfContains(_navigationStack, view);

            // Pushing the modal that is already on top does nothing.
            if (IsTopView(_modalStack, view))
            {
                return;
            }

            try
            {
                // Aborts any running transition before the stacks change.
                if (_navigationController != null)
                {
                    _navigationController.Stop();
                    _navigationController = null;
                }

                // Takes CurrentView as the outgoing view, which may be a modal or a navigation
                // page. A modal push never hides this view, so it stays visible beneath the new
                // modal.
                var prevTop = CurrentView;
                var newTop = view;

                // AddModalView appends the view to the body without reordering it, so it draws
                // above everything added before it.
                AddModalView(newTop);

                // Marks every touch on the modal view as handled, so the modal layer consumes the
                // touches it receives. PopModalAsync detaches the same handler.
                newTop.TouchEvent += DummyTouchEventHandler;

                (prevTop as INavigationTransition)?.WillDisappear(false);
                (newTop as INavigationTransition)?.WillAppear(false);

                // Unlike PushAsync, there is no size check here. The default modal animation
                // measures from the window size, not the navigator size.
                if (animated)
                {
                    bool prevTopSensitive = true;
                    bool newTopSensitive = true;

                    if (prevTop != null)
                    {
                        prevTopSensitive = prevTop.Sensitive;
                        prevTop.Sensitive = false;
                        // For an IModalContainer, the record saves the container's own Focusable
                        // plus the ModalContent's two flags, and not the container's
                        // FocusableChildren.
                        if (prevTop is IModalContainer modalPrevTop)
                        {
                            if (prevTop.GetAttached<ModalViewFocusable>() == null)
                            {
                                prevTop.SetAttached(new ModalViewFocusable
                                {
                                    Focusable = prevTop.Focusable,
                                    ModalContentFocusable = modalPrevTop.ModalContent.Focusable,
                                    ModalContentFocusableChildren = modalPrevTop.ModalContent.FocusableChildren,
                                });

                                prevTop.Focusable = false;
                                modalPrevTop.ModalContent.Focusable = false;
                                modalPrevTop.ModalContent.FocusableChildren = false;
                            }
                        }
                        else if (prevTop.GetAttached<ViewFocusable>() == null)
                        {
                            prevTop.SetAttached(new ViewFocusable
                            {
                                Focusable = prevTop.Focusable,
                                FocusableChildren = prevTop.FocusableChildren,
                            });

                            prevTop.Focusable = false;
                            prevTop.FocusableChildren = false;
                        }
                    }

                    newTopSensitive = newTop.Sensitive;
                    newTop.Sensitive = false;
                    // Stored in a local because the same test later decides which kind of record
                    // to restore.
                    IModalContainer modalNewTop = newTop as IModalContainer;
                    if (modalNewTop != null)
                    {
                        if (newTop.GetAttached<ModalViewFocusable>() == null)
                        {
                            newTop.SetAttached(new ModalViewFocusable
                            {
                                Focusable = newTop.Focusable,
                                ModalContentFocusable = modalNewTop.ModalContent.Focusable,
                                ModalContentFocusableChildren = modalNewTop.ModalContent.FocusableChildren,
                            });

                            newTop.Focusable = false;
                            modalNewTop.ModalContent.Focusable = false;
                            modalNewTop.ModalContent.FocusableChildren = false;
                        }
                    }
                    else if (newTop.GetAttached<ViewFocusable>() == null)
                    {
                        newTop.SetAttached(new ViewFocusable
                        {
                            Focusable = newTop.Focusable,
                            FocusableChildren = newTop.FocusableChildren,
                        });

                        newTop.Focusable = false;
                        newTop.FocusableChildren = false;
                    }

                    FocusManager.Instance.ClearFocus();

                    // The pushed view's own PushModalAnimation factory takes priority over the
                    // navigator's default.
                    var createAnimController = (newTop as INavigationAnimation)?.PushModalAnimation ?? PushModalAnimation;
                    _navigationController = createAnimController?.Invoke(newTop, prevTop);

                    if (_navigationController != null)
                    {
                        await _navigationController.PlayAsync();
                        _navigationController = null;
                    }

                    // Restores sensitivity on both views. The outgoing view keeps its saved focus
                    // record until a later pop makes it top again.
                    if (prevTop != null)
                    {
                        prevTop.Sensitive = prevTopSensitive;
                    }
                    newTop.Sensitive = newTopSensitive;

                    if (modalNewTop != null)
                    {
                        if (newTop.GetAttached<ModalViewFocusable>() is { } newTopFocusable)
                        {
                            newTop.Focusable = newTopFocusable.Focusable;
                            modalNewTop.ModalContent.Focusable = newTopFocusable.ModalContentFocusable;
                            modalNewTop.ModalContent.FocusableChildren = newTopFocusable.ModalContentFocusableChildren;
                            newTop.ClearAttached<ModalViewFocusable>();
                        }
                    }
                    else
                    {
                        if (newTop.GetAttached<ViewFocusable>() is { } newTopFocusable)
                        {
                            newTop.Focusable = newTopFocusable.Focusable;
                            newTop.FocusableChildren = newTopFocusable.FocusableChildren;
                            newTop.ClearAttached<ViewFocusable>();
                        }
                    }
                }

                (prevTop as INavigationTransition)?.DidDisappear(false);
                (newTop as INavigationTransition)?.DidAppear(false);

                // Announces the new modal to accessibility as shown, after the DidAppear
                // callbacks. PopModalAsync sends false for the popped modal.
                EmitAccessibilityStateOnModal(newTop, true);
            }
            catch (Exception e)
            {
                Log.Error($"Fail to PushModalAsync : {e.Message}");
                throw;
            }
        }

        /// <inheritdoc/>
        public void InsertBefore(View view, View before)
        {
            // The anchor view must be in the navigation stack. A null argument throws
            // ArgumentNullException.
            ThrowIfNotContains(_navigationStack, before);
            // If the view is already a child of the body, it is removed from both stacks and the
            // body, so inserting it moves it rather than duplicating it.
            EnsureNotContained(view);

            // The view must be in the body before LowerBelow can order it against the anchor.
            AddToBody(view);

            view.LowerBelow(before);
            // Inserts the view at the anchor's index, which puts it directly below the anchor. For
            // example, with [A, B] and the anchor B, IndexOf gives 1 and the stack becomes [A, X,
            // B].
            _navigationStack.Insert(_navigationStack.IndexOf(before), view);
            // A page inserted below another one starts unfocusable. PopAsync restores the saved
            // flags when the page becomes top.
            if (view.GetAttached<ViewFocusable>() == null)
            {
                view.SetAttached(new ViewFocusable
                {
                    Focusable = view.Focusable,
                    FocusableChildren = view.FocusableChildren
                });

                view.Focusable = false;
                view.FocusableChildren = false;
            }

            // The page stays hidden until PopAsync or RemoveInternal makes it top, since both of
            // these set IsVisible to true.
            view.IsVisible = false;
        }

        /// <inheritdoc/>
        public Task<View> PopAsync()
        {
            return PopAsync(true);
        }

        /// <inheritdoc/>
        public async Task<View> PopAsync(bool animated)
        {
            // Aborts the running transition even when there is nothing to pop.
            if (_navigationController != null)
            {
                _navigationController.Stop();
                _navigationController = null;
            }

            var prevTop = GetTopView(_navigationStack);
            // With an empty stack, the pop returns null and no callbacks fire.
            if (prevTop == null)
            {
                return null;
            }

            try
            {
                // Removes the page from the stack before the animation, but keeps it in the body
                // until the end so it is still drawn while it slides away.
                _navigationStack.Remove(prevTop);
                var newTop = GetTopView(_navigationStack);
                if (newTop != null)
                {
                    // Makes the page below visible before the animation, so it appears beneath the
                    // outgoing page while that page slides away.
                    newTop.IsVisible = true;
                }

                (prevTop as INavigationTransition)?.WillDisappear(true);
                (newTop as INavigationTransition)?.WillAppear(true);

                if (animated)
                {
                    bool prevTopSensitive = true;
                    bool newTopSensitive = true;

                    prevTopSensitive = prevTop.Sensitive;
                    prevTop.Sensitive = false;
                    if (prevTop.GetAttached<ViewFocusable>() == null)
                    {
                        prevTop.SetAttached(new ViewFocusable
                        {
                            Focusable = prevTop.Focusable,
                            FocusableChildren = prevTop.FocusableChildren,
                        });

                        prevTop.Focusable = false;
                        prevTop.FocusableChildren = false;
                    }

                    // The new top is null when the last page is popped. The default pop controller
                    // then returns at once, because it needs both views.
                    if (newTop != null)
                    {
                        newTopSensitive = newTop.Sensitive;
                        newTop.Sensitive = false;
                    }

                    // Uses the popped view's own PopAnimation when it has one, not the new top's.
                    // The factory receives the popped view first and the new top second.
                    var createAnimController = (prevTop as INavigationAnimation)?.PopAnimation ?? PopAnimation;
                    _navigationController = createAnimController?.Invoke(prevTop, newTop);

                    if (_navigationController != null)
                    {
                        await _navigationController.PlayAsync();
                        _navigationController = null;
                    }

                    prevTop.Sensitive = prevTopSensitive;
                    if (prevTop.GetAttached<ViewFocusable>() is { } prevTopFocusable)
                    {
                        prevTop.Focusable = prevTopFocusable.Focusable;
                        prevTop.FocusableChildren = prevTopFocusable.FocusableChildren;
                        prevTop.ClearAttached<ViewFocusable>();
                    }

                    if (newTop != null)
                    {
                        newTop.Sensitive = newTopSensitive;
                    }
                }

                // Runs whether or not the pop is animated. It restores the focus record that the
                // new top received when a push covered it or when InsertBefore added it.
                if (newTop != null)
                {
                    if (newTop.GetAttached<ViewFocusable>() is { } newTopFocusable)
                    {
                        newTop.Focusable = newTopFocusable.Focusable;
                        newTop.FocusableChildren = newTopFocusable.FocusableChildren;
                        newTop.ClearAttached<ViewFocusable>();
                    }
                }

                (prevTop as INavigationTransition)?.DidDisappear(true);
                (newTop as INavigationTransition)?.DidAppear(true);
            }
            catch (Exception e)
            {
                Log.Error($"Fail to PopAsync : {e.Message}");
                throw;
            }

            // Removes the popped page from the body after the callbacks. TranslateY(0) undoes the
            // offset that the default pop animation leaves at the navigator height, so the view is
            // back in place if it is pushed again.
            Body.Remove(prevTop);
            prevTop.TranslateY(0);
            return prevTop;
        }

        /// <inheritdoc/>
        public Task<View> PopModalAsync()
        {
            return PopModalAsync(true);
        }

        /// <inheritdoc/>
        public async Task<View> PopModalAsync(bool animated)
        {
            // Aborts any running transition even when no modal is open.
            if (_navigationController != null)
            {
                _navigationController.Stop();
                _navigationController = null;
            }

            var prevTop = GetTopView(_modalStack);
            if (prevTop == null)
            {
                return null;
            }
            try
            {
                // Detaches the touch handler that PushModalAsync attached.
                prevTop.TouchEvent -= DummyTouchEventHandler;
                _modalStack.Remove(prevTop);
                // When no modal remains, the navigation top becomes the incoming view. It is
                // already visible because modal pushes never hide it.
                View newTop = GetTopView(_modalStack);
                if (newTop == null)
                {
                    newTop = GetTopView(_navigationStack);
                }

                (prevTop as INavigationTransition)?.WillDisappear(true);
                (newTop as INavigationTransition)?.WillAppear(true);

                if (animated)
                {
                    bool prevTopSensitive = true;
                    bool newTopSensitive = true;
                    prevTopSensitive = prevTop.Sensitive;
                    prevTop.Sensitive = false;
                    // Stored in a local so the same type test decides which kind of focus record
                    // is restored after the animation.
                    IModalContainer modalPrevTop = prevTop as IModalContainer;
                    if (modalPrevTop != null)
                    {
                        if (prevTop.GetAttached<ModalViewFocusable>() == null)
                        {
                            prevTop.SetAttached(new ModalViewFocusable
                            {
                                Focusable = prevTop.Focusable,
                                ModalContentFocusable = modalPrevTop.ModalContent.Focusable,
                                ModalContentFocusableChildren = modalPrevTop.ModalContent.FocusableChildren,
                            });

                            prevTop.Focusable = false;
                            modalPrevTop.ModalContent.Focusable = false;
                            modalPrevTop.ModalContent.FocusableChildren = false;
                        }
                    }
                    else if (prevTop.GetAttached<ViewFocusable>() == null)
                    {
                        prevTop.SetAttached(new ViewFocusable
                        {
                            Focusable = prevTop.Focusable,
                            FocusableChildren = prevTop.FocusableChildren,
                        });

                        prevTop.Focusable = false;
                        prevTop.FocusableChildren = false;
                    }

                    if (newTop != null)
                    {
                        newTopSensitive = newTop.Sensitive;
                        newTop.Sensitive = false;
                    }

                    // Uses the popped view's own PopModalAnimation when it has one. The factory
                    // receives the popped view and then the new top, which may be null.
                    var createAnimController = (prevTop as INavigationAnimation)?.PopModalAnimation ?? PopModalAnimation;
                    _navigationController = createAnimController?.Invoke(prevTop, newTop);

                    if (_navigationController != null)
                    {
                        await _navigationController.PlayAsync();
                        _navigationController = null;
                    }

                    prevTop.Sensitive = prevTopSensitive;
                    // Restores the popped view's flags before it leaves, so it returns to its
                    // original focus state if it is pushed again.
                    if (modalPrevTop != null)
                    {
                        if (prevTop.GetAttached<ModalViewFocusable>() is { } prevTopFocusable)
                        {
                            prevTop.Focusable = prevTopFocusable.Focusable;
                            modalPrevTop.ModalContent.Focusable = prevTopFocusable.ModalContentFocusable;
                            modalPrevTop.ModalContent.FocusableChildren = prevTopFocusable.ModalContentFocusableChildren;
                            prevTop.ClearAttached<ModalViewFocusable>();
                        }
                    }
                    else
                    {
                        if (prevTop.GetAttached<ViewFocusable>() is { } prevTopFocusable)
                        {
                            prevTop.Focusable = prevTopFocusable.Focusable;
                            prevTop.FocusableChildren = prevTopFocusable.FocusableChildren;
                            prevTop.ClearAttached<ViewFocusable>();
                        }
                    }

                    if (newTop != null)
                    {
                        newTop.Sensitive = newTopSensitive;
                    }
                }

                if (newTop != null)
                {
                    // The new top may be another modal container or a navigation page, so the
                    // matching kind of record is restored.
                    if (newTop is IModalContainer modalNewTop)
                    {
                        if (newTop.GetAttached<ModalViewFocusable>() is { } newTopFocusable)
                        {
                            newTop.Focusable = newTopFocusable.Focusable;
                            modalNewTop.ModalContent.Focusable = newTopFocusable.ModalContentFocusable;
                            modalNewTop.ModalContent.FocusableChildren = newTopFocusable.ModalContentFocusableChildren;
                            newTop.ClearAttached<ModalViewFocusable>();
                        }
                    }
                    else
                    {
                        if (newTop.GetAttached<ViewFocusable>() is { } newTopFocusable)
                        {
                            newTop.Focusable = newTopFocusable.Focusable;
                            newTop.FocusableChildren = newTopFocusable.FocusableChildren;
                            newTop.ClearAttached<ViewFocusable>();
                        }
                    }
                }

                (prevTop as INavigationTransition)?.DidDisappear(true);
                (newTop as INavigationTransition)?.DidAppear(true);

                // Sends the accessibility hidden event for the popped modal while it is still in
                // the body.
                EmitAccessibilityStateOnModal(prevTop, false);
            }
            catch (Exception e)
            {
                Log.Error($"Fail to PopModalAsync : {e.Message}");
                throw;
            }

            // Removes the view from the body. The default modal pop animation already reset the
            // dialog's translation, so no reset is needed here.
            Body.Remove(prevTop);
            return prevTop;
        }

        /// <inheritdoc/>
        public void Remove(View view)
        {
            // Accepts a view from either stack, and throws for a null view or a view in neither
            // stack.
            ThrowIfNotContains(_navigationStack, _modalStack, view);

            if (view == GetTopView(_navigationStack))
            {
                // Removes a top view through the pop path without animation, so the transition
                // callbacks still fire. With animated false, the pop finishes before the call
                // returns, because its only await is inside the animated branch.
                PopAsync(false);
                return;
            }

            if (view == GetTopView(_modalStack))
            {
                PopModalAsync(false);
                return;
            }

            // A view below the top is removed quietly, and no transition callbacks fire.
            RemoveInternal(view);
        }

        /// <inheritdoc/>
        public bool NavigateBack()
        {
            // Modals are handled first, so back closes the topmost modal before touching the page
            // stack.
            var modalView = GetTopView(_modalStack);
            if (modalView != null)
            {
                // Gives the top view the chance to consume back itself; if it does not, the view
                // is popped. Back counts as handled in either case.
                if (!(modalView is INavigateBackHandler handler && handler.HandleNavigateBack()))
                {
                    PopModalAsync();
                }
                return true;
            }

            var view = GetTopView(_navigationStack);
            // Back never pops the root page. With one page or none, the method returns false and
            // leaves back unhandled.
            if (_navigationStack.Count > 1 && view != null)
            {
                if (!(view is INavigateBackHandler handler && handler.HandleNavigateBack()))
                {
                    PopAsync();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// When a Navigator is the top view of another navigator, the outer NavigateBack calls this
        /// method, so the inner navigator handles back for its own stacks first.
        /// </summary>
        bool INavigateBackHandler.HandleNavigateBack() => NavigateBack();

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (_navigationController != null)
                {
                    _navigationController.Stop();
                    _navigationController = null;
                }

                // Disposes both stacks top-down, then clears the lists of any entries that were
                // already disposed and so were skipped.
                DisposeChildren(_navigationStack);
                DisposeChildren(_modalStack);
                _navigationStack.Clear();
                _modalStack.Clear();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reuses the single shared controller: stops whatever it was playing, points it at the new
        /// pair of views and returns it.
        /// </summary>
        private static INavigationAnimationController DefaultPushAnimation(View pushedView, View curTop)
        {
            s_pushAnimationController.Stop();
            s_pushAnimationController.PushedView = pushedView;
            s_pushAnimationController.CurrentTopView = curTop;
            return s_pushAnimationController;
        }

        /// <summary>
        /// Works like DefaultPushAnimation, but fills the shared pop controller with the popped
        /// view and the new top.
        /// </summary>
        private static INavigationAnimationController DefaultPopAnimation(View poppedView, View newTop)
        {
            s_popAnimationController.Stop();
            s_popAnimationController.PoppedView = poppedView;
            s_popAnimationController.NewTopView = newTop;
            return s_popAnimationController;
        }

        /// <summary>
        /// Retargets the shared modal push controller in the same way as the other default
        /// factories.
        /// </summary>
        private static INavigationAnimationController DefaultPushModalAnimation(View pushedView, View curTop)
        {
            s_pushModalAnimationController.Stop();
            s_pushModalAnimationController.PushedView = pushedView;
            s_pushModalAnimationController.CurrentTopView = curTop;
            return s_pushModalAnimationController;
        }

        /// <summary>
        /// Retargets the shared modal pop controller with the popped modal and the view beneath it.
        /// </summary>
        private static INavigationAnimationController DefaultPopModalAnimation(View poppedView, View newTop)
        {
            s_popModalAnimationController.Stop();
            s_popModalAnimationController.PoppedView = poppedView;
            s_popModalAnimationController.NewTopView = newTop;

            return s_popModalAnimationController;
        }

        /// <summary>
        /// A view with one of these three roles is announced to accessibility directly, instead of
        /// through its modal content.
        /// </summary>
        private static bool IsViewModalRole(View view)
        {
            return view.AccessibilityRole == AccessibilityRole.Dialog
                || view.AccessibilityRole == AccessibilityRole.Alert
                || view.AccessibilityRole == AccessibilityRole.Popup;
        }

        /// <summary>
        /// Does nothing when accessibility is off. A view with a modal role gets the event itself,
        /// an IModalContainer passes the event to its ModalContent, and any other view sends no
        /// event.
        /// </summary>
        private void EmitAccessibilityStateOnModal(View modalContainer, bool value)
        {
            if (!AccessibilityManager.IsAccessibilityEnabled)
            {
                return;
            }

            if (IsViewModalRole(modalContainer))
            {
                AccessibilityManager.SendShowingEvent(modalContainer, value);
                return;
            }

            if ((modalContainer as IModalContainer)?.ModalContent is View modal)
            {
                AccessibilityManager.SendShowingEvent(modal, value);
            }
        }

        private void AddView(View view)
        {
            // Detaches the view only if it is already a child of the body. PushAsync has already
            // ruled out the modal stack.
            EnsureNotContained(_navigationStack, view);

            _navigationStack.Add(view);
            AddToBody(view);

            // Lowering the view below _modalStack[0], the lowest modal, keeps navigation pages
            // under every modal even when a page is pushed while a modal is open.
            if (_modalStack.Count > 0)
            {
                view.LowerBelow(_modalStack[0]);
            }
        }

        private void AddModalView(View view)
        {
            // Detaches the view from the modal stack and the body if it is already a child of the
            // body, so it is re-added on top.
            EnsureNotContained(_modalStack, view);

            _modalStack.Add(view);
            AddToBody(view);
        }

        private void AddToBody(View child)
        {
            Body.Add(child);
            // With AbsoluteLayoutFlags.All, the bounds (0, 0, 1, 1) are read as proportions, so
            // each child fills the whole navigator.
            child.LayoutBounds(0, 0, 1, 1).LayoutFlags(AbsoluteLayoutFlags.All);
        }

        private void RemoveInternal(View view)
        {
            if (_navigationStack.Contains(view))
            {
                // Removing a navigation view does not change focus records or call any callbacks.
                _navigationStack.Remove(view);

                if (_navigationStack.Count > 0)
                {
                    // Makes the last remaining page visible in case it had been hidden.
                    _navigationStack[_navigationStack.Count - 1].IsVisible = true;
                }
            }
            else if (_modalStack.Contains(view))
            {
                _modalStack.Remove(view);
            }

            // Removes the view from the body for either stack.
            Body.Remove(view);
        }

        private static void ThrowIfNotContains(List<View> stack, View view)
        {
            // Checks for null before the membership test, so a null view throws
            // ArgumentNullException and not ArgumentException.
            ArgumentNullException.ThrowIfNull(view, nameof(view));
            if (!stack.Contains(view))
            {
                throw new ArgumentException("The view does not exist in the stack.");
            }
        }

        private static void ThrowIfNotContains(List<View> stack, List<View> stack2, View view)
        {
            // Throws only when the view is in neither list.
            ArgumentNullException.ThrowIfNull(view, nameof(view));
            if (!stack.Contains(view) && !stack2.Contains(view))
            {
                throw new ArgumentException("The view does not exist in the stack.");
            }
        }

        private static void ThrowIfContains(List<View> stack, View view)
        {
            // Used by the push methods to keep a view out of two stacks at once.
            ArgumentNullException.ThrowIfNull(view, nameof(view));
            if (stack.Contains(view))
            {
                throw new ArgumentException("The view exist in the stack.");
            }
        }

        /// <summary>
        /// Does nothing unless the view is already a child of this navigator's body. When it is,
        /// the view is removed from the given stack and the body, so adding it again does not
        /// duplicate it.
        /// </summary>
        private void EnsureNotContained(List<View> stack, View view)
        {
            ArgumentNullException.ThrowIfNull(view, nameof(view));

            if (view.Parent != Body)
            {
                return;
            }

            stack.Remove(view);
            Body.Remove(view);
        }

        /// <summary>
        /// Works like the overload above, but removes the view from both stacks. InsertBefore uses
        /// it because it has not checked either stack.
        /// </summary>
        private void EnsureNotContained(View view)
        {
            ArgumentNullException.ThrowIfNull(view, nameof(view));

            if (view.Parent != Body)
            {
                return;
            }

            _navigationStack.Remove(view);
            _modalStack.Remove(view);
            Body.Remove(view);
        }

        /// <summary>
        /// For an empty stack, the top is null, so a non-null view never counts as the top.
        /// </summary>
        private bool IsTopView(List<View> stack, View view)
        {
            return GetTopView(stack) == view;
        }

        private View GetTopView(List<View> stack)
        {
            // An empty stack has no top view, so callers get null.
            if (stack.Count <= 0)
            {
                return null;
            }

            return stack[stack.Count - 1];
        }

        private void DisposeChildren(List<View> stack)
        {
            // Walks from the end because entries are removed inside the loop. Views that are
            // already disposed are left in place for Dispose to clear.
            for (int i = stack.Count - 1; i >= 0; --i)
            {
                var child = stack[i];
                if (!child.IsDisposed)
                {
                    stack.Remove(child);
                    Body.Remove(child);
                    child.Dispose();
                }
            }
        }

        /// <summary>
        /// Only marks the touch event as handled. PushModalAsync attaches it to each modal and
        /// PopModalAsync detaches it.
        /// </summary>
        private void DummyTouchEventHandler(object sender, TouchEventArgs args)
        {
            args.Handled = true;
        }

        /// <summary>
        /// Slides the pushed view up from one navigator height below its place to its final
        /// position.
        /// </summary>
        private class PushAnimationController : INavigationAnimationController
        {
            View _pushedView;
            View _curTop;
            Animations.UIAnimation _anim;

            /// <summary>
            /// The pushed view commits the animation under this name, and Stop aborts the animation
            /// by the same name.
            /// </summary>
            readonly string _animProp = "PushAnim";

            public PushAnimationController() { }

            public View PushedView
            {
                get => _pushedView;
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
                get => _curTop;
                set
                {
                    if (_curTop == value)
                    {
                        return;
                    }

                    _curTop = value;
                }
            }

            public Task PlayAsync()
            {
                // Without a previous top, as for the first page, nothing animates and the task
                // completes at once.
                if (_pushedView == null || _curTop == null)
                {
                    return Task.CompletedTask;
                }

                // Finds the navigator from the pushed view. When there is none, there is no height
                // to slide over, so nothing animates.
                if (_pushedView.GetNavigation() is not Navigator navigation)
                {
                    return Task.CompletedTask;
                }

                // Moves the view off-screen before the first frame, so it does not flash in its
                // final position.
                _pushedView.TranslateY(navigation.Height);

                TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

                // The aborted flag is not read, so an aborted run also snaps the view to 0. The
                // task completes only while the pushed view exists and is not disposed.
                var endedCb = new Action<float, bool>((float progress, bool aborted) =>
                {
                    _anim = null;

                    if (_pushedView != null && !_pushedView.IsDisposed)
                    {
                        _pushedView.TranslateY(0);

                        tcs.SetResult(true);
                    }
                });

                _anim = new Animations.UIAnimation(new Action<float>((p) =>
                {
                    // Skips frames while the pushed view has no size.
                    if (_pushedView.Width == 0 || _pushedView.Height == 0)
                    {
                        return;
                    }

                    // Maps p from 0 to 450 onto an offset that shrinks from the full height to 0.
                    // With a height of 1000, p = 0 gives 1000, p = 225 gives 500 and p = 450 gives
                    // 0.
                    _pushedView.TranslateY((1 - p / 450f) * navigation.Height);
                }), 0, 450, new Animations.Bezier(new Point(0.22f, 0.25f), new Point(0, 1.0f)));

                // Commits the animation on the pushed view under _animProp. endedCb completes the
                // returned task.
                _anim.Commit(_pushedView, _animProp, 16, 450, null, endedCb);

                return tcs.Task;
            }

            /// <summary>
            /// _anim is null once the animation ends, so Stop then does nothing.
            /// </summary>
            public void Stop()
            {
                if (_pushedView != null && !_pushedView.IsDisposed)
                {
                    _anim?.Abort(_pushedView, _animProp);
                }
            }
        }

        /// <summary>
        /// Slides the popped view down from its place by one navigator height.
        /// </summary>
        private class PopAnimationController : INavigationAnimationController
        {
            View _poppedView;
            View _newTop;
            Animations.UIAnimation _anim;

            readonly string _animProp = "PopAnim";

            public PopAnimationController() { }

            public View PoppedView
            {
                get => _poppedView;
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
                get => _newTop;
                set
                {
                    if (_newTop == value)
                    {
                        return;
                    }

                    _newTop = value;
                }
            }

            public Task PlayAsync()
            {
                // Needs both views, so popping the last page does not animate.
                if (_newTop == null || _poppedView == null)
                {
                    return Task.CompletedTask;
                }

                // Finds the navigator from the new top, since the popped view has already left the
                // stack.
                if (_newTop?.GetNavigation() is not Navigator navigation)
                {
                    return Task.CompletedTask;
                }

                TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

                var endedCb = new Action<float, bool>((float progress, bool aborted) =>
                {
                    _anim = null;

                    if (_poppedView != null && !_poppedView.IsDisposed)
                    {
                        // Leaves the popped view one navigator height down. PopAsync resets the
                        // view to 0 after removing it from the body.
                        _poppedView.TranslateY(navigation.Height);

                        tcs.SetResult(true);
                    }
                });

                _anim = new Animations.UIAnimation(new Action<float>((p) =>
                {
                    if (_poppedView.Width == 0 || _poppedView.Height == 0)
                    {
                        return;
                    }

                    // Grows the offset from 0 to the full height. With a height of 900, p = 150
                    // gives 300 and p = 450 gives 900.
                    _poppedView.TranslateY(p / 450f * navigation.Height);
                }), 0, 450, new Animations.Bezier(new Point(0.22f, 0.25f), new Point(0, 1.0f)));

                _anim.Commit(_poppedView, _animProp, 16, 450, null, endedCb);

                return tcs.Task;
            }

            /// <summary>
            /// Aborts through the popped view, which the animation was committed on.
            /// </summary>
            public void Stop()
            {
                if (_poppedView != null && !_poppedView.IsDisposed)
                {
                    _anim?.Abort(_poppedView, _animProp);
                }
            }
        }

        /// <summary>
        /// Fades in a modal's content and scrim while sliding the content up a short distance. It
        /// animates only views that implement IModalContainer.
        /// </summary>
        private class PushModalAnimationController : INavigationAnimationController
        {
            View _pushedView;
            View _curTop;
            Animations.UIAnimation _posAnim;
            Animations.UIAnimation _opacityAnim;

            readonly string _posAnimProp = "PushModalPosAnim";
            readonly string _opacityAnimProp = "PushModalOpacityAnim";

            public PushModalAnimationController() { }

            public View PushedView
            {
                get => _pushedView;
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
                get => _curTop;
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
            /// Does nothing unless the pushed view belongs to a Navigator, is an IModalContainer
            /// and has modal content.
            /// </summary>
            public Task PlayAsync()
            {
                if (_pushedView == null)
                {
                    return Task.CompletedTask;
                }

                if (_pushedView.GetNavigation() is not Navigator navigation)
                {
                    return Task.CompletedTask;
                }

                if (_pushedView is not IModalContainer modalContainer)
                {
                    return Task.CompletedTask;
                }

                var dialog = modalContainer.ModalContent;
                if (dialog == null)
                {
                    return Task.CompletedTask;
                }

                // The dialog starts fully transparent and lower by 5% of the window height. Its
                // original opacity is kept so the fade can reach it and the end callback can
                // restore it.
                float originalDialogOpacity = dialog.Opacity;
                dialog.Opacity = 0;
                dialog.TranslateY(Window.Default.GetSize().Height * 0.05f);

                // A container without a scrim skips the scrim fade; originalScrimOpacity then
                // stays at 0 and is not used.
                var scrim = modalContainer.Scrim;
                float originalScrimOpacity = 0;
                if (scrim != null)
                {
                    originalScrimOpacity = scrim.Opacity;
                    scrim.Opacity = 0;
                }

                TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

                // Restores both opacities exactly, so that rounding in the last frame or an
                // aborted run does not leave a partial fade.
                var endedCb = new Action<float, bool>((float progress, bool aborted) =>
                {
                    _posAnim = null;
                    _opacityAnim = null;

                    if (_pushedView != null && !_pushedView.IsDisposed)
                    {
                        dialog.Opacity = originalDialogOpacity;
                        if (scrim != null)
                        {
                            scrim.Opacity = originalScrimOpacity;
                        }

                        tcs.SetResult(true);
                    }
                });

                _posAnim = new Animations.UIAnimation(new Action<float>((p) =>
                {
                    if (dialog.Width == 0 || dialog.Height == 0)
                    {
                        return;
                    }

                    // With a window height of 1000, the offset is 50 at p = 0, 25 at p = 150 and 0
                    // at p = 300.
                    dialog.TranslateY((1 - p / 300) * Window.Default.GetSize().Height * 0.05f);
                    // Fades in over the first half of the range and holds afterwards. With an
                    // original opacity of 1, p = 75 gives 0.5.
                    dialog.Opacity = p <= 150 ? originalDialogOpacity * (p / 150f) : originalDialogOpacity;
                }), 0, 300, new Animations.Bezier(new Point(0.17f, 0.17f), new Point(0.2f, 1f)));

                // Only the position animation carries endedCb, so the task completes when that
                // 300-step animation ends. The scrim fade is shorter.
                _posAnim.Commit(_pushedView, _posAnimProp, 16, 300, null, endedCb);

                if (scrim != null)
                {
                    _opacityAnim = new Animations.UIAnimation(new Action<float>((p) =>
                    {
                        // Fades the scrim from 0 to its original value. p = 75 gives half of the
                        // original value.
                        scrim.Opacity = originalScrimOpacity * (p / 150f);
                    }), 0, 150, new Animations.Bezier(new Point(0f, 0f), new Point(1f, 1f)));

                    _opacityAnim.Commit(_pushedView, _opacityAnimProp, 16, 150);
                }

                return tcs.Task;
            }

            /// <summary>
            /// Aborts both animations by the names they were committed under.
            /// </summary>
            public void Stop()
            {
                if (_pushedView != null && !_pushedView.IsDisposed)
                {
                    _posAnim?.Abort(_pushedView, _posAnimProp);
                    _opacityAnim?.Abort(_pushedView, _opacityAnimProp);
                }
            }
        }

        /// <summary>
        /// Slides the modal content down a short distance while fading the content and the scrim
        /// out. This is the reverse of the modal push.
        /// </summary>
        class PopModalAnimationController : INavigationAnimationController
        {
            View _poppedView;
            View _newTop;
            Animations.UIAnimation _posAnim;
            Animations.UIAnimation _opacityAnim;

            readonly string _posAnimProp = "PopModalPosAnim";
            readonly string _opacityAnimProp = "PopModalOpacityAnim";

            public PopModalAnimationController() { }

            public View PoppedView
            {
                get => _poppedView;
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
                get => _newTop;
                set
                {
                    if (_newTop == value)
                    {
                        return;
                    }

                    _newTop = value;
                }
            }

            public Task PlayAsync()
            {
                // Does nothing unless the popped view belongs to a Navigator, is an
                // IModalContainer and has modal content.
                if (_poppedView == null)
                {
                    return Task.CompletedTask;
                }

                if (_poppedView.GetNavigation() is not Navigator navigation)
                {
                    return Task.CompletedTask;
                }

                if (_poppedView is not IModalContainer modalContainer)
                {
                    return Task.CompletedTask;
                }

                var dialog = modalContainer.ModalContent;
                if (dialog == null)
                {
                    return Task.CompletedTask;
                }

                // Captured so the end callback can put the dialog back to its own opacity.
                float originalDialogOpacity = dialog.Opacity;

                var scrim = modalContainer.Scrim;
                float originalScrimOpacity = scrim?.Opacity ?? 0;

                TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

                // The aborted flag is not read, so an aborted fade restores the views in the same
                // way as a finished one.
                var endedCb = new Action<float, bool>((float progress, bool aborted) =>
                {
                    _posAnim = null;
                    _opacityAnim = null;

                    if (_poppedView != null && !_poppedView.IsDisposed)
                    {
                        // The dialog and scrim opacities are put back after the fade. The popped
                        // view is removed from the body next, so a view pushed again later starts
                        // with its own opacity rather than 0, and in place.
                        dialog.Opacity = originalDialogOpacity;
                        dialog.TranslateY(0);
                        if (scrim != null)
                        {
                            scrim.Opacity = originalScrimOpacity;
                        }

                        tcs.SetResult(true);
                    }
                });

                _posAnim = new Animations.UIAnimation(new Action<float>((p) =>
                {
                    if (dialog.Width == 0 || dialog.Height == 0)
                    {
                        return;
                    }

                    // Moves the dialog down to 5% of the window height. With a window height of
                    // 1000, p = 150 gives 25 and p = 300 gives 50.
                    dialog.TranslateY(p / 300f * Window.Default.GetSize().Height * 0.05f);

                }), 0, 300, new Animations.Bezier(new Point(0.17f, 0.17f), new Point(0.2f, 1f)));

                // Commits without a callback. The task completes from the longer opacity animation
                // below.
                _posAnim.Commit(_poppedView, _posAnimProp, 16, 300);

                _opacityAnim = new Animations.UIAnimation(new Action<float>((p) =>
                {
                    // The dialog fades out over the first 100 steps, so p = 50 gives half the
                    // original opacity and it stays at 0 after p = 100.
                    dialog.Opacity = p <= 100 ? originalDialogOpacity * (1 - p / 100) : 0f;
                    if (scrim != null)
                    {
                        // The scrim holds until p = 67, then falls linearly to 0 at p = 317. For
                        // example, p = 192 gives half the original opacity.
                        scrim.Opacity = p <= 67 ? originalScrimOpacity : originalScrimOpacity * (1 - (p - 67) / 250f);
                    }
                }), 0, 317, new Animations.Bezier(new Point(0f, 0f), new Point(1f, 1f)));

                // Attaches endedCb here because this 317-step animation outlasts the 300-step
                // position animation.
                _opacityAnim.Commit(_poppedView, _opacityAnimProp, 16, 317, null, endedCb);

                return tcs.Task;
            }

            public void Stop()
            {
                if (_poppedView != null && !_poppedView.IsDisposed)
                {
                    _posAnim?.Abort(_poppedView, _posAnimProp);
                    _opacityAnim?.Abort(_poppedView, _opacityAnimProp);
                }
            }
        }

        /// <summary>
        /// Stores a view's focus flags while a transition or a covering page keeps them switched
        /// off.
        /// </summary>
        class ViewFocusable
        {
            public bool Focusable { get; set; }
            public bool FocusableChildren { get; set; }
        }

        /// <summary>
        /// For IModalContainer views, stores the container's own Focusable and the ModalContent's
        /// two flags.
        /// </summary>
        class ModalViewFocusable
        {
            public bool Focusable { get; set; }
            public bool ModalContentFocusable { get; set; }
            public bool ModalContentFocusableChildren { get; set; }
        }
    }
}

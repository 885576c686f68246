/*
 * A notification bar that a caller places on a window's default layer with Post and removes with
 * Dismiss, either directly, by pressing its button in expanded mode, or by a timer. The outer grid
 * has a star row above an auto row, so the inner Body grid sits at the bottom, centered. Body
 * switches between two layouts that share the same message label and action button: a one-row,
 * two-column default layout, and a two-row expanded layout entered on the first button press. Post
 * runs a two-phase size and margin animation plus a delayed fade-in. The button's relayout events
 * keep the target post width current, and Dismiss slides and fades Body before removing the bar.
 */
using System;
using System.Collections.Generic;
using Tizen.UI.Layouts;
using Tizen.UI.Components.Animations;
using Tizen.UI.Primitives2D;

using System.Runtime.CompilerServices;


namespace Tizen.UI.Components.Material
{
    public class SnackBar : Grid, IText
    {
        /// <summary>
        /// Kept for every later layout switch and animation: both Configure methods and all Commit
        /// methods read their sizes, paddings and offsets from here, so the variables given at
        /// construction govern the bar for its whole life.
        /// </summary>
        private readonly SnackBarVariables _snackBarVariables;

        //core
        private Window _window;
        private Button _button;
        private Label _message;
        private uint _duration;
        /// <summary>
        /// Replaced on each Post. StartDismissTimer stops the previous instance before creating a
        /// new one.
        /// </summary>
        private UI.Timer _dismissTimer;

        //layout
        private HStack _defaultMessageHStack;
        /// <summary>
        /// Two pairs of stacks: the default pair sits in Body's columns and the expand pair in
        /// Body's rows. Only one pair is attached at a time, and the label and button are moved
        /// between them.
        /// </summary>
        private HStack _defaultActionHStack;
        private HStack _expandMessageHStack;
        private HStack _expandActionHStack;

        //animation
        private UIAnimation _animPostPhase1;
        private UIAnimation _animPostPhase2;
        private UIAnimation _animPostOpacity;
        private UIAnimation _animExpandSize;
        private UIAnimation _animExpandOpacity;

        //snapshot
        private float _targetPostWidth;
        /// <summary>
        /// Body's size when expansion starts. These are the start values of the expand-size
        /// animation.
        /// </summary>
        private float _startExpandWith;
        private float _startExpandHeight;
        private float _targetExpandHeight;

        //cache
        private Thickness _margin;
        /// <summary>
        /// Starts at 0 until ItemSpacing is set. Each layout switch copies it into Body's row or
        /// column spacing.
        /// </summary>
        private float _itemSpacing;

        //flags
        private bool _isExpandState;
        /// <summary>
        /// Not cleared when the bar returns to the default layout, so every Post after the first
        /// expansion rebuilds the default layout again.
        /// </summary>
        private bool _isExpandedOnce;
        /// <summary>
        /// Set when the dismiss animation ends and cleared by Post. PostFinished checks it, so
        /// Shown is not raised if a dismiss finished before the fade-in did.
        /// </summary>
        private bool _isDismissed;

        //event
        public event EventHandler<SnackBarActionEventArgs> ActionButtonClicked;
        public event EventHandler Shown;
        public event EventHandler Hidden;

        /// <summary>
        /// The visible bar: an inner grid in row 1 of this outer grid.
        /// </summary>
        protected readonly Grid Body;

        /// <summary>
        /// uint.MaxValue as duration means StartDismissTimer never arms a timer.
        /// </summary>
        public SnackBar() : this(null, uint.MaxValue, SnackBarVariables.Default) { }

        public SnackBar(SnackBarVariables variables) : this(null, uint.MaxValue, variables) { }

        public SnackBar(string text) : this(text, uint.MaxValue, SnackBarVariables.Default) { }

        public SnackBar(string text, uint duration) : this(text, duration, SnackBarVariables.Default) { }

        public SnackBar(string text, uint duration, SnackBarVariables variables)
        {
            // The star row absorbs the free space, which pushes Body's auto row to the bottom.
            RowDefinitions.Add(GridLength.Star);
            RowDefinitions.Add(GridLength.Auto);

            Add(new Grid()
                .CenterHorizontal()
                .Self(out Body) // base 가 grid 이기때문에 body 는 grid 로 작성함.
                .Row(1));

            Body.ColumnDefinitions.Add(GridLength.Auto);
            Body.ColumnDefinitions.Add(GridLength.Auto);

            _snackBarVariables = variables;

            // Must run before Text is set, because it creates the label that Text writes to.
            Construct(variables);

            Text = text;
            Duration = duration;
            // Base margin, captured once. Every margin animation adds its bottom offset to this
            // value.
            _margin = Body.LayoutParam().Margin;

            AccessibilityRole = AccessibilityRole.NotificationBar;
            AccessibilityHighlightable = false;
        }

        /// <summary>
        /// The dissmiss duration.
        /// <para>
        /// This value is <see cref="uint.MaxValue"/> to disable the dismiss.
        /// </para>
        /// </summary>
        /// <value><br/>
        /// The duration of snackbar. Default <see cref="uint.MaxValue"/>
        /// </value>
        public uint Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        public string Text
        {
            get
            {
                return _message.Text;
            }
            set
            {
                _message.Text = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return _message.TextColor;
            }
            set
            {
                _message.TextColor = value;
            }
        }

        public float FontSize
        {
            get
            {
                return _message.FontSize;
            }
            set
            {
                _message.FontSize = value;
            }
        }

        public string FontFamily
        {
            get
            {
                return _message.FontFamily;
            }
            set
            {
                _message.FontFamily = value;
            }
        }

        public string ActionButtonText
        {
            get
            {
                return _button.Text;
            }
            set
            {
                _button.Text = value;
            }
        }

        public Color ActionButtonTextColor
        {
            get
            {
                return _button.TextColor;
            }
            set
            {
                _button.TextColor = value;
            }
        }

        /// <summary>
        /// Writes RowSpacing while expanded and ColumnSpacing otherwise. The early return compares
        /// against Body's current spacing for that axis, so an equal value leaves _itemSpacing
        /// untouched.
        /// </summary>
        public float ItemSpacing
        {
            get
            {
                return _itemSpacing;
            }
            set
            {
                if (_isExpandState)
                {
                    if (Body.RowSpacing == value)
                        return;
                    _itemSpacing = value;
                    Body.RowSpacing = _itemSpacing;
                }
                else
                {
                    if (Body.ColumnSpacing == value)
                        return;
                    _itemSpacing = value;
                    Body.ColumnSpacing = _itemSpacing;
                }
            }
        }

        /// <summary>
        /// Builds the default layout: the label in a stack in column 0 and a flat button in a stack
        /// in column 1. The expand stacks are created detached, with the action stack aligned to
        /// the end.
        /// </summary>
        private void Construct(SnackBarVariables variables)
        {
            Body.Padding = variables.Padding;
            Body.BackgroundColor = variables.BackgroundColor;
            Body.CornerRadius = variables.CornerRadius;

            Body.Add(new HStack()
            {
                Children = {
                        new Label()
                        {
                            FontSize = variables.TextFontSize,
                            HorizontalAlignment = TextAlignment.Start,
                            VerticalAlignment = TextAlignment.Center,
                            TextColor = variables.TextColor,
                        }.Self(out _message)
                    }
            }.Self(out _defaultMessageHStack).Column(0));

            Body.Add(new HStack()
            {
                Children =
                    {
                        new Button("Button", ButtonVariables.Flat)
                        {
                            ClickedCommand = OnButtonClicked,
                            Padding = variables.ButtonPadding,
                            DesiredHeight = variables.ButtonHeight,
                            FontSize = variables.ButtonFontSize,
                            TextColor = variables.ButtonFontColor,
                            BackgroundColor =  variables.ButtonBackgroundColor
                        }.Self(out _button),
                    },
            }.Self(out _defaultActionHStack).Column(1));

            // The button's width is only known after layout, so each of its relayouts recomputes
            // _targetPostWidth.
            _button.Relayout += OnButtonRelayout;

            _expandMessageHStack = new HStack();
            _expandActionHStack = new HStack().EndHorizontal();
        }

        /// <summary>
        /// Returns before touching any timer when Duration is uint.MaxValue. Otherwise it builds a
        /// fresh timer whose handler dismisses the bar and returns false, so it fires only once.
        /// </summary>
        private void StartDismissTimer()
        {
            if (_duration == uint.MaxValue) return;
            if (_dismissTimer != null) _dismissTimer.Stop();

            _dismissTimer = new UI.Timer(_duration);
            _dismissTimer.TickHandler = () =>
            {
                Dismiss();
                return false;
            };
            _dismissTimer.Start();
        }

        /// <summary>
        /// Chooses the expanded height. It is ExpandHeight unless the message's natural width
        /// exceeds MaximumWidth minus the horizontal expand padding; then the label wraps and the
        /// height is MaximumHeight. Example: MaximumWidth 600 with ExpandPadding left 24 and right
        /// 24 gives a limit of 552, so a 700-wide message wraps at 552. It then rebuilds Body as
        /// two auto rows holding the expand stacks.
        /// </summary>
        private void ConfigureExpandLayout()
        {
            _startExpandWith = Body.Width;
            _startExpandHeight = Body.Height;

            _targetExpandHeight = _snackBarVariables.ExpandHeight;

            float limitedTextWidth = _snackBarVariables.MaximumWidth - _snackBarVariables.ExpandPadding.Left - _snackBarVariables.ExpandPadding.Right;
            if (_message.NaturalSize.Width > limitedTextWidth)
            {
                _message.MaximumWidth(limitedTextWidth);
                _message.IsMultiline = true;
                _targetExpandHeight = _snackBarVariables.MaximumHeight;
            }

            // The default stacks are hidden here and shown again by ConfigurePostLayout.
            _defaultMessageHStack.Opacity = 0;
            _defaultActionHStack.Opacity = 0;

            _defaultMessageHStack.Remove(_message);
            _defaultActionHStack.Remove(_button);

            Body.Remove(_defaultMessageHStack);
            Body.Remove(_defaultActionHStack);

            Body.RowDefinitions.Clear();
            Body.ColumnDefinitions.Clear();

            Body.RowDefinitions.Add(GridLength.Auto);
            Body.RowDefinitions.Add(GridLength.Auto);

            Body.RowSpacing = ItemSpacing;

            Body.Padding = _snackBarVariables.ExpandPadding;
            Body.BackgroundColor = _snackBarVariables.BackgroundColor;
            Body.CornerRadius = _snackBarVariables.CornerRadius;
            // Bottom margin is base plus BottomOffset, the resting position that
            // CommitPostAnimation leaves the bar in.
            Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + _snackBarVariables.BottomOffset);

            Body.Add(_expandMessageHStack.Row(0));
            Body.Add(_expandActionHStack.Row(1));
            
            _expandMessageHStack.Add(_message);
            _expandActionHStack.Add(_button);
        }

        /// <summary>
        /// Hides the label and button. It then grows Body from the snapshot size to MaximumWidth by
        /// the chosen height over 400 ms in 16 ms steps. The content fades in over 150 ms, starting
        /// after a 210 ms delay. Example: start width 300 and MaximumWidth 600 give 450 at p = 0.5.
        /// </summary>
        private void CommitExpandAnimation()
        {
            _message.Opacity = 0;
            _button.Opacity = 0;

            _animExpandSize = new UIAnimation((float p) =>
            {
                Body.DesiredWidth = Interpolate(_startExpandWith, _snackBarVariables.MaximumWidth, p);
                Body.DesiredHeight = Interpolate(_startExpandHeight, _targetExpandHeight, p);

                // Relayouts every frame, so the outer grid follows the changing desired size.
                UpdateLayout();
            }, 0, 1, new Bezier(new Point(0.22f, 0.25f), new Point(0, 1)));
            _animExpandSize.Commit(Body, "animExpandSize", 16, 400);

            _animExpandOpacity = new UIAnimation((float p) =>
            {
                _message.Opacity = p;
                _button.Opacity = p;
            }, 0, 1, new Bezier(new Point(0.22f, 0.25f), new Point(0, 1)));
            CommitWithDelay(_animExpandOpacity, "animExpandOpacity", 150, 210, (f, b) => { });
        }

        #region Animation

        /// <summary>
        /// Works in two steps. A press in default mode expands the bar and reports
        /// ConfirmInDefaultMode after the expand animation has started. A press in expanded mode
        /// reports ConfirmInExpandMode, then dismisses.
        /// </summary>
        private void OnButtonClicked(object s, InputEventArgs e)
        {
            if (_isExpandState)
            {
                ActionButtonClicked?.Invoke(s, new SnackBarActionEventArgs(SnackBarAction.ConfirmInExpandMode));
                Dismiss();
                return;
            }

            _isExpandState = true;
            _isExpandedOnce = true;

            ConfigureExpandLayout();
            CommitExpandAnimation();

            ActionButtonClicked?.Invoke(s, new SnackBarActionEventArgs(SnackBarAction.ConfirmInDefaultMode));
        }

        /// <summary>
        /// Runs when the post fade-in completes. The showing event is sent even when Shown is
        /// suppressed.
        /// </summary>
        private void PostFinished()
        {
            if (!_isDismissed)
                Shown?.Invoke(this, EventArgs.Empty);

            AccessibilityManager.SendShowingEvent(this, true);
        }

        /// <summary>
        /// Removes the bar only if its parent is a Layer. Hidden is raised before _isDismissed
        /// becomes true.
        /// </summary>
        private void DismissFinished()
        {
            (ParentObject as Layer)?.Remove(this);
            Hidden?.Invoke(this, EventArgs.Empty);
            _isDismissed = true;
        }

        /// <summary>
        /// Linear blend: a tick of 0 gives start and 1 gives end, and ticks outside 0 to 1
        /// extrapolate. Example: start 0, end 32, tick 0.25 gives 8.
        /// </summary>
        private float Interpolate(float start, float end, float tick)
        {
            return start + ((end - start) * tick);
        }

        /// <summary>
        /// Runs an empty linear animation for delay ms on Body, and its finish callback commits the
        /// real animation for time ms. The "delay" prefix keeps the two names distinct. Note the
        /// argument order: time comes before delay.
        /// </summary>
        private void CommitWithDelay(UIAnimation anim, string name, uint time, uint delay, Action<float, bool> finished)
        {
            var delayAnim = new UIAnimation((float p) => { }, 0, 1, Easing.Linear, () =>
                {
                    anim.Commit(Body, name, 16, time, onFinished: finished);
                });
            delayAnim.Commit(Body, "delay" + name, 16, delay);
        }

        /// <summary>
        /// The inverse of ConfigureExpandLayout. Clearing _isExpandState sends ItemSpacing back to
        /// columns. It also restores the default padding, the opacity of the default stacks (zeroed
        /// on expand) and a single-line label.
        /// </summary>
        private void ConfigurePostLayout()
        {
            _isExpandState = false;
            _expandMessageHStack.Remove(_message);
            _expandActionHStack.Remove(_button);

            Body.Remove(_expandMessageHStack);
            Body.Remove(_expandActionHStack);

            Body.RowDefinitions.Clear();
            Body.ColumnDefinitions.Clear();

            Body.ColumnDefinitions.Add(GridLength.Auto);
            Body.ColumnDefinitions.Add(GridLength.Auto);

            Body.ColumnSpacing = ItemSpacing;

            Body.Padding = _snackBarVariables.Padding;
            Body.BackgroundColor = _snackBarVariables.BackgroundColor;
            Body.CornerRadius = _snackBarVariables.CornerRadius;
            Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + _snackBarVariables.BottomOffset);

            _defaultMessageHStack.Opacity = 1;
            _defaultActionHStack.Opacity = 1;

            Body.Add(_defaultMessageHStack.Column(0));
            Body.Add(_defaultActionHStack.Column(1));

            _message.IsMultiline = false;
            _defaultMessageHStack.Add(_message);
            _defaultActionHStack.Add(_button);
        }

        /// <summary>
        /// Schedules three timed parts. In 0–150 ms Body fades in, its size eases from Initial to
        /// Minimum, and its bottom margin rises from base to base plus twice BottomOffset. In
        /// 150–550 ms the margin settles to base plus BottomOffset while the width grows to
        /// _targetPostWidth. In 400–550 ms the content fades in and then calls PostFinished.
        /// Example: BottomOffset 16 gives margins of base+0, then base+32, then base+16.
        /// </summary>
        private void CommitPostAnimation()
        {
            _message.Opacity = 0;
            _button.Opacity = 0;

            // Resets to the base margin, so phase 1 starts from the bottom.
            Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom);

            _animPostPhase1 = new UIAnimation((float p) =>
            {
                float offset = Interpolate(0, _snackBarVariables.BottomOffset * 2, p);
                Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + offset);
                Body.Opacity = p;

                Body.DesiredWidth = Interpolate(_snackBarVariables.InitialWidth, _snackBarVariables.MinimumWidth, p);
                Body.DesiredHeight = Interpolate(_snackBarVariables.InitialHeight, _snackBarVariables.MinimumHeight, p);

                UpdateLayout();
            }, 0, 1, new Bezier(new Point(0.33f, 0f), new Point(0.2f, 1f)));
            // Sets the end margin explicitly, so phase 1 leaves the bar at exactly twice
            // BottomOffset.
            _animPostPhase1.Commit(Body, "animPostPhase1", 16, 150, onFinished: (f, b) =>
            {
                Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + _snackBarVariables.BottomOffset * 2);
            });


            _animPostPhase2 = new UIAnimation((float p) =>
            {
                float offset = Interpolate(_snackBarVariables.BottomOffset * 2, _snackBarVariables.BottomOffset, p);
                Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + offset);

                Body.DesiredWidth = Interpolate(_snackBarVariables.MinimumWidth, _targetPostWidth, p);

                UpdateLayout();
            }, 0, 1, new Bezier(new Point(0.21f, 1.5f), new Point(0.54f, 1f)));
            // Starts 150 ms in, when phase 1 ends, and pins the final resting margin.
            CommitWithDelay(_animPostPhase2, "animPostPhase2", 400, 150, (f, b) =>
            {
                Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + _snackBarVariables.BottomOffset);
            });

            _animPostOpacity = new UIAnimation((float p) =>
            {
                _message.Opacity = p;
                _button.Opacity = p;
            }, 0, 1, new Bezier(new Point(0, 0), new Point(1, 1)), PostFinished);
            CommitWithDelay(_animPostOpacity, "animPostOpacity", 150, 400, (f, b) => { });
        }

        /// <summary>
        /// Target width is the message's natural width, plus horizontal padding, button width and
        /// the variables' ItemSpacing. Any overflow past MaximumWidth is taken from the message.
        /// Example: 500 + 16 + 16 + 120 + 8 = 660; with MaximumWidth 600 the message is limited to
        /// 440 and the target becomes 600.
        /// </summary>
        private void CalculatePostTargetWidth()
        {
            float buttonWidth = _button.Width;

            _targetPostWidth = _message.NaturalSize.Width + _snackBarVariables.Padding.Left + _snackBarVariables.Padding.Right
                                + buttonWidth
                                + _snackBarVariables.ItemSpacing;

            if (_targetPostWidth > _snackBarVariables.MaximumWidth)
            {
                _message.MaximumWidth(_message.NaturalSize.Width - (_targetPostWidth - _snackBarVariables.MaximumWidth));
                _targetPostWidth = _snackBarVariables.MaximumWidth;
            }
        }
        #endregion

        /// <summary>
        /// This function should make the snack bar visible.
        /// </summary>
        /// <param name="window"><br/>
        /// The <see cref="Window"/> to show the snack bar on.
        /// </param>
        public void Post(Window window = null)
        {
            (ParentObject as Layer)?.Remove(this);
            // A bar already on a Layer is detached first, so posting again does not add it twice.
            // A null window falls back to Window.Default.
            _window = window ?? Window.Default;

            // After an expansion, the default layout must be rebuilt before the post animation,
            // which only sizes the default layout.
            if (_isExpandedOnce)
            {
                ConfigurePostLayout();
            }

            _isDismissed = false;

            // The timer starts before the entrance animation, so Duration counts from this call
            // and includes the 550 ms entrance.
            StartDismissTimer();

            _window.DefaultLayer.Add(this);

            // Message and button text are joined with no separator.
            AccessibilityName = Text + ActionButtonText;
            AccessibilityManager.SetReadingInfo(this, AccessibilityReadingInfo.Name);

            CommitPostAnimation();
        }

        /// <summary>
        /// This function should make the snack bar invisible.
        /// </summary>
        public void Dismiss()
        {
            // A bar dismissed before its time is up is not dismissed again by its timer.
            _dismissTimer?.Stop();

            // The frames move the bottom margin from base down to base minus BottomOffset and fade
            // Body out over 150 ms. DismissFinished then removes the bar.
            Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + _snackBarVariables.BottomOffset);

            var anim = new UIAnimation((float p) =>
            {
                float offset = Interpolate(0, -_snackBarVariables.BottomOffset, p);
                Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom + offset);
                Body.Opacity = 1 - p;
            }, 0, 1, new Bezier(new Point(0, 0), new Point(1, 1)), DismissFinished);
            anim.Commit(Body, "animDismiss", 16, 150, onFinished: (f, b) =>
            {
                // Restores the base margin, so a later Post starts from a known position.
                Body.Margin(_margin.Left, _margin.Top, _margin.Right, _margin.Bottom);
            });

            AccessibilityManager.CancelAnnouncement();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Stopping the timer keeps its tick from reaching Dismiss after disposal.
            if (disposing)
            {
                _dismissTimer?.Stop();
                _dismissTimer = null;
            }

            base.Dispose(disposing);
        }

        #region Event

        /// <summary>
        /// Keeps the post width in step with the button's measured width.
        /// </summary>
        private void OnButtonRelayout(object sender, EventArgs e)
        {
            CalculatePostTargetWidth();
        }

        #endregion
    }

    /// <summary>
    /// Carries which mode the button was pressed in: ConfirmInDefaultMode on the expanding press,
    /// and ConfirmInExpandMode on the dismissing press.
    /// </summary>
    public class SnackBarActionEventArgs : EventArgs
    {
        public SnackBarAction Action { get; }

        public SnackBarActionEventArgs(SnackBarAction action)
        {
            Action = action;
        }
    }
}

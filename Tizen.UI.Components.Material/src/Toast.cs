using System;
using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// The <see cref="Toast"/> class represents a temporary notification presented to the user.
/// It is similar to Snackbar but somewhat simpler and does not support user interaction,
/// and appears above all other elements on the screen.
/// </summary>
/// <example>
/// <para>
/// The following example shows how to create an Toast component:
/// </para>
/// <code>
/// // Create an Toast component
/// Toast toast = new Toast("Toast");
/// toast.Duration = 5000;
/// toast.Post(Window.Default);
/// </code>
/// </example>
public class Toast : Grid, IText
{
    /// <summary>
    /// Shared easing curve for both the fade-in and the fade-out.
    /// </summary>
    private static readonly Bezier s_fadeInOutAlpha = new Bezier(
        new Point(0.17f, 0.17f), new Point(0.2f, 1f));

    /// <summary>
    /// Animation names used with Commit and Abort; each must match between those calls to cancel
    /// the right animation.
    /// </summary>
    private readonly string _fadeInProp = "FadeInAnim";

    private readonly string _fadeOutProp = "FadeOutAnim";

    private readonly ToastVariables _toastVariables;
    private Window _window;
    private Label _message;

    private Image _icon;

    private uint _duration;
    private UIAnimation _fadeInAnimation;
    private UIAnimation _fadeOutAnimation;
    private Timer _dismissTimer;
    /// <summary>
    /// Starts true so a Dismiss before the first Post does nothing; Post clears it.
    /// </summary>
    private bool _isDismissed = true;
    private bool _isDismissing;

    private float _extraBottomOffset;

    /// <summary>
    /// Function body view.
    /// </summary>
    protected readonly StackBase Body;

    /// <summary>
    /// Event that is raised when the Toast is shown to the user.
    /// </summary>
    public event EventHandler Shown;

    /// <summary>
    /// Event that is raised when the Toast is hidden from the user.
    /// </summary>
    public event EventHandler Hidden;

    /// <summary>
    /// Initializes a new instance of the <see cref="Toast"/> class with empty string and default duration.
    /// </summary>
    public Toast()
        : this(null, 1500, ToastVariables.Default)
    {
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Toast"/> class with given variables.
    /// </summary>
    /// <param name="variables">The Toast variables.</param>
    public Toast(ToastVariables variables)
        : this(null, 1500, variables)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Toast"/> class with given text and default duration.
    /// </summary>
    /// <param name="text">The text.</param>
    public Toast(string text)
        : this(text, 1500, ToastVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Toast"/> class with given text and duration.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="duration">The duration.</param>
    public Toast(string text, uint duration)
        : this(text, duration, ToastVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Toast"/> class.
    /// </summary>
    /// <param name="text">The text message of the toast</param>
    /// <param name="duration">The duration in millisecond of the toast to disappear</param>
    /// <param name="variables">The toast variables</param>
    public Toast(string text, uint duration, ToastVariables variables)
    {
        // Star row above pushes the content row to the bottom of the window.
        RowDefinitions.Add(GridLength.Star);
        RowDefinitions.Add(GridLength.Auto);

        Add(new HStack().CenterHorizontal().EndVertical().Self(out Body).Row(1));

        _toastVariables = variables;
        Construct(variables);
        Text = text;
        Duration = duration;
        AccessibilityRole = AccessibilityRole.Alert;
        AccessibilityHighlightable = false;
    }

    /// <summary>
    /// Get or set the visualization time for the toast widget.
    /// </summary>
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

    /// <inheritdoc/>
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

    /// <inheritdoc/>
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

    /// <summary>
    /// Gets or sets the font size of the toast.
    /// </summary>
    /// <value>Font size of the text.</value>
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

    /// <summary>
    /// Gets or sets the font family of the toast.
    /// </summary>
    /// <value>Font family of the text.</value>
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

    /// <summary>
    /// Gets or sets the item spacing of the toast.
    /// </summary>
    public float ItemSpacing
    {
        get
        {
            return Body.Spacing;
        }
        set
        {
            if (Body.Spacing == value)
            {
                return;
            }

            Body.Spacing = value;
        }
    }

    /// <summary>
    /// Gets or sets the icon resource url of toast.
    /// </summary>
    /// <value>Icon resource url.</value>
    public string IconResourceUrl
    {
        get
        {
            return _icon?.ResourceUrl;
        }
        set
        {
            var icon = EnsureIcon();
            icon.ResourceUrl = value;
            // Width left for text inside the padding; when an icon is shown, its width and the
            // spacing are also subtracted from the message.
            var maxWidth = _toastVariables.MaximumWidth - _toastVariables.Padding.Left - _toastVariables.Padding.Right;
            if (string.IsNullOrEmpty(value))
            {
                icon.IsVisible = false;
                _message.LayoutParam().MaximumWidth = maxWidth;
            }
            else
            {
                icon.IsVisible = true;
                _message.LayoutParam().MaximumWidth = maxWidth - _toastVariables.ItemSpacing - _toastVariables.IconWidth;
            }
        }
    }

    /// <summary>
    /// Gets or sets the icon width of toast.
    /// </summary>
    public float IconWidth
    {
        get
        {
            return _icon?.Width ?? 0;
        }
        set
        {
            EnsureIcon().Width = value;
        }
    }

    /// <summary>
    /// Gets or sets the icon height of toast.
    /// </summary>
    public float IconHeight
    {
        get
        {
            return _icon?.Height ?? 0;
        }
        set
        {
            EnsureIcon().Height = value;
        }
    }

    /// <summary>
    /// Gets or sets the icon multiplied color of toast.
    /// </summary>
    public Color IconMultipliedColor
    {
        get
        {
            if (_icon != null)
            {
                return _icon.ImageMultipliedColor;
            }

            return Color.White;
        }
        set
        {
            EnsureIcon().Color(value);
        }
    }

    /// <summary>
    /// Created lazily, even by the icon size and colour setters, and inserted before the message so
    /// the icon sits to the left.
    /// </summary>
    private Image EnsureIcon()
    {
        if (_icon == null)
        {
            _icon = new Image()
            {
                DesiredWidth = _toastVariables.IconWidth,
                DesiredHeight = _toastVariables.IconHeight,
                MultipliedColor = _toastVariables.IconMultipliedColor,
                CornerRadius = _toastVariables.IconCornerRadius,
            };

            Body.Remove(_message);
            Body.Add(_icon);
            Body.Add(_message);
        }

        return _icon;
    }

    private void Construct(ToastVariables variables)
    {
        Body.Padding = variables.Padding;
        Body.BackgroundColor = variables.BackgroundColor;
        Body.CornerRadius = variables.CornerRadius;

        Body.Add(new Label()
        {
            FontSize = variables.FontSize,
            IsMultiline = true,
            LineBreakMode = LineBreakMode.Word,
            HorizontalAlignment = TextAlignment.Start,
            VerticalAlignment = TextAlignment.Center,
            TextColor = variables.TextColor,
        }.MaximumWidth(variables.MaximumWidth - variables.Padding.Left - variables.Padding.Right).MaximumHeight(variables.MaximumHeight - variables.Padding.Top - variables.Padding.Bottom).Self(out _message));
    }

    private void StartDismissTimer()
    {
        // Re-posting replaces the pending timer, so the toast stays visible for a full Duration
        // from the latest Post.
        _dismissTimer?.Stop();

        _dismissTimer = new Timer(_duration);
        _dismissTimer.TickHandler = () =>
        {
            Dismiss();
            // Returning false makes the timer fire only once.
            return false;
        };

        _dismissTimer.Start();
    }

    private void PlayFadeInAnimation()
    {
        Body.Opacity = 0;
        var lp = Body.LayoutParam();
        var margin = lp.Margin;

        _fadeInAnimation = new UIAnimation(p =>
        {
            // Frames before layout gives a size, or before a window is set, are skipped.
            if (Body.Width == 0 || Body.Height == 0 || _window == null)
            {
                return;
            }

            // Rises by p times BottomOffset, on top of any offset that clears the on-screen
            // keyboard.
            Body.TranslateY(-p * _toastVariables.BottomOffset - _extraBottomOffset);
            Body.Opacity = p;
            UpdateLayout();
        }, 0, 1, s_fadeInOutAlpha);

        _fadeInAnimation.Commit(Body, _fadeInProp, 16, 300, null, (f, b) =>
        {
            OnFadeInFinished(-_toastVariables.BottomOffset - _extraBottomOffset);
        });
    }

    private void PlayFadeOutAnimation()
    {
        Body.Opacity = 1;
        var lp = Body.LayoutParam();
        var margin = lp.Margin;

        _fadeOutAnimation = new UIAnimation(p =>
        {
            if (Body.Width == 0 || Body.Height == 0 || _window == null)
            {
                return;
            }

            // Mirrors the fade-in: falls back by BottomOffset and fades while keeping the keyboard
            // offset.
            Body.TranslateY(-((1 - p) * (_toastVariables.BottomOffset)) - _extraBottomOffset);
            Body.Opacity = (1 - p);
            UpdateLayout();
        }, 0, 1, s_fadeInOutAlpha);

        _fadeOutAnimation.Commit(Body, _fadeOutProp, 16, 300, null, (f, b) =>
        {
            OnFadeOutFinished(-_extraBottomOffset);
        });
    }

    private void OnFadeInFinished(float translateY)
    {
        Body.TranslateY(translateY);
        Shown?.Invoke(this, EventArgs.Empty);
        AccessibilityManager.SendShowingEvent(this, true);
    }

    private void OnFadeOutFinished(float translateY)
    {
        Body.TranslateY(translateY);
        Hidden?.Invoke(this, EventArgs.Empty);
        (ParentObject as Layer)?.Remove(this);

        _isDismissing = false;
        _isDismissed = true;
    }

    /// <summary>
    /// Take the toast to the given window.
    /// </summary>
    /// <param name="window">The window needed to post</param>
    public void Post(Window window = null)
    {
        // Resets dismiss flags and cancels a running fade-out so a toast that is disappearing can
        // be posted again.
        InitFadeOutAnimation();
        (ParentObject as Layer)?.Remove(this);

        _extraBottomOffset = 0;

        _window = window ?? Window.Default;

        if (FocusManager.Instance.GetFocused() is ITextEditable editable)
        {
            var context = editable.InputMethodContext;
            var state = context.InputPanelState;
            if (state == InputPanelState.WillShow || state == InputPanelState.Show)
            {
                var view = context.InputMethodArea;
                var windowPosition = _window.GetPosition();
                var windowSize = _window.GetSize();
                // Distance from the top of the input panel to the window bottom, clamped at 0 when
                // the panel is below the window. Example: window at Y 0, height 800, panel at Y
                // 500 gives 300.
                _extraBottomOffset = windowSize.Height - Math.Min(view.Y - windowPosition.Y, windowSize.Height);
            }
        }

        AccessibilityName = Text;
        AccessibilityManager.SetReadingInfo(this, AccessibilityReadingInfo.Name);
        PlayFadeInAnimation();
        StartDismissTimer();

        // Added after the animations start; the frame guard waits for a valid size.
        _window.DefaultLayer.Add(this);
    }

    private void InitFadeOutAnimation()
    {
        _isDismissed = false;
        _isDismissing = false;

        if (_fadeOutAnimation != null)
        {
            _fadeOutAnimation.Abort(Body, _fadeOutProp);
            _fadeOutAnimation = null;
        }
    }

    /// <summary>
    /// Request to dismiss the toast.
    /// </summary>
    public void Dismiss()
    {
        // Cancels the fade-in so both animations never drive Body at once; the fade-out starts
        // from full opacity.
        if (_fadeInAnimation != null)
        {
            _fadeInAnimation.Abort(Body, _fadeInProp);
            _fadeInAnimation = null;
        }

        if (!_isDismissing && !_isDismissed)
        {
            _isDismissing = true;
            PlayFadeOutAnimation();
        }

        AccessibilityManager.CancelAnnouncement();
    }

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _dismissTimer?.Stop();
            _dismissTimer = null;

            if (_fadeInAnimation != null)
            {
                _fadeInAnimation.Abort(Body, _fadeInProp);
                _fadeInAnimation = null;
            }

            if (_fadeOutAnimation != null)
            {
                _fadeOutAnimation.Abort(Body, _fadeOutProp);
                _fadeOutAnimation = null;
            }
        }

        base.Dispose(disposing);
    }
}

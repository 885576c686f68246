/*
 * Plays a sound feedback pattern when a view is touched, pressed by key, focused, unfocused or
 * clicked, as chosen by InteractionType flags. OnAttached subscribes to exactly the events the
 * flags select, and OnDetached unsubscribes with the same checks, so the two must stay mirrored.
 * One Feedback player is created on first use and shared by all instances. Each instance owns a
 * timer that delays playback when a scroll is about to start and EffectDelayOnScroll is nonzero.
 * Clicks always play at once.
 */
extern alias TizenSystem;
using System.Diagnostics;

namespace Tizen.UI.Components;

public class SystemFeedback : UIAttachable
{
    public SystemFeedback(InteractionType interactionType, string pattern)
    {
        // A null or empty pattern is rejected here, so Play is never called with one.
        ArgumentException.ThrowIfNullOrEmpty(pattern);
        _interactionType = interactionType;
        _pattern = pattern;
    }

    static SystemFeedback()
    {
    }

    public override void OnAttached(View view)
    {
        if (_interactionType.HasFlag(InteractionType.TouchPress) || _interactionType.HasFlag(InteractionType.TouchRelease))
        {
            view.TouchEvent += OnTouchEvent;
        }

        if (_interactionType.HasFlag(InteractionType.KeyPress) || _interactionType.HasFlag(InteractionType.KeyRelease))
        {
            view.KeyEvent += OnKeyEvent;
        }

        if (_interactionType.HasFlag(InteractionType.Focused))
        {
            view.Focused += OnFocused;
        }

        if (_interactionType.HasFlag(InteractionType.Unfocused))
        {
            view.Unfocused += OnUnfocused;
        }

        if (_interactionType.HasFlag(InteractionType.Clicked))
        {
            // The Clicked flag subscribes only when the view implements IClickable; other views
            // get no click feedback.
            if (view is IClickable clickable)
            {
                clickable.Clicked += OnClicked;
            }
        }
    }

    public override void OnDetached(View view)
    {
        if (_interactionType.HasFlag(InteractionType.TouchPress) || _interactionType.HasFlag(InteractionType.TouchRelease))
        {
            view.TouchEvent -= OnTouchEvent;
        }

        if (_interactionType.HasFlag(InteractionType.KeyPress) || _interactionType.HasFlag(InteractionType.KeyRelease))
        {
            view.KeyEvent -= OnKeyEvent;
        }

        if (_interactionType.HasFlag(InteractionType.Focused))
        {
            view.Focused -= OnFocused;
        }

        if (_interactionType.HasFlag(InteractionType.Unfocused))
        {
            view.Unfocused -= OnUnfocused;
        }

        if (_interactionType.HasFlag(InteractionType.Clicked))
        {
            if (view is IClickable clickable)
            {
                clickable.Clicked -= OnClicked;
            }
        }
    }

    private static TizenSystem::Tizen.System.Feedback EnsureFeedback()
    {
        return s_feedback ??= new TizenSystem::Tizen.System.Feedback();
    }

    private void OnTouchEvent(object? sender, TouchEventArgs e)
    {
        // Only the first touch point is inspected. Interrupted or Cancel stops a pending delayed
        // sound, for example a press queued while a scroll was starting.
        var state = e.Touch[0].State;
        if (state == TouchState.Down && _interactionType.HasFlag(InteractionType.TouchPress))
        {
            InvokeSystemFeedback();
        }
        else if (state == TouchState.Up && _interactionType.HasFlag(InteractionType.TouchRelease))
        {
            InvokeSystemFeedback();
        }
        else if (state == TouchState.Interrupted || e.Touch[0].State == TouchState.Cancel)
        {
            CancelTimer();
        }
    }

    private void OnKeyEvent(object? sender, KeyEventArgs e)
    {
        if (e.KeyEvent.State == KeyState.Down && _interactionType.HasFlag(InteractionType.KeyPress))
        {
            InvokeSystemFeedback();
        }
        else if (e.KeyEvent.State == KeyState.Up && _interactionType.HasFlag(InteractionType.KeyRelease))
        {
            InvokeSystemFeedback();
        }
    }

    private void OnFocused(object? sender, EventArgs e)
    {
        InvokeSystemFeedback();
    }

    private void OnUnfocused(object? sender, EventArgs e)
    {
        InvokeSystemFeedback();
    }

    private void OnClicked(object? sender, EventArgs e)
    {
        // Click feedback bypasses the scroll delay and the timer.
        InvokeSystemFeedbackNow();
    }

    private void InvokeSystemFeedback()
    {
        // Any pending delayed sound is stopped first, so a new event replaces it rather than
        // adding a second one.
        CancelTimer();

        if (ScrollManager.IsAboutToScroll && UIVariables.Current.EffectDelayOnScroll != 0)
        {
            InvokeSystemFeedbackDelayed();
        }
        else
        {
            InvokeSystemFeedbackNow();
        }
    }

    private void InvokeSystemFeedbackNow()
    {
        try
        {
            // Failures from the platform player are logged and swallowed, so an event handler
            // never throws.
            EnsureFeedback().Play(TizenSystem::Tizen.System.FeedbackType.Sound, _pattern);
        }
        catch (Exception e)
        {
            Log.Error("Failed to play audio feedback : " + e.Message);
        }
    }

    private void InvokeSystemFeedbackDelayed()
    {
        EnsureTimer().Start();
    }

    private void CancelTimer()
    {
        _timer?.Stop();
    }

    private Timer EnsureTimer()
    {
        // The timer is created once, with the delay read at that moment; later values of
        // EffectDelayOnScroll do not change its interval.
        _timer ??= new Timer((uint)UIVariables.Current.EffectDelayOnScroll)
        {
            TickHandler = () =>
            {
                InvokeSystemFeedbackNow();
                return false; // Non-repeat
            }
        };
        return _timer;
    }

    [Conditional("SYSTEM_FEEDBACK_DEBUG")]
    private static void FeedbackLog(string message)
    {
        Log.Debug(message);
    }

    private static TizenSystem::Tizen.System.Feedback? s_feedback;

    private readonly InteractionType _interactionType;

    private readonly string _pattern;

    private Timer? _timer;
}

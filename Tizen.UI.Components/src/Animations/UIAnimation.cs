namespace Tizen.UI.Components.Animations;

/// <summary>
/// An animation run frame by frame on the main loop: every frame the callback gets the value
/// between from and to at the eased progress. A running animation is known by its owner view and
/// name, so committing another one under the same owner and name aborts it.
/// </summary>
public class UIAnimation
{
    private static readonly Dictionary<(View Owner, string Name), UIAnimation> s_running = new();

    private readonly Action<float> _callback;
    private readonly float _from;
    private readonly float _to;
    private readonly Easing _easing;
    private readonly Action _finished;

    private Timer _timer;
    private (View Owner, string Name) _key;
    private Easing _commitEasing;
    private Action<float, bool> _onFinished;
    private Func<bool> _repeat;
    private uint _rate;
    private uint _elapsed;
    private uint _length;
    private float _value;

    public UIAnimation(Action<float> callback, float from, float to, Easing easing = null, Action finished = null)
    {
        _callback = callback ?? throw new ArgumentNullException(nameof(callback));
        _from = from;
        _to = to;
        _easing = easing;
        _finished = finished;
        _value = from;
    }

    /// <summary>
    /// Starts the animation: a frame every rate milliseconds for length milliseconds. Time is
    /// counted in frames, so each tick of the loop's timer moves it on by rate. The easing
    /// given here wins over the one given to the constructor. onFinished gets the last value and
    /// whether the animation was aborted; repeat, asked at each end, starts it over when true.
    /// </summary>
    public void Commit(View owner, string name, uint rate = 16, uint length = 250, Easing easing = null, Action<float, bool> onFinished = null, Func<bool> repeat = null)
    {
        ArgumentNullException.ThrowIfNull(owner);
        name ??= string.Empty;

        if (s_running.TryGetValue((owner, name), out var running))
        {
            running.Stop(true);
        }
        Stop(true);

        _key = (owner, name);
        _commitEasing = easing;
        _onFinished = onFinished;
        _repeat = repeat;
        _length = length;
        _rate = Math.Max(rate, 1u);
        _elapsed = 0;
        s_running[_key] = this;

        _timer = new Timer(_rate);
        _timer.TickHandler = OnTick;
        _timer.Start();
    }

    /// <summary>
    /// Stops the animation running under this owner and name. Returns false when none runs.
    /// </summary>
    public bool Abort(View owner, string name)
    {
        if (s_running.TryGetValue((owner, name ?? string.Empty), out var running))
        {
            running.Stop(true);
            return true;
        }
        return false;
    }

    private bool OnTick()
    {
        var timer = _timer;
        if (_key.Owner is null || _key.Owner.IsDisposed)
        {
            Stop(true);
            return false;
        }

        _elapsed += _rate;
        float progress = _length == 0 ? 1f : Math.Clamp(_elapsed / (float)_length, 0f, 1f);
        float eased = (_commitEasing ?? _easing ?? Easing.Linear).Ease(progress);
        _value = _from + (_to - _from) * eased;
        _callback(_value);

        // The callback may have aborted or committed this animation again.
        if (_timer != timer)
        {
            return false;
        }

        if (progress < 1f)
        {
            return true;
        }

        if (_repeat?.Invoke() == true)
        {
            _elapsed = 0;
            return true;
        }

        Stop(false);
        return false;
    }

    /// <summary>
    /// Ends the run, if any. The finish callbacks run after the animation is unregistered, so
    /// they may commit it again. The timer is only stopped, not disposed, since this may run
    /// inside its own tick.
    /// </summary>
    private void Stop(bool aborted)
    {
        if (_timer is null)
        {
            return;
        }

        var timer = _timer;
        _timer = null;
        timer.TickHandler = null;
        timer.Stop();

        if (s_running.TryGetValue(_key, out var running) && running == this)
        {
            s_running.Remove(_key);
        }
        _key = default;

        var onFinished = _onFinished;
        _onFinished = null;
        if (!aborted)
        {
            _finished?.Invoke();
        }
        onFinished?.Invoke(_value, aborted);
    }
}

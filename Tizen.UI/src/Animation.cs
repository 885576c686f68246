/*
 * Wraps a native animation: callers queue property changes on views with AnimateTo or AnimateBy,
 * then start it with one of the Play overloads. The native finished and progress-reached signals
 * surface as .NET events. Each native signal is connected on the first subscriber and torn down
 * when the last one leaves, and its delegate is kept in the object holder. While an instance is
 * playing, the static set holds a strong reference to it; the constructor's own Finished handler
 * posts the removal to the UI thread. Times are taken in milliseconds and sent to the native side
 * as seconds.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class Animation : NObject
{
    private AnimationSignal _finishedSignal;
    private AnimationSignal _progressSignal;

    /// <summary>
    /// Strong references to playing animations. The Play overloads add entries; they are removed
    /// when Finished fires or on disposal, and Pause and Stop leave the set unchanged.
    /// </summary>
    private static readonly HashSet<Animation> s_playingObject = new();

    /// <summary>
    /// Creates a native animation with a zero duration argument and owns its handle.
    /// </summary>
    public Animation() : this(Interop.Animation.New(0).CheckException(), true)
    {
    }

    public Animation(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
        // Subscribing here connects the native finished signal at construction, so every instance
        // removes itself from s_playingObject when it ends.
        Finished += OnFinished;
    }

    private event EventHandler _finished;

    public event EventHandler Finished
    {
        add
        {
            // The native signal is connected only once; later subscribers join the managed
            // delegate. AddToObjectHolder keeps the callback delegate referenced while native code
            // can call it.
            if (_finishedSignal == null)
            {
                _finishedSignal = new AnimationSignal(Interop.Animation.FinishedSignal(Handle), false);
                _finishedSignal.Connect(AddToObjectHolder(new SingleIntPtrSignal.SignalDelegate(OnFinished)));
                AddToNativeHolder(_finishedSignal);
            }

            _finished += value;
        }
        remove
        {
            _finished -= value;
            // When the last handler leaves, the signal is disconnected and disposed, and the field
            // is nulled so the next add reconnects.
            if (_finished == null)
            {
                RemoveFromHolder(_finishedSignal);
                _finishedSignal?.Disconnect();
                _finishedSignal?.Dispose();
                _finishedSignal = null;
            }
        }
    }

    private event EventHandler _progressReached;

    public event EventHandler ProgressReached
    {
        add
        {
            if (_progressSignal == null)
            {
                // Same lazy connection as Finished, routed to OnProgress.
                _progressSignal = new AnimationSignal(Interop.Animation.ProgressReachedSignal(Handle), false);
                _progressSignal.Connect(AddToObjectHolder(new SingleIntPtrSignal.SignalDelegate(OnProgress)));
                AddToNativeHolder(_progressSignal);
            }

            _progressReached += value;
        }
        remove
        {
            _progressReached -= value;
            if (_progressReached == null)
            {
                RemoveFromHolder(_progressSignal);
                _progressSignal?.Disconnect();
                _progressSignal?.Dispose();
                _progressSignal = null;
            }
        }
    }

    public void AnimateTo(View target, AnimatablePropertyValue props, int delayMs, int durationMs, AlphaFunction alpha = null)
    {
        // Milliseconds become seconds, e.g. delay 0 and duration 250 give (0, 0.25f). One period
        // is shared by every property in the loop and disposed when the method returns.
        using var timePeriodHandle = Interop.TimePeriod.NewTimePeriod((float)delayMs / 1000, (float)durationMs / 1000);
        // One value may target several native properties; each property handle is disposed right
        // after its native call.
        foreach (var (property, value) in props.GetTargetProperties(target))
        {
            using (property)
            {
                if (alpha != null)
                {
                    Interop.Animation.AnimateTo(Handle, property, value, alpha.Handle, timePeriodHandle);
                    NativeHandleExtensions.CheckException();
                    // User alpha functions go into this object's native holder, which ties their
                    // lifetime to the animation.
                    if (alpha.IsUserAlphaFunction)
                    {
                        AddToNativeHolder(alpha);
                    }
                }
                else
                {
                    Interop.Animation.AnimateToTimePeriod(Handle, property, value, timePeriodHandle);
                    NativeHandleExtensions.CheckException();
                }
            }
        }
    }

    /// <summary>
    /// Mirrors AnimateTo step for step, but it calls the native AnimateBy functions, so the value
    /// is applied relative to the current one.
    /// </summary>
    public void AnimateBy(View target, AnimatablePropertyValue props, int delayMs, int durationMs, AlphaFunction alpha = null)
    {
        using var timePeriodHandle = Interop.TimePeriod.NewTimePeriod((float)delayMs / 1000, (float)durationMs / 1000);
        foreach (var (property, value) in props.GetTargetProperties(target))
        {
            using (property)
            {
                if (alpha != null)
                {
                    Interop.Animation.AnimateBy(Handle, property, value, alpha.Handle, timePeriodHandle);
                    NativeHandleExtensions.CheckException();
                    if (alpha.IsUserAlphaFunction)
                    {
                        AddToNativeHolder(alpha);
                    }
                }
                else
                {
                    Interop.Animation.AnimateByTimePeriod(Handle, property, value, timePeriodHandle);
                    NativeHandleExtensions.CheckException();
                }
            }
        }
    }

    public AnimationState State => (AnimationState)Interop.Animation.GetState(Handle).CheckException();

    public int Duration
    {
        // Native seconds are scaled to milliseconds and truncated, e.g. 0.2505 s gives 250.
        get => (int)(Interop.Animation.GetDuration(Handle).CheckException() * 1000);
        set
        {
            Interop.Animation.SetDuration(Handle, (float)value / 1000);
            NativeHandleExtensions.CheckException();
        }
    }

    public float CurrentProgress => Interop.Animation.GetCurrentProgress(Handle).CheckException();

    /// <summary>
    /// Progress point, read and written through the native progress notification, that
    /// ProgressReached is tied to.
    /// </summary>
    public float ProgressReachedTarget
    {
        get => Interop.Animation.GetProgressNotification(Handle).CheckException();
        set
        {
            Interop.Animation.SetProgressNotification(Handle, value);
            NativeHandleExtensions.CheckException();
        }
    }

    public bool IsLoop
    {
        get => Interop.Animation.IsLooping(Handle).CheckException();
        set
        {
            Interop.Animation.SetLooping(Handle, value);
            NativeHandleExtensions.CheckException();
        }
    }

    public AnimationEndAction EndAction
    {
        get => (AnimationEndAction)Interop.Animation.GetEndAction(Handle).CheckException();

        set
        {
            Interop.Animation.SetEndAction(Handle, (int)value);
            NativeHandleExtensions.CheckException();
        }
    }

    public void Play()
    {
        Interop.Animation.Play(Handle);
        NativeHandleExtensions.CheckException();
        // Registration follows CheckException. A second Play on a running instance keeps a single
        // entry.
        AddToPlayingObject(this);
    }

    public Task PlayAsync()
    {
        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

        // The handler detaches itself, so the task is completed at most once even if the animation
        // is played again.
        void handler(object sender, EventArgs e )
        {
            Finished -= handler;
            tcs.SetResult(true);
        }

        // Subscribed before Play, so a finish signalled during Play still completes the task.
        Finished += handler;
        Play();

        return tcs.Task;
    }

    public void Play(int delayTime)
    {
        Interop.Animation.PlayAfter(Handle, (float)delayTime / 1000);
        NativeHandleExtensions.CheckException();
        AddToPlayingObject(this);
    }

    public void Play(float progress)
    {
        Interop.Animation.PlayFrom(Handle, progress);
        NativeHandleExtensions.CheckException();
        AddToPlayingObject(this);
    }

    public void Pause()
    {
        Interop.Animation.Pause(Handle);
        NativeHandleExtensions.CheckException();
    }

    public void Stop()
    {
        Interop.Animation.Stop(Handle);
        NativeHandleExtensions.CheckException();
    }

    public void Clear()
    {
        // The state is read before Clear. When it was not already Stopped, OnFinished is called
        // directly so Finished subscribers, including PlayAsync waiters, see the end.
        bool isStop = State != AnimationState.Stopped;
        Interop.Animation.Clear(Handle);
        NativeHandleExtensions.CheckException();
        if (isStop)
        {
            OnFinished(Handle);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposal drops the playing-set entry and both signal connections before the base
            // releases the handle.
            RemoveFromPlayingObject(this);

            if (_progressSignal != null)
            {
                RemoveFromHolder(_progressSignal);
                _progressSignal.Disconnect();
                _progressSignal.Dispose();
                _progressSignal = null;
            }

            if (_finishedSignal != null)
            {
                RemoveFromHolder(_finishedSignal);
                _finishedSignal?.Disconnect();
                _finishedSignal?.Dispose();
                _finishedSignal = null;
            }
        }

        base.Dispose(disposing);
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.Animation.DeleteAnimation(handle);
    }

    private void OnFinished(object sender, EventArgs e)
    {
        // Skips the posted removal once the instance is disposed.
        if (IsDisposed)
        {
            return;
        }

        // The removal runs later on the UI thread. If UIApplication.Current is null, nothing is
        // posted and the entry stays until disposal.
        UIApplication.Current?.PostToUI(() =>
        {
            RemoveFromPlayingObject(this);
        });
    }

    /// <summary>
    /// Native signal callback; ptr is ignored and Finished is raised with empty arguments.
    /// </summary>
    private void OnFinished(IntPtr ptr)
    {
        _finished?.Invoke(this, EventArgs.Empty);
    }

    private void OnProgress(IntPtr ptr)
    {
        _progressReached?.Invoke(this, EventArgs.Empty);
    }

    private static void AddToPlayingObject(Animation animation)
    {
        if (!s_playingObject.Contains(animation))
        {
            s_playingObject.Add(animation);
        }
    }

    private static void RemoveFromPlayingObject(Animation animation)
    {
        s_playingObject.Remove(animation);
    }
}

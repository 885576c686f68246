using System;

namespace Tizen.UI.Components.Material;

/// <summary>
/// A view to represents the timer with circular progress.
/// </summary>
public class ProgressTimer : TimeCounter
{
	private const float c_defaultTrackThickness = 0.10810811f;

	private ProgressTimerVariables _variables;
	private ProgressRing _progressRing;
	private bool _isPaused;
	private bool _isReversed;

	public ProgressTimer() : this(ProgressTimerVariables.Default)
	{
	}

	/// <param name="totalTimeInMilliseconds">The total time in milliseconds to countdown.</param>
	/// <exception cref="ArgumentOutOfRangeException">
	/// <paramref name="totalTimeInMilliseconds"/> is negative.
	/// </exception>
	public ProgressTimer(int totalTimeInMilliseconds) : this(ProgressTimerVariables.Default)
	{
		// A negative total time throws before any time is set; zero is accepted.
		ArgumentOutOfRangeException.ThrowIfLessThan(totalTimeInMilliseconds, 0);
		TotalTime = totalTimeInMilliseconds;
		RemainingTime = totalTimeInMilliseconds;
	}

	public ProgressTimer(ProgressTimerVariables variables):base()
	{
		Construct(variables);
		// The Paused UI state follows IsPaused through PausedChanged, so both must change
		// together.
		UIStateManager.ConnectUIState(
			this,
			UIState.Paused,
			new UIStateConnectingProperty<ProgressTimer>(
				(v) => v.IsPaused,
				(v, handler) => v.PausedChanged += handler,
				(v, handler) => v.PausedChanged -= handler));
	}

	public event EventHandler PausedChanged;

	/// <summary>
	/// Gets or sets the color of the track when loading.
	/// </summary>
	public Color TrackColor
	{
		get => _progressRing.TrackColor;
		set => _progressRing.TrackColor = value;
	}

	/// <summary>
	/// Gets or sets the color of the timer.
	/// </summary>
	public Color TrailColor
	{
		get => _progressRing.TrailColor;
		set
		{
			_progressRing.TrailColor = value;
			// An explicitly set colour cancels the state-driven colour rule, so later state
			// changes do not overwrite it.
			this.UnsetWhenIfNotProcessing(nameof(TrailColor));
		}
	}

	/// <summary>
	/// Gets or sets the thickness of the track.
	/// </summary>
	public float TrackThickness
	{
		get => _progressRing.Thickness;
		set => _progressRing.Thickness = value;
	}

	/// <summary>
	/// Gets a value indicating whether the timer is paused or not.
	/// </summary>
	/// <remarks>
	/// Setting the value, the <see cref="UIState.Paused"/> state is also set.
	/// </remarks>
	public bool IsPaused
	{
		get => _isPaused;
		set
		{
			if (_isPaused == value)
			{
				return;
			}

			_isPaused = value;
			OnPausedChanged();
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether the progress is reversed or not.
	/// False is clockwise, while true is counterclockwise.
	/// </summary>
	public bool IsReversed
	{
		get => _isReversed;
		set
		{
			if (_isReversed == value)
			{
				return;
			}

			_isReversed = value;
			UpdateUI();
		}
	}

	protected virtual void OnPausedChanged()
	{
		PausedChanged?.Invoke(this, EventArgs.Empty);
	}

	protected override void OnTimeRatioChanged(KeyDeviceClass device)
	{
		base.OnTimeRatioChanged(device);
		UpdateUI();
	}

	private void Construct(ProgressTimerVariables variables)
	{
		_variables = variables;
		
		if (variables.DefaultWidth <= 0)
		{
			throw new InvalidOperationException("The value of DefaultWidth for ProgressTimer should be greater than zero.");
		}

		if (variables.DefaultHeight <= 0)
		{
			throw new InvalidOperationException("The value of DefaultHeight for ProgressTimer should be greater than zero.");
		}
		
		DesiredWidth = variables.DefaultWidth;
		DesiredHeight = variables.DefaultHeight;

		_progressRing = new ProgressRing
		{
			TrailColor = variables.TrailColor,
			TrackColor = variables.TrackColor,
			Thickness = c_defaultTrackThickness,
			WidthResizePolicy = ResizePolicy.FillToParent,
			HeightResizePolicy = ResizePolicy.FillToParent,
		};
		Body = _progressRing;

		// The state handler is registered only when a paused or warning colour exists; otherwise
		// the trail colour stays fixed.
		if (!variables.PausedTrailColor.IsDefault || !variables.WarningTrailColor.IsDefault)
		{
			this.When(nameof(this.TrailColor), HandleTrailColorStyle);
		}
	}
	private void HandleTrailColorStyle(object sender, UIStateChangedEventArgs e)
	{
		// Paused takes priority over warning. A state without its own colour falls through to the
		// next rule, ending at the base trail colour.
		if (IsPaused)
		{
			if (!_variables.PausedTrailColor.IsDefault)
			{
				_progressRing.TrailColor = _variables.PausedTrailColor;
				return;
			}
		}

		if (IsWarning)
		{
			if (!_variables.WarningTrailColor.IsDefault)
			{
				_progressRing.TrailColor = _variables.WarningTrailColor;
				return;
			}          
		}
		
		_progressRing.TrailColor = _variables.TrailColor;
	}
	private void UpdateUI()
	{
		// By default the ring shows the remaining share, for example 1 - 0.25 = 0.75 after a
		// quarter has elapsed; when reversed it shows the elapsed share instead.
		_progressRing.Progress = _isReversed ? TimeRatio : 1 - TimeRatio;
	}
}

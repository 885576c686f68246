/*
 * Shows progress as a ProgressRing inside a padded Grid while determinate, and swaps to a looping
 * Lottie animation while indeterminate. The Lottie image is created on the first switch to
 * indeterminate and then kept; going back to determinate only stops and hides it. Playback starts
 * at once only when the view is on a window. Otherwise the attached-to-window handler starts it,
 * and an application-resumed handler restarts it. ValueRatio is always copied to the ring, even
 * while the ring is hidden.
 */
using System;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// A standard CircularProgressIndicator allows a user to see the progress of an operation.
/// The indicator fills with color clockwise.
/// </summary>
public class ProgressCircle : Progress
{
	/// <summary>
	/// Used when the variables give a track thickness of exactly 0.
	/// </summary>
	private const float c_defaultTrackThickness = 0.10810811f;
	private static readonly string s_indeterminateImageName = "progress_primary.json";

	private Grid _rootGrid;
	private LottieImage _indeterminateImage;
	private ProgressRing _progressRing;
	/// <summary>
	/// Set only when the variables carry an IndeterminateImageUrl; otherwise the common resource
	/// path is used.
	/// </summary>
	private string _indeterminateImageUrl;

	public ProgressCircle() : this(ProgressCircleVariables.Default)
	{
	}

	public ProgressCircle(ProgressCircleVariables variables) : this(0, 1, variables)
	{
	}

	public ProgressCircle(float minimumValue, float maximumValue) : this(minimumValue, maximumValue, ProgressCircleVariables.Default)
	{
	}

	public ProgressCircle(float minimumValue, float maximumValue, ProgressCircleVariables variables) : base(minimumValue, maximumValue)
	{
		Construct(variables);
		AttachedToWindow += OnAddedToWindow;
	}

	/// <summary>
	/// Gets or sets the color of the track when loading.
	/// </summary>
	public Color TrackColor
	{
		get => _progressRing.TrackColor;
		set => _progressRing.TrackColor = value;
	}

	/// <summary>
	/// Gets or sets the color of the trail.
	/// </summary>
	public Color TrailColor
	{
		get => _progressRing.TrailColor;
		set => _progressRing.TrailColor = value;
	}

	/// <summary>
	/// Gets or sets the thickness of the track.
	/// </summary>
	public float TrackThickness
	{
		get => _progressRing.Thickness;
		set => _progressRing.Thickness = value;
	}

	protected virtual string GetIndeterminateImageUrl()
	{
		// Called on every switch to indeterminate, so an override can change the animation source
		// between switches.
		return _indeterminateImageUrl ?? MaterialResourceManager.GetCommonPath(s_indeterminateImageName);
	}

	protected override void OnValueRatioChanged(KeyDeviceClass device)
	{
		base.OnValueRatioChanged(device);
		// Updated in both states so the ring shows the current value as soon as it becomes visible
		// again.
		_progressRing.Progress = ValueRatio;
	}

	protected override void OnDeterminateStateChanged()
	{
		if (IsDeterminate)
		{
			SwitchToDeterminate();
		}
		else
		{
			SwitchToIndeterminate();
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Image cleanup happens only when disposing while indeterminate; the resumed handler is
		// unregistered first so it cannot play a disposed image.
		if (disposing && !IsDeterminate)
		{
			ApplicationResumedEvent.Remove(OnApplicationResumed);
			_indeterminateImage.Stop();
			_indeterminateImage.Dispose();
			_indeterminateImage = null;
		}

		base.Dispose(disposing);
	}

	private void Construct(ProgressCircleVariables variables)
	{
		// Both default sizes must be positive; they become DesiredWidth and DesiredHeight.
		if (variables.DefaultWidth <= 0)
		{
			throw new InvalidOperationException("The value of DefaultWidth for ProgressCircle should be greater than zero.");
		}

		if (variables.DefaultHeight <= 0)
		{
			throw new InvalidOperationException("The value of DefaultHeight for ProgressCircle should be greater than zero.");
		}

		DesiredWidth = variables.DefaultWidth;
		DesiredHeight = variables.DefaultHeight;

		_progressRing = new()
		{
			TrailColor = variables.TrailColor,
			TrackColor = variables.TrackColor,
			Thickness = (variables.TrackThickness == 0f) ? c_defaultTrackThickness : variables.TrackThickness,
		};

		Body = new Grid
		{
			Padding = variables.Padding,
			Children =
			{
				_progressRing.Fill(),
			}
		}.Self(out _rootGrid);
		ClippingMode = ClippingMode.ClipToBoundingBox;

		if (variables.TryGetNullable<string>("IndeterminateImageUrl", out var indeterminateImageUrl))
		{
			_indeterminateImageUrl = indeterminateImageUrl;
		}
	}

	private void SwitchToDeterminate()
	{
		// Removing the resume handler keeps a later resume from replaying the hidden animation.
		ApplicationResumedEvent.Remove(OnApplicationResumed);

		if (_indeterminateImage is not null)
		{
			_indeterminateImage.Stop();
			_indeterminateImage.IsLooping = false;
			_indeterminateImage.IsVisible = false;
		}

		_progressRing.IsVisible = true;
	}

	private void SwitchToIndeterminate()
	{
		if (_indeterminateImage is null)
		{
			// Created once and added to the grid beside the ring; later switches reuse it.
			_rootGrid.Add(new LottieImage
			{
				ResourceUrl = GetIndeterminateImageUrl(),
			}.Self(out _indeterminateImage));
		}

		_indeterminateImage.IsVisible = true;
		_indeterminateImage.IsLooping = true;
		// The URL is reassigned on every switch, not only on creation.
		_indeterminateImage.ResourceUrl = GetIndeterminateImageUrl();
		ApplicationResumedEvent.Add(OnApplicationResumed);

		// Off-window, playback is left to OnAddedToWindow.
		if (IsOnWindow)
		{
			_indeterminateImage.Play();
		}

		_progressRing.IsVisible = false;
	}

	private void OnAddedToWindow(object sender, EventArgs e)
	{
		if (!IsDeterminate)
		{
			_indeterminateImage?.Play();
		}
	}

	private void OnApplicationResumed(object sender, EventArgs e)
	{
		// Only replays while still indeterminate; the image may not exist yet, hence the null
		// check.
		if (!IsDeterminate)
		{
			_indeterminateImage?.Play();
		}
	}
}

/*
 * Draws a horizontal progress bar inside a rounded AbsoluteLayout. It has a full-width track, a
 * trail whose width follows ValueRatio, and optional 1-unit dividers that split the track into
 * equal steps. In the indeterminate state it shows two looping bars animated across the track
 * instead. The track width cached at the last relayout drives all geometry, so dividers and the
 * animation are not built until a layout pass has given the track a nonzero width. Value changes
 * resize the trail, determinate-state changes swap the trail and dividers for the animated bars,
 * and the protected virtual hooks report trail and divider positions to subclasses.
 */
using System;
using System.Collections.Generic;
using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// A standard horizontal ProgressBar allows a user to view the progress of an operation.
/// The progress bar fills with color from left to right.
/// </summary>
public class ProgressBar : Progress
{
	/// <summary>
	/// Shared easing for every keyframe of both indeterminate bars.
	/// </summary>
	private static readonly AlphaFunction _indeterminateAlpha = new(BuiltinAlphaFunctions.EaseInOut);
	/// <summary>
	/// Marks the animated bars so ClearIndeterminate can find them among the root layout's
	/// children.
	/// </summary>
	private static readonly string s_indeterminateBarName = "IndeterminateBar";

	private AbsoluteLayout _rootLayout;
	private View _track;
	private View _trail;
	private List<View> _dividers;

	/// <summary>
	/// Absolute height used for the track, trail, dividers and indeterminate bars.
	/// </summary>
	private float _trackHeight;
	/// <summary>
	/// Track width seen at the last relayout; it is zero until then, which keeps dividers and the
	/// indeterminate animation from being built.
	/// </summary>
	private float _trackWidth;
	private int _dividerStepCount;
	private Color _dividerColor;
	/// <summary>
	/// Non-null only while both indeterminate bars are in the root layout, which ClearIndeterminate
	/// depends on.
	/// </summary>
	private Animation _indeterminateAnimation;
	private bool _isReversed;

	protected AbsoluteLayout RootLayout => _rootLayout;

	public ProgressBar() : this(ProgressBarVariables.Default)
	{
	}

	public ProgressBar(ProgressBarVariables variables) : this(0, 1, variables)
	{
	}

	public ProgressBar(float minimumValue, float maximumValue) : this(minimumValue, maximumValue, ProgressBarVariables.Default)
	{
	}

	public ProgressBar(float minimumValue, float maximumValue, ProgressBarVariables variables) : base(minimumValue, maximumValue)
	{
		Construct(variables);
	}

	/// <summary>
	/// Gets or sets the thickness of the track.
	/// </summary>
	public float TrackThickness
	{
		get => _trackHeight;
		set
		{
			// Only the track and trail are resized here; existing dividers and indeterminate bars
			// take the new height the next time UpdateDivider or PlayIndeterminate runs.
			_track.DesiredHeight = _trackHeight = value;
			_trail.AbsoluteParam().LayoutBounds = _trail.AbsoluteParam().LayoutBounds with
			{
				Height = _trackHeight,
			};
		}
	}

	/// <summary>
	/// Gets or sets the color of the track.
	/// </summary>
	public Color TrackColor
	{
		get => _track.BackgroundColor;
		set => _track.BackgroundColor = value;
	}

	/// <summary>
	/// Gets or sets the color of the trail.
	/// </summary>
	public Color TrailColor
	{
		get => _trail.BackgroundColor;
		set => _trail.BackgroundColor = value;
	}

	/// <summary>
	/// Gets or sets step count of divider should be displayed.
	/// If the value is 1 or less, divider is not created.
	/// </summary>
	public int DividerStepCount
	{
		get => _dividerStepCount;
		set
		{
			if (_dividerStepCount == value)
			{
				return;
			}

			_dividerStepCount = value;
			// Once the track has a width, a value of 1 or less removes every divider and larger
			// values rebuild or trim them to value minus one.
			UpdateDivider();
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether the progress is reversed or not.
	/// False means moving from left to right, while true means moving from right to left.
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

			// The trail's X is proportional, so 1 anchors it to the right end and 0 to the left;
			// its width is unchanged.
			if (_isReversed)
			{
				_trail.AbsoluteParam().LayoutBounds = _trail.AbsoluteParam().LayoutBounds with
				{
					X = 1
				};
			}
			else
			{
				_trail.AbsoluteParam().LayoutBounds = _trail.AbsoluteParam().LayoutBounds with
				{
					X = 0
				};
			}

			// Uses the trail's current laid-out width, which may already include the minimum-width
			// clamp from UpdateTrail.
			NotifyTrailUpdated(_trail.Width);
		}
	}


	protected override void OnValueRatioChanged(KeyDeviceClass device)
	{
		// The trail is resized before the base class runs its own value-change handling.
		UpdateTrail();
		base.OnValueRatioChanged(device);
	}

	protected override void OnDeterminateStateChanged()
	{
		// The determinate views are shown before the bars are cleared, and hidden before
		// PlayIndeterminate rebuilds the animation.
		if (IsDeterminate)
		{
			ShowDeterminate();
			ClearIndeterminate();
		}
		else
		{
			HideDeterminate();
			PlayIndeterminate();
		}
	}

	protected virtual void OnTrailUpdated(float x, float y)
	{
	}

	protected virtual void OnDividerUpdated(int index, float x, float y)
	{
	}

	protected virtual void OnDividerAdded(int index)
	{
	}

	protected virtual void OnDividerRemoved(int index)
	{
	}

	private void Construct(ProgressBarVariables variables)
	{
		_trackHeight = variables.TrackThickness;
		_dividerColor = variables.DividerColor;
		// The relative corner radius of 0.5 rounds the layout's ends. The track spans the full
		// width (proportional width 1) and is centered vertically. The trail starts with width -1
		// and gets its real width from UpdateTrail after the first relayout.
		Body = new AbsoluteLayout
		{
			OffScreenRendering = OffScreenRendering.Enabled,
			CornerRadius = new CornerRadius(0.5f, true),
			Children =
			{
				(new View
				{
					BackgroundColor = variables.TrackColor,
				}.LayoutBounds(0, 0.5f, 1, _trackHeight).LayoutFlags(AbsoluteLayoutFlags.AllPosition | AbsoluteLayoutFlags.WidthProportional)).Self(out _track),
				(new View
				{
					BackgroundColor = variables.TrailColor,
					AccessibilityHidden = true,
				}.LayoutBounds(0, 0.5f, -1, _trackHeight).LayoutFlags(AbsoluteLayoutFlags.AllPosition)).Self(out _trail),
			},
		}.Self(out _rootLayout);
		// Relayout is the only place the track width is learned.
		_rootLayout.Relayout += OnRelayout;
	}

	private void OnRelayout(object sender, EventArgs eventArgs)
	{
		var newTrackWidth = _track.Width;
		// Nothing is done when only position or height changed. A new width resizes the trail,
		// respaces the dividers and restarts the indeterminate animation, whose keyframe targets
		// are absolute values computed from the old width.
		if (_trackWidth != newTrackWidth)
		{
			_trackWidth = newTrackWidth;
			UpdateTrail();
			UpdateDivider();
			if (!IsDeterminate)
			{
				PlayIndeterminate();
			}
		}
	}

	private void UpdateTrail()
	{
		if (_trail is not null)
		{
			// Example: a 300-wide track at ValueRatio 0.01 gives 3. With a 4-high track the trail
			// is drawn 4 wide so it is never narrower than it is tall, while exactly 0 hides it.
			// Subclasses are told the unclamped 3.
			float width = _trackWidth * ValueRatio;
			_trail.AbsoluteParam().LayoutBounds = _trail.AbsoluteParam().LayoutBounds with
			{
				Width = (width == 0f) ? 0f : Math.Max(_trackHeight, width),
			};
			_trail.SendMeasureInvalidated();

			NotifyTrailUpdated(width);
		}
	}

	private void UpdateDivider()
	{
		if (_trackWidth > 0 && _dividerStepCount > 1)
		{
			// Example: a 300-wide track with 4 steps gives a step of 75 and three dividers at x
			// 75, 150 and 225.
			var width = _trackWidth / _dividerStepCount;
			int dividerCount = _dividerStepCount - 1;
			EnsureDividerCount(dividerCount);
			for (int i = 0; i < dividerCount; i++)
			{
				var divider = _dividers[i];
				float x = (i + 1) * width;
				divider.LayoutBounds(x, 0.5f, 1, _trackHeight);
				// Reported positions are divider centers, offset by the track's own position.
				OnDividerUpdated(i, _track.X + x, _track.Y + (_trackHeight / 2));
			}
		}
		else if (_dividers is not null)
		{
			// This branch disposes and drops the whole list without calling OnDividerRemoved.
			foreach (var divider in _dividers)
			{
				divider.Dispose();
			}

			_dividers.Clear();
			_dividers = null;
		}
	}

	private void EnsureDividerCount(int count)
	{
		_dividers ??= new List<View>();

		// Surplus dividers are removed from the end, so the indices passed to OnDividerRemoved and
		// OnDividerAdded stay contiguous from zero.
		for (int i = _dividers.Count - 1; i >= count; i--)
		{
			_dividers[i].Dispose();
			_dividers.RemoveAt(i);
			OnDividerRemoved(i);
		}

		for (int i = _dividers.Count; i < count; i++)
		{
			// New dividers get an absolute X of 0; UpdateDivider sets their real X right after
			// this returns.
			const float width = 1;
			var divider = new View
			{
				Width = width,
				Height = _trackHeight,
				BackgroundColor = _dividerColor,
				AccessibilityHidden = true,
			}.LayoutBounds(0, 0.5f, width, _trackHeight).LayoutFlags(AbsoluteLayoutFlags.YProportional);

			_dividers.Add(divider);
			_rootLayout.Add(divider);
			OnDividerAdded(i);
		}
	}

	private void ShowDeterminate()
	{
		if (_dividers is not null)
		{
			foreach (var divider in _dividers)
			{
				divider.IsVisible = true;
			}
		}

		_trail.IsVisible = true;
		// The trail width is recomputed from the current ValueRatio, since it was not updated
		// while hidden.
		UpdateTrail();
	}

	private void HideDeterminate()
	{
		if (_dividers is not null)
		{
			foreach (var divider in _dividers)
			{
				divider.IsVisible = false;
			}
		}

		_trail.IsVisible = false;
	}

	private void PlayIndeterminate()
	{
		// Any running animation and its bars are torn down first, so repeated calls never stack
		// extra bars.
		ClearIndeterminate();

		// Before the first relayout there are no sizes to animate to; OnRelayout calls back here
		// once a width is known.
		if (_trackWidth <= 0 || _trackHeight <= 0)
		{
			return;
		}

		_indeterminateAnimation = new Animation { IsLoop = true };

		// Both bars start one track width to the left of the track, at full track width.
		_rootLayout.Add(CreateIndeterminateBar(_trackWidth).Self(out var firstBar));
		_rootLayout.Add(CreateIndeterminateBar(_trackWidth).Self(out var secondBar));

		{
			var bar = firstBar;
			// Times are in ms. With a 200-wide track, bar one slides from x -200 to 120 while
			// shrinking to 80 wide over 0 to 1000, then to x 200 and width 0 over 1000 to 2000.
			_indeterminateAnimation.Animate(bar).PositionXTo(_trackWidth * 0.6f, 1000, _indeterminateAlpha);
			_indeterminateAnimation.Animate(bar).WidthTo(_trackWidth * 0.4f, 1000, _indeterminateAlpha);
			_indeterminateAnimation.Animate(bar).PositionXTo(_trackWidth, 1000, _indeterminateAlpha, 1000);
			_indeterminateAnimation.Animate(bar).WidthTo(0, 1000, _indeterminateAlpha, 1000);
		}

		{
			var bar = secondBar;
			// Bar two starts 500 ms later: it moves to x 0.4w and width 0.3w over 500 to 1500,
			// then to x w and width 0 over 1500 to 2000, so both bars finish at 2000 ms.
			_indeterminateAnimation.Animate(bar).PositionXTo(_trackWidth * 0.4f, 1000, _indeterminateAlpha, 500);
			_indeterminateAnimation.Animate(bar).WidthTo(_trackWidth * 0.3f, 1000, _indeterminateAlpha, 500);
			_indeterminateAnimation.Animate(bar).PositionXTo(_trackWidth, 500, _indeterminateAlpha, 1500);
			_indeterminateAnimation.Animate(bar).WidthTo(0, 500, _indeterminateAlpha, 1500);
		}

		_indeterminateAnimation.Play();
	}

	private void ClearIndeterminate()
	{
		if (_indeterminateAnimation is null)
		{
			return;
		}

		_indeterminateAnimation.Stop();
		_indeterminateAnimation.Dispose();
		_indeterminateAnimation = null;

		// Scans children from the end until two named bars are disposed. The loop has no lower
		// bound on i, so it relies on both bars being present whenever an animation exists.
		int i = _rootLayout.Children.Count - 1;
		for (int j = 0; j < 2; i--)
		{
			if (_rootLayout.Children[i].Name == s_indeterminateBarName)
			{
				j++;
				_rootLayout.Children[i].Dispose();
			}
		}
	}

	private View CreateIndeterminateBar(float width)
	{
		// The color is copied from the trail at creation, so a TrailColor change reaches the bars
		// only when the animation is next rebuilt.
		return new View
		{
			Name = s_indeterminateBarName,
			CornerRadius = new CornerRadius(0.5f, true),
			BackgroundColor = _trail.BackgroundColor,
		}.LayoutBounds(-width, 0.5f, width, _trackHeight).LayoutFlags(AbsoluteLayoutFlags.YProportional);
	}

	private void NotifyTrailUpdated(float trailWidth)
	{
		float x;
		if (_isReversed)
		{
			// x is the trail's moving edge. A 300-wide track with a 90-wide trail gives root X +
			// 90, or root X + 210 when reversed; y is the track's vertical center.
			x = _rootLayout.X + _trackWidth - trailWidth;
		}
		else
		{
			x = _rootLayout.X + trailWidth;
		}
		_trail.SendMeasureInvalidated();
		OnTrailUpdated(x, _rootLayout.Y + (_trackHeight / 2));
	}
}

/*
 * Material bottom sheet built as a two-row grid: an optional header row with a centered drag
 * handle, and a content row. Construct reads BottomSheetVariables to apply background, padding,
 * corner radius, inner and under shadows, optional backdrop blur, size limits and borderline
 * settings. It also reads optional anchors, sorted ascending, and a default anchor index, and both
 * are exposed read-only. Disposing with disposing true removes and disposes the header, drag
 * handle and content it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.UI.Layouts;
using Tizen.UI.Visuals;

namespace Tizen.UI.Components.Material
{
	public class BottomSheet : ContentView
	{
		private View _content;

		private Layout _header;

		private View _dragHandle;

		private IReadOnlyList<float> _anchors;

		/// <summary>
		/// -1 means no default anchor index was configured.
		/// </summary>
		private int _defaultAnchorIndex = -1;

		/// <summary>
		/// Kept so a corner radius change can rebuild the under shadow with the new radius; null
		/// when the variables had no UnderShadows.
		/// </summary>
		private IEnumerable<ColorVisual> _shadows;

		public View Content
		{
			get
			{
				return _content;
			}
			set
			{
				if (_content != value)
				{
					if (_content != null)
					{
						Body.Remove(_content);
					}
					_content = value;
					if (_content != null)
					{
						// Content always goes into row 1, below the header row.
						Body.Add(_content.Row(1));
					}
				}
			}
		}

		public IReadOnlyList<float> Anchors => _anchors;

		public int DefaultAnchorIndex => _defaultAnchorIndex;

		private Grid Body => base.Body as Grid;

		public BottomSheet()
			: this(BottomSheetVariables.Default)
		{
		}

		public BottomSheet(BottomSheetVariables variables)
		{
			Construct(variables);
		}

		protected override void UpdateCornerRadiusProperty(CornerRadius cornerRadius)
		{
			base.UpdateCornerRadiusProperty(cornerRadius);
			if (_shadows != null)
			{
				this.UnderShadow(_shadows.CornerRadius(cornerRadius));
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Returns early if the sheet has already been disposed.
			if (IsDisposed)
			{
				return;
			}
			if (disposing)
			{
				if (_header != null)
				{
					if (_dragHandle != null)
					{
						_header.Remove(_dragHandle);
						_dragHandle.Dispose();
					}
					Body.Remove(_header);
					_header.Dispose();
				}
				if (_content != null)
				{
					Body.Remove(_content);
					_content.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void Construct(BottomSheetVariables variables)
		{
			base.Body = new Grid
			{
				RowDefinitions = 
				{
					GridLength.Auto,
					GridLength.Auto
				}
			};
			base.BackgroundColor = variables.BackgroundColor;
			Body.Padding = variables.Padding;
			base.CornerRadius = variables.CornerRadius;
			SetInnerShadow(new InnerShadow
			{
				Inset = 1f,
				BlurRadius = 30f,
				Color = MaterialColor.ShadowDefault
			});
			// Each optional setting is applied only when TryGetNullable finds it; otherwise that
			// property is left unset.
			if (variables.TryGetNullable<float>("BackgroundBlur", out var backgroundBlur))
			{
				SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(backgroundBlur));
			}
			if (variables.UnderShadows != null)
			{
				this.UnderShadow(_shadows = UIShadowExtensions.ToVisual(variables.UnderShadows, variables.CornerRadius));
			}
			if (variables.TryGetNullable<float>("DefaultWidth", out var defaultWidth))
			{
				base.DesiredWidth = defaultWidth;
			}
			if (variables.TryGetNullable<float>("DefaultHeight", out var defaultHeight))
			{
				base.DesiredHeight = defaultHeight;
			}
			if (variables.TryGetNullable<float>("MinimumHeight", out var minimumHeight))
			{
				this.MinimumHeight(minimumHeight);
			}
			if (variables.TryGetNullable<float>("MaximumHeight", out var maximumHeight))
			{
				this.MaximumHeight(maximumHeight);
			}
			if (_anchors == null && variables.TryGetNullable<float[]>("Anchors", out var anchors))
			{
				// Sorted ascending, so {0.9, 0.3, 0.5} becomes {0.3, 0.5, 0.9}, and
				// DefaultAnchorIndex refers to this sorted order.
				_anchors = anchors.OrderBy((float a) => a).ToList().AsReadOnly();
			}
			if (_defaultAnchorIndex == -1 && variables.TryGetNullable<int>("DefaultAnchorIndex", out var defaultAnchorIndex))
			{
				// Throws when no anchors were given or the index reaches past them, for example
				// index 3 with three anchors.
				if (_anchors == null || _anchors.Count <= defaultAnchorIndex)
				{
					throw new ArgumentException("If you want to set defaultAnchorIndex, it should not exceed the number of anchors.");
				}
				_defaultAnchorIndex = defaultAnchorIndex;
			}
			if (variables.TryGetNullable<float>("BorderlineWidth", out var borderlineWidth))
			{
				base.BorderlineWidth = borderlineWidth;
			}
			if (variables.TryGetNullable<float>("BorderlineOffset", out var borderlineOffset))
			{
				base.BorderlineOffset = borderlineOffset;
			}
			base.BorderlineColor = variables.BorderlineColor;
			// The header and drag handle are created only when all three sizes are present;
			// otherwise row 0 holds nothing.
			if (variables.TryGetNullable<float>("HeaderHeight", out var headerHeight) && variables.TryGetNullable<float>("DragHandleWidth", out var dragHandleWidth) && variables.TryGetNullable<float>("DragHandleHeight", out var dragHandleHeight))
			{
				_header = new AbsoluteLayout
				{
					DesiredHeight = headerHeight
				};
				// The handle is centered in the header, with a proportional position of 0.5, 0.5
				// and an absolute size, and it is hidden from accessibility.
				_dragHandle = new View
				{
					DesiredWidth = dragHandleWidth,
					DesiredHeight = dragHandleHeight,
					BackgroundColor = variables.DragHandleColor,
					CornerRadius = variables.DragHandleCornerRadius,
					AccessibilityHidden = true
				}.LayoutBounds(0.5f, 0.5f, dragHandleWidth, dragHandleHeight).LayoutFlags(AbsoluteLayoutFlags.PositionProportional);
				_header.Add(_dragHandle);
				Body.Add(_header.Row(0));
			}
		}
	}
}

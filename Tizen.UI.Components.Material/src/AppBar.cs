/*
 * Material app bar laid out as a four-column grid with leading content, a stretching title, action
 * buttons and trailing content. Each slot setter removes and detaches the previous view, then adds
 * the new one to its column container. It then runs InitializeAppBarContentIfNeeds, so
 * IAppBarContent views get OnAttached and, when enabled, the unified content color. Construct must
 * run in the constructor because the setters rely on the containers it creates. Background changes
 * are copied into DominantColor, which raises DominantColorChanged, unless a subclass switches
 * that off.
 */
using System;
using System.Collections.Generic;
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material
{
	public partial class AppBar : ContentView, IColorProvider, ITitle
	{
		private Grid _bodyStack;

		private ViewGroup _leadingContainer;

		private ViewGroup _titleContainer;

		private ActionButtonContainer _actionButtons;

		private ViewGroup _trailingContainer;

		private View _leadingContent;

		private View _titleContent;

		private View _trailingContent;

		private Thickness _padding;

		private float _extraTitleStartPadding;

		private float _spaceBetweenLeadingAndTitle;

		private float _spaceBetweenTitleAndActionButtons;

		private float _spaceBetweenActionButtonsTrailing;

		/// <summary>
		/// Fixed at construction, this decides whether attached IAppBarContent views are recolored
		/// with _unifiedContentColor.
		/// </summary>
		private readonly bool _useUnifiedContentColor;

		private Color _dominantColor = Color.Transparent;

		private Color _unifiedContentColor = Color.Black;

		/// <summary>
		/// When false, background changes stop updating DominantColor, and a subclass can set it
		/// through the protected setter instead.
		/// </summary>
		protected bool AllowDomiantBackgroundColor { get; set; } = true;

		public string Title
		{
			get
			{
				// Null when no title content is set or when that content does not implement
				// ITitle.
				return (TitleContent as ITitle)?.Title;
			}
			set
			{
				// With no title content yet, a Title view is created from the value; existing
				// content that is not an ITitle leaves the value unused.
				if (TitleContent == null)
				{
					TitleContent = new Title(value);
					InitializeAppBarContentIfNeeds(TitleContent);
				}
				else if (_titleContent is ITitle title)
				{
					title.Title = value;
				}
			}
		}

		public View Leading
		{
			get
			{
				return _leadingContent;
			}
			set
			{
				if (_leadingContent == value)
				{
					return;
				}
				if (_leadingContent != null)
				{
					_leadingContainer.Remove(_leadingContent);
					(_leadingContent as IAppBarContent)?.OnDetached(this);
				}
				_leadingContent = value;
				if (_leadingContent != null)
				{
					_leadingContainer.Add(_leadingContent);
					_leadingContainer.IsVisible = true;
					_bodyStack.Padding = _padding;
					InitializeAppBarContentIfNeeds(_leadingContent);
				}
				else
				{
					// Without leading content the left padding grows by ExtraTitleStartPadding, so
					// the title keeps some distance from the edge; for example, a Left of 16 and
					// an extra of 8 give 24.
					Thickness padding = _padding;
					padding.Left = _padding.Left + _extraTitleStartPadding;
					_bodyStack.Padding = padding;
					_leadingContainer.IsVisible = false;
				}
			}
		}

		public View TitleContent
		{
			get
			{
				return _titleContent;
			}
			set
			{
				if (_titleContent == value)
				{
					return;
				}
				if (_titleContent != null)
				{
					_titleContainer.Remove(_titleContent);
					(_titleContent as IAppBarContent)?.OnDetached(this);
				}
				_titleContent = value;
				if (_titleContent != null)
				{
					// The content itself is not highlightable; the Header-role container carries
					// its accessibility name and description instead.
					_titleContent.AccessibilityHighlightable = false;
					_titleContainer.Add(_titleContent);
					InitializeAppBarContentIfNeeds(_titleContent);
					_titleContainer.AccessibilityName = _titleContent?.AccessibilityName;
					_titleContainer.AccessibilityDescription = _titleContent?.AccessibilityDescription;
				}
			}
		}

		/// <summary>
		/// Returns the container itself, so adding or removing buttons goes through
		/// ActionButtonContainer's child hooks.
		/// </summary>
		public IList<View> ActionButtons => _actionButtons;

		public View Trailing
		{
			get
			{
				return _trailingContent;
			}
			set
			{
				if (_trailingContent == value)
				{
					return;
				}
				if (_trailingContent != value)
				{
					_trailingContainer.Remove(_trailingContent);
					(_trailingContent as IAppBarContent)?.OnDetached(this);
				}
				_trailingContent = value;
				if (_trailingContent != null)
				{
					_trailingContainer.Add(_trailingContent);
					_trailingContainer.IsVisible = true;
					InitializeAppBarContentIfNeeds(_trailingContent);
				}
				else
				{
					_trailingContainer.IsVisible = false;
				}
			}
		}

		public Color DominantColor
		{
			get
			{
				return _dominantColor;
			}
			protected set
			{
				_dominantColor = value;
				// Raised on every assignment, even when the color is unchanged.
				this.DominantColorChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public Color UnifiedContentColor => _unifiedContentColor;

		public event EventHandler DominantColorChanged;

		public AppBar()
			: this(AppBarVariables.Default)
		{
		}

		public AppBar(AppBarVariables variables)
			: this(useUniformedContentColor: true, variables)
		{
		}

		public AppBar(bool useUniformedContentColor, AppBarVariables variables)
		{
			_unifiedContentColor = variables.UnifiedContentColor;
			// Unified coloring is on only if it was requested and the color is neither default nor
			// transparent.
			_useUnifiedContentColor = !_unifiedContentColor.IsDefault && _unifiedContentColor != Color.Transparent && useUniformedContentColor;
			Construct(variables);
		}

		/// <summary>
		/// Ignores propertyName and copies the current BackgroundColor into DominantColor.
		/// </summary>
		protected override void UpdateBackgroundProperty(string propertyName)
		{
			if (AllowDomiantBackgroundColor)
			{
				DominantColor = BackgroundColor;
			}
		}

		private void Construct(AppBarVariables variables)
		{
			_padding = variables.Padding;
			_extraTitleStartPadding = variables.ExtraTitleStartPadding;
			_spaceBetweenLeadingAndTitle = variables.SpaceBetweenLeadingAndTitle;
			_spaceBetweenTitleAndActionButtons = variables.SpaceBetweenTitleAndActionButtons;
			_spaceBetweenActionButtonsTrailing = variables.SpaceBetweenActionButtonsTrailing;
			// Column 0 is leading (Auto), column 1 is the title (Star, taking the leftover width),
			// column 2 holds the action buttons (Auto) and column 3 is trailing (Auto); each
			// Self(out ...) stores its container in a field as the tree is built.
			base.Body = new Grid
			{
				Padding = _padding,
				ColumnDefinitions = 
				{
					GridLength.Auto,
					GridLength.Star,
					GridLength.Auto,
					GridLength.Auto
				},
				Children = 
				{
					new Grid
					{
						// Leading starts hidden and becomes visible once Leading is set.
						IsVisible = false
					}.Column(0).CenterVertical().Margin(0f, 0f, _spaceBetweenLeadingAndTitle, 0f)
						.Self<ViewGroup>(out _leadingContainer),
					new Grid().Column(1).CenterVertical().AccessibilityRole(AccessibilityRole.Header)
						.AccessibilityHighlightable(true)
						.Self<ViewGroup>(out _titleContainer),
					new ActionButtonContainer(this)
					{
						Spacing = variables.ActionButtonSpacing,
						IsVisible = false
					}.Column(2).CenterVertical().Margin(_spaceBetweenTitleAndActionButtons, 0f, 0f, 0f)
						.Self(out _actionButtons),
					new Grid().Column(3).CenterVertical().Margin(_spaceBetweenActionButtonsTrailing, 0f, 0f, 0f)
						.Self<ViewGroup>(out _trailingContainer)
				}
			}.Self(out _bodyStack);
			this.FillHorizontal();
			base.BackgroundColor = variables.BackgroundColor;
			base.DesiredHeight = variables.Thickness;
		}

		/// <summary>
		/// Used by the slot setters and Title creation. It attaches IAppBarContent views to this
		/// bar and applies the unified color when that is enabled.
		/// </summary>
		private void InitializeAppBarContentIfNeeds(View content)
		{
			if (content is IAppBarContent appBarContent)
			{
				appBarContent.OnAttached(this);
				if (_useUnifiedContentColor)
				{
					appBarContent.ApplyUnifiedContentColor(_unifiedContentColor);
				}
			}
		}
	}
}

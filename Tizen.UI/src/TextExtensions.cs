namespace Tizen.UI
{
	/// <summary>
	/// A static class that provides a set of methods for creating an UI control hierarchy at object initialization time.
	/// </summary>
	/// <since_tizen> 12 </since_tizen>
	public static class TextExtensions
	{
		/// <summary>
		/// Sets the text of <see cref="Tizen.UI.View"/>.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="text">The text.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.IText.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView Text<TView>(this TView view, string? text) where TView : IText
		{
			// Constrained to the IText interface. For a value-type TView, only the returned copy
			// carries the change, so the chain must use the return value.
			view.Text = text;
			return view;
		}

		/// <summary>
		/// Sets the text color.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="textColor">The text color.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.IText.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextColor<TView>(this TView view, Color textColor) where TView : IText
		{
			view.TextColor = textColor;
			return view;
		}

		/// <summary>
		/// Sets the text color with hex value.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="textColor">The text color.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.IText.</typeparam>
		/// <returns>The view.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">The format of <paramref name="textColor"/> is not supported.</exception>
		/// <exception cref="System.ArgumentNullException"><paramref name="textColor"/> is null.</exception>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextColorFromHex<TView>(this TView view, string textColor) where TView : IText
		{
			// Color.FromHex runs before the assignment. On an unsupported or null value it throws
			// and the view is left unchanged.
			view.TextColor = Color.FromHex(textColor);
			return view;
		}

		/// <summary>
		/// Sets the font size of text.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="fontSize">The font size of text.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.IText.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView FontSize<TView>(this TView view, float fontSize) where TView : IText
		{
			// Stored as given, with no unit conversion.
			view.FontSize = fontSize;
			return view;
		}

		/// <summary>
		/// Sets the value of the FontFamily.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="fontFamily">The font name.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.IText.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView FontFamily<TView>(this TView view, string? fontFamily) where TView : IText
		{
			// Null is accepted and assigned as given.
			view.FontFamily = fontFamily;
			return view;
		}

		/// <summary>
		/// Sets the value of the HorizontalAlignment to the start.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextStartHorizontal<TView>(this TView view) where TView : ITextAlignment
		{
			// Only the horizontal axis changes. Vertical alignment keeps its current value.
			view.HorizontalAlignment = TextAlignment.Start;
			return view;
		}

		/// <summary>
		/// Sets the value of the VerticalAlignment to the start.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextStartVertical<TView>(this TView view) where TView : ITextAlignment
		{
			view.VerticalAlignment = TextAlignment.Start;
			return view;
		}

		/// <summary>
		/// Sets the value of the HorizontalAlignment and VerticalAlignment to the start.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextStart<TView>(this TView view) where TView : ITextAlignment
		{
			// Chains on the returned value, so both axes are set even when TView is a value type.
			return view.TextStartHorizontal().TextStartVertical();
		}

		/// <summary>
		/// Sets the value of the HorizontalAlignment to the center.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextCenterHorizontal<TView>(this TView view) where TView : ITextAlignment
		{
			view.HorizontalAlignment = TextAlignment.Center;
			return view;
		}

		/// <summary>
		/// Sets the value of the VerticalAlignment to the center.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextCenterVertical<TView>(this TView view) where TView : ITextAlignment
		{
			view.VerticalAlignment = TextAlignment.Center;
			return view;
		}

		/// <summary>
		/// Sets the value of the HorizontalAlignment and VerticalAlignment to the center.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextCenter<TView>(this TView view) where TView : ITextAlignment
		{
			// Equivalent to HorizontalAlignment(Center) followed by VerticalAlignment(Center).
			return view.TextCenterHorizontal().TextCenterVertical();
		}

		/// <summary>
		/// Sets the value of the HorizontalAlignment to the end.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextEndHorizontal<TView>(this TView view) where TView : ITextAlignment
		{
			view.HorizontalAlignment = TextAlignment.End;
			return view;
		}

		/// <summary>
		/// Sets the value of the VerticalAlignment to the end.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextEndVertical<TView>(this TView view) where TView : ITextAlignment
		{
			view.VerticalAlignment = TextAlignment.End;
			return view;
		}

		/// <summary>
		/// Sets the value of the HorizontalAlignment and VerticalAlignment to the end.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextEnd<TView>(this TView view) where TView : ITextAlignment
		{
			// Equivalent to HorizontalAlignment(End) followed by VerticalAlignment(End).
			return view.TextEndHorizontal().TextEndVertical();
		}

		/// <summary>
		/// Sets the alignment of the text's lines in the horizontal layout.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="alignment">The alignment Type to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView HorizontalAlignment<TView>(this TView view, TextAlignment alignment) where TView : ITextAlignment
		{
			view.HorizontalAlignment = alignment;
			return view;
		}

		/// <summary>
		/// Sets the alignment of the text's lines in the vertical layout.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="alignment">The alignment Type to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextAlignment.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView VerticalAlignment<TView>(this TView view, TextAlignment alignment) where TView : ITextAlignment
		{
			view.VerticalAlignment = alignment;
			return view;
		}
		/// <summary>
		/// Sets the value of the TextOverflow.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="textOverflow">The Text Ellipsis property.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextFormatting.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView TextOverflow<TView>(this TView view, TextOverflow textOverflow) where TView : ITextFormatting
		{
			// TextView's EllipsisPosition writes this same property, so whichever call comes last
			// wins.
			view.TextOverflow = textOverflow;
			return view;
		}

		/// <summary>
		/// Sets the value of the IsMultiline.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="multiLine">Whether to wrap multiple lines of text to the display.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ITextFormatting.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView MultiLine<TView>(this TView view, bool multiLine) where TView : ITextFormatting
		{
			// Maps to the view's IsMultiline property.
			view.IsMultiline = multiLine;
			return view;
		}

		/// <summary>
		/// Sets the padding of text field.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="padding">A configuration.</param>
		/// <typeparam name="T">Inherits from Tizen.UI.ITextPadding.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static T TextPadding<T>(this T view, Thickness padding) where T : ITextPadding
		{
			// Goes through SetTextPadding on ITextPadding, not through a property.
			view.SetTextPadding(padding);
			return view;
		}

		/// <summary>
		/// Sets the padding of a text field.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="left">The size of the left-direction of a padding.</param>
		/// <param name="top">The size of the top-direction of a padding.</param>
		/// <param name="right">The size of the right-direction of a padding.</param>
		/// <param name="bottom">The size of the bottom-direction of a padding.</param>
		/// <typeparam name="T">Inherits from Tizen.UI.ITextPadding.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static T TextPadding<T>(this T view, float left, float top, float right, float bottom) where T : ITextPadding
		{
			// Argument order is left, top, right, bottom. For example, (8, 2, 8, 2) gives 8 on
			// each side and 2 above and below.
			view.SetTextPadding(new Thickness(left, top, right, bottom));
			return view;
		}

		/// <summary>
		/// Sets the padding of a text field.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="uniformSize">A configuration.</param>
		/// <typeparam name="T">Inherits from Tizen.UI.ITextPadding.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static T TextPadding<T>(this T view, float uniformSize) where T : ITextPadding
		{
			view.SetTextPadding(new Thickness(uniformSize));
			return view;
		}
	}
}

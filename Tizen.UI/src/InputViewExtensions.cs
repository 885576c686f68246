using System.ComponentModel;

namespace Tizen.UI
{
	/// <summary>
	/// A class that provides a set of methods for creating an UI control hierarchy at object initialization time.
	/// </summary>
	/// <since_tizen> 13 </since_tizen>
	public static class InputViewExtensions
	{
		/// <summary>
		/// Sets the text of <see cref="Tizen.UI.View"/>.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="text">The text.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView Text<TView>(this TView view, string? text) where TView : InputView
		{
			// InputView is a class, so the assignment lands on the caller's instance and the same
			// instance is returned for chaining.
			view.Text = text;
			return view;
		}

		/// <summary>
		/// Sets the text color.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="textColor">The text color.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView TextColor<TView>(this TView view, Color textColor) where TView : InputView
		{
			view.TextColor = textColor;
			return view;
		}

		/// <summary>
		/// Sets the text color with hex value.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="textColor">The text color.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">The format of <paramref name="textColor"/> is not supported.</exception>
		/// <exception cref="System.ArgumentNullException"><paramref name="textColor"/> is null.</exception>
		/// <since_tizen> 13 </since_tizen>
		public static TView TextColorFromHex<TView>(this TView view, string textColor) where TView : InputView
		{
			// Color.FromHex runs before the assignment. If it throws for an unsupported format or
			// null, TextColor keeps its previous value.
			view.TextColor = Color.FromHex(textColor);
			return view;
		}

		/// <summary>
		/// Sets the font size of text.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="fontSize">The font size of text.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView FontSize<TView>(this TView view, float fontSize) where TView : InputView
		{
			// Stored as given, with no unit conversion. This differs from UnitFontSize, which
			// converts through DisplayMetrics.
			view.FontSize = fontSize;
			return view;
		}

		/// <summary>
		/// Sets the alignment of the text's lines in the horizontal layout.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="alignment">The alignment Type to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView HorizontalAlignment<TView>(this TView view, TextAlignment alignment) where TView : InputView
		{
			// Only these two alignment setters exist for InputView, with no Start, Center or End
			// shortcuts.
			view.HorizontalAlignment = alignment;
			return view;
		}

		/// <summary>
		/// Sets the alignment of the text's lines in the vertical layout.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="alignment">The alignment Type to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView VerticalAlignment<TView>(this TView view, TextAlignment alignment) where TView : InputView
		{
			view.VerticalAlignment = alignment;
			return view;
		}

		/// <summary>
		/// Sets the color of the primary cursor in the application.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="color">The color to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView PrimaryCursorColor<TView>(this TView view, Color color) where TView : InputView
		{
			view.PrimaryCursorColor = color;
			return view;
		}

		/// <summary>
		/// Sets the MAX input character length.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="length">length to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView MaxLength<TView>(this TView view, int length) where TView : InputView
		{
			// Passed straight through. No range check is made here.
			view.MaxLength = length;
			return view;
		}

		/// <summary>
		/// Sets the cursor width.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="width">The cursor width to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView CursorWidth<TView>(this TView view, int width) where TView : InputView
		{
			// Passed straight through as an int width.
			view.CursorWidth = width;
			return view;
		}

		/// <summary>
		/// Sets the value of IsMarkupEnabled.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="enable">Used to Turns on or off the text markup. <c>true</c> to enable the markup
		/// of text or <c>false</c> to disable.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView IsMarkupEnabled<TView>(this TView view, bool enable) where TView : InputView
		{
			// Only toggles markup handling. The current Text is not reassigned.
			view.IsMarkupEnabled = enable;
			return view;
		}

		/// <summary>
		/// Sets the value of the FontFamily.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="fontFamily">The font name.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView FontFamily<TView>(this TView view, string? fontFamily) where TView : InputView
		{
			view.FontFamily = fontFamily;
			return view;
		}

		/// <summary>
		/// Sets the value of the ReadOnly.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="isReadOnly">Used to define ReadOnly status.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView IsReadOnly<TView>(this TView view, bool isReadOnly) where TView : InputView
		{
			// Passed straight through to the view.
			view.IsReadOnly = isReadOnly;
			return view;
		}

		/// <summary>
		/// Set placeholder text.
		/// The placeholder text is displayed when the field is empty.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="text">The placeholder text.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView PlaceholderText<TView>(this TView view, string? text) where TView : InputView
		{
			// Null is accepted and assigned as given.
			view.PlaceholderText = text;
			return view;
		}

		/// <summary>
		/// Set placeholder text color.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="color">The placeholder text color.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView PlaceholderTextColor<TView>(this TView view, Color color) where TView : InputView
		{
			view.PlaceholderTextColor = color;
			return view;
		}

		/// <summary>
		/// Set placeholder text color with hex value.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="color">The placeholder text color.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.InputView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView PlaceholderTextColorFromHex<TView>(this TView view, string color) where TView : InputView
		{
			// As with TextColorFromHex, a parse failure throws before the assignment, so the old
			// color stays.
			view.PlaceholderTextColor = Color.FromHex(color);
			return view;
		}
	}
}

using System.ComponentModel;

namespace Tizen.UI
{
	/// <summary>
	/// A static class that provides a set of methods for creating an UI control hierarchy at object initialization time.
	/// </summary>
	/// <since_tizen> 12 </since_tizen>
	public static class TextFieldExtensions
	{
		/// <summary>
		/// Sets the character as password.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="isPassword"> Whether to mask entry field.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextField.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView IsPassword<TView>(this TView view, bool isPassword) where TView : TextField
		{
			// Passed straight through. Only the masking flag changes and the Text value is kept.
			view.IsPassword = isPassword;
			return view;
		}

		/// <summary>
		/// Sets the font size in unit.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="unitFontSize">The font size to be set. Unit size of Font.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextField.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static TView UnitFontSize<TView>(this TView view, float unitFontSize) where TView : TextField
		{
			// Converted to pixels by DisplayMetrics.ToPixel before storing. The FontSize extension
			// stores its value unconverted. EditorBrowsable Never hides this method from
			// completion, but it remains callable.
			view.FontSize = DisplayMetrics.ToPixel(unitFontSize);
			return view;
		}
	}
}

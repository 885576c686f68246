namespace Tizen.UI
{
	/// <summary>
	/// A class that provides a set of methods for creating an UI control hierarchy at object initialization time.
	/// </summary>
	/// <since_tizen> 13 </since_tizen>
	public static class TextEditorExtensions
	{
		/// <summary>
		/// Sets the value of the IsAbsoluteLineHeight.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="isAbsoluteLineHeight">Whether line height is determined in absolute values.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextEditor.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView IsAbsoluteLineHeight<TView>(this TView view, bool isAbsoluteLineHeight) where TView : TextEditor
		{
			// Decides how LineHeight is read. For example, 1.5 means 1.5 times the font height
			// when false, and 1.5 pixels when true.
			view.IsAbsoluteLineHeight = isAbsoluteLineHeight;
			return view;
		}

		/// <summary>
		/// Sets the LineHeight.
		/// If IsAbsoluteLineHeight is False, then Unit of value will be
		/// meaningful value for widget with textual data on it. The line height
		/// is calculated as a multiple of the total of the font height and line spacing.
		/// 1.0 means the height that the font has.
		/// But if font has space on the top of the font, it can not be shown fully at 1.0.
		/// It is decided by font design.
		/// e.g. Default font DejaVuSans has top space.
		/// If IsAbsoluteLineHeight is True, this is an absolute line height, It shall be specified in pixels.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="height">The height to set.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextEditor.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView LineHeight<TView>(this TView view, float height) where TView : TextEditor
		{
			// Stored as given. Its meaning follows IsAbsoluteLineHeight at the time the view uses
			// it.
			view.LineHeight = height;
			return view;
		}

	}
}

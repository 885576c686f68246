using System.ComponentModel;

namespace Tizen.UI
{
	/// <summary>
	/// A class that provides a set of methods for creating an UI control hierarchy at object initialization time.
	/// </summary>
	/// <since_tizen> 12 </since_tizen>
	public static class TextViewExtensions
	{
		/// <summary>
		/// Sets the value of the TextWrapMode.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="mode">A TextWrapMode configuration.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView LineBreakMode<TView>(this TView view, LineBreakMode mode) where TView : TextView
		{
			// Maps to the view's LineBreakMode property.
			view.LineBreakMode = mode;
			return view;
		}

		/// <summary>
		/// Sets the value of the EllipsisPosition.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="position">The EllipsisPosition property.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static TView EllipsisPosition<TView>(this TView view, TextOverflow position) where TView : TextView
		{
			// Writes TextOverflow, the same property the TextOverflow extension sets. The later
			// call wins.
			view.TextOverflow = position;
			return view;
		}

		/// <summary>
		/// Sets the value of the IsMarkupEnabled.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="enable">Used to Turns on or off the text markup. <c>true</c> to enable the markup
		/// of text or <c>false</c> to disable.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView IsMarkupEnabled<TView>(this TView view, bool enable) where TView : TextView
		{
			// Only toggles markup handling. The current Text is not reassigned.
			view.IsMarkupEnabled = enable;
			return view;
		}

		/// <summary>
		/// Sets the value of the IsAbsoluteLineHeight.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="isAbsoluteLineHeight">Whether line height is determined in absolute values.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.TextView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView IsAbsoluteLineHeight<TView>(this TView view, bool isAbsoluteLineHeight) where TView : TextView
		{
			// Decides whether LineHeight is read in pixels or as a multiple of the font height.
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
		/// <typeparam name="TView">Inherits from Tizen.UI.TextView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 13 </since_tizen>
		public static TView LineHeight<TView>(this TView view, float height) where TView : TextView
		{
			// Stored as given. For example, 2.0 doubles the line height when IsAbsoluteLineHeight
			// is false, and means 2 pixels when it is true.
			view.LineHeight = height;
			return view;
		}

		/// <summary>
		/// Sets the font size in unit.
		/// </summary>
		/// <param name="textView">The view.</param>
		/// <param name="unitFontSize">The font size to be set. Unit size of Font.</param>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static TextView UnitFontSize(this TextView textView, float unitFontSize)
		{
			// Not generic, so the result is typed TextView. Chaining after it loses the derived
			// type.
			textView.FontSize = DisplayMetrics.ToPixel(unitFontSize);
			return textView;
		}
	}
}

namespace Tizen.UI
{
	/// <summary>
	/// A static class that provides a set of methods for creating an UI control hierarchy at object initialization time.
	/// </summary>
	/// <since_tizen> 12 </since_tizen>
	public static class ImageExtensions
	{
		/// <summary>
		/// Sets an image with a ResourceUrl.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="resourceUrl">A configuration for ResourceUrl.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.Image.</typeparam>
		/// <returns>The view.</returns>
		/// <seealso cref="Tizen.UI.Image.ResourceUrl" />
		/// <since_tizen> 12 </since_tizen>
		public static TView ResourceUrl<TView>(this TView view, string? resourceUrl) where TView : IImage
		{
			// Returns the same instance so setters chain, as in
			// view.ResourceUrl(u).CropToMask(true). If TView is a value type, only the returned
			// copy carries the change.
			view.ResourceUrl = resourceUrl;
			return view;
		}

		/// <summary>
		/// Sets whether to crop image to
		/// <see cref="Tizen.UI.Image">Mask</see> provided by <see cref="Tizen.UI.Image.MaskUrl">MaskUrl</see>.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="value">A configuration for CropToMask.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.Image.</typeparam>
		/// <returns>The view.</returns>
		/// <seealso cref="Tizen.UI.Image.MaskUrl" />
		/// <since_tizen> 12 </since_tizen>
		public static TView CropToMask<TView>(this TView view, bool value) where TView : IImage
		{
			// Applies only to the mask given by MaskUrl.
			view.CropToMask = value;
			return view;
		}

		/// <summary>
		/// Sets the fitting mode for the loaded images but it will be skipped for N-patch and vector images.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="value">A configuration for FittingMode.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.Image.</typeparam>
		/// <returns>The view.</returns>
		/// <seealso cref="Tizen.UI.FittingMode" />
		/// <since_tizen> 12 </since_tizen>
		public static TView FittingMode<TView>(this TView view, FittingMode value) where TView : IImage
		{
			view.FittingMode = value;
			return view;
		}

		/// <summary>
		/// Sets a border of an image.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="value">A configuration for Border.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.Image.</typeparam>
		/// <returns>The view.</returns>
		/// <seealso cref="Tizen.UI.Image.Border" />
		/// <since_tizen> 12 </since_tizen>
		public static TView Border<TView>(this TView view, Thickness value) where TView : IImage
		{
			view.Border = value;
			return view;
		}

		/// <summary>
		/// Sets the padding of an image.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="padding">A configuration for ImagePadding.</param>
		/// <typeparam name="T">Inherits from Tizen.UI.ImageView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static T ImagePadding<T>(this T view, Thickness padding) where T : ImageView
		{
			// Constrained to ImageView rather than IImage, so this padding is available only on
			// ImageView and its subclasses.
			view.SetImagePadding(padding);
			return view;
		}

		/// <summary>
		/// Sets the padding of an image.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="left">The size of the left-direction of a padding.</param>
		/// <param name="top">The size of the top-direction of a padding.</param>
		/// <param name="right">The size of the right-direction of a padding.</param>
		/// <param name="bottom">The size of the bottom-direction of a padding.</param>
		/// <typeparam name="T">Inherits from Tizen.UI.ImageView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static T ImagePadding<T>(this T view, float left, float top, float right, float bottom) where T : ImageView
		{
			// Argument order is left, top, right, bottom. For example, (4, 0, 4, 0) pads only the
			// sides.
			view.SetImagePadding(new Thickness(left, top, right, bottom));
			return view;
		}

		/// <summary>
		/// Sets the padding of an image.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="uniformSize">A configuration for ImagePadding.</param>
		/// <typeparam name="T">Inherits from Tizen.UI.ImageView.</typeparam>
		/// <returns>The view.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static T ImagePadding<T>(this T view, float uniformSize) where T : ImageView
		{
			view.SetImagePadding(new Thickness(uniformSize));
			return view;
		}
	}

	/// <summary>
	/// A static class that provides a set of methods for creating an UI control hierarchy at object initialization time.
	/// </summary>
	/// <since_tizen> 12 </since_tizen>
	public static class ImageBackgroundExtensions
	{
		/// <summary>
		/// Sets the URL.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="url">A string that represents the URL.</param>
		/// <typeparam name="TView">Inherits from Tizen.UI.ImageBackground.</typeparam>
		/// <returns>The view.</returns>
		/// <seealso cref="Tizen.UI.ImageBackground.Url" />
		/// <since_tizen> 12 </since_tizen>
		public static TView Url<TView>(this TView view, string? url) where TView : ImageBackground
		{
			// A null url is accepted and assigned as given.
			view.Url = url;
			return view;
		}
	}
}

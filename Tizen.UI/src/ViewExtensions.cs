using System;
using System.ComponentModel;

namespace Tizen.UI
{
    /// <summary>
    /// Provides extension methods for View
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Apply a name for this view.
        /// It can be used as an identifier for the view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="name">View name</param>
        /// <typeparam name="T">Type of the View</typeparam>
        /// <returns>The View itself</returns>
        public static T Name<T>(this T view, string name)
            where T: View
        {
            // Returns the same instance typed as T so chained calls keep the concrete view type
            // instead of falling back to View.
            view.Name = name;
            return view;
        }

        /// <summary>
        /// Retrieve this view size.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>Size of the View</returns>
        public static Size Size(this View view)
            => new Size(view.Width, view.Height);

        /// <summary>
        /// Update this view size.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="size">size to update</param>
        public static void Size(this View view, Size size)
        {
            // Width is written before Height as two separate property sets; nothing makes the pair
            // atomic.
            view.Width = size.Width;
            view.Height = size.Height;
        }

        /// <summary>
        /// Retrieve this view position.
        /// The coordinates are relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>The position of the View</returns>
        public static Point Position(this View view)
            => new Point(view.X, view.Y);

        /// <summary>
        /// update this view position.
        /// The coordinates are relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="point">The position to update</param>
        public static void Position(this View view, Point point)
        {
            // X and Y are set separately, in parent-relative coordinates, exactly as Position()
            // reads them back.
            view.X = point.X;
            view.Y = point.Y;
        }

        /// <summary>
        /// Apply this view scale along each axes.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="scaleX">Scale of this view along x axes</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        public static T ScaleX<T>(this T view, float scaleX)
            where T: View
        {
            view.ScaleX = scaleX;
            return view;
        }

        /// <summary>
        /// Apply this view scale along each axes.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="scaleY">Scale of this view along y axes</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        public static T ScaleY<T>(this T view, float scaleY)
            where T: View
        {
            view.ScaleY = scaleY;
            return view;
        }

        /// <summary>
        /// Retrieve the scale of this view along each axes.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>Scales of this view</returns>
        public static Size Scale(this View view)
            => new Size(view.ScaleX, view.ScaleY);

        /// <summary>
        /// Apply this view scale along each axes.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="scale">Scale of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        public static T Scale<T>(this T view, Size scale)
            where T: View
        {
            // The Size fields carry axis scales here: Width goes to ScaleX and Height to ScaleY,
            // mirroring what Scale() returns.
            view.ScaleX = scale.Width;
            view.ScaleY = scale.Height;

            return view;
        }

        /// <summary>
        /// Apply this view scale along each axes.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="scaleX">Scale of this view along x axes</param>
        /// <param name="scaleY">Scale of this view along y axes</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        public static T Scale<T>(this T view, float scaleX, float scaleY)
            where T: View
                => view
                    .ScaleX(scaleX)
                    .ScaleY(scaleY);

        /// <summary>
        /// Apply arbitrary data to this view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="value">Data</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <typeparam name="U">The type of the Data</typeparam>
        /// <returns>The View</returns>
        public static T Attach<T, U>(this T view, U value)
            where T: View
        {
            // The value is handed to SetAttached with its static type U; the view is returned for
            // chaining.
            view.SetAttached(value);
            return view;
        }

        /// <summary>
        /// Apply size of this view by a dependent pixel.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="unitSize">Size of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static T UnitSize<T>(this T view, Size unitSize)
            where T: View
        {
            // Both axes go through DisplayMetrics.ToPixel, so the stored Width and Height are
            // pixels; UnitSize() converts back with ToDp.
            view.Width = DisplayMetrics.ToPixel(unitSize.Width);
            view.Height = DisplayMetrics.ToPixel(unitSize.Height);
            return view;
        }

        /// <summary>
        /// Apply size of this view by a dependent pixel.
        /// It is equivalent to `UnitSize(new Size(width, height))`
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="width">Width of this view</param>
        /// <param name="height">Height of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static T UnitSize<T>(this T view, float width, float height)
            where T: View
                => view
                    .UnitWidth(width)
                    .UnitHeight(height);

        /// <summary>
        /// Apply position of this view by a dependent pixel.
        /// The position is relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="unitX">The x coordinate of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static T UnitX<T>(this T view, float unitX)
            where T: View
        {
            // The stored X is in pixels; UnitX() reads it back through ToDp.
            view.X = DisplayMetrics.ToPixel(unitX);
            return view;
        }

        /// <summary>
        /// Apply position of this view by a dependent pixel.
        /// The position is relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="unitY">The y coordinate of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static T UnitY<T>(this T view, float unitY)
            where T: View
        {
            view.Y = DisplayMetrics.ToPixel(unitY);
            return view;
        }

        /// <summary>
        /// Apply Position of this view by a dependent pixel.
        /// The position is relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="pos">Position of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static T UnitPosition<T>(this T view, Point pos)
            where T: View
        {
            // Each coordinate is converted independently; the pair stays relative to the parent.
            view.X = DisplayMetrics.ToPixel(pos.X);
            view.Y = DisplayMetrics.ToPixel(pos.Y);
            return view;
        }

        /// <summary>
        /// Apply width of this view by a dependent pixel.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="unitWidth">Width of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static T UnitWidth<T>(this T view, float unitWidth)
            where T: View
        {
            view.Width = DisplayMetrics.ToPixel(unitWidth);
            return view;
        }

        /// <summary>
        /// Apply height of this view by a dependent pixel.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="unitHeight">Height of this view</param>
        /// <typeparam name="T">The type of the View</typeparam>
        /// <returns>The View</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static T UnitHeight<T>(this T view, float unitHeight)
            where T: View
        {
            view.Height = DisplayMetrics.ToPixel(unitHeight);
            return view;
        }

        /// <summary>
        /// Retrieve the x coordinate of this view by a dependent pixel.
        /// The position is relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>x coordinate</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static float UnitX(this View view)
            => DisplayMetrics.ToDp(view.X);

        /// <summary>
        /// Retrieve the y coordinate of this view by a dependent pixel.
        /// The position is relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>y coordinate</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static float UnitY(this View view)
            => DisplayMetrics.ToDp(view.Y);

        /// <summary>
        /// Retrieve the Position of this view by a dependent pixel.
        /// The position is relative to its parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>Position</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Point UnitPosition(this View view)
            => new Point(DisplayMetrics.ToDp(view.X), DisplayMetrics.ToDp(view.Y));

        /// <summary>
        /// Return the size of this view by a dependent pixel.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>Size</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Size UnitSize(this View view)
            => new Size(DisplayMetrics.ToDp(view.Width), DisplayMetrics.ToDp(view.Height));

        /// <summary>
        /// Return the natural(preferred) size of this view by a dependent pixel.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>Size</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Size NaturalUnitSize(this View view)
            => DisplayMetrics.ToDp(view.NaturalSize);

        /// <summary>
        /// Retrieve the screen scaled bounds of the View
        /// </summary>
        /// <param name="view">The View</param>
        /// <returns>The screen scaled bounds of the View</returns>
        public static Rect ScreenScaledBounds(this View view)
        {
            // ScreenPosition is the anchor; when the pivot is used it sits at the pivot rather
            // than the top-left corner, which the next step undoes.
            Point position = view.ScreenPosition;
            Size size = view.Size();

            // Moves from the pivot to the top-left corner. Example: size 100x50 with pivot (0.5,
            // 0.5) shifts the position by (-50, -25).
            if (view.PositionUsesPivotPoint)
            {
                position.X -= view.PivotPoint.X * size.Width;
                position.Y -= view.PivotPoint.Y * size.Height;
            }

            // At a world scale of exactly (1, 1) the block would change nothing, so the exact
            // comparison only skips work.
            if (view.WorldScale != new Size(1.0f, 1.0f))
            {
                var scale = view.WorldScale;
                // Growth caused by scaling, spread around the pivot. Example: width 100 at scale 2
                // gives an offset of 100; with pivot X 0.5 the left edge moves by -50 and the
                // width becomes 200.
                var x_offset = size.Width * scale.Width - size.Width;
                var y_offset = size.Height * scale.Height - size.Height;

                // This shift uses the pivot whether or not PositionUsesPivotPoint is set.
                position.X -= x_offset * view.PivotPointX;
                position.Y -= y_offset * view.PivotPointY;

                // Size is scaled only after the offsets are computed, because the offsets need the
                // unscaled size.
                size.Width *= scale.Width;
                size.Height *= scale.Height;
            }

            return new Rect(position, size);
        }

        /// <summary>
        /// Whether it is descendant of the parent.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>Whether it is descendant or not</returns>
        public static bool IsDescendantOf(this View view, View parent)
        {
            // Null on either side yields false rather than throwing.
            if (view == null || parent == null)
            {
                return false;
            }
            else if (view == parent)
            {
                // A view counts as a descendant of itself, so passing the same view returns true.
                return true;
            }
            else
            {
                // Walks one level up and recurses; recursion depth equals the number of ancestors
                // between the view and the root.
                var parent_ = view.Parent;

                if (parent_ == null)
                {
                    // Reaching the root without meeting parent means the two views are in separate
                    // branches or trees.
                    return false;
                }
                else
                {
                    return parent_.IsDescendantOf(parent);
                }
            }
        }

        /// <summary>
        /// Set the background of this Control
        /// </summary>
        /// <param name="view">The Control</param>
        /// <param name="background">The background</param>
        /// <typeparam name="T">The type of the Control</typeparam>
        /// <returns>The Control</returns>
        public static T Background<T>(this T view, Background background)
            where T : View
        {
            view.SetBackground(background);
            return view;
        }

        /// <summary>
        /// Set the Shadow of this Control
        /// </summary>
        /// <param name="view">The Control</param>
        /// <param name="shadow">The shadow</param>
        /// <typeparam name="T">The type of the Control</typeparam>
        /// <returns>The Control</returns>
        public static T Shadow<T>(this T view, Shadow shadow)
            where T : View
        {
            view.SetShadow(shadow);
            return view;
        }


        /// <summary>
        /// Sets the desired width for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="width">The desired width</param>
        /// <returns>The view</returns>
        public static TView DesiredWidth<TView>(this TView view, float width)
            where TView : View
        {
            view.DesiredWidth = width;
            return view;
        }

        /// <summary>
        /// Sets the desired height for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="height">The desired height</param>
        /// <returns>The view</returns>
        public static TView DesiredHeight<TView>(this TView view, float height)
            where TView : View
        {
            view.DesiredHeight = height;
            return view;
        }

        /// <summary>
        /// Sets the desired size for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="width">The desired width</param>
        /// <param name="height">The desired height</param>
        /// <returns>The view</returns>
        public static TView DesiredSize<TView>(this TView view, float width, float height)
            where TView : View
        {
            // Width is set before height; both go through the single-axis helpers, so anything
            // those helpers do applies here too.
            return view.DesiredWidth(width).DesiredHeight(height);
        }

        /// <summary>
        /// Sets the desired size for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="size">The desired size</param>
        /// <returns>The view</returns>
        public static TView DesiredSize<TView>(this TView view, Size size)
            where TView : View
        {
            return view.DesiredWidth(size.Width).DesiredHeight(size.Height);
        }

        /// <summary>
        /// Sets the background color for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="color">The color</param>
        /// <returns>The view</returns>
        public static TView BackgroundColor<TView>(this TView view, Color color)
            where TView : View
        {
            view.BackgroundColor = color;
            return view;
        }

        /// <summary>
        /// Sets the background color for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="color">The color in hex format</param>
        /// <returns>The view</returns>
        public static TView BackgroundColorFromHex<TView>(this TView view, string color)
            where TView : View
        {
            // The string is parsed by Color.FromHex; a parsing exception is thrown before
            // BackgroundColor is assigned.
            view.BackgroundColor = Color.FromHex(color);
            return view;
        }

        /// <summary>
        /// Sets the corner radius for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="cornerRadius">The corner radius</param>
        /// <returns>The view</returns>
        public static TView CornerRadius<TView>(this TView view, CornerRadius cornerRadius)
            where TView : View
        {
            view.CornerRadius = cornerRadius;
            return view;
        }

        /// <summary>
        /// Sets the borderline color for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="color">The color</param>
        /// <returns>The view</returns>
        public static TView BorderlineColor<TView>(this TView view, Color color)
            where TView : View
        {
            view.BorderlineColor = color;
            return view;
        }

        /// <summary>
        /// Sets the borderline color for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="color">The color in hex format</param>
        /// <returns>The view</returns>
        public static TView BorderlineColorFromHex<TView>(this TView view, string color)
            where TView : View
        {
            // As with the background, parsing happens before BorderlineColor is assigned.
            view.BorderlineColor = Color.FromHex(color);
            return view;
        }

        /// <summary>
        /// Sets the borderline width for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="width">The width in pixels</param>
        /// <returns>The view</returns>
        public static TView BorderlineWidth<TView>(this TView view, float width)
            where TView : View
        {
            view.BorderlineWidth = width;
            return view;
        }

        /// <summary>
        /// Sets the borderline offset for the view
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="offset">The offset in pixels</param>
        /// <returns>The view</returns>
        public static TView BorderlineOffset<TView>(this TView view, float offset)
            where TView : View
        {
            view.BorderlineOffset = offset;
            return view;
        }

        /// <summary>
        /// Gets the view itself
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="variable">The variable to save the view</param>
        /// <returns>The view</returns>
        public static TView Self<TView>(this TView view, out TView variable)
            where TView : View
        {
            // Lets a fluent chain capture the instance into a local while the chain continues.
            variable = view;
            return view;
        }

        /// <summary>
        /// Gets the view itself
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="action">The action to call with the view</param>
        /// <returns>The view</returns>
        public static TView Self<TView>(this TView view, Action<TView> action)
            where TView : View
        {
            // A null action is skipped; the view is returned either way.
            action?.Invoke(view);
            return view;
        }

        /// <summary>
        /// Sets whether this view is focusable
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="focusable">The value whether this view is focusable</param>
        /// <returns>The view</returns>
        public static TView Focusable<TView>(this TView view, bool focusable)
            where TView : View
        {
            view.Focusable = focusable;
            return view;
        }

        /// <summary>
        /// Sets whether this view is focusable in touch mode
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="focusableInTouch">The value whether this view is focusable in touch mode</param>
        /// <returns>The view</returns>
        public static TView FocusableInTouch<TView>(this TView view, bool focusableInTouch)
            where TView : View
        {
            view.FocusableInTouch = focusableInTouch;
            return view;
        }

        /// <summary>
        /// Sets whether all of this view's children are focusable
        /// </summary>
        /// <typeparam name="TView">The type of the view</typeparam>
        /// <param name="view">The view</param>
        /// <param name="focusableChildren">The value whether all of this view's children are focusable</param>
        /// <returns>The view</returns>
        /// <remarks>If set to false, this view takes precedence while obtaining focus</remarks>
        public static TView FocusableChildren<TView>(this TView view, bool focusableChildren)
            where TView : View
        {
            view.FocusableChildren = focusableChildren;
            return view;
        }
    }
}

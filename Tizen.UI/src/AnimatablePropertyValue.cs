using System;
using System.Collections.Generic;
using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Provides property target and value pair of View.
    /// </summary>
    /// <example>
    /// var size = AnimatablePropertyValue.CreateSizeValue(60, 70);
    /// view.AnimateTo(size);
    /// </example>
    /// <since_tizen> 12 </since_tizen>
    public abstract class AnimatablePropertyValue : IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Target animatable value.
        /// </summary>
        public abstract PropertyValueHandle Value { get; }

        /// <summary>
        /// Get target animatable property from view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>The target animatable property.</returns>
        public abstract AnimatablePropertyHandle GetTargetProperty(View view);

        /// <summary>
        /// Get target animatable properties from view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>List of target animatable property.</returns>
        public virtual IEnumerable<(AnimatablePropertyHandle, PropertyValueHandle)> GetTargetProperties(View view)
        {
            // By default a single (property, value) pair. Subclasses that animate several
            // properties override this.
            return new[] {
                (GetTargetProperty(view), Value)
            };
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Value is disposed only on the explicit Dispose path, never during finalization.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Null-conditional because a subclass may return no value.
                    Value?.Dispose();
                }

                _disposed = true;
            }
        }

        #region Factories

        /// <summary>
        /// Creates the position value. This is the animatable property value of the view.
        /// </summary>
        /// <param name="position">The position value.</param>
        /// <returns>Instance of position targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreatePositionValue(Point position)
        {
            return new PositionPropertyValue(position.X, position.Y);
        }

        /// <summary>
        /// Creates the position value.
        /// </summary>
        /// <param name="x">The new x coordinate.</param>
        /// <param name="y">The new y coordinate.</param>
        /// <returns>Instance of position targeted <see cref="AnimatablePropertyValue"/>.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreatePositionValue(float x, float y)
        {
            return new PositionPropertyValue(x, y);
        }

        /// <summary>
        /// Creates the rotation value. This is the animatable property value of the view.
        /// </summary>
        /// <param name="rotationX">The euler angle rotation in degrees in the X-axis.</param>
        /// <param name="rotationY">The euler angle rotation in degrees in the Y-axis.</param>
        /// <param name="rotationZ">The euler angle rotation in degrees in the Z-axis.</param>
        /// <returns>Instance of rotation targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateRotationValue(float rotationX, float rotationY, float rotationZ)
        {
            return new RotationPropertyValue(rotationX, rotationY, rotationZ);
        }

        /// <summary>
        /// Creates the opacity value. This is the animatable property value of the view.
        /// </summary>
        /// <param name="opacity">The opacity between 0.0 and 1.0.</param>
        /// <returns>Instance of opacity targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateOpacityValue(float opacity)
        {
            return new OpacityPropertyValue(opacity);
        }

        /// <summary>
        /// Creates the size value. This is the animatable property value of the view.
        /// </summary>
        /// <param name="size">The new size.</param>
        /// <returns>Instance of size targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateSizeValue(Size size)
        {
            return new SizePropertyValue(size.Width, size.Height);
        }

        /// <summary>
        /// Creates the size value. This is the animatable property value of the view.
        /// </summary>
        /// <param name="width">The new width.</param>
        /// <param name="height">The new height.</param>
        /// <returns>Instance of size targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateSizeValue(float width, float height)
        {
            return new SizePropertyValue(width, height);
        }

        /// <summary>
        /// The relative scale to the size allocated by the parent. This is the animatable property value of the view.
        /// </summary>
        /// <param name="scale">The new scale.</param>
        /// <returns>Instance of relative scale targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateScaleValue(Size scale)
        {
            // Same as the float overload, with Width as the X scale and Height as the Y scale.
            return CreateScaleValue(scale.Width, scale.Height);
        }

        /// <summary>
        /// The relative scale value to the size allocated by the parent. This is the animatable property value of the view.
        /// </summary>
        /// <param name="scaleX">The new X scale.</param>
        /// <param name="scaleY">The new Y scale.</param>
        /// <returns>Instance of relative scale targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateScaleValue(float scaleX, float scaleY)
        {
            return new ScalePropertyValue(scaleX, scaleY);
        }

        /// <summary>
        /// Creates a custom value that can be use to animate unknown property to target value.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="value">The value.</param>
        /// <returns>Instance of custom targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateCustomValue(string propertyName, PropertyValueHandle value)
        {
            // The handle is stored as given, and disposing the returned object disposes it.
            return new CustomPropertyValue(propertyName, value);
        }

        /// <summary>
        /// Creates a custom value that can be use to animate unknown property to target value.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="value">The value.</param>
        /// <returns>Instance of custom targeted AnimatablePropertyValue.</returns>
        public static AnimatablePropertyValue CreateCustomValue(string propertyName, object value)
        {
            // Names are matched ignoring case. A null propertyName throws here.
            if (propertyName.Equals("Position", StringComparison.OrdinalIgnoreCase))
            {
                return new CustomPropertyValue(propertyName, value.ToValue(true));
            }
            else if (propertyName.Equals("CornerRadius", StringComparison.OrdinalIgnoreCase))
            {
                // CornerRadius and CornerSquareness are mapped to the native names
                // viewCornerRadius and viewCornerSquareness.
                return new CustomPropertyValue("viewCornerRadius", value.ToValue(false));
            }
            else if (propertyName.Equals("CornerSquareness", StringComparison.OrdinalIgnoreCase))
            {
                return new CustomPropertyValue("viewCornerSquareness", value.ToValue(false));
            }
            // Any other name passes through unchanged and is checked only when GetTargetProperty
            // resolves it on a view.
            return new CustomPropertyValue(propertyName, value.ToValue(false));
        }

        /// <summary>
        /// Creates the cornerRadius value. This is the animatable property value of the view.
        /// </summary>
        /// <param name="cornerRadius">The cornerRadius value.</param>
        /// <returns>Instance of cornerRadius targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        public static AnimatablePropertyValue CreateCornerRadiusValue(CornerRadius cornerRadius)
        {
            return new CornerRadiusPropertyValue(cornerRadius);
        }

        /// <summary>
        /// Creates the background color value. This is the animatable property value of the view.
        /// Notice that the background color will not be set, unless there is a Renderer attached.
        /// </summary>
        /// <param name="backgroundColor">The background color value.</param>
        /// <returns>Instance of background color targeted AnimatablePropertyValue.</returns>
        /// <since_tizen> 12 </since_tizen>
        /// <example>
        /// var backgroundcolor = AnimatablePropertyValue.CreateBackgroundColorValue(Color.Red);
        /// view.AnimateTo(backgroundcolor);
        /// </example>
        public static AnimatablePropertyValue CreateBackgroundColorValue(Color backgroundColor)
        {
            return new BackgroundPropertyValue(backgroundColor);
        }
        #endregion
        #region Helpers
        protected static AnimatablePropertyHandle CreatePropertyHandle(View view, string propertyName)
        {
            // The name goes through PascalToCamel before the native lookup.
            var handle = Property.NewProperty(view.Handle, propertyName.PascalToCamel());

            // An invalid property name must be rejected before the handle is used for animation.
            if (Property.PropertyIndexGet(handle) == -1)
            {
                throw new ArgumentException($"Invalid property name : {propertyName}", nameof(propertyName));
            }
            return handle;
        }

        protected static AnimatablePropertyHandle CreateVisualPropertyHandle(View view, int propertyIndex, int visualIndex)
        {
            // Addresses a property of one of the view's visuals by visual index and property
            // index. No validation happens here, unlike CreatePropertyHandle.
            return Interop.View.GetVisualProperty(view.Handle, propertyIndex, visualIndex);
        }
        #endregion
    }
}

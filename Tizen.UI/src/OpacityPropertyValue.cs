using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Provides property target and value pair of opacity on the View.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public class OpacityPropertyValue : AnimatablePropertyValue
    {
        /// <summary>
        /// Built on first read of Value rather than in the constructor.
        /// </summary>
        private PropertyValueHandle _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnimatablePropertyValue" /> class.
        /// </summary>
        /// <param name="opacity">The opacity between 0.0 and 1.0.</param>
        /// <since_tizen> 12 </since_tizen>
        public OpacityPropertyValue(float opacity)
        {
            Opacity = opacity;
        }

        /// <summary>
        /// Gets the new opacity.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public float Opacity { get; }

        /// <summary>
        /// Gets the new opacity. This is the animatable property value of the view.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public override PropertyValueHandle Value
        {
            get
            {
                // A missing or invalid handle is rebuilt from Opacity, so Value is never returned
                // as null.
                if (_value == null || _value.IsInvalid)
                {
                    _value = Opacity.ToValue();
                }
                return _value;
            }
        }

        /// <summary>
        /// Gets the target opacity animatable property of the view.
        /// </summary>
        /// <param name="view">The View.</param>
        /// <returns><see cref="AnimatablePropertyHandle"/>The target animatable property.</returns>
        /// <since_tizen> 12 </since_tizen>
        public override AnimatablePropertyHandle GetTargetProperty(View view)
        {
            // Lowercase native property name. CreatePropertyHandle throws ArgumentException if the
            // view has no such property.
            return CreatePropertyHandle(view, "opacity");
        }
    }
}

using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Provides property target and value pair of position on the View.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public class PositionPropertyValue : AnimatablePropertyValue
    {
        /// <summary>
        /// Built on first read of Value rather than in the constructor.
        /// </summary>
        private PropertyValueHandle _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnimatablePropertyValue" /> class.
        /// </summary>
        /// <param name="x">The new x co-ordinate.</param>
        /// <param name="y">The new y co-ordinate.</param>
        /// <since_tizen> 12 </since_tizen>
        public PositionPropertyValue(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Gets the new x co-ordinate.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public float X { get; }

        /// <summary>
        /// Gets the new y co-ordinate.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public float Y { get; }

        /// <summary>
        /// Gets the new position value. This is the animatable property value of the view.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public override PropertyValueHandle Value
        {
            get
            {
                if (_value == null || _value.IsInvalid)
                {
                    // Position is stored natively as a three-component vector with z fixed at 0,
                    // e.g. (10, 20) becomes (10, 20, 0), so the animation also drives z to 0.
                    _value = PropertyValue.NewPropertyValueVector3Componentwise(X, Y, 0);
                }
                return _value;
            }
        }

        /// <summary>
        /// Gets the target position animatable property of the view.
        /// </summary>
        /// <param name="view">The View.</param>
        /// <returns><see cref="AnimatablePropertyHandle"/>The target animatable property.</returns>
        /// <since_tizen> 12 </since_tizen>
        public override AnimatablePropertyHandle GetTargetProperty(View view)
        {
            // Resolved by name on each call, so every call returns a new property handle for the
            // given view.
            return CreatePropertyHandle(view, "position");
        }
    }
}

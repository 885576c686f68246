using Tizen.UI.NativeHandle;
using Tizen.UI.Interop;

namespace Tizen.UI
{
    /// <summary>
    /// Provides property target and value pair of custom View.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public class CustomPropertyValue : AnimatablePropertyValue
    {
        /// <summary>
        /// Native property type codes, compared against what the type queries below return.
        /// </summary>
        private const int s_FloatType = 2;
        private const int s_IntegerType = 3;
        private PropertyValueHandle _value;
        private string _propertyName;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnimatablePropertyValue" /> class.
        /// </summary>
        /// <param name="propertyName">The propery name.</param>
        /// <param name="value">The property value.</param>
        /// <since_tizen> 12 </since_tizen>
        public CustomPropertyValue(string propertyName, PropertyValueHandle value)
        {
            // Takes ownership of the handle. It is disposed with this object and may be replaced
            // by a converted copy.
            _value = value;
            _propertyName = propertyName;
        }

        /// <summary>
        /// Gets the new property value. This is the animatable property value of the view.
        /// </summary>
        /// <since_tizen> 12 </since_tizen>
        public override PropertyValueHandle Value => _value;

        /// <summary>
        /// Gets the target animatable property of the view.
        /// </summary>
        /// <param name="view">The View.</param>
        /// <returns><see cref="AnimatablePropertyHandle"/>The target animatable property.</returns>
        /// <since_tizen> 12 </since_tizen>
        public override AnimatablePropertyHandle GetTargetProperty(View view)
        {
            var property = CreatePropertyHandle(view, _propertyName);

            // Runs on every resolve. After the first conversion the value is already a float and
            // is left alone.
            UpdateCompatibleValueType(view, property);

            return property;
        }

        private void UpdateCompatibleValueType(View view, AnimatablePropertyHandle propertyHandle)
        {
            int propertyIndex = Property.PropertyIndexGet(propertyHandle);

            bool targetPropertyIsFloatType = Handle.GetPropertyType(view.Handle, propertyIndex) == s_FloatType;
            bool valueIsIntegerType = targetPropertyIsFloatType && PropertyValue.PropertyValueGetType(_value) == s_IntegerType;

            // An integer value aimed at a float property is rebuilt as a float, for example 3
            // becomes 3.0f, and the old handle is disposed. Other type pairs pass through
            // unchanged.
            if (targetPropertyIsFloatType && valueIsIntegerType)
            {
                float newValue = _value.ToInt();
                _value.Dispose();
                _value = newValue.ToValue();
            }
        }
    }
}

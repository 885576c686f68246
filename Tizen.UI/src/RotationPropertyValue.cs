/*
 * Orientation value built from three angles that are converted with DegreeToRadian, one about each
 * axis. They are combined into a quaternion for the "orientation" property and cached until the
 * handle becomes invalid.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class RotationPropertyValue(float rotationX, float rotationY, float rotationZ) : AnimatablePropertyValue
{
    PropertyValueHandle _value;

    public float RotationX { get; } = rotationX;
    public float RotationY { get; } = rotationY;
    public float RotationZ { get; } = rotationZ;

    public override PropertyValueHandle Value
    {
        get
        {
            if (_value == null || _value.IsInvalid)
            {
                // Every intermediate angle, axis and rotation is disposed once the quaternion
                // value is created.
                using var x = RotationX.DegreeToRadian();
                using var y = RotationY.DegreeToRadian();
                using var z = RotationZ.DegreeToRadian();
                using var ax = RotationAxis.X.ToVector();
                using var ay = RotationAxis.Y.ToVector();
                using var az = RotationAxis.Z.ToVector();

                using var xRotation = new Rotation(Interop.Rotation.NewRotation(x, ax));
                using var yRotation = new Rotation(Interop.Rotation.NewRotation(y, ay));
                using var zRotation = new Rotation(Interop.Rotation.NewRotation(z, az));
                // Composed as X × Y × Z. Quaternion multiplication is not commutative, so changing
                // this order changes the final orientation.
                using var r1 = xRotation * yRotation;
                using var r2 = r1 * zRotation;

                _value = Interop.PropertyValue.NewPropertyValueQuaternion(r2.Handle);
            }

            return _value;
        }
    }

    public override AnimatablePropertyHandle GetTargetProperty(View view)
    {
        return CreatePropertyHandle(view, "orientation");
    }
}

namespace Tizen.UI.Internal
{
    /// <summary>
    /// The type code of a renderer property value.
    /// </summary>
    public enum DaliPropertyType
    {
        None = 0,
        Boolean = 1,
        Float = 2,
        Integer = 3,
        Vector2 = 4,
        Vector3 = 5,
        Vector4 = 6,
        Matrix3 = 7,
        Matrix = 8,
        Rectangle = 9,
        Rotation = 10,
        String = 11,
        Array = 12,
        Map = 13,
        Extents = 14,
    }
}

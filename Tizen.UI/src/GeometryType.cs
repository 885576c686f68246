namespace Tizen.UI
{
    /// <summary>
    /// The primitive a geometry's vertices are drawn as.
    /// </summary>
    public enum GeometryType
    {
        Points = 0,
        Lines = 1,
        LineLoop = 2,
        LineStrip = 3,
        Triangles = 4,
        TriangleFan = 5,
        TriangleStrip = 6,
    }
}

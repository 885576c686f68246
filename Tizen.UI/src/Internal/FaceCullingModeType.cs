namespace Tizen.UI.Internal
{
    /// <summary>
    /// Which faces a renderer culls.
    /// </summary>
    public enum FaceCullingModeType
    {
        None = 0,
        Front = 1,
        Back = 2,
        FrontAndBack = 3,
    }
}

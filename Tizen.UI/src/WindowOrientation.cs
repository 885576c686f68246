namespace Tizen.UI
{
    /// <summary>
    /// A window orientation. The value is the rotation in degrees.
    /// </summary>
    public enum WindowOrientation
    {
        Portrait = 0,
        Landscape = 90,
        PortraitInverse = 180,
        LandscapeInverse = 270,
    }
}

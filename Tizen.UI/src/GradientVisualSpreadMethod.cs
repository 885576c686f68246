namespace Tizen.UI
{
    /// <summary>
    /// How a gradient fills the area outside its start and end.
    /// </summary>
    public enum GradientVisualSpreadMethod
    {
        Pad = 0,
        Reflect = 1,
        Repeat = 2,
    }
}

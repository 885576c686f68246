namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Which edge of an item a snap aligns with the view port.
    /// </summary>
    public enum SnapPointsAlignment
    {
        Start,
        Center,
        End,
    }
}

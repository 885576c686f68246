namespace Tizen.UI
{
    /// <summary>
    /// The direction a pan gesture detector reacts to. Only Horizontal and Vertical restrict the detector.
    /// </summary>
    public enum PanGestureDirection
    {
        /// <summary>Any direction.</summary>
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Right = 3,
    }
}

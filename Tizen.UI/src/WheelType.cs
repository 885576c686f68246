namespace Tizen.UI
{
    /// <summary>
    /// Where a wheel event comes from.
    /// </summary>
    public enum WheelType
    {
        /// <summary>A mouse wheel, sent to the view under the pointer.</summary>
        MouseWheel = 0,

        /// <summary>Another wheel, such as a rotary bezel, sent to the window.</summary>
        CustomWheel = 1,
    }
}

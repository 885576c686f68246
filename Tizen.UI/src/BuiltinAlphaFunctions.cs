namespace Tizen.UI
{
    /// <summary>
    /// The built-in easing curves. The value is the curve id sent to the renderer; x is progress in time and y progress in value.
    /// </summary>
    public enum BuiltinAlphaFunctions
    {
        /// <summary>y = x.</summary>
        Linear = 0,

        /// <summary>Cubic ease in: y = x³.</summary>
        EaseIn = 1,

        /// <summary>Cubic ease out: y = 1 - (1 - x)³.</summary>
        EaseOut = 2,

        /// <summary>Cubic ease in, then out.</summary>
        EaseInOut = 3,

        /// <summary>y = (1 - cos(πx)) / 2.</summary>
        EaseInOutSine = 4,

        /// <summary>Slowing down towards the end: cubic Bezier (0, 0, 0.2, 1).</summary>
        CurveOut = 5,

        /// <summary>Cubic Bezier (0.25, 0, 0, 1).</summary>
        CubicBezier0250 = 6,

        /// <summary>Standard decelerate curve: cubic Bezier (0, 0, 0, 1).</summary>
        mV3StandardDecelerate = 7,
    }
}

namespace Tizen.UI
{
    /// <summary>
    /// Which part of a colour visual (such as a shadow) is cut away.
    /// </summary>
    public enum VisualCutoutPolicy
    {
        /// <summary>Nothing.</summary>
        None = 0,

        /// <summary>The area under the view.</summary>
        CutoutView = 1,

        /// <summary>The area under the view, with its rounded corners.</summary>
        CutoutViewWithCornerRadius = 2,

        /// <summary>The area outside the view.</summary>
        CutoutOutside = 3,

        /// <summary>The area outside the view, with its rounded corners (used by inner shadows).</summary>
        CutoutOutsideWithCornerRadius = 4,
    }
}

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// The LayoutManager class is used for the abstract layout class to manage the layout.
    /// </summary>
    public abstract class LayoutManager : ILayoutManager
    {
        /// <summary>
        /// Method to compute the desire width and height
        /// </summary>
        /// <param name="widthConstraint">Width constraint value.</param>
        /// <param name="heightConstraint">Height constraint value.</param>
        /// <returns>The range of width and height value</returns>
        public abstract Size Measure(float widthConstraint, float heightConstraint);

        /// <summary>
        /// Method to compute the desire width and height
        /// </summary>
        /// <param name="bounds">rect class for constraint value.</param>
        /// <returns>The range of width and height value</returns>
        public abstract Size ArrangeChildren(Rect bounds);


        /// <summary>
        /// Constructor of <see cref="LayoutManager"/>.
        /// </summary>
        /// <param name="layout">The ILayout class.</param>
        public LayoutManager(ILayout layout)
        {
            Layout = layout;
        }

        /// <summary>
        /// Gets the ILayout class.
        /// </summary>
        public ILayout Layout { get; }

        /// <summary>
        /// Method to restrict the Widht and Height value that is added by the user.
        /// </summary>
        /// <param name="externalConstraint">External constraint value.</param>
        /// <param name="explicitLength">explicit length that user set.</param>
        /// <param name="measuredLength">The measured length.</param>
        /// <param name="min">Minimum value among constraints.</param>
        /// <param name="max">Maximum value among constraints.</param>
        /// <returns>Constraint value</returns>
        public static float ResolveConstraints(float externalConstraint, float explicitLength, float measuredLength, float min = 0, float max = float.PositiveInfinity)
        {
            // Accounting for Margin is handled inside the measure code for the calling layout.
            // So at this point we have a raw constraint value that may or may not have a layout-supplied
            // explicit length. 

            // - If the parent layout is measuring unconstrained, then the external constraint will 
            //   be infinite and the explicit length (if present) will be the effective constraint

            // - if the parent layout is measuring constrained *and* the view in question had an explicit length set, 
            //   then the explicit length is the effective constraint 

            // - If the parent layout is measuring constrained, but the view in question doesn't have an explicit length,
            //   we want to use the smaller of the constraint and the measured length.
            var size = Dimension.IsExplicitSet(explicitLength) ? explicitLength : measuredLength;

            // The maximum is applied before the minimum, so when min exceeds max the minimum wins,
            // e.g. min 50 and max 30 give 50 before the constraint clip.
            if (max < size)
            {
                size = max;
            }

            if (min > size)
            {
                size = min;
            }

            // The external constraint has the last word, so it can cut below the minimum, e.g. min
            // 50 under constraint 40 gives 40.
            return Math.Min(size, externalConstraint);
        }
    }
}

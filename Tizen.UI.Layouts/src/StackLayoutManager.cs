namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Defines a Stack manager which controls Stack's arrange and measure logic.
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public abstract class StackLayoutManager : LayoutManager
    {
        /// <summary>
        /// Create a new instance of this StackLayoutManager class.
        /// </summary>
        /// <param name="stack">The Stack.</param>
        /// <since_tizen> 9 </since_tizen>
        public StackLayoutManager(IStackLayout stack) : base(stack)
        {
            Stack = stack;
        }

        /// <summary>
        /// Gets the bound instance of Stack.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public IStackLayout Stack { get; }

        /// <summary>
        /// Measure the length of space between children elements.
        /// </summary>
        /// <param name="spacing">fill length.</param>
        /// <param name="childCount">The number of child element.</param>
        /// <returns result="float">The length of space between children element.</returns>
        /// <since_tizen> 9 </since_tizen>
        protected static float MeasureSpacing(float spacing, int childCount)
        {
            // Spacing only goes between children: 0 or 1 child needs none, and 4 children with
            // spacing 10 need 30.
            if (childCount <= 1)
            {
                return 0;
            }

            return (childCount - 1) * spacing;
        }
    }
}

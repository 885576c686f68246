/*
 * Lays out a stack's visible children in one horizontal row. Measure adds up the children's
 * desired widths, spacing and padding, takes the tallest child as the height, and then clamps both
 * through ResolveConstraints. ArrangeChildren places each visible child at its
 * LayoutParam().MeasuredSize width, so Layout runs Measure before arranging. When width is left
 * over or a child has an Expand ratio, it then either shares the space among expanding children by
 * ratio, within their minimum and maximum widths, or shifts every child for Center or End
 * alignment. Shifts are negated for right-to-left direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// The <see cref="HStackLayoutManager"/> class is used to manage the layout of its children in the horizontal direction.
    /// </summary>
    public class HStackLayoutManager : StackLayoutManager
    {
        /// <summary>
        /// Initialize the new instance of <see cref="HStackLayoutManager"/> class.
        /// </summary>
        /// <param name="layout">The ILayout class.</param>
        public HStackLayoutManager(IStackLayout layout) : base(layout)
        {
        }

        /// <summary>
        /// Method to compute the desire width and height.
        /// </summary>
        /// <param name="widthConstraint">Width constraint value.</param>
        /// <param name="heightConstraint">Height constraint value.</param>
        /// <returns>The range of width and height value.</returns>
        public override Size Measure(float widthConstraint, float heightConstraint)
        {
            Thickness padding = Stack.Padding;

            var measureWidth = 0.0f;
            var measureHeight = 0.0f;
            // These remaining sizes are what each child is offered; they stay infinite when the
            // constraint is infinite.
            var remainingWidth = widthConstraint - padding.HorizontalThickness;
            var remainingHeight = heightConstraint - padding.VerticalThickness;
            var visibleCount = 0;

            List<View> expandInfinity = new();

            // measure pass
            for (int i = 0; i < Stack.Children.Count; i++)
            {
                var child = Stack.Children[i];

                if (child.IsVisible)
                {
                    // Expanding children are deferred only under a finite width, so they are
                    // measured last with whatever width the fixed children left. Under an infinite
                    // width they are measured in order like the rest.
                    if (!float.IsInfinity(remainingWidth) && child.LayoutParam().Expand > 0.0f)
                    {
                        // for filling layout.
                        expandInfinity.Add(child);
                    }
                    else
                    {
                        visibleCount++;
                        var csize = child.ComputeDesiredSize(remainingWidth, remainingHeight);

                        measureWidth += csize.Width;
                        remainingWidth -= csize.Width;
                        // Spacing is taken off after every child, including the last; this only
                        // shrinks what later children are offered.
                        remainingWidth -= Stack.Spacing;

                        measureHeight = Math.Max(measureHeight, csize.Height);
                    }
                }
            }

            foreach (var child in expandInfinity)
            {
                visibleCount++;
                var csize = child.ComputeDesiredSize(remainingWidth, remainingHeight);

                measureWidth += csize.Width;
                remainingWidth -= csize.Width;
                remainingWidth -= Stack.Spacing;

                measureHeight = Math.Max(measureHeight, csize.Height);
            }

            // The spacing for the counted children is added here, separately from the per-child
            // subtraction above.
            measureWidth += MeasureSpacing(Stack.Spacing, visibleCount);
            measureWidth += padding.HorizontalThickness;
            measureHeight += padding.VerticalThickness;

            // With no DesiredHeight, the measured value is clamped to min and max and then capped
            // at the constraint; for example, measured 340 under a constraint of 300 gives 300,
            // since unset NaN limits fail both comparisons.
            var measureHeightContraint = ResolveConstraints(heightConstraint, Stack.DesiredHeight, measureHeight, Stack.LayoutParam.MinimumHeight, Stack.LayoutParam.MaximumHeight);
            return new Size(ResolveConstraints(widthConstraint, Stack.DesiredWidth, measureWidth, Stack.LayoutParam.MinimumWidth, Stack.LayoutParam.MaximumWidth), measureHeightContraint);
        }

        /// <summary>
        /// Method to compute the desire width and height.
        /// </summary>
        /// <param name="bounds">Rect class for constraint value.</param>
        /// <returns>The range of width and height value.</returns>
        public override Size ArrangeChildren(Rect bounds)
        {
            Thickness padding = Stack.Padding;
            float spacing = Stack.Spacing;
            var count = Stack.Children.Count;
            // paddedLeft is a running X cursor; each visible child is placed at it and then
            // advances it.
            var paddedTop = padding.Top + bounds.Top;
            var paddedHeight = bounds.Height - padding.VerticalThickness;
            var paddedLeft = padding.Left + bounds.Left;

            var totalGridRatio = 0.0f;
            var neededGridWidth = 0.0f;

            // Grid item info
            HashSet<int> gridRemain = new();
            Dictionary<int, float> gridAvailable = new();

            var realChildrenCount = 0;
            for (int i = 0; i < Stack.Children.Count; i++)
            {
                var child = Stack.Children[i];

                if (child.IsVisible)
                {
                    // This holds the index of the last visible child, not a count.
                    realChildrenCount = i;

                    var destination = new Rect(paddedLeft, paddedTop, child.LayoutParam().MeasuredSize.Width, paddedHeight);
                    child.Arrange(destination);
                    // Spacing follows every child except the one at the last index, even if later
                    // children are hidden.
                    paddedLeft += destination.Width + ((i < count - 1) ? spacing : 0.0f);

                    if (child.LayoutParam().Expand > 0.0f)
                    {
                        totalGridRatio += child.LayoutParam().Expand;
                        neededGridWidth += destination.Width;

                        gridRemain.Add(i);
                    }
                }
            }

            // If the last visible child is not the last child, a trailing spacing was added after
            // it; for example, with three children and the third hidden, spacing follows children
            // 0 and 1, so one is removed.
            if (realChildrenCount < count - 1)
            {
                paddedLeft -= spacing;
            }

            paddedLeft += padding.Right;

            var measured = new Size(paddedLeft, paddedHeight).AdjustForFill(bounds, Stack);

            // GridLayout - MAUI/Microsoft.Maui.Layouts/HorizontalStackLayoutManager.cs
            if (bounds.Width != paddedLeft || totalGridRatio > 0.0f)
            {
                var isLTR = Layout.LayoutDirection == LayoutDirection.LeftToRight;

                if (totalGridRatio > 0.0f)
                {
                    // The space to share is the leftover width plus the width the expanding
                    // children already occupy; for example, bounds 500, content 400 and expanders
                    // 100 wide leave 200 to share.
                    var gridRemains = bounds.Width - paddedLeft + neededGridWidth;

                    // Method:
                    // 1. calculate as ratio for each item.
                    // 2. Check if the item is beyond its min and max values when remains value and Distribution ratio value are subtracted.
                    // 3. Use remaining values for the remaining item and update the remaining value
                    // 4. Repeat 2 until all items are finished
                    // 5. Set the remaining values by distributing them accordingly.

                    while (gridRemain.Count > 0)
                    {
                        // Each pass gives every remaining expander its rounded share of the pool
                        // and clamps it. The child furthest outside its min or max is fixed at its
                        // clamped width, and its width and ratio leave the pool. For example, two
                        // ratio-1 children share 200 and the first has a maximum of 60: it is
                        // fixed at 60, and the second then gets the remaining 140.
                        float maxDistance = float.NegativeInfinity;
                        var maxDistanceIndex = gridRemain.First();

                        foreach (var idx in gridRemain)
                        {
                            var child = Stack.Children[idx];
                            var target = MathF.Round(child.LayoutParam().Expand / totalGridRatio * gridRemains);

                            gridAvailable[idx] = target.ResolveMinMax(child.LayoutParam().MinimumWidth, child.LayoutParam().MaximumWidth);

                            var distance = GetDistance(child, target);
                            if (maxDistance < distance)
                            {
                                maxDistance = distance;
                                maxDistanceIndex = idx;
                            }
                        }

                        // No remaining child breaks its limits, so the clamped shares from this
                        // pass stand as they are.
                        if (maxDistance <= 0.0f)
                        {
                            break;
                        }

                        gridRemain.Remove(maxDistanceIndex);
                        gridRemains -= gridAvailable[maxDistanceIndex];
                        totalGridRatio -= Stack.Children[maxDistanceIndex].LayoutParam().Expand;
                    }

                    // targetX accumulates how much earlier expanders grew, and each later child is
                    // pushed by that amount.
                    var targetX = 0.0f;
                    for (var i = 0; i < count; ++i)
                    {
                        var child = Stack.Children[i];
                        if (child.IsVisible)
                        {
                            if (isLTR)
                            {
                                child.X += targetX;
                            }
                            else
                            {
                                child.X -= targetX;
                            }

                            if (gridAvailable.ContainsKey(i))
                            {
                                float available = gridAvailable[i];
                                float adjust = (available - child.LayoutParam().MeasuredSize.Width);
                                targetX += adjust;

                                // In right-to-left direction the child's X also moves left by its
                                // own growth, which keeps its right edge in place.
                                if (!isLTR)
                                {
                                    child.X -= adjust;
                                }

                                // The destination starts at the child's current X minus its
                                // leading margin and uses the shared width.
                                var destination = new Rect(GetLeftIncludingMargin(child, isLTR), paddedTop, available, paddedHeight);
                                child.Arrange(destination, true);
                            }
                        }
                    }
                }
                else if (Stack.ItemAlignment == LayoutAlignment.Center)
                {
                    // For Center, every child moves by half the leftover width, hidden children
                    // included.
                    var adjustX = (bounds.Width - paddedLeft) / 2.0f;
                    foreach (var child in Stack.Children)
                    {
                        if (isLTR)
                        {
                            child.X += adjustX;
                        }
                        else
                        {
                            child.X -= adjustX;
                        }
                    }
                }
                else if (Stack.ItemAlignment == LayoutAlignment.End)
                {
                    // For End, every child moves by the whole leftover width.
                    var adjustX = bounds.Width - paddedLeft;
                    foreach (var child in Stack.Children)
                    {
                        if (isLTR)
                        {
                            child.X += adjustX;
                        }
                        else
                        {
                            child.X -= adjustX;
                        }
                    }
                }
            }

            return measured;
        }

        // Calculate based on left in LTR and right in RTL.
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static float GetLeftIncludingMargin(View view, bool isLTR = true)
        {
            // The leading margin is the left margin in left-to-right direction and the right
            // margin otherwise.
            return view.X - (isLTR ? view.LayoutParam().Margin.Left : view.LayoutParam().Margin.Right);
        }

        // Compare how often among the item's min / max values
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static float GetDistance(View view, float width)
        {
            // Returns how far the width lies outside the child's limits, positive when it is
            // violated; for example, min 50, max 80 and width 100 give max(-50, 20) = 20. A child
            // with no limits returns negative infinity, so it is never fixed early.
            var isMinSet = Dimension.IsExplicitSet(view.LayoutParam().MinimumWidth);
            var isMaxSet = Dimension.IsExplicitSet(view.LayoutParam().MaximumWidth);

            if (!isMinSet && !isMaxSet)
            {
                return float.NegativeInfinity;
            }

            var minDistance = float.NegativeInfinity;
            var maxDistance = float.NegativeInfinity;

            if (isMinSet)
            {
                minDistance = (view.LayoutParam().MinimumWidth - width);
            }

            if (isMaxSet)
            {
                maxDistance = (width - view.LayoutParam().MaximumWidth);
            }

            return MathF.Max(minDistance, maxDistance);
        }
    }
}

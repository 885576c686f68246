using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// The <see cref="VStackLayoutManager"/> class is used to manage the layout of its children in the vertical direction.
    /// It is the vertical mirror of <see cref="HStackLayoutManager"/>.
    /// </summary>
    public class VStackLayoutManager : StackLayoutManager
    {
        /// <summary>
        /// Initialize the new instance of <see cref="VStackLayoutManager"/> class.
        /// </summary>
        /// <param name="layout">The ILayout class.</param>
        public VStackLayoutManager(IStackLayout layout) : base(layout)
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
            // Measures visible children top to bottom; expanding children are measured last so
            // they only see the height the fixed children leave over.
            Thickness padding = Stack.Padding;

            var measureWidth = 0.0f;
            var measureHeight = 0.0f;
            var remainingWidth = widthConstraint - padding.HorizontalThickness;
            var remainingHeight = heightConstraint - padding.VerticalThickness;
            var visibleCount = 0;

            List<View> expandInfinity = new();

            for (int i = 0; i < Stack.Children.Count; i++)
            {
                var child = Stack.Children[i];

                if (child.IsVisible)
                {
                    if (!float.IsInfinity(remainingHeight) && child.LayoutParam().Expand > 0.0f)
                    {
                        expandInfinity.Add(child);
                    }
                    else
                    {
                        visibleCount++;
                        var csize = child.ComputeDesiredSize(remainingWidth, remainingHeight);

                        measureHeight += csize.Height;
                        remainingHeight -= csize.Height;
                        remainingHeight -= Stack.Spacing;

                        measureWidth = Math.Max(measureWidth, csize.Width);
                    }
                }
            }

            foreach (var child in expandInfinity)
            {
                visibleCount++;
                var csize = child.ComputeDesiredSize(remainingWidth, remainingHeight);

                measureHeight += csize.Height;
                remainingHeight -= csize.Height;
                remainingHeight -= Stack.Spacing;

                measureWidth = Math.Max(measureWidth, csize.Width);
            }

            measureHeight += MeasureSpacing(Stack.Spacing, visibleCount);
            measureWidth += padding.HorizontalThickness;
            measureHeight += padding.VerticalThickness;

            var measureWidthContraint = ResolveConstraints(widthConstraint, Stack.DesiredWidth, measureWidth, Stack.LayoutParam.MinimumWidth, Stack.LayoutParam.MaximumWidth);
            return new Size(measureWidthContraint, ResolveConstraints(heightConstraint, Stack.DesiredHeight, measureHeight, Stack.LayoutParam.MinimumHeight, Stack.LayoutParam.MaximumHeight));
        }

        /// <summary>
        /// Method to compute the desire width and height.
        /// </summary>
        /// <param name="bounds">Rect class for constraint value.</param>
        /// <returns>The range of width and height value.</returns>
        public override Size ArrangeChildren(Rect bounds)
        {
            // Places every visible child at its measured height, then heightens expanding children
            // by their share of leftover space or shifts all children for Center and End alignment.
            Thickness padding = Stack.Padding;
            float spacing = Stack.Spacing;
            var count = Stack.Children.Count;
            var paddedLeft = padding.Left + bounds.Left;
            var paddedWidth = bounds.Width - padding.HorizontalThickness;
            var paddedTop = padding.Top + bounds.Top;

            var totalGridRatio = 0.0f;
            var neededGridHeight = 0.0f;

            HashSet<int> gridRemain = new();
            Dictionary<int, float> gridAvailable = new();

            var realChildrenCount = 0;
            for (int i = 0; i < Stack.Children.Count; i++)
            {
                var child = Stack.Children[i];

                if (child.IsVisible)
                {
                    realChildrenCount = i;

                    var destination = new Rect(paddedLeft, paddedTop, paddedWidth, child.LayoutParam().MeasuredSize.Height);
                    child.Arrange(destination);
                    paddedTop += destination.Height + ((i < count - 1) ? spacing : 0.0f);

                    if (child.LayoutParam().Expand > 0.0f)
                    {
                        totalGridRatio += child.LayoutParam().Expand;
                        neededGridHeight += destination.Height;

                        gridRemain.Add(i);
                    }
                }
            }

            if (realChildrenCount < count - 1)
            {
                paddedTop -= spacing;
            }

            paddedTop += padding.Bottom;

            // paddedTop now holds the content's bottom edge plus bottom padding, which is the used
            // height.
            var measured = new Size(paddedWidth, paddedTop).AdjustForFill(bounds, Stack);

            if (bounds.Height != paddedTop || totalGridRatio > 0.0f)
            {
                if (totalGridRatio > 0.0f)
                {
                    var gridRemains = bounds.Height - paddedTop + neededGridHeight;

                    // Same distribution as HStackLayoutManager: the child whose share breaks its
                    // min or max the most is fixed at its clamped height, and the rest is split
                    // again among the others.
                    while (gridRemain.Count > 0)
                    {
                        float maxDistance = float.NegativeInfinity;
                        var maxDistanceIndex = gridRemain.First();

                        foreach (var idx in gridRemain)
                        {
                            var child = Stack.Children[idx];
                            var target = MathF.Round(child.LayoutParam().Expand / totalGridRatio * gridRemains);

                            gridAvailable[idx] = target.ResolveMinMax(child.LayoutParam().MinimumHeight, child.LayoutParam().MaximumHeight);

                            var distance = GetDistance(child, target);
                            if (maxDistance < distance)
                            {
                                maxDistance = distance;
                                maxDistanceIndex = idx;
                            }
                        }

                        if (maxDistance <= 0.0f)
                        {
                            break;
                        }

                        gridRemain.Remove(maxDistanceIndex);
                        gridRemains -= gridAvailable[maxDistanceIndex];
                        totalGridRatio -= Stack.Children[maxDistanceIndex].LayoutParam().Expand;
                    }

                    var targetY = 0.0f;
                    for (var i = 0; i < count; ++i)
                    {
                        var child = Stack.Children[i];
                        if (child.IsVisible)
                        {
                            child.Y += targetY;

                            if (gridAvailable.ContainsKey(i))
                            {
                                float available = gridAvailable[i];
                                float adjust = (available - child.LayoutParam().MeasuredSize.Height);
                                targetY += adjust;

                                var destination = new Rect(paddedLeft, GetTopIncludingMargin(child), paddedWidth, available);
                                child.Arrange(destination, true);
                            }
                        }
                    }
                }
                else if (Stack.ItemAlignment == LayoutAlignment.Center)
                {
                    var adjustY = (bounds.Height - paddedTop) / 2.0f;
                    foreach (var child in Stack.Children)
                    {
                        child.Y += adjustY;
                    }
                }
                else if (Stack.ItemAlignment == LayoutAlignment.End)
                {
                    var adjustY = bounds.Height - paddedTop;
                    foreach (var child in Stack.Children)
                    {
                        child.Y += adjustY;
                    }
                }
            }

            return measured;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static float GetTopIncludingMargin(View view)
        {
            // The translation is taken back out too, since Arrange adds it again.
            return view.Y - view.LayoutParam().Margin.Top - view.LayoutParam().TranslateY;
        }

        // Gives how far a height falls outside the child's limits: positive means a violation,
        // and negative infinity means no limit is set.
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static float GetDistance(View view, float height)
        {
            var isMinSet = Dimension.IsExplicitSet(view.LayoutParam().MinimumHeight);
            var isMaxSet = Dimension.IsExplicitSet(view.LayoutParam().MaximumHeight);

            if (!isMinSet && !isMaxSet)
            {
                return float.NegativeInfinity;
            }

            var minDistance = float.NegativeInfinity;
            var maxDistance = float.NegativeInfinity;

            if (isMinSet)
            {
                minDistance = (view.LayoutParam().MinimumHeight - height);
            }

            if (isMaxSet)
            {
                maxDistance = (height - view.LayoutParam().MaximumHeight);
            }

            return MathF.Max(minDistance, maxDistance);
        }
    }
}

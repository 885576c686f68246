using System;
using System.Collections.Generic;
using System.Linq;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Lays out its children in rows and columns. A child's cell comes from its
    /// <see cref="GridParam"/> (Row, Column, RowSpan, ColumnSpan). A grid without row or column
    /// definitions has one Star row or column.
    /// </summary>
    public class Grid : Layout
    {
        private GridLayoutManager _layoutManager;

        /// <summary>
        /// Gets or sets the space between two rows.
        /// </summary>
        public float RowSpacing { get; set; }

        /// <summary>
        /// Gets or sets the space between two columns.
        /// </summary>
        public float ColumnSpacing { get; set; }

        public IList<GridRowDefinition> RowDefinitions { get; set; } = new List<GridRowDefinition>();

        public IList<GridColumnDefinition> ColumnDefinitions { get; set; } = new List<GridColumnDefinition>();

        protected override ILayoutManager LayoutManager => _layoutManager ?? (_layoutManager = new GridLayoutManager(this));

        private class GridLayoutManager : LayoutManager
        {
            private readonly Grid _grid;
            private float[] _columns;
            private float[] _rows;

            public GridLayoutManager(Grid grid) : base(grid)
            {
                _grid = grid;
            }

            public override Size Measure(float widthConstraint, float heightConstraint)
            {
                var padding = _grid.Padding;
                var availableWidth = widthConstraint - padding.HorizontalThickness;
                var availableHeight = heightConstraint - padding.VerticalThickness;
                var columns = ColumnLengths();
                var rows = RowLengths();
                var children = _grid.Children.Where(c => c.IsVisible).ToList();

                // Columns first, from the children's own widths; then every child is measured
                // with the width of its cell, which also gives the rows their sizes. A child only
                // in Auto tracks of an axis is measured without bound on it, so it takes its
                // content's size there.
                _columns = Solve(columns, availableWidth, _grid.ColumnSpacing, children, c => Cell(c.GridParam().Column, c.GridParam().ColumnSpan, columns.Length),
                    c => c.ComputeDesiredSize(OnlyAuto(columns, c.GridParam().Column, c.GridParam().ColumnSpan) ? float.PositiveInfinity : availableWidth, availableHeight).Width);
                var heights = children.ToDictionary(c => c, c =>
                {
                    var (column, span) = Cell(c.GridParam().Column, c.GridParam().ColumnSpan, columns.Length);
                    return c.ComputeDesiredSize(Extent(_columns, column, span, _grid.ColumnSpacing), OnlyAuto(rows, c.GridParam().Row, c.GridParam().RowSpan) ? float.PositiveInfinity : availableHeight).Height;
                });
                _rows = Solve(rows, availableHeight, _grid.RowSpacing, children, c => Cell(c.GridParam().Row, c.GridParam().RowSpan, rows.Length), c => heights[c]);

                var width = Extent(_columns, 0, _columns.Length, _grid.ColumnSpacing) + padding.HorizontalThickness;
                var height = Extent(_rows, 0, _rows.Length, _grid.RowSpacing) + padding.VerticalThickness;

                return new Size(ResolveConstraints(widthConstraint, _grid.DesiredWidth, width, _grid.LayoutParam().MinimumWidth, _grid.LayoutParam().MaximumWidth),
                    ResolveConstraints(heightConstraint, _grid.DesiredHeight, height, _grid.LayoutParam().MinimumHeight, _grid.LayoutParam().MaximumHeight));
            }

            public override Size ArrangeChildren(Rect bounds)
            {
                if (_columns == null)
                {
                    Measure(bounds.Width, bounds.Height);
                }

                var padding = _grid.Padding;
                var columnLengths = ColumnLengths();
                var rowLengths = RowLengths();
                // Star tracks share the space of the actual bounds, which can differ from the
                // constraint the grid was measured with.
                var columns = Distribute((float[])_columns.Clone(), columnLengths, bounds.Width - padding.HorizontalThickness, _grid.ColumnSpacing);
                var rows = Distribute((float[])_rows.Clone(), rowLengths, bounds.Height - padding.VerticalThickness, _grid.RowSpacing);

                foreach (var child in _grid.Children)
                {
                    if (!child.IsVisible)
                    {
                        continue;
                    }

                    var (column, columnSpan) = Cell(child.GridParam().Column, child.GridParam().ColumnSpan, columns.Length);
                    var (row, rowSpan) = Cell(child.GridParam().Row, child.GridParam().RowSpan, rows.Length);
                    var x = bounds.X + padding.Left + Extent(columns, 0, column, _grid.ColumnSpacing) + (column > 0 ? _grid.ColumnSpacing : 0);
                    var y = bounds.Y + padding.Top + Extent(rows, 0, row, _grid.RowSpacing) + (row > 0 ? _grid.RowSpacing : 0);

                    child.Arrange(new Rect(x, y, Extent(columns, column, columnSpan, _grid.ColumnSpacing), Extent(rows, row, rowSpan, _grid.RowSpacing)));
                }

                var size = new Size(Extent(columns, 0, columns.Length, _grid.ColumnSpacing) + padding.HorizontalThickness,
                    Extent(rows, 0, rows.Length, _grid.RowSpacing) + padding.VerticalThickness);
                return size.AdjustForFill(bounds, _grid);
            }

            private GridLength[] ColumnLengths()
            {
                return _grid.ColumnDefinitions.Count == 0 ? new[] { GridLength.Star } : _grid.ColumnDefinitions.Select(d => d.Width).ToArray();
            }

            private GridLength[] RowLengths()
            {
                return _grid.RowDefinitions.Count == 0 ? new[] { GridLength.Star } : _grid.RowDefinitions.Select(d => d.Height).ToArray();
            }

            /// <summary>
            /// Gives the first track and the span, kept inside the grid: an index past the last
            /// track goes to the last one, and a span of 0 counts as 1.
            /// </summary>
            private static (int index, int span) Cell(int index, int span, int count)
            {
                index = Math.Clamp(index, 0, count - 1);
                return (index, Math.Clamp(span, 1, count - index));
            }

            private static bool OnlyAuto(GridLength[] lengths, int index, int span)
            {
                var (first, count) = Cell(index, span, lengths.Length);
                return Enumerable.Range(first, count).All(i => lengths[i].IsAuto);
            }

            /// <summary>
            /// Gives the length of span tracks from start, spacing between them included.
            /// </summary>
            private static float Extent(float[] sizes, int start, int span, float spacing)
            {
                if (span <= 0)
                {
                    return 0;
                }

                var extent = spacing * (span - 1);
                for (int i = start; i < start + span; i++)
                {
                    extent += sizes[i];
                }
                return extent;
            }

            /// <summary>
            /// Sizes the tracks of one axis. Absolute tracks take their value; Auto tracks, and
            /// Star tracks when the space is unbounded, take their largest child. A child spanning
            /// several tracks grows the last Auto track it covers when it does not fit. Star
            /// tracks then share the space left.
            /// </summary>
            private static float[] Solve(GridLength[] lengths, float available, float spacing, List<View> children, Func<View, (int index, int span)> cellOf, Func<View, float> sizeOf)
            {
                var sizes = new float[lengths.Length];
                for (int i = 0; i < lengths.Length; i++)
                {
                    sizes[i] = lengths[i].IsAbsolute ? lengths[i].Value : 0;
                }

                foreach (var child in children.OrderBy(c => cellOf(c).span))
                {
                    var (index, span) = cellOf(child);
                    var sized = Enumerable.Range(index, span).Where(i => lengths[i].IsAuto || (lengths[i].IsStar && float.IsInfinity(available))).ToList();
                    if (sized.Count == 0)
                    {
                        continue;
                    }

                    var missing = sizeOf(child) - Extent(sizes, index, span, spacing);
                    if (missing > 0)
                    {
                        sizes[sized.Last()] += missing;
                    }
                }

                return Distribute(sizes, lengths, available, spacing);
            }

            /// <summary>
            /// Shares the space that the other tracks leave among the Star tracks by weight. With
            /// unbounded space each Star track takes its weight times the largest size per weight
            /// among them, so they keep their ratio and every child fits.
            /// </summary>
            private static float[] Distribute(float[] sizes, GridLength[] lengths, float available, float spacing)
            {
                var totalWeight = lengths.Where(l => l.IsStar).Sum(l => l.Value);
                if (totalWeight <= 0)
                {
                    return sizes;
                }

                if (float.IsInfinity(available))
                {
                    var unit = Enumerable.Range(0, sizes.Length).Where(i => lengths[i].IsStar && lengths[i].Value > 0).Max(i => sizes[i] / lengths[i].Value);
                    for (int i = 0; i < sizes.Length; i++)
                    {
                        if (lengths[i].IsStar)
                        {
                            sizes[i] = unit * lengths[i].Value;
                        }
                    }
                    return sizes;
                }

                var used = spacing * (sizes.Length - 1);
                for (int i = 0; i < sizes.Length; i++)
                {
                    if (!lengths[i].IsStar)
                    {
                        used += sizes[i];
                    }
                }

                var rest = MathF.Max(0, available - used);
                for (int i = 0; i < sizes.Length; i++)
                {
                    if (lengths[i].IsStar)
                    {
                        sizes[i] = rest * lengths[i].Value / totalWeight;
                    }
                }
                return sizes;
            }
        }
    }
}

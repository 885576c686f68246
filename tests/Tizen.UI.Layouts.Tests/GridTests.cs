/*
 * Builds grids, lets one frame pass and checks where their children land. The first test mixes
 * absolute, Auto and Star tracks with spacing and a three-column span. The second puts a grid with
 * Star rows weighted 1 and 2 inside a ScrollLayout, where its height is unbounded, and checks that
 * the rows keep that weighting.
 */
using Tizen.UI.Layouts;

namespace Tizen.UI.Tests
{
    public class GridTests
    {
        [Fact]
        public void AGridPlacesChildrenByRowColumnAndSpanOverAbsoluteAutoAndStarTracks()
        {
            UITest.Run(app =>
            {
                var grid = new Grid { Width = 400, Height = 300, ColumnSpacing = 10, RowSpacing = 5 };
                grid.ColumnDefinitions.Add(new GridLength(100));
                grid.ColumnDefinitions.Add(GridLength.Auto);
                grid.ColumnDefinitions.Add(GridLength.Star);
                grid.RowDefinitions.Add(GridLength.Auto);
                grid.RowDefinitions.Add(GridLength.Star);
                grid.RowDefinitions.Add(new GridLength(50));
                var a = new View { DesiredWidth = 60, DesiredHeight = 40 };
                // Column 1 is Auto, so it takes b's 70. a is not Fill, so it keeps its 60 x 40 at
                // the top left of its cell.
                var b = new View { DesiredWidth = 70, DesiredHeight = 20 }.Column(1);
                var wide = new View().Row(1).Fill();
                wide.GridParam().ColumnSpan = 3;
                var corner = new View().Row(2).Column(2).Fill();
                foreach (var child in new[] { a, b, wide, corner })
                {
                    grid.Add(child);
                }
                Window.Default.DefaultLayer.Add(grid);

                Driver.Wait(16);

                // Columns 100, 70 (Auto), 210 (Star); rows 40 (Auto), 200 (Star), 50.
                Assert.Equal(new Rect(0, 0, 60, 40), a.Bounds);
                // b starts after column 0 and one spacing: 100 + 10 = 110.
                Assert.Equal(new Rect(110, 0, 70, 20), b.Bounds);
                // wide starts below the Auto row and one row spacing, at 40 + 5 = 45, and spans
                // 100 + 10 + 70 + 10 + 210 = 400.
                Assert.Equal(new Rect(0, 45, 400, 200), wide.Bounds);
                // corner starts at x 100 + 10 + 70 + 10 = 190 and y 40 + 5 + 200 + 5 = 250.
                Assert.Equal(new Rect(190, 250, 210, 50), corner.Bounds);
            });
        }

        [Fact]
        public void StarRowsKeepTheirWeightsAndFitTheirChildrenWhenTheGridIsMeasuredWithoutBound()
        {
            UITest.Run(app =>
            {
                var grid = new Grid { RowSpacing = 10 }.FillHorizontal();
                grid.RowDefinitions.Add(GridLength.Star);
                grid.RowDefinitions.Add(new GridLength(2, GridUnitType.Star));
                var a = new View { DesiredWidth = 10, DesiredHeight = 50 };
                // b needs 60 over two shares, which is only 30 per share, so a's 50 per share
                // decides the share size.
                var b = new View { DesiredWidth = 10, DesiredHeight = 60 }.Row(1);
                grid.Add(a);
                grid.Add(b);
                var scroll = new ScrollLayout { Width = 400, Height = 400, Content = grid };
                Window.Default.DefaultLayer.Add(scroll);

                Driver.Wait(16);

                // a needs 50 for one share, so the rows are 50 and 100.
                Assert.Equal(160, grid.Height);
                // The grid is 50 + 10 + 100 = 160 high. b starts at 50 + 10 = 60 and keeps its
                // desired 60 rather than filling its 100-high row.
                Assert.Equal(new Rect(0, 0, 10, 50), a.Bounds);
                Assert.Equal(new Rect(0, 60, 10, 60), b.Bounds);
            });
        }
    }
}

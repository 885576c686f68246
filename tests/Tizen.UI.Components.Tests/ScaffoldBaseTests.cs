/*
 * Places a body, an indicator strip and a floating button inside a 1920 by 1080 ScaffoldBase, then
 * checks where each one lands. It rechecks after the colour, the origin, the extra offset and the
 * system bars change. Each group of property writes is followed by a 50 ms wait, so the assertions
 * after it read the layout that the wait lets run. The indicator and navigation bar thicknesses
 * come from UIVariables.Current after UIConfigManager.Init, so the expected rectangles follow that
 * configuration rather than fixed numbers.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class ScaffoldBaseTests
    {
        /// <summary>
        /// Turns the protected Body into a settable Content, so the object initializer can place
        /// the body and a later null assignment can take it out.
        /// </summary>
        private class Scaffold : ScaffoldBase
        {
            public View Content
            {
                set => Body = value;
            }
        }

        [Fact]
        public void BodyIndicatorAreaAndFloatingButtonArePlacedAsConfigured()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var body = new View().HorizontalLayoutAlignment(LayoutAlignment.Fill).VerticalLayoutAlignment(LayoutAlignment.Fill);
                var fab = new View { DesiredWidth = 100, DesiredHeight = 100 };
                var scaffold = new Scaffold
                {
                    Width = 1920,
                    Height = 1080,
                    HasIndicatorArea = true,
                    Content = body,
                    FloatingActionButton = fab,
                    FloatingOffset = new Point(16, 24),
                };
                Window.Default.DefaultLayer.Add(scaffold);
                Driver.Wait(50);

                float indicator = UIVariables.Current.SystemIndicatorThickness;
                // The indicator strip is found as the child of the body's parent that is neither
                // the body nor the button, so this lookup needs all three to share that parent.
                var area = ((ViewGroup)body.Parent).Children.First(v => v != body && v != fab);
                Assert.Equal(new Rect(0, 0, 1920, indicator), new Rect(area.X, area.Y, area.Width, area.Height));
                Assert.Equal(Color.Transparent, area.BackgroundColor);
                Assert.Equal(new Rect(0, indicator, 1920, 1080 - indicator), new Rect(body.X, body.Y, body.Width, body.Height));
                // With the origin left at its default the button sits at the bottom end: 1920 - 16
                // - 100 = 1804 across and 1080 - 24 - 100 = 956 down.
                Assert.Equal(new Point(1920 - 16 - 100, 1080 - 24 - 100), new Point(fab.X, fab.Y));

                scaffold.IndicatorAreaColor = new Color(1, 0, 0, 1);
                scaffold.FloatingOrigin = FloatingOrigin.BottomStart;
                scaffold.SetExtraFloatingOffsetY(10);
                scaffold.HasNavigationBarArea = true;
                Driver.Wait(50);
                float navigationBar = UIVariables.Current.SystemNavigationBarThickness;
                Assert.Equal(new Color(1, 0, 0, 1), area.BackgroundColor);
                Assert.Equal(1080 - indicator - navigationBar, body.Height);
                // BottomStart puts the button 16 from the left edge, and the extra 10 adds to the
                // offset of 24, giving 34 above the navigation bar.
                Assert.Equal(new Point(16, 1080 - navigationBar - 34 - 100), new Point(fab.X, fab.Y));

                scaffold.HasIndicatorArea = false;
                Driver.Wait(50);
                // Without the indicator strip the body moves up to the top edge.
                Assert.Equal(0, body.Y);

                // A null body clears the content.
                scaffold.Content = null;
                Assert.Null(body.Parent);
            });
        }
    }
}

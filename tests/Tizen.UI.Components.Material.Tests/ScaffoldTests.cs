using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class ScaffoldTests
    {
        private static View Box(float width, float height) => new View { DesiredWidth = width, DesiredHeight = height };

        /// <summary>Runs six frames: a layout that moves a view asks for another pass.</summary>
        private static void Settle()
        {
            for (int i = 0; i < 6; i++)
            {
                Driver.Wait(16);
            }
        }

        private static Rect Bounds(View view) => new Rect(view.ScreenPosition.X, view.ScreenPosition.Y, view.Width, view.Height);

        [Fact]
        public void ScaffoldAndAppBarLayOutTheirParts()
        {
            MaterialTest.Run(app =>
            {
                var v = AppBarVariables.Default;
                View leading = Box(48, 48), first = Box(40, 40), second = Box(40, 40), trailing = Box(30, 30);
                var appBar = new AppBar { Leading = leading, Title = "Inbox", Trailing = trailing };
                appBar.ActionButtons.Add(first);
                appBar.ActionButtons.Add(second);
                View content = new View().FillHorizontal().VerticalLayoutAlignment(LayoutAlignment.Fill), bottomBar = Box(1920, 100), fab = Box(100, 100);
                var scaffold = new Scaffold
                {
                    Width = 1920,
                    Height = 1080,
                    AppBar = appBar,
                    Content = content,
                    BottomBar = bottomBar,
                    FloatingActionButton = fab,
                    FloatingOffset = new Point(16, 24),
                };
                Window.Default.DefaultLayer.Add(scaffold);
                Settle();

                float top = v.Thickness;
                Assert.Equal(new Rect(0, 0, 1920, top), Bounds(appBar));
                Assert.Equal(new Rect(0, top, 1920, 1080 - top - 100), Bounds(content));
                Assert.Equal(new Rect(0, 980, 1920, 100), Bounds(bottomBar));
                // The floating button stands above the bottom bar.
                Assert.Equal(new Point(1920 - 16 - 100, 980 - 24 - 100), fab.ScreenPosition);

                // Leading, title, actions and trailing from start to end, the title taking what is left.
                Assert.Equal(v.Padding.Left, leading.ScreenPosition.X);
                var title = appBar.TitleContent.Parent;
                float trailingX = 1920 - v.Padding.Right - 30;
                Assert.Equal(v.Padding.Left + 48 + v.SpaceBetweenLeadingAndTitle, title.ScreenPosition.X);
                Assert.Equal(trailingX, trailing.ScreenPosition.X);
                Assert.Equal(trailingX - v.SpaceBetweenActionButtonsTrailing - 40, second.ScreenPosition.X);
                Assert.Equal(second.ScreenPosition.X - v.ActionButtonSpacing - 40, first.ScreenPosition.X);
                Assert.Equal(first.ScreenPosition.X - v.SpaceBetweenTitleAndActionButtons, title.ScreenPosition.X + title.Width);

                // Without a leading view the title starts at the padding plus the extra title start
                // padding; without action buttons it reaches the trailing view.
                appBar.Leading = null;
                appBar.ActionButtons.Clear();
                Settle();
                Assert.Equal(v.Padding.Left + v.ExtraTitleStartPadding, title.ScreenPosition.X);
                Assert.Equal(trailingX - v.SpaceBetweenActionButtonsTrailing, title.ScreenPosition.X + title.Width);
            });
        }

        [Fact]
        public void CardHoldsItsContentAndDividerDrawsItsStyleAcrossItsLength()
        {
            MaterialTest.Run(app =>
            {
                var inner = new View();
                var card = new Card { Content = inner, Width = 300, Height = 200 };
                var divider = new Divider { Thickness = 2, Style = DividerStyle.Dotted, Width = 20, Height = 2 };
                var vertical = new Divider(DividerDirection.Vertical) { Width = 2, Height = 100, Y = 300 };
                Window.Default.DefaultLayer.Add(card);
                Window.Default.DefaultLayer.Add(divider);
                Window.Default.DefaultLayer.Add(vertical);
                Settle();
                Assert.Equal(new Rect(0, 0, 300, 200), Bounds(inner));
                // Dots as wide as the line is thick, 3 thicknesses apart from the start edge; a
                // vertical line down the middle.
                string dump = Driver.Dump();
                Assert.Contains("path=[oval(1,1 r=1,1) oval(7,1 r=1,1) oval(13,1 r=1,1) oval(19,1 r=1,1)]", dump);
                Assert.Contains("path=[move(1,0) line(1,100)]", dump);

                // With no thickness there are no dots, and the loop ends.
                divider.Thickness = 0;
                Settle();
                Assert.DoesNotContain("oval(", Driver.Dump());
            });
        }
    }
}

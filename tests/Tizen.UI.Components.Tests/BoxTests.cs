/*
 * Checks that the clickable and selectable stack and grid boxes place two 100 by 50 children by
 * their spacing, padding and column definitions. It also checks that tapping a child raises
 * Clicked on the whole box. Each box gets its own 300-wide slot on screen. The expected point of
 * its second child drives both the layout check and where the tap lands.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class BoxTests
    {
        [Fact]
        public void BoxesLayOutTheirChildrenAndActAsOneControl()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                // Second is the expected top-left of the second child. For the VStack: 5 padding +
                // 50 height + 10 spacing gives Y 65, and the 5 padding also gives X 5.
                var boxes = new (View Box, Point Second)[]
                {
                    (new ClickableHStack { Spacing = 10 }, new Point(110, 0)),
                    (new ClickableVStack { Spacing = 10, Padding = new Thickness(5) }, new Point(5, 65)),
                    (new ClickableGrid { ColumnSpacing = 20, ColumnDefinitions = { GridLength.Auto, GridLength.Auto } }, new Point(120, 0)),
                    (new SelectableHStack { Spacing = 30 }, new Point(130, 0)),
                    (new SelectableVStack { Spacing = 40 }, new Point(0, 90)),
                };
                var clicks = new List<View>();
                for (int i = 0; i < boxes.Length; i++)
                {
                    // The second child is tagged with Column(1) for the grid. The stacks' expected
                    // points show them placing it after the first child regardless.
                    var box = boxes[i].Box;
                    (box.X, box.Y, box.Width, box.Height) = (i * 300, 100, 250, 250);
                    ((ILayoutBox)box).Children.Add(new View { DesiredWidth = 100, DesiredHeight = 50 });
                    ((ILayoutBox)box).Children.Add(new View { DesiredWidth = 100, DesiredHeight = 50 }.Column(1));
                    ((IClickable)box).Clicked += (s, e) => clicks.Add((View)s);
                    Window.Default.DefaultLayer.Add(box);
                }
                Driver.Wait(20);

                foreach (var (box, second) in boxes)
                {
                    var child = ((ILayoutBox)box).Children[1];
                    Assert.Equal(second, new Point(child.X, child.Y));
                    // Taps the centre of the second child, 50 across and 25 down inside its 100 by
                    // 50 area.
                    Driver.Tap(box.X + second.X + 50, box.Y + second.Y + 25);
                }
                // Every box reports one click, in the order tapped, with itself as the sender.
                Assert.Equal(boxes.Select(b => b.Box), clicks);
                // A tap on a selectable box also selects it.
                Assert.True(((Selectable)boxes[3].Box).IsSelected && ((Selectable)boxes[4].Box).IsSelected);
            });
        }
    }
}

/*
 * Builds a small view tree and checks it three ways: through view properties, through the text of
 * Driver.Dump, and through sibling-order changes and lookups by name and ID. The Order helper
 * reads sibling order back from the dump's indentation.
 */
namespace Tizen.UI.Tests
{
    public class ViewTreeTests
    {
        [Fact]
        public void ViewTreeKeepsChildrenLooksAndOrderAndFindsItsViews()
        {
            UITest.Run(app =>
            {
                var blue = new Color(0, 0, 1, 1);
                var red = new Color(1, 0, 0, 1);
                var root = new ViewGroup { Name = "root", X = 100, Y = 50, Width = 400, Height = 300 };
                var a = new View { Name = "a", X = 10, Y = 20, Width = 100, Height = 80, BackgroundColor = blue, Opacity = 0.5f, MultipliedColor = red };
                a.CornerRadius = new CornerRadius(8);
                a.BorderlineWidth = 2;
                a.BorderlineColor = red;
                a.SetShadow(new Shadow { Color = Color.Black, BlurRadius = 4 });
                var b = new View { Name = "b" };
                b.SetBackground(new LinearGradientBackground { StartPoint = new Point(0, 0), EndPoint = new Point(1, 1), GradientStops = { new GradientStop(red, 0), new GradientStop(blue, 1) } });
                var c = new View { Name = "c" };
                c.SetBackground(new ImageBackground { Url = "res/tile.png" });
                root.Add(a);
                root.Add(b);
                root.Add(c);
                Window.Default.DefaultLayer.Add(root);

                Assert.True(c.IsOnWindow);
                Assert.Equal(new Rect(10, 20, 100, 80), new Rect(a.X, a.Y, a.Width, a.Height));
                // The screen position is the root's (100,50) plus a's (10,20), which is (110,70).
                Assert.Equal(new Point(110, 70), a.ScreenPosition);
                Assert.Equal(blue, a.BackgroundColor);
                Assert.Equal(red, a.MultipliedColor);
                Assert.Equal(0.5f, a.Opacity);
                Assert.Equal(new CornerRadius(8), a.CornerRadius);
                Assert.Equal(red, a.BorderlineColor);
                // A gradient background leaves BackgroundColor at its default value.
                Assert.Equal(default, b.BackgroundColor);
                string dump = Driver.Dump();
                // In the dump, the multiplied colour appears as color and the background colour as
                // bg, each written as hex RGBA.
                Assert.Contains($"View #{a.ID} \"a\" pos=(10,20) size=(100,80) screen=(110,70) color=#ff0000ff opacity=0.5 bg=#0000ffff shadow=#000000ff shadowBlur=4 radius=(8,8,8,8) border=2#ff0000ff visible", dump);
                Assert.Contains($"View #{b.ID} \"b\" pos=(0,0) size=(0,0) screen=(100,50) bg=gradient visible", dump);
                // c's line is matched without its ID, so only the text after the ID is checked.
                Assert.Contains($"\"c\" pos=(0,0) size=(0,0) screen=(100,50) bg=image:res/tile.png visible", dump);

                c.LowerToBottom();
                a.Raise();
                // LowerToBottom gives c, a, b. Raise then moves a up one step, past b, which gives
                // c, b, a.
                Assert.Equal(new[] { "c", "b", "a" }, Order(root));
                // RaiseAbove puts c directly above b and leaves a on top.
                c.RaiseAbove(b);
                Assert.Equal(new[] { "b", "c", "a" }, Order(root));

                Assert.Same(b, root.GetDescendant("b"));
                Assert.Same(c, root.GetDescendant(c.ID));
                Assert.Same(a, View.FindViewById(a.ID));

                root.Remove(b);
                Assert.False(b.IsOnWindow);
                Assert.Null(root.GetDescendant("b"));
                Assert.DoesNotContain("\"b\"", Driver.Dump());
                // The root is taken off so that its views don't stay in the scene for later tests.
                Window.Default.DefaultLayer.Remove(root);
            });
        }

        // Sibling order of root's children, back to front, as the dump shows it.
        static string[] Order(View root)
        {
            // Split gives one entry per line of the dump.
            var lines = Driver.Dump().Split('\n');
            int at = Array.FindIndex(lines, l => l.Contains($"#{root.ID} "));
            // Direct children are indented two spaces deeper than the root's line.
            int depth = lines[at].Length - lines[at].TrimStart().Length + 2;
            // The subtree ends at the first line indented less than depth. From it, only lines at
            // exactly that depth are kept, and each name is taken as the text after the first
            // quote, so a child line without quotes would throw.
            return lines.Skip(at + 1).TakeWhile(l => l.Length - l.TrimStart().Length >= depth)
                .Where(l => l.Length - l.TrimStart().Length == depth).Select(l => l.Split('"')[1]).ToArray();
        }
    }
}

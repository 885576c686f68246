/*
 * Checks view behaviour that depends on the tree: visibility events with a flag saying whether a
 * parent caused them, touch insets that widen the hit area, child-list edits that keep Parent and
 * IsOnWindow in step, and layout direction inherited from parents unless set on the view itself.
 */
namespace Tizen.UI.Tests
{
    public class ViewFeatureTests
    {
        [Fact]
        public void VisibilityChangedReportsEachChangeOnceWhetherMadeByTheViewOrAParent()
        {
            UITest.Run(app =>
            {
                var parent = new ViewGroup();
                var child = new View();
                parent.Add(child);
                Window.Default.DefaultLayer.Add(parent);
                var events = new List<(bool, bool)>();
                // Each entry is the new visibility paired with whether a parent's change caused
                // it.
                child.VisibilityChanged += (s, e) => events.Add((e.Visibility, e.ChangedByParent));

                child.IsVisible = false;
                child.IsVisible = true;
                // Hiding the parent is reported to the child as (false, true), changed by the
                // parent.
                parent.IsVisible = false;
                child.IsVisible = false;  // under a hidden parent
                parent.IsVisible = true;  // the child stays hidden: nothing to report

                // In the expected list, hiding the child under an already hidden parent still
                // gives (false, false), and showing the parent again adds nothing.
                Assert.Equal(new[] { (false, false), (true, false), (false, true), (false, false) }, events);
            });
        }

        [Fact]
        public void TouchEdgeInsetsWidenTheTouchAreaOnEachSide()
        {
            UITest.Run(app =>
            {
                // The tap points show the order as left, top, right, bottom. The 50 by 50 button
                // at (100,100) accepts touches from x 90 to 180 and from y 80 to 190.
                var insets = new Thickness(10, 20, 30, 40);
                var button = new View { X = 100, Y = 100, Width = 50, Height = 50, TouchEdgeInsets = insets };
                Window.Default.DefaultLayer.Add(button);
                var downs = new List<Point>();
                // Only Down positions are recorded, so each tap adds at most one entry.
                button.TouchEvent += (s, e) => { if (e.Touch[0].State == TouchState.Down) downs.Add(e.Touch[0].Position); };

                Driver.Tap(91, 81);    // inside the left and top insets
                Driver.Tap(179, 189);  // inside the right and bottom insets
                Driver.Tap(89, 120);   // just outside
                Driver.Tap(120, 79);

                // Positions are local to the button even inside an inset. (91,81) minus the origin
                // (100,100) is (-9,-19), and (179,189) gives (79,89).
                Assert.Equal(new[] { new Point(-9, -19), new Point(79, 89) }, downs);
                Assert.Equal(insets, button.TouchEdgeInsets);
            });
        }

        [Fact]
        public void InsertRemoveAtAndClearKeepTheChildrenAndTheSceneInStep()
        {
            UITest.Run(app =>
            {
                var group = new ViewGroup();
                Window.Default.DefaultLayer.Add(group);
                var a = new View { Name = "a" };
                var b = new View { Name = "b" };
                var c = new View { Name = "c" };
                group.Add(a);
                group.Add(c);
                // Insert at index 1 places b between a and c.
                group.Insert(1, b);
                Assert.Equal(new[] { a, b, c }, group.Children);
                Assert.True(b.IsOnWindow);
                Assert.Same(group, b.Parent);

                // RemoveAt clears the removed child's parent and takes it off the window.
                group.RemoveAt(0);
                Assert.False(a.IsOnWindow);
                Assert.Null(a.Parent);

                group.Clear();
                Assert.Empty(group.Children);
                Assert.False(b.IsOnWindow || c.IsOnWindow);
                Assert.Null(c.Parent);
                // Once the child is cleared from the group, it can no longer be found by ID
                // through that group.
                Assert.Null(group.GetDescendant(c.ID));
            });
        }

        [Fact]
        public void LayoutDirectionFollowsTheParentUnlessSetOnTheView()
        {
            UITest.Run(app =>
            {
                var root = new ViewGroup();
                var inner = new ViewGroup();
                var leaf = new View();
                // A direction set on the view itself is not replaced by the parent's.
                var fixedLeaf = new View { LayoutDirection = LayoutDirection.LeftToRight };
                inner.Add(leaf);
                root.Add(inner);
                root.Add(fixedLeaf);
                Window.Default.DefaultLayer.Add(root);
                var changed = new List<View>();
                foreach (var view in new[] { inner, leaf, fixedLeaf })
                {
                    view.LayoutDirectionChanged += (s, e) => changed.Add((View)s);
                }

                // Changing the root raises LayoutDirectionChanged on inner and leaf, which
                // inherit, but not on fixedLeaf.
                root.LayoutDirection = LayoutDirection.RightToLeft;

                Assert.Equal(new View[] { inner, leaf }, changed);
                Assert.Equal(LayoutDirection.RightToLeft, leaf.LayoutDirection);
                Assert.Equal(LayoutDirection.LeftToRight, fixedLeaf.LayoutDirection);
                var late = new View();
                inner.Add(late);
                // A child added after the change takes the inherited direction straight away.
                Assert.Equal(LayoutDirection.RightToLeft, late.LayoutDirection);
            });
        }
    }
}

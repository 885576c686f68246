/*
 * Moves focus with direction keys over three focusable views and checks both the FocusChanged
 * sequence and what a custom IFocusAlgorithm is asked. In the first test the algorithm receives
 * the built-in proposal, and its own answer takes focus instead. In the second it is asked even
 * when no view lies in the pressed direction. Both tests clear focus and the algorithm afterwards
 * because FocusManager.Instance is shared.
 */
namespace Tizen.UI.Tests
{
    public class FocusTests
    {
        /// <summary>
        /// Forwards each query, without the device name, to the Next delegate, so a test can record
        /// the arguments and choose the answer.
        /// </summary>
        private class Algorithm : IFocusAlgorithm
        {
            public Func<View, View, FocusDirection, View> Next;

            public View GetNextFocusableView(View current, View proposed, FocusDirection direction, string deviceName) => Next(current, proposed, direction);
        }

        [Fact]
        public void DirectionKeysMoveFocusAndACustomAlgorithmIsAsked()
        {
            UITest.Run(app =>
            {
                var a = new View { X = 1500, Y = 700, Width = 100, Height = 100, Focusable = true };
                var b = new View { X = 1700, Y = 700, Width = 100, Height = 100, Focusable = true };
                var c = new View { X = 1500, Y = 900, Width = 100, Height = 100, Focusable = true };
                foreach (var view in new[] { a, b, c })
                {
                    Window.Default.DefaultLayer.Add(view);
                }
                var focus = FocusManager.Instance;
                // Clearing first makes the first recorded change start from null.
                focus.ClearFocus();
                var changes = new List<(View, View)>();
                EventHandler<FocusChangedEventArgs> changed = (s, e) => changes.Add((e.PreviousFocusedView, e.FocusedView));
                focus.FocusChanged += changed;

                focus.SetFocus(a);
                Driver.Key("Right");
                Driver.Key("Left");
                Driver.Key("Down");
                // b lies to the right of a and c below it, so Right, Left and Down go a to b, b to
                // a and a to c.
                Assert.Equal(new[] { (null, a), (a, b), (b, a), (a, c) }, changes);

                var asked = new List<(View, View, FocusDirection)>();
                focus.SetCustomFocusAlgorithm(new Algorithm { Next = (current, proposed, direction) => { asked.Add((current, proposed, direction)); return b; } });
                Driver.Key("Up");
                focus.SetCustomFocusAlgorithm(null);
                focus.FocusChanged -= changed;
                focus.ClearFocus();

                // Up from c proposes a, the view above it; the algorithm returns b instead, and
                // focus moves from c to b.
                Assert.Equal(new[] { (c, a, FocusDirection.Up) }, asked);
                Assert.Equal((c, b), changes[^1]);
            });
        }

        [Fact]
        public void ACustomAlgorithmIsAskedAtAnEdgeWhereNoViewIsProposed()
        {
            UITest.Run(app =>
            {
                var a = new View { X = 1500, Y = 700, Width = 100, Height = 100, Focusable = true };
                var b = new View { X = 1700, Y = 700, Width = 100, Height = 100, Focusable = true };
                Window.Default.DefaultLayer.Add(a);
                Window.Default.DefaultLayer.Add(b);
                var focus = FocusManager.Instance;
                focus.SetFocus(b);

                var asked = new List<(View, View, FocusDirection)>();
                focus.SetCustomFocusAlgorithm(new Algorithm { Next = (current, proposed, direction) => { asked.Add((current, proposed, direction)); return a; } });
                Driver.Key("Right");
                focus.SetCustomFocusAlgorithm(null);

                // b is the rightmost view, so nothing is proposed and the algorithm gets null, yet
                // its answer a still takes focus.
                Assert.Equal(new[] { (b, (View)null, FocusDirection.Right) }, asked);
                Assert.Same(a, focus.GetFocused());
                focus.ClearFocus();
            });
        }
    }
}

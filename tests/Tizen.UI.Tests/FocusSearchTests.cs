/*
 * Checks that FocusManager's nearest-focusable search stays inside the root view it is given, and
 * that a custom focus algorithm can only pick a view inside that root. Focus and the custom
 * algorithm both live on the shared FocusManager.Instance, so the test resets both when it ends.
 */
namespace Tizen.UI.Tests
{
    public class FocusSearchTests
    {
        /// <summary>
        /// Answers every focus query with whatever view Answer holds, ignoring the current and
        /// proposed views, so the test can change the answer between calls.
        /// </summary>
        private class Algorithm : IFocusAlgorithm
        {
            public View Answer;

            public View GetNextFocusableView(View current, View proposed, FocusDirection direction, string deviceName) => Answer;
        }

        [Fact]
        public void TheNearestFocusableViewIsSearchedInsideARootAndACustomAnswerOutsideItIsDropped()
        {
            UITest.Run(app =>
            {
                // A scrolling list looks for the next item inside its content before it scrolls.
                var content = new ViewGroup { Width = 300, Height = 400 };
                var first = new View { Width = 100, Height = 100, Focusable = true };
                var second = new View { Y = 200, Width = 100, Height = 100, Focusable = true };
                var outside = new View { X = 500, Width = 100, Height = 100, Focusable = true };
                content.Add(first);
                content.Add(second);
                Window.Default.DefaultLayer.Add(content);
                Window.Default.DefaultLayer.Add(outside);
                var focus = FocusManager.Instance;
                focus.SetFocus(first);

                Assert.Same(first, focus.GetFocused());
                Assert.Same(second, focus.GetNearestFocusableViewOverride(content, focus.GetFocused(), FocusDirection.Down));
                // Nothing inside content lies to the right of first; outside does, at X 500, but
                // it is not under the root, so the result is null.
                Assert.Null(focus.GetNearestFocusableViewOverride(content, first, FocusDirection.Right));

                var algorithm = new Algorithm { Answer = outside };
                focus.SetCustomFocusAlgorithm(algorithm);
                // The custom answer outside lies beyond content, so it is dropped and the result
                // is null.
                Assert.Null(focus.GetNearestFocusableViewOverride(content, first, FocusDirection.Down));
                algorithm.Answer = second;
                // An answer inside the root is returned, even for Right, where the built-in search
                // found nothing.
                Assert.Same(second, focus.GetNearestFocusableViewOverride(content, first, FocusDirection.Right));
                focus.SetCustomFocusAlgorithm(null);
                focus.ClearFocus();
            });
        }
    }
}

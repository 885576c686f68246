/*
 * Pushes and pops pages and a modal on a Navigator, and records every transition callback into one
 * shared log. The log fixes the order: the leaving page's will-disappear, the arriving page's
 * will-appear, then the two did callbacks. Animated transitions are sampled partway through by
 * position or opacity, then checked again once settled. Back navigation goes through NavigateBack,
 * which reports whether it closed anything.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class NavigatorTests
    {
        private class Page : ViewGroup, INavigationTransition
        {
            private readonly List<string> _log;

            public Page(string name, List<string> log)
            {
                Name = name;
                _log = log;
            }

            /// <summary>
            /// Only WillAppear writes byPop, so the log tells a page shown by a pop from one shown
            /// by a push.
            /// </summary>
            public void WillAppear(bool byPop) => _log.Add($"{Name} will appear{(byPop ? " by pop" : "")}");

            public void WillDisappear(bool byPop) => _log.Add($"{Name} will disappear");

            public void DidAppear(bool byPop) => _log.Add($"{Name} did appear");

            public void DidDisappear(bool byPop) => _log.Add($"{Name} did disappear");
        }

        private class Dialog : Page, IModalContainer
        {
            /// <summary>
            /// The dialog's content is a 400 by 300 child view. Scrim is left null.
            /// </summary>
            public Dialog(List<string> log) : base("modal", log)
            {
                ModalContent = new View { Width = 400, Height = 300 };
                Add(ModalContent);
            }

            public View ModalContent { get; set; }

            public View Scrim { get; set; }
        }

        [Fact]
        public void PushPopModalsAndBackNavigationRunTheTransitionCallbacks()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var navigator = new Navigator { Width = 1920, Height = 1080 };
                Window.Default.DefaultLayer.Add(navigator);
                var log = new List<string>();
                var first = new Page("first", log);
                var second = new Page("second", log);
                var modal = new Dialog(log);

                // Without animation, both callbacks run before PushAsync returns.
                navigator.PushAsync(first, false);
                Assert.Equal(new[] { "first will appear", "first did appear" }, log);

                // An animated push slides the page up from below, then hides the covered one.
                log.Clear();
                var pushed = navigator.PushAsync(second);
                Driver.Wait(200);
                // Partway through the slide, the page sits between the bottom (1080) and the top.
                Assert.InRange(second.Y, 1, 1079);
                Assert.Equal(new[] { "first will disappear", "second will appear" }, log);
                Driver.Wait(400);
                Assert.True(pushed.IsCompleted);
                Assert.Equal(0, second.Y);
                // The covered page is hidden only after the slide ends.
                Assert.False(first.IsVisible);
                Assert.Equal(new[] { "first will disappear", "second will appear", "first did disappear", "second did appear" }, log);

                log.Clear();
                // A modal's content fades in, then the modal closes without animation.
                navigator.PushModalAsync(modal);
                // Partway through, the modal's content is neither transparent nor opaque.
                Driver.Wait(50);
                Assert.InRange(modal.ModalContent.Opacity, 0.1f, 0.9f);
                Driver.Wait(300);
                Assert.Equal(1, modal.ModalContent.Opacity);
                Assert.Same(modal, navigator.CurrentView);
                // The modal is the current view but stays out of NavigationStack, which still
                // lists only the two pages.
                Assert.Equal(new[] { first, second }, navigator.NavigationStack);

                navigator.PopModalAsync(false);
                // Popping without animation detaches the modal at once.
                Assert.Null(modal.Parent);
                navigator.PushModalAsync(modal, false);

                // Back closes the modal first, then pops pages down to the last one.
                Assert.True(navigator.NavigateBack());
                // The first back closes the modal, with a 400 ms wait for its close to finish.
                Driver.Wait(400);
                Assert.Empty(navigator.ModalStack);
                Assert.Null(modal.Parent);
                // Once the close has settled, the content's Y is back at 0.
                Assert.Equal(0, modal.ModalContent.Y);
                Assert.True(navigator.NavigateBack());
                Driver.Wait(600);
                Assert.Null(second.Parent);
                Assert.True(first.IsVisible);
                // With only the first page left, back does nothing and returns false.
                Assert.False(navigator.NavigateBack());
                // Five groups of four: the animated modal push, the unanimated pop, the unanimated
                // push again, the back that closes the modal, and the back that pops the second
                // page.
                Assert.Equal(new[]
                {
                    "second will disappear", "modal will appear", "second did disappear", "modal did appear",
                    "modal will disappear", "second will appear by pop", "modal did disappear", "second did appear",
                    "second will disappear", "modal will appear", "second did disappear", "modal did appear",
                    "modal will disappear", "second will appear by pop", "modal did disappear", "second did appear",
                    "second will disappear", "first will appear by pop", "second did disappear", "first did appear",
                }, log);

                // A page popped with its slide shows in place when pushed again without one.
                navigator.PushAsync(second, false);
                Assert.Equal(0, second.Y);
            });
        }
    }
}

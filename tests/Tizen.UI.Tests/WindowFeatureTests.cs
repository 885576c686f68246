/*
 * Checks that a layer added to the window lies above the default layer when touches are
 * hit-tested, and that removing the layer takes its views off the window so touches reach the
 * default layer again.
 */
namespace Tizen.UI.Tests
{
    public class WindowFeatureTests
    {
        [Fact]
        public void ALayerAddedToTheWindowTakesTouchesAboveTheDefaultLayerUntilRemoved()
        {
            UITest.Run(app =>
            {
                var window = Window.Default;
                var below = new View { Width = 200, Height = 200 };
                var popup = new View { Width = 100, Height = 100 };
                window.DefaultLayer.Add(below);
                var layer = new Layer();
                layer.Add(popup);
                window.Add(layer);
                var touched = new List<View>();
                below.TouchEvent += (s, e) => { touched.Add(below); e.Handled = true; };
                popup.TouchEvent += (s, e) => { touched.Add(popup); e.Handled = true; };

                // The layer added last is the last entry in Layers.
                Assert.Same(layer, window.Layers[^1]);
                Assert.Same(window, Window.GetWindow(popup));
                Assert.True(popup.IsOnWindow);
                // The point (50,50) is inside both views, and the popup in the added layer gets
                // it.
                Driver.FeedTouch(0, 50, 50);
                Driver.FeedTouch(1, 50, 50);

                window.Remove(layer);
                Assert.DoesNotContain(layer, window.Layers);
                Assert.False(popup.IsOnWindow);
                Driver.FeedTouch(0, 50, 50);
                Driver.FeedTouch(1, 50, 50);

                // Down and Up go to the popup while its layer is present, and to the view below
                // after the layer is removed.
                Assert.Equal(new[] { popup, popup, below, below }, touched);
            });
        }
    }
}

/*
 * Adds a ColorVisual to a view's shadow layer and checks, through Driver.Dump, that it appears
 * under the view with its rectangle, colour, radius and blur. Later edits to its properties show
 * up in the dump without adding it again.
 */
namespace Tizen.UI.Visuals.Tests
{
    public class VisualObjectTests
    {
        [Fact]
        public void AColorVisualInAViewsLayerShowsOnTheViewAndFollowsEditsOfItsMap()
        {
            UITest.Run(app =>
            {
                var view = new View { Name = "card", X = 10, Y = 20, Width = 200, Height = 100 };
                Window.Default.DefaultLayer.Add(view);
                var shadow = new ColorVisual
                {
                    Color = new Color(1, 0, 0, 1),
                    TransformFlags = TransformFlags.None,
                    X = 4,
                    Y = 6,
                    Width = 150,
                    Height = 80,
                    CornerRadius = new CornerRadius(12),
                    BlurRadius = 8,
                };
                view.Visuals().ShadowLayer.Add(shadow);
                // The shadow layer appears in the dump as BackgroundEffect, and the visual's line
                // follows the view's line.
                Assert.Matches("\"card\" .*\n +VisualObject #\\d+ layer=BackgroundEffect order=0 color rect=\\(4,6,150,80\\) color=#ff0000ff radius=\\(12,12,12,12\\) blur=8\n", Driver.Dump());

                shadow.Color = new Color(0, 0, 1, 0.5f);
                // With a proportional width, the 0.5 below is a fraction of the view's 200 width,
                // so the dump shows 100.
                shadow.TransformFlags = TransformFlags.WidthProportional;
                shadow.Width = 0.5f;
                // A relative corner radius is dumped with a % suffix. A blur of 0 is left out of
                // the line.
                shadow.CornerRadius = new CornerRadius(0.25f, true);
                shadow.BlurRadius = 0;
                Assert.Matches("\"card\" .*\n +VisualObject #\\d+ .* rect=\\(4,6,100,80\\) color=#0000ff80 radius=\\(0.25,0.25,0.25,0.25\\)%\n", Driver.Dump());
            });
        }
    }
}

namespace Tizen.UI.Tests
{
    public class EffectTests
    {
        [Fact]
        public void ABackdropBlurAndAnInnerShadowShowOnTheViewAndNullClearsTheEffect()
        {
            UITest.Run(app =>
            {
                var view = new View { Width = 100, Height = 100 };
                Window.Default.DefaultLayer.Add(view);

                // The blur radius is rounded half to even; a later effect replaces the earlier one.
                view.SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(2.5f));
                Assert.Contains($"#{view.ID} \"\" pos=(0,0) size=(100,100) screen=(0,0) effect=BackgroundBlurEffect(2) visible", Driver.Dump());
                view.SetRenderEffect(RenderEffect.CreateBackdropBlurEffect(3.5f));
                // The inner shadow is a borderline as wide as the largest inset plus twice the blur radius and one.
                view.SetInnerShadow(new InnerShadow { Inset = new Thickness(2, 1, 4, 3), BlurRadius = 1, Color = new Color(1, 0, 0, 0.5f) });
                Assert.Contains($"#{view.ID} \"\" pos=(0,0) size=(100,100) screen=(0,0) innerShadow=8#ff000080 effect=BackgroundBlurEffect(4) visible", Driver.Dump());

                view.SetRenderEffect(null);
                Assert.DoesNotContain("effect=", Driver.Dump());
            });
        }
    }
}

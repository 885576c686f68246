using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class MaterialApplicationTests
    {
        [Fact]
        public void StartsWithTheMaterialConfigInPlace()
        {
            MaterialTest.Run(app =>
            {
                Assert.NotNull(UIVariables.Current);
                var button = new Button { Text = "OK" };
                Window.Default.DefaultLayer.Add(button);
                Driver.Wait(32);
            });
        }
    }
}

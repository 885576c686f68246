/*
 * Checks that a MaterialApplication installs the material config and component variables. Setting
 * a theme loader whose CurrentThemeId names the dark theme then recolours token-bound colours on
 * the existing button. New components take the dark values.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class MaterialApplicationTests
    {
        private class DarkThemeLoader : MaterialThemeLoader
        {
            public DarkThemeLoader() => CurrentThemeId = "org.tizen.theme.Dark";
        }

        /// <summary>
        /// Uses Last rather than Single, so several lines holding the same text do not fail; the
        /// last one is taken.
        /// </summary>
        private static string LabelLine(string text) => Driver.Dump().Split('\n').Last(l => l.Contains($"text=\"{text}\""));

        [Fact]
        public void StartsWithTheMaterialConfigAndSwitchesToTheDarkColorTable()
        {
            MaterialTest.Run(app =>
            {
                Assert.IsType<MaterialConfig>(UIConfigManager.Current);
                Assert.IsType<MaterialComponentVariables>(UIVariables.Current);
                var button = new Button { Text = "OK" };
                Window.Default.DefaultLayer.Add(button);
                Driver.Wait(32);
                Assert.Equal("Roboto-SemiBold", button.FontFamily);
                Assert.Contains("fontSize=28 textColor=#ffffffff", LabelLine("OK"));
                Assert.Equal(new Color(0x6750A4u, 1f), button.BackgroundColor);

                // A theme change swaps in the dark table: token-bound colours follow, new components take it.
                UIThemeManager.CurrentThemeLoader = new DarkThemeLoader();
                // The wait lets the theme change reach the existing button's label before the dump
                // is read.
                Driver.Wait(32);
                Assert.Contains("textColor=#e6e1e5ff", LabelLine("OK"));
                Assert.Equal(new Color(0xD0BCFFu, 1f), new Button().BackgroundColor);
            });
        }
    }
}

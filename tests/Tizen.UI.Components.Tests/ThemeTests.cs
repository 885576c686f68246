/*
 * Checks that UIConfigManager.Init applies a config's variables and colour sources, and that a
 * bound background colour given as a token follows theme changes. It also checks the application's
 * own colour table, unbinding, direct overrides and the text colours Swatch picks. The config
 * supplies a theme loader giving "primary" and an application table giving "brand"; swapping
 * CurrentThemeLoader later only affects tokens the theme provides.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class ThemeTests
    {
        private static readonly Color Red = new Color(1, 0, 0, 1);
        private static readonly Color Green = new Color(0, 1, 0, 1);
        private static readonly Color Blue = new Color(0, 0, 1, 1);

        /// <summary>
        /// Theme source with a single "primary" entry, so the tests can swap its colour between Red
        /// and Blue.
        /// </summary>
        private class ThemeLoader : IThemeLoader
        {
            public Color Primary { get; init; }

            public IDictionary<string, Color> LoadColorTable() => new Dictionary<string, Color> { ["primary"] = Primary };
        }

        /// <summary>
        /// Overrides all three config hooks: variables (indicator thickness 42), theme loader
        /// (primary Red) and application colour table (brand Green).
        /// </summary>
        private class ThemedConfig : UIConfig
        {
            public override UIVariables CreateVariables() => new UIVariables { SystemIndicatorThickness = 42 };

            public override IThemeLoader CreateThemeLoader() => new ThemeLoader { Primary = Red };

            public override IDictionary<string, Color> CreateColorTable() => new Dictionary<string, Color> { ["brand"] = Green };
        }

        [Fact]
        public void InitSetsTheVariablesAndBoundTokenColorsFollowTheTheme()
        {
            UITest.Run(app =>
            {
                // Initialising with a plain config first shows that the later value 42 comes from
                // ThemedConfig.
                UIConfigManager.Init(new UIConfig());
                Assert.NotEqual(42, UIVariables.Current.SystemIndicatorThickness);
                UIConfigManager.Init(new ThemedConfig());
                Assert.Equal(42, UIVariables.Current.SystemIndicatorThickness);

                var background = new PropertySetter<View, Color>("Background", (v, c) => v.BackgroundColor = c);
                var themed = new View { BackgroundColor = Color.Token("primary") };
                themed.Bind(background, Color.Token("primary"));
                var branded = new View { BackgroundColor = Color.Token("brand") };
                branded.Bind(background, Color.Token("brand"));
                // Unbound before the theme changes, so it keeps the Red it resolved at creation.
                var unbound = new View { BackgroundColor = Color.Token("primary") };
                unbound.Bind(background, Color.Token("primary"));
                unbound.Unbind(background);
                var overridden = new View { BackgroundColor = Color.Token("primary") };
                overridden.Bind(background, Color.Token("primary"));
                // A direct assignment after binding; the later check shows a theme change does not
                // replace it.
                overridden.BackgroundColor = Green;
                Assert.Equal(Red, themed.BackgroundColor);
                Assert.Equal(Green, branded.BackgroundColor);

                // A theme change updates the theme layer; the application's own table wins and stays.
                UIThemeManager.CurrentThemeLoader = new ThemeLoader { Primary = Blue };
                Assert.Equal(Blue, themed.BackgroundColor);
                Assert.Equal(Green, branded.BackgroundColor);
                Assert.Equal(Red, unbound.BackgroundColor);
                // A colour the application set itself stays.
                Assert.Equal(Green, overridden.BackgroundColor);
            });
        }

        [Fact]
        public void SwatchGivesReadableTextColors()
        {
            // Dark and light swatches from opposite ends of the brightness scale, built through
            // the two constructors.
            var dark = new Swatch(0x10, 0x20, 0x40, 1);
            var light = new Swatch(new Color(1, 0.95f, 0.6f, 1), 1);

            // Dark backgrounds get white body text and light ones get black, compared on the RGB
            // channels only; alpha is checked separately.
            Assert.Equal((1f, 1f, 1f), (dark.BodyTextColor.R, dark.BodyTextColor.G, dark.BodyTextColor.B));
            Assert.Equal((0f, 0f, 0f), (light.BodyTextColor.R, light.BodyTextColor.G, light.BodyTextColor.B));
            // Title text is larger, so it may be fainter than body text.
            Assert.InRange(dark.TitleTextColor.A, 0.1f, dark.BodyTextColor.A);
            Assert.InRange(light.TitleTextColor.A, 0.1f, light.BodyTextColor.A);
            Assert.True(light.BodyTextColor.A < 1);
        }
    }
}

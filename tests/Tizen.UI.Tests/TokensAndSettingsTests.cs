/*
 * Tests three app-wide lookups: colour tokens resolved through a table registered with
 * TokenManager, label font sizes scaled by the system font-size setting, and resource paths and
 * localized strings that follow the system language. Each test runs inside UITest.Run. The second
 * and third tests put the font size and the cultures back in finally blocks, so later tests start
 * from the defaults. The nested ColorTable is both the colour lookup and the notifier that
 * reapplies tokens to views bound to it.
 */
extern alias TizenSystem;
using System.Globalization;
using TizenSystem::Tizen.System;

namespace Tizen.UI.Tests
{
    public class TokensAndSettingsTests
    {
        /// <summary>
        /// The application's colour table: on Update it hands each bound view its token again.
        /// </summary>
        private class ColorTable : Dictionary<string, Color>, ITokenTable<Color>
        {
            /// <summary>
            /// One entry per Bind call, holding the view, how to write its colour and the token to
            /// resolve again; Update walks these in insertion order.
            /// </summary>
            private readonly List<(View View, Action<object, Color> Setter, IToken Token)> _bound = new();

            public void Bind(View view, string name, Action<object, Color> setter, IToken token) => _bound.Add((view, setter, token));

            /// <summary>
            /// Matches on the view only and ignores propertyName, so a view bound twice always
            /// yields its first token. With no match, FirstOrDefault gives a default tuple whose
            /// Token is null, and the method returns false.
            /// </summary>
            public bool TryGetToken(View target, string propertyName, out IToken token)
            {
                token = _bound.FirstOrDefault(b => b.View == target).Token;
                return token != null;
            }

            /// <summary>
            /// The new colours are written before any setter runs. The test expects the token cast
            /// to give the updated colour, so running the setters first would hand the views the
            /// old entries.
            /// </summary>
            public void Update(IDictionary<string, Color> table)
            {
                foreach (var (id, color) in table)
                {
                    this[id] = color;
                }
                foreach (var (view, setter, token) in _bound)
                {
                    setter(view, (Color)token);
                }
            }
        }

        [Fact]
        public void TokensResolveThroughTheColorTableAndBoundViewsFollowItsChanges()
        {
            UITest.Run(app =>
            {
                var table = new ColorTable { ["primary"] = new Color(1, 0, 0, 1) };
                TokenManager.SetTable(TokenType.Color, table);
                var view = new View();
                // The token keeps its alpha change. Primary (1,0,0,1) with alpha 0.5 gives
                // (1,0,0,0.5), and after the update (0,0,1,1) gives (0,0,1,0.5).
                var token = Color.Token("primary").WithAlpha(0.5f);
                view.BackgroundColor = token;
                // Binding comes after the assignment, so the first colour comes from the
                // assignment and only later colours come from Update.
                table.Bind(view, nameof(View.BackgroundColor), (v, c) => ((View)v).BackgroundColor = c, token);
                Assert.Equal(new Color(1, 0, 0, 0.5f), view.BackgroundColor);

                table.Update(new Dictionary<string, Color> { ["primary"] = new Color(0, 0, 1, 1) });

                Assert.Equal(new Color(0, 0, 1, 0.5f), view.BackgroundColor);
                // A token whose name is not in the table resolves to Color.Default instead of
                // throwing.
                Assert.Equal(Color.Default, Color.Token("unknown").ToRawColor());
            });
        }

        [Fact]
        public void TheFontScaleFollowsTheSystemFontSize()
        {
            UITest.Run(app =>
            {
                var label = new TextView { Text = "abc", FontSize = 20 };
                var fixedLabel = new TextView { Text = "abc", FontSize = 20, SystemFontScaleEnabled = false };
                int changes = 0;
                EventHandler onChange = (s, e) => changes++;
                SystemFontSizeManager.FontScaleChanged += onChange;
                try
                {
                    SystemSettings.FontSize = SystemSettingsFontSize.Giant;
                    // One setting change raises FontScaleChanged exactly once.
                    Assert.Equal(1, changes);
                    Assert.Equal(1.4f, SystemFontSizeManager.CurrentFontScale);
                    // A scale of 1.4 on a font size of 20 gives 28, compared to three decimal
                    // places.
                    Assert.Equal(28f, label.ScaledFontSize, 3);
                    Assert.Equal(new Size(47, 35), label.NaturalSize);
                    // With SystemFontScaleEnabled off, the label keeps its own size whatever the
                    // system scale is.
                    Assert.Equal(20f, fixedLabel.ScaledFontSize);
                }
                finally
                {
                    // Resetting the system setting here keeps the Giant scale from reaching other
                    // tests even if an assertion fails.
                    SystemSettings.FontSize = SystemSettingsFontSize.Normal;
                    SystemFontSizeManager.FontScaleChanged -= onChange;
                }
                // After the reset, the scaled size is back to the plain font size.
                Assert.Equal(20f, label.ScaledFontSize, 3);
            });
        }

        [Fact]
        public void ResourcesAndLocalizedStringsResolveThroughTheResourceDirectoryAndResourceManager()
        {
            UITest.Run(app =>
            {
                // A file found in the resource directory comes back as the full path under its
                // image folder. A name that isn't found comes back unchanged.
                Assert.Equal(ResourceManager.ResourceDirectory + "image/dot.png", ResourceManager.GetPath("dot.png"));
                Assert.Equal("missing.png", ResourceManager.GetPath("missing.png"));

                // The cultures are saved because the language change and SetDefaultCulture below
                // alter them for the whole process.
                var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
                try
                {
                    ResourceLocalizer.LoadResourceManager("Tizen.UI.Tests.Strings", typeof(TokensAndSettingsTests).Assembly);
                    var label = new TextView();
                    // The setter runs once at binding time and again whenever the culture changes,
                    // which is what the later assertions rely on.
                    ResourceLocalizer.BindingLocalized(label, (l, text) => l.Text = text, "Greeting");
                    Assert.Equal("Hello", label.Text);
                    // A key with no entry in the loaded resources comes back as the key itself.
                    Assert.Equal("Missing", ResourceLocalizer.LocalizedString("Missing"));

                    // The system language changes: the platform switches the culture, bound texts are looked up again.
                    Driver.RunScriptLine("language ko_KR");
                    Assert.Equal("안녕하세요", label.Text);

                    // A default culture overrides the system language, so the bound label goes
                    // back to the English text.
                    ResourceLocalizer.SetDefaultCulture(new CultureInfo("en-US"));
                    Assert.Equal("Hello", label.Text);
                }
                finally
                {
                    // Passing null drops the override so that later tests follow the system
                    // language again.
                    ResourceLocalizer.SetDefaultCulture(null);
                    (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture);
                }
            });
        }
    }
}

/*
 * Checks that texts bound with the BindLocalized methods, and lookups through
 * TextTranslator.Default, come from the loaded resource strings. It also checks that they change
 * when the system language changes. Two small views implement the title and text-editable
 * interfaces so the binding methods have properties to set. The current cultures are saved first
 * and restored in finally, because the language switch changes them for the thread.
 */
using System.Globalization;
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class LocalizationTests
    {
        private class Header : View, IDoubleTitle
        {
            public string Title { get; set; }

            public string Subtitle { get; set; }
        }

        private class SearchField : View, ITextEditable
        {
            public string PlaceholderText { get; set; }

            /// <summary>
            /// Always null, since only the placeholder text is used.
            /// </summary>
            public InputMethodContext InputMethodContext => null;
        }

        [Fact]
        public void BoundTextsAndTheTranslatorFollowTheLocale()
        {
            UITest.Run(app =>
            {
                var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
                try
                {
                    // Loads strings by base name from the test assembly.
                    ResourceLocalizer.LoadResourceManager("Tizen.UI.Components.Tests.Resources.Strings", typeof(LocalizationTests).Assembly);
                    var header = new Header().BindLocalizedTitle("Title").BindLocalizedSubtitle("Subtitle").BindLocalizedAccessibilityName("Back");
                    var field = new SearchField().BindLocalizedPlaceholderText("Search").BindLocalizedAccessibilityDescription("Search");
                    Assert.Equal(("Settings", "Display", "Back"), (header.Title, header.Subtitle, header.AccessibilityName));
                    Assert.Equal(("Search", "Search"), (field.PlaceholderText, field.AccessibilityDescription));
                    Assert.Equal("Settings", TextTranslator.Default("Title"));
                    // A key with no resource comes back as the key itself.
                    Assert.Equal("Unknown", TextTranslator.Default("Unknown"));

                    // The system language changes: the platform switches the culture, then tells the application.
                    Driver.RunScriptLine("language ko_KR");
                    // The bound properties already hold the new language's strings, with no
                    // re-binding.
                    Assert.Equal(("설정", "화면", "뒤로"), (header.Title, header.Subtitle, header.AccessibilityName));
                    Assert.Equal(("검색", "검색"), (field.PlaceholderText, field.AccessibilityDescription));
                    Assert.Equal("설정", TextTranslator.Default("Title"));
                }
                finally
                {
                    (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture);
                }
            });
        }
    }
}

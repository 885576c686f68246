/*
 * Checks text views through natural sizes, Driver.Dump output and synthetic keys and taps. It
 * covers styled text with truncation, typing into a TextField and a TextEditor with a
 * three-character limit, anchor taps in markup, and splitting markup text into pages that keep
 * their tags.
 */
namespace Tizen.UI.Tests
{
    public class TextTests
    {
        [Fact]
        public void ShowsTextWithItsStyleAndTakesTypedKeysIntoFieldsAndEditors()
        {
            UITest.Run(app =>
            {
                var label = new TextView
                {
                    Text = "Hello world",
                    FontSize = 20,
                    TextColor = new Color(1, 0, 0, 1),
                    HorizontalAlignment = TextAlignment.Center,
                    VerticalAlignment = TextAlignment.End,
                };
                Window.Default.DefaultLayer.Add(label);
                // Natural size: 0.55 x 20 a character, 1.25 x 20 a line.
                Assert.Equal(new Size(121, 25), label.NaturalSize);
                // At 11 per character, a width of 100 holds nine characters: with an ellipsis
                // eight of them show, and when clipped all nine show.
                label.Width = 100;
                label.Height = 30;
                Assert.Equal(TextAlignment.Center, label.HorizontalAlignment);
                Assert.Equal(TextAlignment.End, label.VerticalAlignment);
                // End as the vertical alignment shows as BOTTOM in the dump.
                Assert.Contains("text=\"Hello wo\u2026\" fontSize=20 textColor=#ff0000ff align=CENTER,BOTTOM", Driver.Dump());
                label.TextOverflow = TextOverflow.Clip;
                Assert.Contains("text=\"Hello wor\"", Driver.Dump());

                var field = new TextField { Y = 100, Width = 300, Height = 40, MaxLength = 3 };
                var editor = new TextEditor { Y = 200, Width = 300, Height = 100, MaxLength = 3 };
                Window.Default.DefaultLayer.Add(field);
                Window.Default.DefaultLayer.Add(editor);
                var events = new List<string>();
                field.TextChanged += (s, e) => events.Add("field changed");
                field.MaxLengthReached += (s, e) => events.Add("field max");
                editor.TextChanged += (s, e) => events.Add("editor changed");
                editor.MaxLengthReached += (s, e) => events.Add("editor max");

                // The tap lands inside the field at Y 100 and focuses it, so the keys go there.
                Driver.Tap(10, 110);
                foreach (var key in new[] { "a", "b", "BackSpace", "c", "d", "e" })
                {
                    Driver.Key(key);
                }
                Driver.Tap(10, 210);
                foreach (var key in new[] { "x", "Return", "y", "z" })
                {
                    Driver.Key(key);
                }
                editor.IsReadOnly = true;
                Driver.Key("BackSpace");

                // Field: a, ab, a after BackSpace, ac and acd make five changes; e would make four
                // characters and raises max instead. Editor: x, x plus a newline, and x\ny make
                // three changes; z raises max. The BackSpace sent after IsReadOnly changes nothing
                // and adds no event.
                Assert.Equal("acd", field.Text);
                Assert.Equal("x\ny", editor.Text);
                Assert.Equal(new[] { "field changed", "field changed", "field changed", "field changed", "field changed", "field max",
                    "editor changed", "editor changed", "editor changed", "editor max" }, events);
            });
        }

        [Fact]
        public void TappingAnAnchorRaisesAnchorClickedWithItsHref()
        {
            UITest.Run(app =>
            {
                var label = new TextView { Text = "go <a href='https://example.com/ü'>here</a>", IsMarkupEnabled = true, FontSize = 20, Width = 400, Height = 30 };
                var field = new TextField { Text = "<a href=\"mail\">x</a>", IsMarkupEnabled = true, Y = 100, Width = 400, Height = 30 };
                Window.Default.DefaultLayer.Add(label);
                Window.Default.DefaultLayer.Add(field);
                var hrefs = new List<string>();
                label.AnchorClicked += (s, e) => hrefs.Add(e.Href);
                field.AnchorClicked += (s, e) => hrefs.Add(e.Href);

                Driver.Tap(5, 10);     // "go": no anchor
                Driver.Tap(40, 10);    // "here"
                Driver.Tap(5, 110);

                // At 11 per character, "go " spans 33, so X 40 falls on "here". The non-ASCII href
                // comes back as written, and the field's anchor is reported the same way.
                Assert.Equal(new[] { "https://example.com/ü", "mail" }, hrefs);
            });
        }

        [Fact]
        public void MarkupPagesEndWithTheirOwnCloseTagsOnce()
        {
            // Each page carries only the tags it opens, closed once at its end.
            UITest.Run(app =>
            {
                // Five characters a line, one line a page.
                Assert.Equal(new[] { "<b>abcde</b>", "<i>fg</i>" }, Internal.TextPageUtil.GetPages("<b>abcde</b><i>fg</i>", 20, 60, 25, enableMarkup: true));
            });
        }
    }
}

/*
 * Drives the label, single-line field and multi-line editor text engines directly, each wrapped in
 * a small view added to the default layer. It checks them through their own properties, the events
 * they raise and the text that Driver.Dump reports for the native control. The assertions compare
 * dump substrings and ordered event logs, so the expected strings fix both the dump format and the
 * order in which events are raised. Key input goes through the engine's filter and length limit
 * before any event is raised.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class TextEngineTests
    {
        [Fact]
        public void LabelCarriesTextStyleOverflowAndDecorationsAndRaisesAnchorAndFitEvents()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var label = new LabelImpl();
                Window.Default.DefaultLayer.Add(new EngineView(label) { Width = 110, Height = 25 });
                label.Text = "Hello engines";
                label.FontFamily = "Sans";
                label.FontSize = 20;
                label.TextColor = new Color(0, 0, 1, 1);
                label.HorizontalAlignment = TextAlignment.Center;
                label.VerticalAlignment = TextAlignment.End;
                label.Underline = new Underline { Color = Color.Black };
                label.Strikethrough = new Strikethrough { Color = Color.Black, Thickness = 2 };
                Assert.Equal(("Hello engines", "Sans", TextAlignment.Center), (label.Text, label.FontFamily, label.HorizontalAlignment));
                // At size 20 the 110 wide view shows only "Hello eng" followed by an ellipsis; the
                // alignment shows as CENTER,BOTTOM because End maps to bottom vertically.
                Assert.Contains("text=\"Hello eng\u2026\" fontSize=20 textColor=#0000ffff align=CENTER,BOTTOM decorations=underline,strikethrough", Driver.Dump());

                // A null underline and Strikethrough.None both take their decoration off the dump.
                label.Underline = null;
                label.Strikethrough = Strikethrough.None;
                var shown = new List<string>();
                foreach (var overflow in new[] { TextOverflow.MiddleEllipsis, TextOverflow.Clip, TextOverflow.Marquee })
                {
                    label.TextOverflow = overflow;
                    // Splitting the TextLabel line on quotes and taking index 3 gives its second
                    // quoted value, which this test reads as the shown text.
                    shown.Add(Driver.Dump().Split('\n').Single(l => l.Contains("TextLabel")).Split('"')[3]);
                }
                // MiddleEllipsis keeps both ends, Clip cuts at the width, and Marquee keeps the
                // whole text.
                Assert.Equal(new[] { "Hello\u2026ines", "Hello engi", "Hello engines" }, shown);
                Assert.DoesNotContain("decorations", Driver.Dump());

                var events = new List<string>();
                label.AnchorClicked += (s, e) => events.Add(e.Href);
                label.FontSizeAdjusted += (s, e) => events.Add($"fit {label.AdjustedFontSize}");
                label.IsMarkupEnabled = true;
                label.Text = "<a href='home'>go</a>";
                label.AutoFontSize = new AutoFontSize { Enabled = true, MinimumSize = 10, MaximumSize = 40, StepSize = 2 };
                Driver.Wait(20);
                Driver.Tap(50, 10);
                // The fit event is raised by the 20 ms wait, before the tap, and the tap on the
                // markup anchor reports its href.
                Assert.Equal(new[] { "fit 20", "home" }, events);

                // The minimum and maximum hold the system scale that is followed, not one set by hand.
                label.SystemFontSizeScaleEnabled = true;
                label.MinimumFontSizeScale = 2;
                float followed = label.AdjustedFontSizeScale;
                label.FontSizeScale = 1.5f;
                Assert.Equal((2f, 1.5f), (followed, label.AdjustedFontSizeScale));
            });
        }

        [Fact]
        public void InputFieldTakesKeysAtItsCursorThroughItsFilterWithPlaceholderSelectionAndEvents()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var field = new InputFieldImpl();
                Window.Default.DefaultLayer.Add(new EngineView(field) { Y = 100, Width = 300, Height = 40 });
                field.FontSize = 20;
                field.TextColor = new Color(1, 0, 0, 1);
                field.VerticalAlignment = TextAlignment.Center;
                field.TextShadow = new TextShadow { Color = Color.Black };
                // The style of typed input starts from the field's own font style.
                field.FontWeight = FontWeight.Bold;
                // Setting the field's weight also sets the weight of typed input.
                Assert.Equal(FontWeight.Bold, field.InputFontWeight);
                field.Placeholder = "Name";
                field.MaximumLength = 3;
                // Lower-case letters are accepted and "x" is rejected, so the keys B and x are
                // dropped without any event.
                field.SetInputFilter("[a-z]", "x");
                var events = new List<string>();
                field.TextChanged += (s, e) => events.Add("changed " + field.Text);
                field.CursorMoved += (s, e) => events.Add("cursor " + field.CursorPosition);
                field.MaximumLengthReached += (s, e) => events.Add("max");
                field.SelectionStarted += (s, e) => events.Add("selection started");
                field.SelectionChanged += (s, e) => events.Add("selection " + field.SelectedText);
                field.SelectionCleared += (s, e) => events.Add("selection cleared");
                Assert.Contains("text=\"\" fontSize=20 textColor=#ff0000ff align=BEGIN,CENTER placeholder=\"Name\" decorations=shadow", Driver.Dump());

                // Focused, the field shows its placeholder only when asked to, and follows later placeholder changes.
                Driver.Tap(10, 110);
                // Once focused, the field drops its placeholder from the dump until
                // ShowPlaceholderOnFocus is set.
                Assert.DoesNotContain("placeholder=", Driver.Dump());
                field.ShowPlaceholderOnFocus = true;
                field.Placeholder = "Your name";
                Assert.Contains("placeholder=\"Your name\"", Driver.Dump());

                foreach (var key in new[] { "a", "B", "x", "c", "Left", "d", "e" })
                {
                    Driver.Key(key);
                }
                // Setting the cursor from code raises no CursorMoved here, since no cursor 0 entry
                // appears in the events.
                field.CursorPosition = 0;
                // The keys a and c give "ac", Left moves back to 1, d inserts there to give "adc",
                // and e hits the length of 3 and raises only "max".
                Assert.Equal(("adc", 0), (field.Text, field.CursorPosition));
                field.SelectText(1, 3);
                // SelectText(1, 3) covers the characters at 1 and 2, "dc", and SelectedTextIndex
                // reports the range as 1 to 3.
                Assert.Equal(new ClosedRange<int>(1, 3), field.SelectedTextIndex);
                field.ClearSelection();
                Assert.Equal(new[] { "changed a", "cursor 1", "changed ac", "cursor 2", "cursor 1", "changed adc", "cursor 2", "max",
                    "selection started", "selection dc", "selection cleared" }, events);
            });
        }

        [Fact]
        public void InputEditorTakesLinesThroughItsFilterWithPlaceholderCursorSelectionAndDecorations()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var editor = new InputEditorImpl();
                Window.Default.DefaultLayer.Add(new EngineView(editor) { Width = 300, Height = 100 });
                editor.FontSize = 20;
                editor.HorizontalAlignment = TextAlignment.End;
                editor.Outline = new Outline { Width = 1 };
                editor.Placeholder = "Notes";
                // A null accept pattern with a digit reject pattern lets through anything but
                // digits, so the key 1 below adds nothing.
                editor.SetInputFilter(null, "[0-9]");
                // With no colour set the dump shows black, and vertical alignment reads TOP.
                Assert.Contains("text=\"\" fontSize=20 textColor=#000000ff align=END,TOP placeholder=\"Notes\" decorations=outline", Driver.Dump());
                var events = new List<string>();
                editor.TextChanged += (s, e) => events.Add("changed");
                editor.CursorMoved += (s, e) => events.Add("cursor " + editor.CursorPosition);

                Driver.Tap(10, 10);
                foreach (var key in new[] { "a", "Return", "1", "b" })
                {
                    Driver.Key(key);
                }
                editor.SelectWholeText();
                Assert.Equal(("a\nb", 2, 3, "a\nb"), (editor.Text, editor.LineCount, editor.CursorPosition, editor.SelectedText));
                // Return adds a line break as a change with its own cursor move, the rejected
                // digit raises nothing, and selecting the whole text raises no cursor event.
                Assert.Equal(new[] { "changed", "cursor 1", "changed", "cursor 2", "changed", "cursor 3" }, events);
            });
        }

        /// <summary>
        /// A view over an engine's native text control, as the controls built on the engines make it.
        /// </summary>
        private class EngineView : View
        {
            /// <summary>
            /// The base view takes the engine's native handle, and Initialize is called only after
            /// that, binding the engine to this view; the second argument is passed as null.
            /// </summary>
            public EngineView(TextBaseImpl impl) : base(impl.Handle, true)
            {
                impl.Initialize(this, null);
            }
        }
    }
}

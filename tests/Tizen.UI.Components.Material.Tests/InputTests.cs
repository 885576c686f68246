/*
 * Drives an InputField and an InputEditor with simulated taps and key presses, then checks their
 * text, cursor, selection, placeholder and focus, partly by reading the textual dump of the view
 * tree. Each test builds its views inside MaterialTest.Run, where Driver calls feed input before
 * the next statement runs. So the event list filled by the handlers records the exact order in
 * which the components raise their events.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class InputTests
    {
        /// <summary>
        /// Picks the single dump line that names the given type. Single throws on none or several,
        /// so each test keeps just one field and one editor in the tree.
        /// </summary>
        private static string Line(string type) => Driver.Dump().Split('\n').Single(l => l.Contains(type));

        [Fact]
        public void TypedKeysEditTheFieldAndEditorThroughFilterAndLimitWithPlaceholderSelectionAndEvents()
        {
            MaterialTest.Run(app =>
            {
                var field = new InputField { Y = 100, Width = 300, Height = 40, PlaceholderText = "Name", MaximumLength = 4 };
                var editor = new InputEditor { Y = 200, Width = 300, Height = 100, PlaceholderText = "Notes" };
                Window.Default.DefaultLayer.Add(field);
                Window.Default.DefaultLayer.Add(editor);
                // With the filter "[a-z]", the key "B" is dropped: the log shows "key B" with no
                // "changed" entry after it.
                field.SetInputFilter("[a-z]");
                var events = new List<string>();
                field.KeyPressed += (s, e) => events.Add("key " + e);
                field.TextChanged += (s, e) => events.Add("changed " + field.Text);
                field.MaximumLengthReached += (s, e) => events.Add("max");
                field.SelectionStarted += (s, e) => events.Add("selection started");
                field.SelectionChanged += (s, e) => events.Add("selection " + field.SelectedText);
                field.SelectionCleared += (s, e) => events.Add("selection cleared");
                editor.KeyPressed += (s, e) => events.Add("editor key " + e);
                Assert.Contains("text=\"\" fontSize=24 textColor=#0a0d21ff placeholder=\"Name\"", Line("TextField"));

                Driver.Tap(10, 110);
                Assert.Same(field, FocusManager.Instance.GetFocused());
                Driver.Key("a");
                Driver.Key("B");
                // Moving the cursor to the start makes later keys insert before "a": c gives "ca",
                // d gives "cda", and e gives "cdea" with the cursor at 3. Adding f would make five
                // characters, past MaximumLength 4, so it only raises "max".
                field.CursorPosition = 0;
                foreach (var key in new[] { "c", "d", "e", "f" })
                {
                    Driver.Key(key);
                }
                // The selected text is "de", two characters of "cdea", even though the range reads
                // back as ClosedRange 1 to 3.
                field.SelectText(1, 3);
                Assert.Equal(new ClosedRange<int>(1, 3), field.SelectedTextIndex);
                field.ClearSelection();
                Assert.Equal(("cdea", 3), (field.Text, field.CursorPosition));
                // Once the field holds text, the placeholder attribute is gone from its dump line.
                Assert.DoesNotContain("placeholder", Line("TextField"));
                // Return takes focus away here because ClearFocusOnExecutionKey keeps its default;
                // the second test sets it to false.
                Driver.Key("Return");
                Assert.NotSame(field, FocusManager.Instance.GetFocused());

                Driver.Tap(10, 210);
                // In the editor, Return inserts a newline instead of leaving, which yields the two
                // lines checked below.
                foreach (var key in new[] { "a", "Return", "b" })
                {
                    Driver.Key(key);
                }
                editor.SelectWholeText();
                Assert.Equal(("a\nb", 2, "a\nb"), (editor.Text, editor.GetLineCount(), editor.SelectedText));
                Assert.DoesNotContain("placeholder", Line("TextEditor"));
                // Only the field has TextChanged and selection handlers, so the editor adds key
                // entries only.
                Assert.Equal(new[] { "key a", "changed a", "key B", "key c", "changed ca", "key d", "changed cda", "key e", "changed cdea", "key f", "max",
                    "selection started", "selection de", "selection cleared", "key Return", "editor key a", "editor key Return", "editor key b" }, events);
            });
        }

        [Fact]
        public void TheFieldKeepsTheTouchesItTakesAndItsFocusOnReturnWhenAskedTo()
        {
            MaterialTest.Run(app =>
            {
                // With ClearFocusOnExecutionKey false, Return leaves focus on the field.
                var field = new InputField { Width = 300, Height = 40, ClearFocusOnExecutionKey = false };
                var parent = new ViewGroup { Y = 100, Width = 400, Height = 100 };
                var touches = 0;
                parent.TouchEvent += (s, e) => touches++;
                parent.Add(field);
                Window.Default.DefaultLayer.Add(parent);

                Driver.Tap(10, 110);
                Driver.Key("Return");
                Driver.Tap(350, 150);
                // The tap on the field and the tap beside it both reach the parent's TouchEvent
                // handler, hence two touches.
                Assert.Equal(2, touches);
                Assert.Same(field, FocusManager.Instance.GetFocused());
            });
        }
    }
}

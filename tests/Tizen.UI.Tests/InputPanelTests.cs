/*
 * Checks the input panel of a TextField through an InputMethodContext wrapped around the field's
 * native context handle. A tap focuses the field and shows the panel, the reported area is
 * checked, and HideInputPanel hides the panel again. Focus is cleared at the end because
 * FocusManager is shared.
 */
using Tizen.UI.Internal;

namespace Tizen.UI.Tests
{
    public class InputPanelTests
    {
        [Fact]
        public void TheInputPanelShowsForAFocusedFieldReportsItsAreaAndHidesOnRequest()
        {
            UITest.Run(app =>
            {
                // A text component takes the context of its field the same way (Tizen.UI.Components's InputFieldImpl).
                var field = new TextField { Width = 300, Height = 40 };
                Window.Default.DefaultLayer.Add(field);
                // The using declaration disposes the wrapper when the test body ends.
                using var context = new InputMethodContext(Interop.TextField.GetInputMethodContext(field.Handle), true);
                var states = new List<InputPanelState>();
                context.InputPanelStateChanged += (s, e) => states.Add(context.InputPanelState);
                Assert.Equal(InputPanelState.Hidden, context.InputPanelState);

                Driver.Tap(10, 10);
                Assert.Equal(new[] { InputPanelState.Show }, states);
                // The area is 1920 wide and starts at y 648, so its bottom edge is at 648 + 432 =
                // 1080.
                Assert.Equal(new Rect(0, 648, 1920, 432), context.InputMethodArea);

                context.HideInputPanel();
                Assert.Equal(new[] { InputPanelState.Show, InputPanelState.Hidden }, states);
                Assert.Equal(InputPanelState.Hidden, context.InputPanelState);
                FocusManager.Instance.ClearFocus();
            });
        }
    }
}

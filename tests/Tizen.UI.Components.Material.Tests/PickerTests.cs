/*
 * Drives the Picker wheel and the InputPicker with drags, taps and digit keys, reading the value
 * in the middle row from the dump. A drag feeds a touch, ten moves 16 ms apart and a release, then
 * waits 3 s for the wheel to settle. Values are checked both on screen and in the order
 * ValueChanged reports them.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class PickerTests
    {
        private static void Drag(float x, float y, float dy)
        {
            Driver.FeedTouch(0, x, y);
            // Each move covers a tenth of dy, so a drag of -160 rises 16 per step.
            for (int i = 1; i <= 10; i++)
            {
                Driver.Wait(16);
                Driver.FeedTouch(2, x, y + dy * i / 10);
            }
            Driver.FeedTouch(1, x, y + dy);
            Driver.Wait(3000);
        }

        // The texts shown in the middle row (window y) by a wheel and its centre list.
        private static string Middle(int y = 176) => string.Join(",", Driver.Dump().Split('\n').Where(l => l.Contains($"screen=(0,{y})") && l.Contains("TextLabel") && l.Contains(" visible")).Select(l => l.Split('"')[3]).Distinct());

        /// <summary>
        /// Matches on the runtime type name, so a type can be found by string; returns null when no
        /// view matches.
        /// </summary>
        private static View Find(View root, string type) =>
            root.GetType().Name == type ? root : ((root as ViewGroup)?.Children ?? new List<View>()).Select(c => Find(c, type)).FirstOrDefault(v => v != null);

        [Fact]
        public void DragTapAndKeysMoveTheWheelByItsStepWithinItsRange()
        {
            MaterialTest.Run(app =>
            {
                // Rows are 228 / 3 = 76 tall, so the middle row starts at 100 + 76 = 176, the
                // default that Middle reads.
                var picker = new Picker(new ClosedRange<int>(0, 59)) { Y = 100, Width = 300, Height = 228 };
                Window.Default.DefaultLayer.Add(picker);
                var values = new List<int>();
                picker.ValueChanged += (s, e) => values.Add(picker.Value);
                Driver.Wait(100);
                Assert.Equal("0", Middle());

                // Dragging up 160, about two rows, moves the wheel from 0 to 2.
                Drag(150, 250, -160);
                Assert.Equal("2", Middle());
                // Tapping the row below the middle (y 252 to 328) moves the wheel one further, to
                // 3.
                Driver.Tap(150, 300);
                Driver.Wait(1000);
                // With Step 5, the log shows 3 turning into 5, and the one-row drag then adds a
                // step to reach 10.
                picker.Step = 5;
                Drag(150, 250, -80);
                Assert.Equal("10", Middle());
                FocusManager.Instance.SetFocus(Find(picker, "PickerList"));
                Driver.Key("Down");
                Driver.Wait(3000);
                Assert.Equal("25", Middle());
                // Shrinking the range to 0 to 20 pulls 25 down to the new end, 20, and raises
                // ValueChanged.
                picker.Range = new ClosedRange<int>(0, 20);
                Driver.Wait(100);
                Assert.Equal("20", Middle());
                Assert.Equal(new[] { 2, 3, 5, 10, 25, 20 }, values);
            });
        }

        [Fact]
        public void TheInputPickerAndTheWheelInEditModeTakeTypedDigitsThatCanStayInTheRange()
        {
            MaterialTest.Run(app =>
            {
                var picker = new InputPicker(new ClosedRange<int>(10, 59)) { Y = 100, Width = 300, Height = 76 };
                Window.Default.DefaultLayer.Add(picker);
                var events = new List<string>();
                picker.ValueChanged += (s, e) => events.Add("value " + picker.Value);
                picker.EditModeChanged += (s, e) => events.Add("edit");
                Driver.Wait(100);

                // A tap at y 130 lands inside the InputPicker (100 to 176) and starts edit mode.
                Driver.Tap(150, 130);
                Driver.Key("7");
                // No value in 10 to 59 starts with 7, so the digit is refused with the error text.
                Assert.Contains("Invalid value entered.", Driver.Dump());
                // A 3 can lead to 30 to 39, so it is shown.
                Driver.Key("3");
                Assert.Contains("text=\"3\"", Driver.Dump());
                // The 9 completes 39, which becomes the value. The 4 starts a new entry, and the 2
                // makes 42, committed on Return.
                foreach (var key in new[] { "9", "4", "2", "Return" })
                {
                    Driver.Key(key);
                }
                Assert.Contains("text=\"42\"", Driver.Dump());

                var wheel = new Picker(new ClosedRange<int>(0, 59)) { Y = 300, Width = 300, Height = 228 };
                Window.Default.DefaultLayer.Add(wheel);
                wheel.ValueChanged += (s, e) => events.Add("wheel " + wheel.Value);
                Driver.Wait(100);
                // A tap on the middle row opens the wheel's field over it.
                Driver.Tap(150, 410);
                // The wheel's middle row runs from 300 + 76 = 376 to 452, so y 410 hits it.
                Driver.Tap(150, 410);
                foreach (var key in new[] { "1", "7", "Return" })
                {
                    Driver.Key(key);
                }
                Driver.Wait(100);
                Assert.Equal("17", Middle(376));
                // "edit" is logged once for the InputPicker and once for the wheel, each before
                // that control's value.
                Assert.Equal(new[] { "edit", "value 39", "value 42", "edit", "wheel 17" }, events);
            });
        }

        [Fact]
        public void TheInputPickerRefusesASecondDigitThatTakesItPastTheRangeEnd()
        {
            MaterialTest.Run(app =>
            {
                var picker = new InputPicker(new ClosedRange<int>(1, 12)) { Y = 100, Width = 300, Height = 76 };
                Window.Default.DefaultLayer.Add(picker);
                Driver.Wait(100);

                Driver.Tap(150, 130);
                Driver.Key("1");
                // Typing 5 after 1 would make 15, past 12, so it is refused; typing 2 instead
                // gives 12.
                Driver.Key("5");
                Assert.Contains("Invalid value entered.", Driver.Dump());
                Driver.Key("2");
                Assert.Equal(12, picker.Value);
            });
        }
    }
}

/*
 * Checks Label, Title and DoubleTitle through the render dump. It covers default styles, ellipsis
 * truncation at fixed sizes, multi-line character wrapping, marquee, markup anchors and automatic
 * font fitting. It also covers how a label inside an HStack sizes itself to its text.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class LabelTests
    {
        /// <summary>
        /// Matches only the start of the text attribute, so a truncated text still finds its line.
        /// Single demands exactly one match.
        /// </summary>
        private static string Line(string text) => Driver.Dump().Split('\n').Single(l => l.Contains($"text=\"{text}"));

        [Fact]
        public void LabelsShowTheirStyleLineBreakFitAndMarqueeAndRaiseAnchorClicked()
        {
            MaterialTest.Run(app =>
            {
                var label = new Label("Hello material labels") { X = 10, Y = 10, Width = 120, Height = 60 };
                var title = new Title("A long title") { Y = 100, Width = 100, Height = 50 };
                var titles = new DoubleTitle("Main", "Sub") { Y = 200 };
                Window.Default.DefaultLayer.Add(label);
                Window.Default.DefaultLayer.Add(title);
                Window.Default.DefaultLayer.Add(titles);
                // Waits 32 ms so layout and truncation have run before the dump is read.
                Driver.Wait(32);
                Assert.Contains("text=\"Hello ma\u2026\" fontSize=24 textColor=#0a0d21ff", Line("Hello"));
                Assert.Equal("Roboto-Regular", label.FontFamily);
                Assert.Contains("text=\"A lo\u2026\" fontSize=36", Line("A lo"));
                // "Sub" sits 35 below the DoubleTitle's origin at y 200, giving screen y 235.
                Assert.Contains("pos=(0,35) size=(33,25) screen=(0,235) text=\"Sub\" fontSize=20 textColor=#1c1b1f99", Line("Sub"));

                label.HorizontalAlignment = TextAlignment.Center;
                label.IsMultiline = true;
                label.LineBreakMode = LineBreakMode.Character;
                // With Character breaking, the 120-wide label wraps mid-word and ellipsises the
                // rest. The dump shows two of the three lines that GetLineCount reports.
                Assert.Contains("text=\"Hello mat\nerial la\u2026\" fontSize=24 textColor=#0a0d21ff align=CENTER,TOP", Driver.Dump());
                Assert.Equal((LineBreakMode.Character, 3), (label.LineBreakMode, label.GetLineCount()));
                label.TextOverflow = TextOverflow.Marquee;
                // Marquee drops the ellipsis, so the full text appears in the dump.
                Assert.Contains("text=\"Hello material labels\"", Line("Hello"));

                var events = new List<string>();
                label.AnchorClicked += (s, e) => events.Add(e.Href);
                label.FontSizeAdjusted += (s, e) => events.Add($"fit {label.AdjustedFontSize}");
                label.IsMarkupEnabled = true;
                label.Text = "<a href='home'>go</a>";
                // Fitting "go" into 120 by 60 reaches the maximum of 40. This is logged as "fit
                // 40", ahead of the anchor tap.
                label.AutoFontSize = new AutoFontSize { Enabled = true, MinimumSize = 10, MaximumSize = 40, StepSize = 2 };
                Driver.Wait(20);
                // The tap lands inside the label on the anchor, which raises AnchorClicked with
                // href "home".
                Driver.Tap(70, 30);
                // The unified colour reaches the subtitle too, turning it white.
                titles.ApplyUnifiedContentColor(Color.White);
                Assert.Equal(new[] { "fit 40", "home" }, events);
                Assert.Contains("text=\"Sub\" fontSize=20 textColor=#ffffffff", Line("Sub"));
            });
        }

        [Fact]
        public void LabelMeasuresAgainAfterATextChangeAndMeasuresAnAutoFitAtItsMaximumSize()
        {
            MaterialTest.Run(app =>
            {
                var label = new Label("Hi");
                var stack = new HStack { label };
                Window.Default.DefaultLayer.Add(stack);
                Driver.Wait(32);
                // Inside an HStack, "Hi" takes its natural size of 27 by 30. After the text
                // changes, the label is measured again, to 66 wide.
                Assert.Equal((27f, 30f), (label.Width, label.Height));

                label.Text = "Hello";
                Driver.Wait(32);
                Assert.Equal(66f, label.Width);

                label.AutoFontSize = new AutoFontSize { Enabled = true, MinimumSize = 10, MaximumSize = 40, StepSize = 2 };
                Driver.Wait(32);
                // With fitting on, the label is measured at MaximumSize 40 (110 by 50), while
                // FontSize still reads 24.
                Assert.Equal((110f, 50f, 24f, true), (label.Width, label.Height, label.FontSize, label.AutoFontSize.Enabled));
            });
        }
    }
}

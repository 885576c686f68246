/*
 * Starts a MaterialApplication whose OnCreate puts a button, a checkbox, a slider and a label in a
 * vertical stack on the default window layer. The button, checkbox and slider print their events
 * to the console.
 */
using Tizen.UI;
using Tizen.UI.Components.Material;
using Tizen.UI.Layouts;

namespace MaterialApp
{
    /// <summary>
    /// A MaterialApplication whose window shows a Button, a Checkbox, a Slider and a Label, and prints what they report.
    /// </summary>
    public class App : MaterialApplication
    {
        protected override void OnCreate()
        {
            base.OnCreate();
            var button = new Button("Send");
            var checkbox = new Checkbox();
            // The slider's range is 0 to 100. Its value is printed with the format 0, so 42.6
            // prints as 43.
            var slider = new Slider(0, 100) { DesiredWidth = 600, DesiredHeight = 60 };
            var label = new Label("Material");
            button.Clicked += (s, e) => Console.WriteLine("button clicked");
            checkbox.SelectedChanged += (s, e) => Console.WriteLine($"checkbox selected={checkbox.IsSelected}");
            slider.ValueChanged += (s, e) => Console.WriteLine($"slider value={slider.Value:0}");
            // Thickness(40) puts 40 on every side, so 80 of the 800 width goes to padding. Spacing
            // adds 40 between neighbouring children.
            var stack = new VStack { Width = 800, Height = 600, Padding = new Thickness(40), Spacing = 40 };
            foreach (var view in new View[] { button, checkbox, slider, label })
            {
                stack.Add(view);
            }
            Window.Default.DefaultLayer.Add(stack);
        }
    }

    public static class Program
    {
        /// <summary>
        /// Run is given the command-line arguments.
        /// </summary>
        public static void Main(string[] args) => new App().Run(args);
    }
}

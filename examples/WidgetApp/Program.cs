/*
 * Runs a widget application that registers ClockWidget under the name "clock". The host then
 * drives the widget through its lifecycle overrides, and each override prints the arguments it
 * receives. OnCreate also puts a 200 by 48 view named "label" on the widget's window.
 */
using Tizen.UI;
using Tizen.UI.Widget;

namespace WidgetApp
{
    /// <summary>
    /// A widget that puts a label-sized view on its window and prints each call the host makes.
    /// </summary>
    public class ClockWidget : Widget
    {
        protected override void OnCreate(string contentInfo, Window window)
        {
            // The window size is read twice, once for each dimension.
            Console.WriteLine($"create \"{contentInfo}\" {window.GetSize().Width}x{window.GetSize().Height}");
            // The colour is given as a packed RGB value with an alpha of 1.
            window.DefaultLayer.Add(new View { Name = "label", Width = 200, Height = 48, BackgroundColor = new Color(0x3366CC, 1f) });
        }

        protected override void OnResize(Window window) => Console.WriteLine($"resize {window.GetSize().Width}x{window.GetSize().Height}");

        protected override void OnUpdate(string contentInfo, bool force) => Console.WriteLine($"update \"{contentInfo}\" force={force}");

        protected override void OnPause() => Console.WriteLine("pause");

        protected override void OnResume() => Console.WriteLine("resume");

        protected override void OnTerminate(string contentInfo, bool suspend) => Console.WriteLine($"terminate \"{contentInfo}\" suspend={suspend}");
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            // The dictionary maps each widget type to the name it is registered under.
            new WidgetApplication(new Dictionary<Type, string> { { typeof(ClockWidget), "clock" } }).Run(args);
        }
    }
}

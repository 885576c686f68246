/*
 * Starts a MaterialWidgetApplication on its own thread and waits for its OnCreate signal. It then
 * creates a widget through a driver script and checks that the Button built in the widget's window
 * gets the material colour and font. The widget records any exception in a static field, because
 * it runs away from the test thread. The finally block quits the application and joins the thread
 * whether or not the asserts pass.
 */
using Tizen.UI.Components.Material;
using Tizen.UI.Widget;

namespace Tizen.UI.Components.Material.Tests
{
    public class MaterialWidgetApplicationTests
    {
        private class CreatedApplication : MaterialWidgetApplication
        {
            public static readonly ManualResetEventSlim Created = new ManualResetEventSlim();

            /// <summary>
            /// Maps the ButtonWidget type to the id "buttons", which the script's widget create
            /// command names.
            /// </summary>
            public CreatedApplication() : base(new Dictionary<Type, string> { { typeof(ButtonWidget), "buttons" } })
            {
            }

            /// <summary>
            /// Overrides OnCreate only to release the waiting test, without calling the base.
            /// </summary>
            protected override void OnCreate() => Created.Set();
        }

        private class ButtonWidget : Widget.Widget
        {
            public static Exception Failure;

            protected override void OnCreate(string contentInfo, Window window)
            {
                try
                {
                    window.DefaultLayer.Add(new Button { Text = "Go" });
                }
                catch (Exception e)
                {
                    Failure = e;
                }
            }
        }

        [Fact]
        public void WidgetInstancesBuildComponentsWithTheMaterialConfig()
        {
            // Keeps the config from before the start, to show the application replaced it.
            var before = UIConfigManager.Current;
            var thread = new Thread(() => new CreatedApplication().Run(Array.Empty<string>()));
            thread.Start();
            Assert.True(CreatedApplication.Created.Wait(TimeSpan.FromSeconds(60)), "The application was not created.");
            try
            {
                Assert.IsType<MaterialConfig>(UIConfigManager.Current);
                Assert.NotSame(before, UIConfigManager.Current);
                Assert.Equal(1, Driver.RunScriptLine("widget create buttons 400 200"));
                Driver.Wait(32);
                Assert.Null(ButtonWidget.Failure);
                var lines = Driver.Dump().Split('\n');
                // Takes the dump from the last "buttons" window line onward, so the View and
                // TextLabel found belong to the widget's window and not to an earlier one.
                var window = lines.Skip(Array.FindLastIndex(lines, l => l.StartsWith("Window ") && l.Contains("\"buttons\""))).ToArray();
                Assert.Contains("bg=#6750a4ff", window.First(l => l.Contains("View ")));
                Assert.Contains("text=\"Go\" fontSize=28 textColor=#ffffffff", window.First(l => l.Contains("TextLabel ")));
            }
            finally
            {
                Driver.RunScriptLine("quit");
                Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "The application did not exit.");
                // Runs only after the join, once the application thread has finished.
                UITest.FinalizeLeftovers();
            }
        }
    }
}

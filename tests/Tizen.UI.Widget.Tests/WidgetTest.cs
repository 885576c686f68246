using Tizen.Applications;
using Tizen.UI.Tests;

namespace Tizen.UI.Widget.Tests
{
    /// <summary>
    /// Runs a widget application the way a widget program runs: made and run on a thread of its own (its mock
    /// UIApplication takes that thread as the UI thread). Once the app is created, the test body plays the host
    /// from the test thread through the driver (stubs/renderer/README.md), then the host quits the app.
    /// Callbacks run on the app's thread, so they only record; the body asserts.
    /// </summary>
    public static class WidgetTest
    {
        public static readonly List<string> Log = new List<string>();

        public static void Run(Dictionary<Type, string> widgets, Action<TestWidgetApplication> host)
        {
            Log.Clear();
            TestWidgetApplication app = null;
            Exception failure = null;
            var created = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                try
                {
                    app = new TestWidgetApplication(widgets, created);
                    app.Run(Array.Empty<string>());
                }
                catch (Exception e)
                {
                    failure = e;
                    created.Set();
                }
            });
            thread.Start();
            Assert.True(created.Wait(TimeSpan.FromSeconds(60)), "The application was not created.");
            try
            {
                if (failure == null)
                {
                    host(app);
                }
            }
            finally
            {
                Driver.RunScriptLine("quit");
                Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "The application did not exit.");
                UITest.FinalizeLeftovers();
            }
            if (failure != null)
            {
                throw new Exception("The application failed.", failure);
            }
        }

        /// <summary>
        /// The dump lines of the newest window with this name, its own line first (windows of earlier tests
        /// stay in the scene).
        /// </summary>
        public static string[] WindowDump(string name)
        {
            var lines = Driver.Dump().Split('\n');
            int i = Array.FindLastIndex(lines, l => l.StartsWith("Window ") && l.Contains($"\"{name}\""));
            return i < 0 ? Array.Empty<string>() : lines.Skip(i).TakeWhile((l, j) => j == 0 || l.StartsWith(" ")).ToArray();
        }
    }

    public class TestWidgetApplication : WidgetApplication
    {
        private readonly ManualResetEventSlim _created;

        public TestWidgetApplication(Dictionary<Type, string> widgets, ManualResetEventSlim created) : base(widgets) => _created = created;

        protected override void OnPreCreate() => WidgetTest.Log.Add("precreate");

        protected override void OnCreate()
        {
            WidgetTest.Log.Add("create");
            _created.Set();
        }

        protected override void OnLocaleChanged(LocaleChangedEventArgs e)
        {
            WidgetTest.Log.Add("app locale " + e.Locale);
            base.OnLocaleChanged(e);
        }

        protected override void OnRegionFormatChanged(RegionFormatChangedEventArgs e)
        {
            WidgetTest.Log.Add("app region " + e.Region);
            base.OnRegionFormatChanged(e);
        }
    }

    /// <summary>
    /// Puts a label-sized view on its window and records each call with its arguments.
    /// </summary>
    public class ClockWidget : Widget
    {
        public ClockWidget() => Last = new WeakReference(this);

        public static WeakReference Last { get; private set; }

        protected override void OnCreate(string contentInfo, Window window)
        {
            Record($"create {contentInfo} {window.GetSize().Width}x{window.GetSize().Height} default={window == Window.Default}");
            window.DefaultLayer.Add(new View { Name = "label", Width = 200, Height = 48 });
        }

        protected override void OnResize(Window window) => Record($"resize {window.GetSize().Width}x{window.GetSize().Height}");

        protected override void OnUpdate(string contentInfo, bool force) => Record($"update {contentInfo} {force}");

        protected override void OnPause() => Record("pause");

        protected override void OnResume() => Record("resume");

        protected override void OnTerminate(string contentInfo, bool suspend) => Record($"terminate {contentInfo} {suspend}");

        private void Record(string call) => WidgetTest.Log.Add($"{GetType().Name} {call}");
    }

    public class OtherWidget : ClockWidget
    {
    }
}

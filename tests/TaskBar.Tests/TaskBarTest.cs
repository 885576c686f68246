using Tizen.UI.Layouts;

namespace TaskBar.Tests
{
    /// <summary>
    /// Runs the TaskBar program the way it runs: its Program application on the renderer stand-in, made and run on a
    /// thread of its own (the UI thread). The test body runs on that thread once Program.OnCreate has built the
    /// taskbar and a frame has laid it out; it feeds input through the driver, then the program exits. The platform
    /// stand-ins log to stderr: the body gets what they wrote.
    /// </summary>
    public static class TaskBarTest
    {
        public static void Run(Action<TaskBarProgram, StringWriter> body)
        {
            var log = new StringWriter();
            var stderr = Console.Error;
            TaskBarProgram program = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    program = new TaskBarProgram(p => body(p, log));
                    program.Run(Array.Empty<string>());
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            Console.SetError(log);
            thread.Start();
            bool exited = thread.Join(TimeSpan.FromSeconds(60));
            UITest.FinalizeLeftovers();
            Console.SetError(stderr);
            Assert.True(exited, "The program did not exit.");
            failure ??= program?.Failure;
            if (failure != null)
            {
                throw new Exception("The test failed on the UI thread. Log:\n" + log, failure);
            }
        }

        /// <summary>
        /// The dump line of the default window (position, size, background, transparency, input region).
        /// </summary>
        public static string WindowLine() => Driver.Dump().Split('\n').First(l => l.Contains("\"OneUIWindow\""));

        /// <summary>
        /// A tap at the centre of the view, in window coordinates.
        /// </summary>
        public static void Tap(View view)
        {
            var center = view.ScreenScaledBounds().Center;
            Driver.Tap(center.X, center.Y);
        }
    }

    public class TaskBarProgram : Program
    {
        private readonly Action<TaskBarProgram> _body;

        public TaskBarProgram(Action<TaskBarProgram> body) => _body = body;

        public Exception Failure { get; private set; }

        internal BottomPanel Panel => Window.Default.DefaultLayer.Children.OfType<BottomPanel>().Single();

        internal TaskbarContent Pill => (TaskbarContent)Panel.Content;

        internal IconButton Back => (IconButton)((HStack)Pill.Children[0]).Children[0];

        internal IconButton Home => (IconButton)((HStack)Pill.Children[0]).Children[1];

        protected override void OnCreate()
        {
            try
            {
                base.OnCreate();
                Driver.Wait(100);
                _body(this);
            }
            catch (Exception e)
            {
                Failure = e;
            }
            Exit();
        }

        protected override void OnTerminate()
        {
            // The default window lives as long as the process: take the taskbar off it for the next test.
            foreach (var view in Window.Default.DefaultLayer.Children.ToList())
            {
                Window.Default.DefaultLayer.Remove(view);
            }
            base.OnTerminate();
        }
    }
}

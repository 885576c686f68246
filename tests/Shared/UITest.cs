using System.Runtime.InteropServices;
using System.Text;
using Tizen.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tizen.UI.Tests
{
    /// <summary>
    /// Runs a test inside a UIApplication on the renderer stand-in, the way a program runs: Run on a
    /// thread of its own (the UI thread), the test body in OnCreate, then Exit ends Run.
    /// </summary>
    public static class UITest
    {
        public static void Run(Action<UIApplication> body, bool exitAfterCreate = true) => Run(new TestApplication(body, exitAfterCreate));

        public static void Run(TestApplication app) => Run(app, () => app.Failure);

        /// <summary>
        /// Finalizes what an ended application left while it is still the current one: a native object's
        /// finalizer posts its release to the current application's UI thread, which the next
        /// application only has once its OnCreate has run.
        /// </summary>
        public static void FinalizeLeftovers()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Runs any application on a thread of its own until it exits, then rethrows what failed.
        /// </summary>
        public static void Run(UIApplication app, Func<Exception> appFailure)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    app.Run(Array.Empty<string>());
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("The application did not exit.");
            }
            FinalizeLeftovers();
            failure ??= appFailure();
            if (failure != null)
            {
                throw new Exception("The test failed on the UI thread.", failure);
            }
        }
    }

    public class TestApplication : UIApplication
    {
        private readonly Action<UIApplication> _body;

        private readonly bool _exitAfterCreate;

        public TestApplication(Action<UIApplication> body, bool exitAfterCreate = true)
        {
            _body = body;
            _exitAfterCreate = exitAfterCreate;
        }

        public Exception Failure { get; private set; }

        protected override void OnCreate()
        {
            base.OnCreate();
            try
            {
                _body?.Invoke(this);
            }
            catch (Exception e)
            {
                Failure = e;
            }
            if (_exitAfterCreate || Failure != null)
            {
                Exit();
            }
        }

        protected override void OnTerminate()
        {
            // The default window lives as long as the process: take off what the test left on it.
            foreach (var view in Window.Default.DefaultLayer.Children.ToList())
            {
                Window.Default.DefaultLayer.Remove(view);
            }
            base.OnTerminate();
        }
    }

    /// <summary>
    /// Input and time fed to the renderer stand-in (stubs/renderer/README.md).
    /// </summary>
    public static class Driver
    {
        private const string Lib = "libdali2-csharp-binder.so";

        [DllImport(Lib, EntryPoint = "CSharp_Dali_Driver_FeedTouch")]
        public static extern void FeedTouch(int state, float x, float y);

        /// <summary>Touch point <paramref name="id"/> (multi-touch); state as FeedTouch.</summary>
        [DllImport(Lib, EntryPoint = "CSharp_Dali_Driver_FeedTouchPoint")]
        public static extern void FeedTouchPoint(int id, int state, float x, float y);

        [DllImport(Lib, EntryPoint = "CSharp_Dali_Driver_FeedKey")]
        public static extern void FeedKey(int state, string name);

        [DllImport(Lib, EntryPoint = "CSharp_Dali_Driver_Wait")]
        public static extern void Wait(int ms);

        [DllImport(Lib, EntryPoint = "CSharp_Dali_Driver_Dump")]
        public static extern string Dump();

        [DllImport(Lib, EntryPoint = "CSharp_Dali_Driver_RunScriptLine")]
        public static extern int RunScriptLine(string line);

        public static void Tap(float x, float y)
        {
            FeedTouch(0, x, y);
            Wait(50);
            FeedTouch(1, x, y);
            Wait(50);
        }

        public static void Key(string name)
        {
            FeedKey(0, name);
            FeedKey(1, name);
        }
    }
}

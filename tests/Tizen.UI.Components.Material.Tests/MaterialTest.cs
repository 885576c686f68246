/*
 * Wraps a test body in a MaterialTestApplication and hands it to UITest.Run. The runner gets any
 * exception from the body back through the application's Failure property.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    /// <summary>
    /// Runs a test inside a MaterialApplication on the renderer stand-in: the test body runs in
    /// OnCreate, after MaterialConfig is in place, then the application exits.
    /// </summary>
    public static class MaterialTest
    {
        /// <summary>
        /// Passing exitAfterCreate false keeps the application running after the body; it still
        /// exits if the body throws.
        /// </summary>
        public static void Run(Action<MaterialApplication> body, bool exitAfterCreate = true)
        {
            var app = new MaterialTestApplication(body, exitAfterCreate);
            // Failure is read through a lambda, so the runner sees the value set during OnCreate
            // rather than the null it holds at this point.
            UITest.Run(app, () => app.Failure);
        }
    }

    public class MaterialTestApplication : MaterialApplication
    {
        private readonly Action<MaterialApplication> _body;
        private readonly bool _exitAfterCreate;

        public MaterialTestApplication(Action<MaterialApplication> body, bool exitAfterCreate)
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
                // The exception is stored instead of escaping the lifecycle callback, so the
                // runner can read it after exit.
                Failure = e;
            }
            if (_exitAfterCreate || Failure != null)
            {
                Exit();
            }
        }

        protected override void OnTerminate()
        {
            // ToList copies layers and children first, because removing views from the live
            // collections while enumerating them would change them mid-loop. This leaves every
            // layer empty for the next test.
            foreach (var layer in Window.Default.Layers.ToList())
            {
                foreach (var view in layer.Children.ToList())
                {
                    layer.Remove(view);
                }
            }
            base.OnTerminate();
        }
    }
}

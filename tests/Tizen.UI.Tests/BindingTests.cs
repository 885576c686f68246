using System.Reflection;
using System.Runtime.InteropServices;

namespace Tizen.UI.Tests
{
    public class BindingTests
    {
        /// <summary>
        /// Binds every DllImport of every built assembly, so a declaration that the renderer stand-in
        /// doesn't export fails here rather than when a job first calls it.
        /// </summary>
        [Fact]
        public void EveryDeclarationBindsToAnExport()
        {
            var assemblies = new[]
            {
                typeof(View).Assembly,
                typeof(Tizen.UI.Visuals.VisualObject).Assembly,
                typeof(Tizen.UI.Primitives2D.Drawable).Assembly,
                typeof(Tizen.UI.Widget.Widget).Assembly,
                typeof(Tizen.UI.Components.Material.MaterialApplication).Assembly,
            };
            var missing = new List<string>();
            foreach (var method in assemblies.SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(m => m.GetCustomAttribute<DllImportAttribute>() != null))
            {
                try
                {
                    Marshal.Prelink(method);
                }
                catch (EntryPointNotFoundException)
                {
                    missing.Add(method.GetCustomAttribute<DllImportAttribute>().EntryPoint);
                }
            }
            Assert.Empty(missing);
        }
    }
}

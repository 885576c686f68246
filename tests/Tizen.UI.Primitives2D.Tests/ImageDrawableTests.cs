/*
 * Writes a small PNG header to a temporary file, shows it through an ImageDrawable and checks the
 * dump. The dump lists the requested size apart from the file's natural size, and a width change
 * updates only the requested size.
 */
namespace Tizen.UI.Primitives2D.Tests
{
    public class ImageDrawableTests
    {
        [Fact]
        public void ShowsAnImageFileAtItsSize()
        {
            // The file lives in the temp directory and is rewritten on each run.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "primitives2d-test.png");
            // A PNG header: signature, then the IHDR chunk with a width of 16 and a height of 8.
            File.WriteAllBytes(file, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 16, 0, 0, 0, 8 });
            UITest.Run(app =>
            {
                var view = new VectorView();
                Window.Default.DefaultLayer.Add(view);
                var image = new ImageDrawable(file, 40, 20);
                view.Add(image);
                // The requested 40 x 20 and the natural 16 x 8 are kept apart.
                Assert.Equal(new[] { $"Picture url={file} size=(40,20) natural=(16,8)" }, CanvasDump.Of(view));

                image.Width = 60;
                Assert.Equal(new[] { $"Picture url={file} size=(60,20) natural=(16,8)" }, CanvasDump.Of(view));
            });
        }
    }
}

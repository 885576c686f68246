/*
 * Builds a renderer by hand from a vertex buffer, a triangle-strip geometry, a shader and a
 * texture set. It attaches the renderer to a view, reads every part back, also through
 * Driver.Dump, and then removes it.
 */
using System.Runtime.InteropServices;
using Tizen.UI.Internal;

namespace Tizen.UI.Tests
{
    public class RendererTests
    {
        /// <summary>
        /// Sequential layout with two floats matches the Vector2 aPosition attribute declared for
        /// the vertex buffer, so each Vertex fills one element.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Vertex
        {
            public float X, Y;
        }

        [Fact]
        public void ARendererWithShaderGeometryAndTextureAttachesToAView()
        {
            UITest.Run(app =>
            {
                var view = new View { Width = 100, Height = 100 };
                Window.Default.DefaultLayer.Add(view);
                var vertices = new VertexBuffer(new Dictionary<string, DaliPropertyType> { ["aPosition"] = DaliPropertyType.Vector2 });
                // The four corners of the unit square in strip order, enough for two triangles.
                vertices.SetData(new[] { new Vertex(), new Vertex { X = 1 }, new Vertex { Y = 1 }, new Vertex { X = 1, Y = 1 } });
                var geometry = new Geometry { GeometryType = GeometryType.TriangleStrip };
                geometry.AddVertexBuffer(vertices);
                var texture = new Texture(TextureType.Texture2D, PixelFormat.RGBA8888, 64, 32);
                var textures = new TextureSet();
                textures.SetTexture(0, texture);
                var renderer = new Renderer(geometry, new Shader("vertex", "fragment"));
                renderer.SetTextures(textures);
                renderer.BlendMode = BlendModeType.On;

                // AddRenderer returns the index that GetRendererAt takes.
                int index = view.AddRenderer(renderer);
                Assert.Equal(1, view.GetRendererCount());
                Assert.Same(renderer, view.GetRendererAt(index));
                Assert.Same(texture, renderer.GetTextures().GetTexture(0));
                Assert.Equal(4u, vertices.GetSize());
                Assert.Equal(BlendModeType.On, renderer.BlendMode);
                // The dump lists the renderer indented under its view, with its geometry, shader,
                // texture count and blend mode.
                Assert.Matches("View #\\d+ .*\n\\s+Renderer #\\d+ geometry=\\(type 6, 1 buffers, 0 indices\\) shader=#\\d+ textures=1 blend=2", Driver.Dump());

                view.RemoveRenderer(renderer);
                Assert.Equal(0, view.GetRendererCount());
            });
        }
    }
}

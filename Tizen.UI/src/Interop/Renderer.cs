/*
 * Declares native entry points for the renderer life cycle. A renderer is created from geometry
 * and shader pointers, can have its geometry, shader and texture set replaced, can have its drawn
 * index range narrowed, and is released with DeleteRenderer. Every object here crosses the
 * boundary as a raw nint, so the caller has to keep each pointer's role and lifetime straight. A
 * second group of calls takes no arguments and returns a bare int, which the caller interprets.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Renderer
    {
        /// <summary>
        /// Geometry and shader must be native pointers obtained beforehand, for example the nint
        /// that Shader.New returns. The renderer itself comes back as a raw pointer with no
        /// SafeHandle wrapper, so DeleteRenderer is its matching release call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_New")]
        internal static extern nint New(nint geometry, nint shader);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_SetGeometry")]
        internal static extern void SetGeometry(nint renderer, nint geometry);

        /// <summary>
        /// Only the shader pointer on this renderer is replaced. The geometry and textures set
        /// through the other calls stay as they were.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_SetShader")]
        internal static extern void SetShader(nint renderer, nint shader);

        /// <summary>
        /// Expects a pointer such as the one TextureSet.New returns. GetTextures below reads a
        /// pointer back from the same renderer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_SetTextures")]
        internal static extern void SetTextures(nint renderer, nint textureSet);

        /// <summary>
        /// Returns a raw pointer, not a handle, so no managed object owns what comes back.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_GetTextures")]
        internal static extern nint GetTextures(nint renderer);

        /// <summary>
        /// Selects a run of elements by start and count. For example, firstElement 6 with
        /// elementsCount 3 covers elements 6, 7 and 8. Both values are signed ints here, and
        /// nothing on this side checks them.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_SetIndexRange")]
        internal static extern void SetIndexRange(nint renderer, int firstElement, int elementsCount);

        /// <summary>
        /// Frees the native renderer behind the pointer. The pointer must not be passed to any
        /// other call here after this.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_DeleteRenderer")]
        internal static extern void DeleteRenderer(nint renderer);

        /// <summary>
        /// None of the getters from here down takes a renderer, so the int each one returns cannot
        /// depend on any particular renderer instance.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendColorGet")]
        internal static extern int BlendColorGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendEquationAlphaGet")]
        internal static extern int BlendEquationAlphaGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendEquationRgbGet")]
        internal static extern int BlendEquationRgbGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendFactorDestAlphaGet")]
        internal static extern int BlendFactorDestAlphaGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendFactorDestRgbGet")]
        internal static extern int BlendFactorDestRgbGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendFactorSrcAlphaGet")]
        internal static extern int BlendFactorSrcAlphaGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendFactorSrcRgbGet")]
        internal static extern int BlendFactorSrcRgbGet();

        /// <summary>
        /// Like the other parameterless getters, this only passes back whatever int the binder
        /// returns.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendModeGet")]
        internal static extern int BlendModeGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_BlendPreMultipliedAlphaGet")]
        internal static extern int BlendPreMultipliedAlphaGet();

        /// <summary>
        /// The depth-related getters are grouped together, and each returns its own separate int.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_DepthFunctionGet")]
        internal static extern int DepthFunctionGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_DepthIndexGet")]
        internal static extern int DepthIndexGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_DepthTestModeGet")]
        internal static extern int DepthTestModeGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_DepthWriteModeGet")]
        internal static extern int DepthWriteModeGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_FaceCullingModeGet")]
        internal static extern int FaceCullingModeGet();

        /// <summary>
        /// IndexRangeCountGet and IndexRangeFirstGet also take no renderer, so they cannot report
        /// the range a given renderer received through SetIndexRange.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_IndexRangeCountGet")]
        internal static extern int IndexRangeCountGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_IndexRangeFirstGet")]
        internal static extern int IndexRangeFirstGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_RenderModeGet")]
        internal static extern int RenderModeGet();

        /// <summary>
        /// The stencil getters are one call per value, all taking no arguments.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_StencilFunctionGet")]
        internal static extern int StencilFunctionGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_StencilFunctionMaskGet")]
        internal static extern int StencilFunctionMaskGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_StencilFunctionReferenceGet")]
        internal static extern int StencilFunctionReferenceGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_StencilMaskGet")]
        internal static extern int StencilMaskGet();

        /// <summary>
        /// The three stencil operation getters differ only in the entry point name they bind to.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_StencilOperationOnFailGet")]
        internal static extern int StencilOperationOnFailGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_StencilOperationOnZFailGet")]
        internal static extern int StencilOperationOnZFailGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Renderer_StencilOperationOnZPassGet")]
        internal static extern int StencilOperationOnZPassGet();
    }
}

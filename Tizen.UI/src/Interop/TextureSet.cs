/*
 * Creates a native texture set, fills it by index with textures and samplers, reads them back,
 * counts textures, and frees the set.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class TextureSet
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextureSet_New")]
        internal static extern nint New();

        /// <summary>
        /// Places the texture at the given unsigned index, and GetTexture reads from the same slot.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextureSet_SetTexture")]
        internal static extern void SetTexture(nint textureSet, uint index, nint texture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextureSet_GetTexture")]
        internal static extern nint GetTexture(nint textureSet, uint index);

        /// <summary>
        /// Samplers use their own index, separate from the texture call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextureSet_SetSampler")]
        internal static extern void SetSampler(nint textureSet, uint index, nint sampler);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextureSet_GetSampler")]
        internal static extern nint GetSampler(nint textureSet, uint index);

        /// <summary>
        /// The count is returned as an unsigned int and can be used to bound the index calls.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextureSet_GetTextureCount")]
        internal static extern uint GetTextureCount(nint textureSet);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextureSet_DeleteTextureSet")]
        internal static extern void DeleteTextureSet(nint textureSet);
    }
}

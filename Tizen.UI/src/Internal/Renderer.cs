/*
 * Wraps a native renderer. The public constructor creates it from a geometry and a shader. Each
 * drawing setting is a property that reads or writes a native property through DaliProperty, using
 * a key id held in PropertyKey. Enum settings travel as ints and are cast on each side. Geometry
 * and shader are cached in managed fields, so their getters never ask the native side. GetTextures
 * does ask the native side, and matches the returned handle against an existing managed wrapper.
 * The setter methods call CheckException after each native call, and SetGeometry and SetShader
 * update their cache only after that check.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    public class Renderer : NObject
    {
        /// <summary>
        /// Creates the native renderer first, through the chained constructor, which takes
        /// ownership of the returned handle. Only after that succeeds does the body cache the
        /// geometry and shader for GetGeometry and GetShader.
        /// </summary>
        public Renderer(Geometry geometry, Shader shader) : this(Interop.Renderer.New(geometry, shader).CheckException(), true)
        {
            _currentGeometry = geometry;
            _currentShader = shader;
        }

        /// <summary>
        /// Wraps an existing native handle, and ownsHandle decides whether the base releases it.
        /// The geometry and shader caches stay null here, so GetGeometry and GetShader return null
        /// until SetGeometry or SetShader is called.
        /// </summary>
        public Renderer(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        /// <summary>
        /// Plain int under the DepthIndex key, with no range check on the managed side.
        /// </summary>
        public int DepthIndex
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.DepthIndex, out int index);
                return index;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.DepthIndex, value);
            }
        }

        public FaceCullingModeType FaceCullingMode
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.FaceCullingMode, out int mode);
                // The native value arrives as an int and is cast without validation. An int that
                // matches no enum member yields an unnamed enum value rather than an exception.
                return (FaceCullingModeType)mode;
            }
            set
            {
                // Sends the enum's underlying int, the mirror of the getter's cast.
                DaliProperty.Set(this, PropertyKey.FaceCullingMode, (int)value);
            }
        }

        /// <summary>
        /// This property, and the blend equation and factor properties below, use the same int
        /// round trip as FaceCullingMode, each under its own key.
        /// </summary>
        public BlendModeType BlendMode
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendMode, out int mode);
                return (BlendModeType)mode;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendMode, (int)value);
            }
        }

        /// <summary>
        /// The RGB and alpha equations use separate keys, so each can be set on its own. The four
        /// factor properties below split source and destination the same way.
        /// </summary>
        public BlendEquationType BlendEquationRgb
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendEquationRgb, out int type);
                return (BlendEquationType)type;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendEquationRgb, (int)value);
            }
        }

        public BlendEquationType BlendEquationAlpha
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendEquationAlpha, out int type);
                return (BlendEquationType)type;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendEquationAlpha, (int)value);
            }
        }

        public BlendFactorType BlendFactorSrcRgb
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendFactorSrcRgb, out int factor);
                return (BlendFactorType)factor;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendFactorSrcRgb, (int)value);
            }
        }

        public BlendFactorType BlendFactorDestRgb
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendFactorDestRgb, out int factor);
                return (BlendFactorType)factor;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendFactorDestRgb, (int)value);
            }
        }

        public BlendFactorType BlendFactorSrcAlpha
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendFactorSrcAlpha, out int factor);
                return (BlendFactorType)factor;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendFactorSrcAlpha, (int)value);
            }
        }

        public BlendFactorType BlendFactorDestAlpha
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendFactorDestAlpha, out int factor);
                return (BlendFactorType)factor;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendFactorDestAlpha, (int)value);
            }
        }

        /// <summary>
        /// The colour is passed as a Color value directly, with no cast, unlike the enum
        /// properties.
        /// </summary>
        public Color BlendColor
        {
            get {
                DaliProperty.Get(this, PropertyKey.BlendColor, out Color color);
                return color;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendColor, value);
            }
        }

        /// <summary>
        /// Passed straight through as a bool with no conversion.
        /// </summary>
        public bool BlendPreMultipliedAlpha
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.BlendPreMultipliedAlpha, out bool premultipliedAlpha);
                return premultipliedAlpha;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.BlendPreMultipliedAlpha, value);
            }
        }

        /// <summary>
        /// First index and count are two separate properties here. SetIndexRange below sends both
        /// in a single native call.
        /// </summary>
        public int IndexRangeFirst
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.IndexRangeFirst, out int indexRange);
                return indexRange;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.IndexRangeFirst, value);
            }
        }

        /// <summary>
        /// Read and written as a raw int. A value that does not fit the native range is not caught
        /// on the managed side.
        /// </summary>
        public int IndexRangeCount
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.IndexRangeCount, out int indexRange);
                return indexRange;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.IndexRangeCount, value);
            }
        }

        /// <summary>
        /// Depth write mode, depth function and depth test mode all follow the enum pattern: an int
        /// is read and cast, and an int is written.
        /// </summary>
        public DepthWriteModeType DepthWriteMode
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.DepthWriteMode, out int mode);
                return (DepthWriteModeType)mode;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.DepthWriteMode, (int)value);
            }
        }

        public DepthFunctionType DepthFunction
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.DepthFunction, out int function);
                return (DepthFunctionType)function;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.DepthFunction, (int)value);
            }
        }

        public DepthTestModeType DepthTestMode
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.DepthTestMode, out int mode);
                return (DepthTestModeType)mode;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.DepthTestMode, (int)value);
            }
        }

        /// <summary>
        /// Same int-to-enum round trip as the depth properties, under the RenderMode key.
        /// </summary>
        public RenderModeType RenderMode
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.RenderMode, out int mode);
                return (RenderModeType)mode;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.RenderMode, (int)value);
            }
        }

        /// <summary>
        /// The stencil function and the three stencil operation properties follow the enum pattern.
        /// StencilFunctionReference and StencilMask below are raw ints.
        /// </summary>
        public StencilFunctionType StencilFunction
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.StencilFunction, out int mode);
                return (StencilFunctionType)mode;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.StencilFunction, (int)value);
            }
        }

        /// <summary>
        /// The reference value is passed as a raw int, with no bounds applied here.
        /// </summary>
        public int StencilFunctionReference
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.StencilFunctionReference, out int reference);
                return reference;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.StencilFunctionReference, value);
            }
        }

        /// <summary>
        /// The mask is a plain int, so all 32 bits go to the native side exactly as given.
        /// </summary>
        public int StencilMask
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.StencilMask, out int mask);
                return mask;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.StencilMask, value);
            }
        }

        public StencilOperationType StencilOperationOnFail
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.StencilOperationOnFail, out int operation);
                return (StencilOperationType)operation;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.StencilOperationOnFail, (int)value);
            }
        }

        /// <summary>
        /// Backed by the StencilOperationOnZFail key. Together with StencilOperationOnFail and
        /// StencilOperationOnZPass, it covers the three stencil outcome keys.
        /// </summary>
        public StencilOperationType InternalStencilOperationOnZFail
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.StencilOperationOnZFail, out int operation);
                return (StencilOperationType)operation;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.StencilOperationOnZFail, (int)value);
            }
        }

        public StencilOperationType StencilOperationOnZPass
        {
            get
            {
                DaliProperty.Get(this, PropertyKey.StencilOperationOnZPass, out int operation);
                return (StencilOperationType)operation;
            }
            set
            {
                DaliProperty.Set(this, PropertyKey.StencilOperationOnZPass, (int)value);
            }
        }

        /// <summary>
        /// Sets the geometry of the renderer.
        /// </summary>
        /// <param name="geometry">The geometry to use in the renderer.</param>
        public void SetGeometry(Geometry geometry)
        {
            // Native call first, then the exception check. The cache assignment after them runs
            // only if the check does not throw, so a failed call leaves the previous geometry
            // cached.
            Interop.Renderer.SetGeometry(Handle, geometry);
            NativeHandleExtensions.CheckException();
            // Besides mirroring the native state, this field keeps a managed reference to the
            // geometry, so the object stays reachable for as long as this renderer is.
            _currentGeometry = geometry;
        }

        /// <summary>
        /// Return the currently used geometry object.
        /// </summary>
        /// <returns>Geometry used by the renderer.</returns>
        public Geometry GetGeometry()
        {
            // Returns the cached reference without querying the native renderer. It reflects only
            // what this wrapper last set.
            return _currentGeometry;
        }

        /// <summary>
        /// Sets the range of indices to draw.
        /// </summary>
        /// <param name="firstElement">The index of the first element to draw.</param>
        /// <param name="elementsCount">The total elements count to draw.</param>
        public void SetIndexRange(int firstElement, int elementsCount)
        {
            // For example, firstElement 6 with elementsCount 3 selects the elements at positions
            // 6, 7 and 8.
            Interop.Renderer.SetIndexRange(Handle, firstElement, elementsCount);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Sets the textures for the renderer.
        /// </summary>
        /// <param name="textureSet">For sampling textures in the shader</param>
        public void SetTextures(TextureSet textureSet)
        {
            // The texture set is not cached, unlike geometry and shader, so GetTextures asks the
            // native side on every call.
            Interop.Renderer.SetTextures(Handle, textureSet);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Gets the textures for the renderer.
        /// </summary>
        /// <returns>The TextureSet set in the renderer</returns>
        public TextureSet GetTextures()
        {
            // Starts at zero so the finally block can tell whether it still holds a native
            // reference that must be released.
            IntPtr nativeHandle = IntPtr.Zero;

            try
            {
                nativeHandle = Interop.Renderer.GetTextures(Handle).CheckException();
                // Looks for a managed wrapper already registered for this native object. If one
                // exists, it is returned, and the handle obtained above is released in finally.
                TextureSet textureSet = GetObjectFromNativeObject(nativeHandle) as TextureSet;
                // A non-zero handle with no registered wrapper gets a new TextureSet that owns it.
                // A zero handle falls through, and null is returned.
                if (nativeHandle != IntPtr.Zero && textureSet == null)
                {
                    textureSet = new TextureSet(nativeHandle, true);
                    // Ownership has moved to the new wrapper. Clearing the local stops the finally
                    // block from deleting a handle the wrapper now owns.
                    nativeHandle = IntPtr.Zero;
                }

                return textureSet;
            }
            finally
            {
                // Runs on every exit, including exceptions. It deletes the handle only when it was
                // not handed to a new wrapper: an existing wrapper was found, or the lookup threw
                // after the handle was obtained.
                if (nativeHandle != IntPtr.Zero)
                {
                    // Release our reference to the TextureSet object, the renderer should retain its own reference.
                    Interop.TextureSet.DeleteTextureSet(nativeHandle);
                }
            }
        }

        /// <summary>
        /// Replaces the shader used by the renderer.
        /// </summary>
        /// <param name="shader">Sets the program used when drawing the geometry</param>
        public void SetShader(Shader shader)
        {
            // Same order as SetGeometry: native call, exception check, then cache update. The
            // cached shader changes only after the native call succeeds.
            Interop.Renderer.SetShader(Handle, shader);
            NativeHandleExtensions.CheckException();
            _currentShader = shader;
        }

        /// <summary>
        /// Gets the shader used by the renderer.
        /// </summary>
        /// <returns>The shader set in the renderer</returns>
        public Shader GetShader()
        {
            // Cached reference, not a native query. It is null for a renderer built from a raw
            // handle until SetShader is called.
            return _currentShader;
        }

        /// <summary>
        /// The base hands in the handle to release, and the renderer-specific native delete is used
        /// for it.
        /// </summary>
        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Renderer.DeleteRenderer(handle);
        }

        private Geometry _currentGeometry;
        /// <summary>
        /// Like the geometry field, this holds a managed reference to the shader passed in, written
        /// only after a successful native call.
        /// </summary>
        private Shader _currentShader;

        /// <summary>
        /// Native property ids, fetched from the native side when the class is first used, then
        /// reused by every property accessor.
        /// </summary>
        private static class PropertyKey
        {
            /// <summary>
            /// Each id comes from an interop getter, so its number is whatever the native library
            /// reports. None is written as a literal here.
            /// </summary>
            public static readonly int DepthIndex = Interop.Renderer.DepthIndexGet();
            public static readonly int FaceCullingMode = Interop.Renderer.FaceCullingModeGet();
            public static readonly int BlendMode = Interop.Renderer.BlendModeGet();
            public static readonly int BlendEquationRgb = Interop.Renderer.BlendEquationRgbGet();
            public static readonly int BlendEquationAlpha = Interop.Renderer.BlendEquationAlphaGet();
            public static readonly int BlendFactorSrcRgb = Interop.Renderer.BlendFactorSrcRgbGet();
            public static readonly int BlendFactorDestRgb = Interop.Renderer.BlendFactorDestRgbGet();
            public static readonly int BlendFactorSrcAlpha = Interop.Renderer.BlendFactorSrcAlphaGet();
            public static readonly int BlendFactorDestAlpha = Interop.Renderer.BlendFactorDestAlphaGet();
            public static readonly int BlendColor = Interop.Renderer.BlendColorGet();
            public static readonly int BlendPreMultipliedAlpha = Interop.Renderer.BlendPreMultipliedAlphaGet();
            public static readonly int IndexRangeFirst = Interop.Renderer.IndexRangeFirstGet();
            public static readonly int IndexRangeCount = Interop.Renderer.IndexRangeCountGet();
            public static readonly int DepthWriteMode = Interop.Renderer.DepthWriteModeGet();
            public static readonly int DepthFunction = Interop.Renderer.DepthFunctionGet();
            public static readonly int DepthTestMode = Interop.Renderer.DepthTestModeGet();
            public static readonly int RenderMode = Interop.Renderer.RenderModeGet();
            public static readonly int StencilFunction = Interop.Renderer.StencilFunctionGet();
            public static readonly int StencilFunctionMask = Interop.Renderer.StencilFunctionMaskGet();
            public static readonly int StencilFunctionReference = Interop.Renderer.StencilFunctionReferenceGet();
            public static readonly int StencilMask = Interop.Renderer.StencilMaskGet();
            public static readonly int StencilOperationOnFail = Interop.Renderer.StencilOperationOnFailGet();
            public static readonly int StencilOperationOnZFail = Interop.Renderer.StencilOperationOnZFailGet();
            public static readonly int StencilOperationOnZPass = Interop.Renderer.StencilOperationOnZPassGet();
        }
    }
}

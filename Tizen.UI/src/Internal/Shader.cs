/*
 * Wraps a native shader program built from vertex and fragment source strings. The two-argument
 * constructor delegates with ShaderHint.NONE, the hints go to the native side as an int, and
 * ReleaseHandle deletes the owned handle.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    public class Shader : NObject
    {
        public Shader(string vertexShader, string fragmentShader) : this(vertexShader, fragmentShader, ShaderHint.NONE)
        {
        }

        public Shader(string vertexShader, string fragmentShader, ShaderHint hints) : this(Interop.Shader.New(vertexShader, fragmentShader, (int)hints).CheckException(), true)
        {
        }

        protected Shader(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Shader.DeleteShader(handle);
        }
    }
}
